/*
 * Coordinates a set of status-refresh workers that run on background threads and reports their
 * progress as BackOperationMessage events. Workers must be added through AddQualityStatus before
 * RunAsync, because Run iterates that list. Run starts one thread per worker's BatchUpdateStatus,
 * sends an init message listing every worker, and polls until each worker's CompleteEvent is set.
 * It then raises completion and aborts the threads. Workers report progress through
 * DirectorAsyncUpdateQualityCallback, and Cancel can stop a run through a shared flag and by
 * aborting the started threads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using TraceFramework;

namespace Melrorix.Windows
{
    public class UpdateQualityStatusDirector : BackOperationDirector
    {
        public AutoResetEvent BeginSaveEvent { get; private set; }
        List<Thread> downloadThreads = new List<Thread>();
        /// <summary>
        /// Guards downloadThreads so Run and Cancel never start and abort threads at the same time.
        /// A Cancel that arrives while threads are being started waits, then aborts all of them.
        /// </summary>
        private readonly object _threadLock = new object();
        /// <summary>
        /// volatile so the polling loop in Run sees a flag that Cancel sets on another thread.
        /// </summary>
        private volatile bool _cancelled;
        List<UpdateQuliatyStatusBase> _qualityStatuss = new List<UpdateQuliatyStatusBase>();
        public UpdateQualityStatusDirector()
        {
            BeginSaveEvent = new AutoResetEvent(false);
        }

        private void Initalize()
        {
            BackOperationMessage msg = new BackOperationMessage();
            msg.MsgType = BackOperationType.UpdateQualityStatus;
            msg.Msgs = new List<ShowMessage>();
            msg.Status = "物料下载开始";
            msg.Precentage = 1;
            foreach (var item in _qualityStatuss)
            {
                ShowMessage showmsg = new ShowMessage();
                showmsg.Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), item.Type);
                // The enum name becomes the entry's Type. Later update messages put the same name
                // in message.Type, so the receiver can match each progress line to its entry.
                showmsg.Type = item.Type.ToString();
                msg.Msgs.Add(showmsg);
            }
            OnInit(msg);
         }

        public void AddQualityStatus(UpdateQuliatyStatusBase updateQualityStatus)
        {
            _qualityStatuss.Add(updateQualityStatus);
        }

        public void RunAsync()
        {
            // Run blocks while it polls the workers, so it is moved off the caller's thread. Being
            // a background thread, it does not keep the process alive.
            Thread backgroundThread = new Thread(Run) { IsBackground = true };
            backgroundThread.Start();
        }

        private void Run()
        {
            TraceFramework.TraceUtil.TracePerformanceStart("UpdateQuliaty");
            lock (_threadLock)
            {
                foreach (var status in _qualityStatuss)
                {
                    // If Cancel has already run, no further worker thread is started.
                    if (_cancelled)
                        return;
                    Thread backgroundThread = new Thread(status.BatchUpdateStatus) { IsBackground = true };
                    backgroundThread.Start();
                    downloadThreads.Add(backgroundThread);
                }
            }
            // Sent only after every thread has started, so a worker may report progress before
            // this init message goes out.
            Initalize();

            // The 100 ms timeout lets the loop check _cancelled about ten times a second. On
            // cancel, Run returns without raising completion or aborting threads itself.
            WaitHandle[] completeHandles = _qualityStatuss.Select(r => r.CompleteEvent).ToArray();
            while (!WaitHandle.WaitAll(completeHandles, 100))
            {
                if (_cancelled)
                    return;
            }
            TraceFramework.TraceUtil.TracePerformanceOver("UpdateQuliaty", TimeTypes.ms);
            OnComplete(GetEnumDescription(typeof(EnumUpdateQualityProgressType),
            EnumUpdateQualityProgressType.Over));
            ///终止线程
            lock (_threadLock)
            {
                foreach (var item in downloadThreads)
                {
                    // Reached only after every worker has signalled completion, so these aborts
                    // end threads that are still running after setting their CompleteEvent.
                    item.Abort();
                }
                downloadThreads.Clear();
            }
        }

        /// <summary>
        /// 保存过程中通过此方法通知director更新状态
        /// </summary>
        /// <param name="ar"></param>
        public void DirectorAsyncUpdateQualityCallback(IAsyncResult ar)
        {
            // An AsyncState of any other type, or null, is ignored.
            UpdateAsyncCallbackEvnetResult model = ar.AsyncState as UpdateAsyncCallbackEvnetResult;
            if (model == null)
                return;
            BackOperationMessage msg = new BackOperationMessage();
            msg.MsgType = BackOperationType.UpdateQualityStatus;
            msg.Msgs = new List<ShowMessage>();
            ShowMessage message = new ShowMessage();
            // A zero Totality means there is no count to show: the text is the bare description
            // and the percentage is 0, which also avoids dividing by zero.
            if (model.Totality == 0)
                message.Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), model.Tag);
            else
            {
                message.Content = GetEnumDescription(typeof(EnumUpdateQualityProgressType), model.Tag) + string.Format(":{0}/{1}", model.CurrentNumber, model.Totality);
            }
            message.Type = model.Tag.ToString();
            msg.Msgs.Add(message);
            msg.Status = GetEnumDescription(typeof(EnumUpdateQualityProgressType), model.Tag) + GetEnumDescription(typeof(MyAsyncCallbackModel.StateType), model.State);
            // For CurrentNumber 250 and Totality 1000, the text ends in :250/1000 and the
            // percentage is 100 * 250 / 1000 = 25.
            msg.Precentage = model.Totality == 0 ? 0 : 100 * model.CurrentNumber / model.Totality;
            OnUpdate(msg);
        }

        /// <summary>
        /// 获取枚举类描述
        /// </summary>
        /// <param name="t"></param>
        /// <param name="em"></param>
        /// <returns></returns>
        public string GetEnumDescription(Type t, object em)
        {
            if (!t.IsEnum) return string.Empty;
            foreach (var item in Enum.GetValues(t))
            {
                // Values are matched by name, so em may be a value of the enum or a string holding
                // its name. A null em throws on ToString.
                if (item.ToString() == em.ToString())
                {
                    object[] objs = item.GetType().GetField(item.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if (null != objs && objs.Length > 0)
                    {
                        DescriptionAttribute des = objs[0] as DescriptionAttribute;
                        return des.Description;
                    }
                }
            }
            // An empty string is also returned when no value matches or the matched field has no
            // DescriptionAttribute.
            return string.Empty;
        }

        public override bool Cancel()
        {
            ///终止下载线程
            lock (_threadLock)
            {
                // Set inside the lock, so Run either sees the flag before starting more threads or
                // has already listed every thread it started.
                _cancelled = true;
                foreach (var item in downloadThreads)
                {
                    item.Abort();
                }
                downloadThreads.Clear();
            }
            return true;
        }
    }
}
