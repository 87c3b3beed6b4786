using System;

namespace TraceFramework.LogInfo
{
    /// <summary>
    /// 一条上报的跟踪记录
    /// </summary>
    public class TraceInfo
    {
        public string AppKey { get; set; }
        public int Platform { get; set; }
        public string Version { get; set; }
        public string AppName { get; set; }
        public string DeviceId { get; set; }
        /// <summary>
        /// start、stop、event、performance、crash、exception、activate、ui
        /// </summary>
        public string TraceType { get; set; }
        public string Name { get; set; }
        public double Value { get; set; }
        public string Unit { get; set; }
        public object Extend { get; set; }
        public string Time { get; set; }
    }

    /// <summary>
    /// 状态上报后服务端下发的命令，Command为0时无命令
    /// </summary>
    public class ServerCommandInfo
    {
        public int Command { get; set; }
        public object Data { get; set; }
    }
}
