
namespace Melrorix.StartUp.Core.Monitor.Models
{
	/// <summary>
	/// 监控接口（上传日志、无日志上报）的返回
	/// </summary>
	public class MonitorResultInfo
	{
		public bool Success { get; set; }
	}
}
