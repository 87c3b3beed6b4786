/*
 * A trace service whose start, stop, done and create hooks do nothing; it rebuilds a trace from a
 * task by reusing the TraceInfo stored in the task.
 */
using TraceFramework.LogInfo;
using TraceFramework.Utils;

namespace TraceFramework.Service
{
    /// <summary>
    /// 对发送失败任务的处理
    /// </summary>
    class FailedTaskService: TraceService
    {

        public override void AfterCreateTraceInfo(TraceInfo traceInfo, object extendObj)
        {
        }


        public override TraceInfo CreateTraceInfo(TraceTask task)
        {
            // Yields null when ExtendObj is not a TraceInfo.
            return task.ExtendObj as TraceInfo;
        }

        public override void Done()
        {
        }

        public override void PreCreateTraceInfo()
        {
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }
    }
}
