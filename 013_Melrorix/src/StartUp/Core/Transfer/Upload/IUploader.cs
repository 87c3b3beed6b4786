using System;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
	/// <summary>
	/// Adds, updates and deletes materials on the server and reports its result through events.
	/// </summary>
	public interface IUploader
	{
		/// <summary>
		/// 添加相应素材
		/// </summary>
		void Add();

		/// <summary>
		/// 修改相应素材
		/// </summary>
		void Update();

		/// <summary>
		/// 删除相应素材
		/// </summary>
		void Delete();

		/// <summary>
		/// 上传的异步操作完成时发生的事件
		/// </summary>
		event EventHandler<UploadCompleteEventArgs> OnCompleted;

		/// <summary>
		/// 当运行出现问题时发生的事件
		/// </summary>
		event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;
	}
}
