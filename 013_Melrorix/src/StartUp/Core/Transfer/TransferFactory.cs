/*
 * Builds the transfer task object for an account and transfer type through one shared instance
 * created on first use. Upload gets an UploadTransferImpl. Download checks its argument and picks
 * a plain or incremental download task by the argument's DataDown value. Any other type yields
 * null.
 */
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.Windows.MyClass.TransferLogic.Implements;
using Melrorix.StartUp.Core.Transfer.DownIncrement;
using System;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic;

namespace Melrorix.StartUp.Core.Transfer
{
    public class TransferFactory
    {
        private static TransferFactory _instance = null;

        private TransferFactory() { }

        public static TransferFactory Instance
        {
            get
            {
                // The instance is created on the first read of Instance and reused after that.
                if(_instance == null)
                {
                    _instance = new TransferFactory();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 生产传输任务(目前支持上传和下载),下载需传递参数类实例 DownLoadInfoEventArgs, 上传需传递参数类实例 UploadInfoEventArgs
        /// </summary>
        /// <param name="type"></param>
        /// <param name="accountState"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public ITransfer ProduceTransfer(MAccountState accountState, MelrorixEnum.TransferType type, 
            object args = null)
        {
            ITransfer task = null;
            switch (type)
            {
                case MelrorixEnum.TransferType.Upload:
                    // The cast throws InvalidCastException when args is a non-null object of
                    // another type; a null args passes through as null.
                    task = new UploadTransferImpl(accountState, (UploadInfoEventArgs)args);
                    break;
                case MelrorixEnum.TransferType.Download:
                    // A null args also fails this test, so a download always needs its argument.
                    if(!(args is DownLoadInfoEventArgs))
                        throw new Exception("下载任务参数错误，需要类型为DownLoadInfoEventArgs的参数");
                    
                    if ((args as DownLoadInfoEventArgs).DataDown == MelrorixEnum.DataDown.DownLoad)
                    {//普通下载
                        var down = args as DownLoadInfoEventArgs;
                        // The argument's fields are copied into a new
                        // Melrorix.Windows.MyClass.DownLoadInfoEventArgs, with DtRange set after
                        // construction, because DownloadTransferImpl is built from that type.
                        task = new DownloadTransferImpl(accountState, new Melrorix.Windows.MyClass.DownLoadInfoEventArgs(down.User, down.Ids, down.DataDown, down.IsDeleteAccount, down.DataType) { DtRange = down.DtRange });
                    }
                    else
                    {//增量下载
                        // Every DataDown value other than DownLoad lands here, and the argument is
                        // passed on unchanged.
                        task = new DownIncrementTransferImpl(accountState, args as DownLoadInfoEventArgs);
                    }

                    break;
                default:
                    break;
            }
            return task;
        }
    }
}
