using System;
using TraceFramework.LogInfo;

namespace TraceFramework.Service
{
    /// <summary>
    /// 发送跟踪记录的方式
    /// </summary>
    interface ISendService
    {
        void Init(string traceUrl, string configUrl);
        void Send(TraceInfo traceInfo);
    }

    /// <summary>
    /// 待处理的跟踪任务：Service生成记录，ExtendObj为附加数据
    /// </summary>
    class TraceTask
    {
        public TraceService Service { get; set; }
        public string TraceType { get; set; }
        public string Name { get; set; }
        public double Value { get; set; }
        public string Unit { get; set; }
        public object ExtendObj { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>
    /// 跟踪任务的处理：PreCreateTraceInfo、CreateTraceInfo、AfterCreateTraceInfo，发送后Done
    /// </summary>
    class TraceService
    {
        public virtual void Start()
        {
        }

        public virtual void Stop()
        {
        }

        public virtual void PreCreateTraceInfo()
        {
        }

        public virtual TraceInfo CreateTraceInfo(TraceTask task)
        {
            return new TraceInfo
            {
                AppKey = TraceUtil.AppKey,
                Platform = TraceUtil.Platform,
                Version = TraceUtil.Version,
                AppName = TraceUtil.AppName,
                DeviceId = TraceUtil.GetDeviceId(),
                TraceType = task.TraceType,
                Name = task.Name,
                Value = task.Value,
                Unit = task.Unit,
                Extend = task.ExtendObj,
                Time = task.Time.ToString("yyyy-MM-dd HH:mm:ss.fff")
            };
        }

        public virtual void AfterCreateTraceInfo(TraceInfo traceInfo, object extendObj)
        {
        }

        public virtual void Done()
        {
        }
    }
}
