using System;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Utility;
using RENNOTIA.Model.Entity;
using Melrorix.Windows;
using Melrorix.Windows.Trace;
using RENNOTIA.Common;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Download
{
	/// <summary>
	/// 用于刷新文字及进度条的委托；以便不同的下载类调用
	/// </summary>
	public delegate void RefreshLableDelegate(string type, int count, int count1);
	/// <summary>
	/// 用于向界面显示线程中的异常的代理
	/// </summary>
	public delegate void ThreadExceptionDelegate(Exception ex);

	/// <summary>
	/// Reports the downloader and the number of items it saved successfully.
	/// </summary>
	public delegate void DownloadSaveCallback(IDownloader downloader, int successCount);


	/// <summary>
	/// Downloads one kind of data for an account and saves it locally.
	/// </summary>
	public interface IDownloader
	{
		/// <summary>
		/// 下载类型
		/// </summary>
		MelrorixEnum.DownType DownType { get; set; }

		/// <summary>
		/// UI界面(转移挂起对话框)下载类型显示文本
		/// </summary>
		string DownloadTypeDisplay { get; set; }

		/// <summary>
		/// 下载总数
		/// </summary>
		int Total { get; set; }
		/// <summary>
		/// 下载且保存成功的数量
		/// </summary>
		int SuccessCount { get; set; }


		/// <summary>
		/// 下载器要执行下载的上下文
		/// </summary>
		DownloadContext DownloadContext { get; set; }


		/// <summary>
		///  下载数据并保存到本地的SG.Bll层
		/// </summary>
		int Save(DBKey dbkey, RENNOTIA.Model.SGmodel model, DownloadSaveCallback callback);

		/// <summary>
		/// 得到转移挂起界面的传输结果文本
		/// </summary>
		string GetResultLblText();
	}
}
