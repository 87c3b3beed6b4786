/*
 * Describes one transfer job tied to an account and user. It carries counters, state, timestamps
 * and its TransferData items. DoTransfer runs the job, and StopTransfer halts it, returning
 * whether it stopped. Because the interface extends INotifyPropertyChanged, bound views can
 * observe property changes. RefreshShowCountCallback lets an implementation push progress, and
 * StartNextTransferCallback lets it start the next queue by TransferType. It also extends
 * IDisposable, so owners must dispose each job.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyControl.Transfer;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrorix.Windows.MyClass.TransferLogic.Interfaces
{
    public interface ITransfer : IDisposable, INotifyPropertyChanged
    {
        MAccountState AccountState { get; set; }
        TransferType TransferType { get; set; }
        string AccountName { get; set; }
        string Useruuid { get; set; }
        /// <summary>
        /// 传输的总数
        /// </summary>
        int Total { get; set; }
        /// <summary>
        /// 传输的计数
        /// </summary>
        int Process { get; set; }
        int ProgressValue { get; set; }
        TransferState State { get; set; }
        string Result { get; set; }

        
        DateTime CreateTime { get; set; }
        /// <summary>
        /// BeginTime and EndTime are nullable while CreateTime is not, so a transfer can exist
        /// before it has started or finished.
        /// </summary>
        DateTime? BeginTime { get; set; }
        DateTime? EndTime { get; set; }
        List<TransferData> TransferDatas { get; set; }

        void DoTransfer();
        /// <summary>
        /// 停止传输
        /// </summary>
        /// <returns>是否停止传输</returns>
        bool StopTransfer();
        /// <summary>
        /// 进度显示的回调
        /// </summary>
        MyControlDelegate.DisplayHandler RefreshShowCountCallback { get; set; }
        /// <summary>
        /// 开始下个队列回调
        /// </summary>
        TransferTypeDelegate StartNextTransferCallback { get; set; }

    }
}
