using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using static Melrorix.Windows.MyControlDelegate;
using RENNOTIA.Model;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer
{
	/// <summary>
	/// 用于刷新挂起面板的代理(更新进度条、显示详情概述)
	/// </summary>
	/// <param name="finishedUpCount">上传已完成数量</param>
	/// <param name="allUpCount">上传总数</param>
	/// <param name="finishedDownCount">下载已完成数量</param>
	/// <param name="allDownCount">下载总数</param>
	public delegate void RefreshTransferSuspensionDelegate(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount);


	/// <summary>
	/// Passes the kind of transfer, so the next queued transfer of that kind can be started.
	/// </summary>
	public delegate void TransferTypeDelegate(MelrorixEnum.TransferType transferType);


	/// <summary>
	/// Passes the transfer itself to handlers, for example when it changes state.
	/// </summary>
	public delegate void TransferDelegate(ITransfer transfer);

	/// <summary>
	/// One upload or download job for one account; it raises property change notifications so bound
	/// progress views update.
	/// </summary>
	public interface ITransfer : IDisposable, INotifyPropertyChanged
	{
		/// <summary>
		/// 账户状态
		/// </summary>
		MAccountState AccountState { get; set; }

		/// <summary>
		/// 挂起任务的类型
		/// </summary>
		MelrorixEnum.TransferType TransferType { get; set; }

		/// <summary>
		/// 账户名称
		/// </summary>
		string AccountName { get; set; }

		/// <summary>
		/// 账户Id
		/// </summary>
		string Useruuid { get; set; }

		/// <summary>
		/// 总数
		/// </summary>
		int Total { get; set; }

		/// <summary>
		/// 已处理数量
		/// </summary>
		int Process { get; set; }

		/// <summary>
		/// 进度值
		/// </summary>
		int ProgressValue { get; set; }

		/// <summary>
		/// 挂起任务的状态
		/// </summary>
		MelrorixEnum.TransferState State { get; set; }

		/// <summary>
		/// 挂起任务的结果
		/// </summary>
		string Result { get; set; }

		/// <summary>
		/// 创建时间
		/// </summary>
		DateTime CreateTime { get; set; }

		/// <summary>
		/// 开始时间
		/// </summary>
		DateTime? BeginTime { get; set; }

		/// <summary>
		/// 结束时间
		/// </summary>
		DateTime? EndTime { get; set; }

		/// <summary>
		/// 每一个挂起流程里的文件夹,item1(原始路径),item2(目标路径)
		/// </summary>
		List<TransferData> TransferDatas { get; set; }

		/// <summary>
		/// 开启挂起
		/// </summary>
		void DoTransfer();

		/// <summary>
		/// 终止挂起
		/// </summary>
		bool StopTransfer();

		/// <summary>
		/// Called so the pending panel can refresh its displayed counts.
		/// </summary>
		DisplayHandler RefreshShowCountCallback { get; set; }

		/// <summary>
		/// Called when this transfer ends, so the next transfer of the given type can start.
		/// </summary>
		TransferTypeDelegate StartNextTransferCallback { get; set; }
	}
}
