
namespace Melrorix.StartUp.Core.Monitor.Models
{
	/// <summary>
	/// 资源监视线程执行类种类
	/// </summary>
	public enum ExcecuterType
	{
		/// <summary>
		/// 无
		/// </summary>
		None,

		/// <summary>
		/// 日志上传线程
		/// </summary>
		UploadLog,

		/// <summary>
		/// 权限检查线程
		/// </summary>
		PrivilageChange,
	}
}
