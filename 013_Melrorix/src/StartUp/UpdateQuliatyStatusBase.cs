/*
 * Base for one kind of update job run by the director. The constructor registers the instance with
 * the director, takes the account's auth header and database key, and creates its events. The
 * director runs BatchUpdateStatus on a worker thread, which calls the subclass's BatchSave and
 * then sets CompleteEvent, the handle the director waits on. Subclasses report progress through
 * AsyncUpdateQualityCallback, which fills in the tip text and forwards the report to the
 * director's handler.
 */
using log4net;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.BizConstants;
using System;
using Melrorix.Framework;
using Melrorix.Windows;
using Caliburn.Micro;
using RENNOTIA.Common;
using System.Threading;
using Melrorix.Controls;

namespace Melrorix.StartUp
{
    public abstract class UpdateQuliatyStatusBase
    {
        /// <summary>
        /// Selects the tip text: Donwload uses DownloadCompleteTip, and any other value formats
        /// SaveTip.
        /// </summary>
        private QualityStatusStep step;
        protected DBKey aDbkey;
        protected MyAuthHeader _authHeader;
        /// <summary>
        /// 物料类型
        /// </summary>
        public abstract RENNOTIA.Model.EnumUpdateQualityProgressType Type { get; }
        /// <summary>
        /// 物料下载完成提示
        /// </summary>
        public abstract string DownloadCompleteTip { get; }

        /// <summary>
        /// 保存质量度时提示
        /// </summary>
        public abstract string SaveTip { get; }

        /// <summary>
        /// 批量保存质量度时回调返回
        /// </summary>
        public virtual string StatusMessage { get { return string.Empty; } }

        /// <summary>
        /// 更新质量度回调处理
        /// </summary>
        public abstract void BatchSave();

        /// <summary>
        /// The director's shared BeginSaveEvent, taken when the instance registers.
        /// </summary>
        private AutoResetEvent SaveEvent { get; set; }
        public AutoResetEvent CompleteEvent { get; private set; }

        public AutoResetEvent BatchSaveEvent { get; set; }
        /// <summary>
        /// 合并线程的回调事件
        /// </summary>
        private event AsyncCallback DirectorAsyncUpdateQualityCallback;


        /// <summary>
        /// 开始批量更新质量度
        /// </summary>
        public void BatchUpdateStatus()
        {
            BatchSave();
            // Set only after BatchSave returns normally; since the director waits on this handle,
            // BatchSave has to return rather than throw for the run to complete.
            CompleteEvent.Set();
        }


        private void AddInDirector(UpdateQualityStatusDirector director)
        {
            // The director's handler is wired up before the instance joins its list, so any report
            // can be forwarded.
            this.DirectorAsyncUpdateQualityCallback = new AsyncCallback(director.DirectorAsyncUpdateQualityCallback);
            director.AddQualityStatus(this);
            this.SaveEvent = director.BeginSaveEvent;
        }

        public ILogService Log = IoC.Get<ILogService>(null);

        public UpdateQuliatyStatusBase(UpdateQualityStatusDirector director)
        {
            // Registering first places the instance in the director's list before CompleteEvent
            // exists, so RunAsync must come only after construction finishes, because Run reads
            // CompleteEvent from every listed updater.
            AddInDirector(director);
            _authHeader = BAccount.GetAuthHeader();
            CompleteEvent = new AutoResetEvent(false);
            BatchSaveEvent = new AutoResetEvent(false);
            aDbkey = BAccount.GetDBKey();
        }

        protected void AsyncUpdateQualityCallback(IAsyncResult ar)
        {
            RENNOTIA.Model.UpdateAsyncCallbackEvnetResult asyncParams = ar.AsyncState as RENNOTIA.Model.UpdateAsyncCallbackEvnetResult;
            if (asyncParams == null)
            {
                return;
            }

            //更新状态
            if (step == QualityStatusStep.Donwload)
            {
                asyncParams.UpdateTip = this.DownloadCompleteTip;
            }
            else
            {
                // SaveTip is a format string with {0} as the current count and {1} as the total,
                // so 10000 and 25000 give a tip ending in 10000/25000.
                asyncParams.UpdateTip = string.Format(this.SaveTip, asyncParams.CurrentNumber, asyncParams.Totality);
            }

            // Forwards the same result object, now with its tip filled in.
            DirectorAsyncUpdateQualityCallback(ar);


        }
    }
}
