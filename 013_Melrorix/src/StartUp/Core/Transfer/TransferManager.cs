/*
 * Keeps the shared list of transfer tasks, queues new ones per transfer type, and reports counts
 * to the transfer screen. AddTransfer gets a task from TransferFactory, hooks its count and
 * next-task callbacks, stores it and tries to start a task. A task's StartNextTransferCallback
 * later forces the next Waiting task of the same type to start. RemoveTransfer stops, unhooks,
 * drops and disposes a task, and both paths push fresh counts through RefreshShowCountCallback.
 * Only one Instance is created, on first read.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Melrorix.Windows;
using Melrorix.StartUp.Core.Transfer.Models;
using static Melrorix.Windows.MyControlDelegate;
using Melrorix.StartUp.Views.Transfer.Transfer;
using System.Windows.Forms;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic;

namespace Melrorix.StartUp.Core.Transfer
{
    public class TransferManager
    {
        /// <summary>
        /// Only StartNextTransfer takes this lock, so two start attempts cannot pick and start a
        /// task at the same time.
        /// </summary>
        private readonly object mylock = new object();

        private static TransferManager _instance = null;

        public List<ITransfer> Transfers = null;

        public static TransferManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TransferManager();
                }
                return _instance;
            }
        }

        private static object _transferLock = string.Empty;

        private TransferManager()
        {
            Transfers = new List<ITransfer>();
        }

        public bool AddTransfer(MAccountState accountState, MelrorixEnum.TransferType type,object args = null)
        {
            // At most one task per type and account ID is kept; a second request returns false
            // before the factory is called.
            if (Transfers.FirstOrDefault(m=>m.TransferType == type && m.AccountState.AccountID == accountState.AccountID) != null)
                return false;

            // The factory returns null for a type it does not handle, and throws on a bad download
            // argument.
            ITransfer transfer = TransferFactory.Instance.ProduceTransfer(accountState, type, args);
            
            if (transfer == null)
                return false;

            //传输数量回调委托
            transfer.RefreshShowCountCallback += RefreshTransferSuspension;
            //开始传输下一个任务回调委托
            transfer.StartNextTransferCallback += ForceStartNextTransfer;

            Transfers.Add(transfer);

            RefreshTransferSuspension();

            // The call is not forced, so the new task waits in the list if another task of this
            // type is Running or paused.
            StartNextTransfer(type, false);

            return true;
        }

        public bool RemoveTransfer(MelrorixEnum.TransferType type, string accountName)
        {
            if (Transfers == null || !Transfers.Any())
                return true;

            ITransfer tranfer = Transfers.FirstOrDefault(m => m.TransferType == type && m.AccountName == accountName);

            if (tranfer == null)
                return true;

            // Transfers whose state is at or before Running in the enum order are stopped first;
            // if stopping fails, the task stays in the list and false is returned.
            if (tranfer.State <= MelrorixEnum.TransferState.Running && !tranfer.StopTransfer())
                return false;
            
            if (tranfer.RefreshShowCountCallback != null)
            {
                // Each subscriber is taken off one at a time from the invocation-list array, so
                // the manager's handler no longer fires for a disposed task.
                Delegate[] invokeList = tranfer.RefreshShowCountCallback.GetInvocationList();

                for(int i=0;i<invokeList.Length;i++)
                {
                    tranfer.RefreshShowCountCallback -= invokeList[i] as DisplayHandler;
                }
            }

            // Removes every task that matches the type and account name, not only the one that was
            // stopped.
            Transfers.RemoveAll(m => m.TransferType == type && m.AccountName == accountName);

            tranfer.Dispose();

            RefreshTransferSuspension();

            return true;
        }

        public bool HasTransfer(string accountName)
        {
            return Transfers.Any(m => m.AccountName == accountName);
        }

        public bool HasAnyTransfer()
        {
            return Transfers.Any();
        }

        public ITransfer GetTransfer(string accountName)
        {
            return Transfers.FirstOrDefault(m => m.AccountName == accountName);
        }

        public ITransfer GetTransfer(MelrorixEnum.TransferType type,string accountName)
        {
            return Transfers.FirstOrDefault(m => m.TransferType == type && m.AccountName == accountName);
        }

        public void RemoveCallbackDelegate()
        {
            if (RefreshShowCountCallback != null)
            {
                Delegate[] invokeList = RefreshShowCountCallback.GetInvocationList();
                for (int i = 0; i < invokeList.Length; i++)
                {
                    // Only handlers whose target object is a TransferViewModel are detached; other
                    // subscribers keep receiving counts.
                    if (invokeList[i].Target is TransferViewModel)
                    {
                        RefreshShowCountCallback -= invokeList[i] as RefreshTransferSuspensionDelegate;
                    }
                }
            }
        }

        /// <summary>
        /// 传输数目变换通知事件
        /// </summary>
        public RefreshTransferSuspensionDelegate RefreshShowCountCallback = null;

        /// <summary>
        /// 刷新传输管理界面数字
        /// </summary>
        public void RefreshTransferSuspension()
        {
            // These counts take tasks in any state other than Running, Waiting or Pause. With
            // three uploads, one Running and two in another state, the callback gets 2 and 3 for
            // uploads.
            int uploadRunningCount = Transfers.Count(m => m.TransferType == MelrorixEnum.TransferType.Upload
                && !(m.State == MelrorixEnum.TransferState.Running || m.State == MelrorixEnum.TransferState.Waiting || m.State == MelrorixEnum.TransferState.Pause));
            int uploadAllCount = Transfers.Count(m => m.TransferType == MelrorixEnum.TransferType.Upload);
            int downloadRunningCount = Transfers.Count(m => m.TransferType == MelrorixEnum.TransferType.Download
                && !(m.State == MelrorixEnum.TransferState.Running || m.State == MelrorixEnum.TransferState.Waiting || m.State == MelrorixEnum.TransferState.Pause));
            int downloadAllCount = Transfers.Count(m => m.TransferType == MelrorixEnum.TransferType.Download);
            if (RefreshShowCountCallback != null)
            {
                RefreshShowCountCallback(uploadRunningCount, uploadAllCount, downloadRunningCount, downloadAllCount);
            }
        }

        /// <summary>
        /// 获取类型的未完成传输的总数
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public int GetNotFinishedTransferCount(MelrorixEnum.TransferType type)
        {
            // Counts Running, Waiting and Pause, which are exactly the states left out of the
            // counts in RefreshTransferSuspension.
            return Transfers.Count(m => m.TransferType == type
                && (m.State == MelrorixEnum.TransferState.Running || m.State == MelrorixEnum.TransferState.Waiting || m.State == MelrorixEnum.TransferState.Pause));
        }

        /// <summary>
        /// Hooked to each task's StartNextTransferCallback. Forcing skips the busy check, so the
        /// first Waiting task starts even while another task of this type is Running or paused.
        /// </summary>
        private void ForceStartNextTransfer(MelrorixEnum.TransferType type)
        {
            StartNextTransfer(type,true);
        }

        private void StartNextTransfer(MelrorixEnum.TransferType type,bool force)
        {
            lock (mylock)
            {
                if (!force)
                {
                    if (Transfers.Any(m => m.TransferType == type && (m.State == MelrorixEnum.TransferState.Running || m.State == MelrorixEnum.TransferState.Pause)))
                    {
                        return;
                    }
                }

                // Picks the earliest-added Waiting task of this type, since the list keeps
                // insertion order; if none is waiting, nothing starts.
                ITransfer tranfer = Transfers.FirstOrDefault(m => m.TransferType == type && m.State == MelrorixEnum.TransferState.Waiting);

                if (tranfer == null)
                    return;

                tranfer.DoTransfer();
            }
        }
    }
}
