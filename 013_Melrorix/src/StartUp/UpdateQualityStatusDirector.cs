/*
 * Coordinates a set of updaters that each run their own download-and-save work on a background
 * thread, and reports their combined progress. Each updater registers itself through
 * AddQualityStatus when it is constructed. RunAsync then runs Run on a background thread, which
 * starts one thread per updater and sends an initial message listing each updater's description.
 * Run then polls until every updater's CompleteEvent is set, raises completion and aborts the
 * finished threads. Updaters send progress through DirectorAsyncUpdateQualityCallback, which turns
 * each report into a message with a percentage. Cancel sets a shared flag and aborts the threads
 * under the same lock Run uses while starting them.
 */
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace Melrorix.StartUp
{
    public class UpdateQualityStatusDirector : BackOperationDirector
    {
        /// <summary>
        /// Created here and handed to each updater as its SaveEvent when the updater registers.
        /// </summary>
        public AutoResetEvent BeginSaveEvent { get; private set; }
        /// <summary>
        /// Guarded by _threadLock, because Run adds to it while Cancel aborts and clears it from
        /// another thread.
        /// </summary>
        private List<Thread> downloadThreads = new List<Thread>();
        private readonly object _threadLock = new object();
        /// <summary>
        /// Volatile so the wait loop in Run sees a flag set by Cancel on another thread without
        /// taking the lock.
        /// </summary>
        private volatile bool _cancelled;

        /// <summary>
        /// Run reads this list without a lock, so all updaters must be added before RunAsync is
        /// called.
        /// </summary>
        private List<UpdateQuliatyStatusBase> _qualityStatuss = new List<UpdateQuliatyStatusBase>();

        public UpdateQualityStatusDirector()
        {
            this.BeginSaveEvent = new AutoResetEvent(false);
        }

        void Initalize()
        {
            BackOperationMessage Params = new BackOperationMessage();
            Params.MsgType = BackOperationType.UpdateQualityStatus;
        
            Params.Msgs = new List<ShowMessage>();
            Params.Status = "物料下载开始";
            Params.Precentage = 1;

            foreach (UpdateQuliatyStatusBase q in _qualityStatuss)
            {

                // Type is set to the enum name, the same value that progress messages later put in
                // their Type.
                ShowMessage msg = new ShowMessage()
                {
                    Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), q.Type),

                    Type = q.Type.ToString(),
                };
                Params.Msgs.Add(msg);
            }
            this.OnInit(Params);
        }

        public void AddQualityStatus(UpdateQuliatyStatusBase updateQualityStatus)
        {
            _qualityStatuss.Add(updateQualityStatus);
        }
        


        public void RunAsync()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        void Run()
        {
            TraceFramework.TraceUtil.TracePerformanceStart("UpdateQuliaty");
            // Because Cancel takes the same lock, it either runs first, so the check below stops
            // at the first updater, or runs after every started thread is in downloadThreads and
            // can be aborted.
            lock (_threadLock)
            {
                foreach (UpdateQuliatyStatusBase q in _qualityStatuss)
                {
                    if (_cancelled)
                        return;
                    var thread = new Thread(q.BatchUpdateStatus) { IsBackground = true };
                    thread.Start();
                    downloadThreads.Add(thread);
                }
            }

            Initalize();

            WaitHandle[] waitHandles = _qualityStatuss.Select(r => r.CompleteEvent).ToArray();
            // Waits on every CompleteEvent at once; WaitAll accepts at most 64 handles, so no more
            // than 64 updaters can be registered.
            // Aborted workers never signal, so the wait gives up once Cancel has run.
            while (!WaitHandle.WaitAll(waitHandles, 100))
            {
                if (_cancelled)
                    return;
            }
            TraceFramework.TraceUtil.TracePerformanceOver("UpdateQuliaty");
            // Completion is raised only when every updater has set its CompleteEvent; a cancelled
            // run returns before reaching this.
            OnComplete(GetEnumDescription(typeof(EnumUpdateQualityProgressType), EnumUpdateQualityProgressType.TotalComplete));

            // By now every worker has set its event; the list is emptied under the lock that
            // Cancel also takes.
            lock (_threadLock)
            {
                foreach (Thread dl in downloadThreads)
                {
                    dl.Abort();
                }
                downloadThreads.Clear();
            }
        }
        /// <summary>
        /// 合并各个线程的回调事件，以 增加/减少 进度条
        /// </summary>
        public void DirectorAsyncUpdateQualityCallback(IAsyncResult ar)
        {
            // Reports whose AsyncState is not the expected result type are ignored.
            RENNOTIA.Model.UpdateAsyncCallbackEvnetResult asyncParams = ar.AsyncState as RENNOTIA.Model.UpdateAsyncCallbackEvnetResult;
            if (asyncParams == null)
            {
                return;
            }

            BackOperationMessage Params = new BackOperationMessage();
            Params.MsgType = BackOperationType.UpdateQualityStatus;
            Params.Msgs = new List<ShowMessage>();

            ShowMessage msg = new ShowMessage();
            // A zero total means there is nothing to count: the message shows only the type
            // description, and the percentage below is 100 instead of dividing by zero.
            if (asyncParams.Totality == 0)
            {
                msg.CurrentNumber = asyncParams.Totality;
                msg.Totality = asyncParams.Totality;
                msg.Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), asyncParams.Tag);
                
            }
            else
            {
                msg.CurrentNumber = asyncParams.CurrentNumber;
                msg.Totality = asyncParams.Totality;
                msg.Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), asyncParams.Tag) 
                                + string.Format(": {0}/{1}" , asyncParams.CurrentNumber , asyncParams.Totality );
            }
            msg.Type = asyncParams.Tag.ToString();
            Params.Msgs.Add(msg);

            Params.Tag = asyncParams.Tag;
            Params.State = asyncParams.State;
            // Status joins the description of the progress type with the description of the state,
            // such as the plan type's text followed by the SUCCESS text.
            Params.Status = GetEnumDescription(typeof(EnumUpdateQualityProgressType), asyncParams.Tag) 
                            + GetEnumDescription( typeof(MyAsyncCallbackModel.StateType) , asyncParams.State );
            // Multiplying before dividing keeps whole-number progress: 10000 of 25000 gives 40,
            // and 25000 of 25000 gives 100.
            Params.Precentage = asyncParams.Totality == 0 ? 100 : 100 * asyncParams.CurrentNumber / asyncParams.Totality;

            this.OnUpdate(Params);
            
        }
        /// <summary>
        /// 获取枚举的描述值
        /// </summary>
        public string GetEnumDescription(Type t, object em)
        {
            if (!t.IsEnum)
            {
                return string.Empty;
            }
            var values = Enum.GetValues(t);
            foreach (object value in values)
            {
                // Matches by name, so em may be an enum value or its name as a string; a non-enum
                // type, no match or a field without DescriptionAttribute yields an empty string.
                if (value.ToString() == em.ToString())
                {
                    object[] objs = value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (objs != null && objs.Length != 0)
                    {
                        return ((DescriptionAttribute)objs[0]).Description;
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Aborts the workers without setting their completion events; a Run still starting or
        /// waiting on them stops without completing.
        /// </summary>
        public override bool Cancel()
        {
            lock (_threadLock)
            {
                _cancelled = true;
                foreach (var dl in downloadThreads)
                {
                    dl.Abort();
                }
                downloadThreads.Clear();
            }
            // Always reports success once the threads have been aborted.
            return true;

        }


    }
}
