using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using TraceFramework.Service;
using TraceFramework.UI;
using TraceFramework.Utils;

namespace TraceFramework
{
    /// <summary>
    /// 性能记录的单位或类别：时间单位按毫秒、秒、分钟计，其他按毫秒计
    /// </summary>
    public enum TimeTypes
    {
        Milliseconds,
        MiliSeconds,
        ms,
        SECOND,
        S,
        Minute,
        Count,
        InfoTrace,
        Middle,
        UIOperation,
        WriteLineInfo
    }

    /// <summary>
    /// 客户端跟踪：启动、退出、事件、性能、异常的记录在后台线程发送到Start给出的地址，发送失败不影响程序
    /// </summary>
    public static class TraceUtil
    {
        internal static string AppKey;
        internal static int Platform;
        internal static string Version;
        internal static string AppName;

        private static readonly object SyncObj = new object();
        private static readonly Dictionary<string, Stopwatch> Watches = new Dictionary<string, Stopwatch>();
        private static readonly TraceService DefaultService = new TraceService();
        private static readonly FailedTaskService FailedService = new FailedTaskService();
        private static BlockingCollection<TraceTask> _tasks;
        private static Thread _worker;
        private static ISendService _sendService;
        private static string _deviceId;

        public static void Start(string appKey, int platform, string version, string appName, string traceUrl, string configUrl)
        {
            lock (SyncObj)
            {
                if (_tasks != null)
                {
                    return;
                }
                AppKey = appKey;
                Platform = platform;
                Version = version;
                AppName = appName;
                _sendService = new HttpSendService();
                _sendService.Init(traceUrl, configUrl);
                DefaultService.Start();
                FailedService.Start();
                _tasks = new BlockingCollection<TraceTask>();
                _worker = new Thread(Run) { IsBackground = true, Name = "TraceUtil" };
                _worker.Start(_tasks);
            }
            Add("start", AppName, 0, null, null);
        }

        /// <summary>
        /// 发送退出记录，最多等待3秒发完队列中的记录
        /// </summary>
        public static void Stop()
        {
            Add("stop", AppName, 0, null, null);
            BlockingCollection<TraceTask> tasks;
            Thread worker;
            lock (SyncObj)
            {
                tasks = _tasks;
                worker = _worker;
                _tasks = null;
                _worker = null;
            }
            if (tasks == null)
            {
                return;
            }
            tasks.CompleteAdding();
            worker.Join(3000);
            DefaultService.Stop();
            FailedService.Stop();
        }

        /// <summary>
        /// 本机标识：机器名和网卡地址的MD5，同一台机器上不变
        /// </summary>
        public static string GetDeviceId()
        {
            if (_deviceId == null)
            {
                string mac = string.Empty;
                try
                {
                    mac = NetworkInterface.GetAllNetworkInterfaces()
                        .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                        .Select(n => n.GetPhysicalAddress().ToString())
                        .Where(a => !string.IsNullOrEmpty(a))
                        .OrderBy(a => a)
                        .FirstOrDefault() ?? string.Empty;
                }
                catch (Exception)
                {
                }
                using (MD5 md5 = MD5.Create())
                {
                    byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + mac));
                    _deviceId = BitConverter.ToString(hash).Replace("-", "");
                }
            }
            return _deviceId;
        }

        public static void TraceEvent(int eventId)
        {
            TraceEvent(eventId, 1);
        }

        public static void TraceEvent(int eventId, int count)
        {
            Add("event", eventId.ToString(), count, null, null);
        }

        /// <summary>
        /// An event with the details of what the user chose (sent as its content).
        /// </summary>
        public static void TraceEvent(int eventId, object content)
        {
            Add("event", eventId.ToString(), 1, null, content);
        }

        public static void TraceDailyActivate(string userId, string agentName, string accountId, string accountName, int role)
        {
            Add("activate", accountId, 1, null, new { userId, agentName, accountId, accountName, role });
        }

        public static void TraceCrash(Exception ex)
        {
            Add("crash", ex == null ? null : ex.GetType().FullName, 1, null, GetExceptionDetail(ex));
        }

        public static void TraceException(string message, Exception ex)
        {
            Add("exception", message, 1, null, GetExceptionDetail(ex));
        }

        #region 性能
        /// <summary>
        /// 开始计时，已在计时的继续
        /// </summary>
        public static void TracePerformanceStart(string key)
        {
            lock (Watches)
            {
                GetWatch(key).Start();
            }
        }

        /// <summary>
        /// 从0重新开始计时
        /// </summary>
        public static void TracePerformanceReStart(string key)
        {
            lock (Watches)
            {
                GetWatch(key).Restart();
            }
        }

        /// <summary>
        /// 计时清0并停止
        /// </summary>
        public static void TracePerformanceReset(string key)
        {
            lock (Watches)
            {
                GetWatch(key).Reset();
            }
        }

        /// <summary>
        /// 暂停计时，再次Start时累计
        /// </summary>
        public static void TracePerformanceStop(string key)
        {
            lock (Watches)
            {
                GetWatch(key).Stop();
            }
        }

        public static void TracePerformanceOver(string key)
        {
            TracePerformanceOver(key, TimeTypes.Milliseconds);
        }

        public static void TracePerformanceOver(string key, TimeTypes timeType)
        {
            TracePerformanceOver(key, timeType, null);
        }

        public static void TracePerformanceOver(string key, TimeTypes timeType, object extend)
        {
            TracePerformanceOver(key, null, timeType, extend);
        }

        /// <summary>
        /// 结束计时并发送用时，未开始计时的key用时为0
        /// </summary>
        public static void TracePerformanceOver(string key, string traceId, TimeTypes timeType, object extend)
        {
            TimeSpan elapsed;
            lock (Watches)
            {
                Stopwatch watch;
                elapsed = Watches.TryGetValue(key, out watch) ? watch.Elapsed : TimeSpan.Zero;
                Watches.Remove(key);
            }
            double value;
            switch (timeType)
            {
                case TimeTypes.SECOND:
                case TimeTypes.S:
                    value = elapsed.TotalSeconds;
                    break;
                case TimeTypes.Minute:
                    value = elapsed.TotalMinutes;
                    break;
                default:
                    value = elapsed.TotalMilliseconds;
                    break;
            }
            Add("performance", traceId == null ? key : key + ":" + traceId, value, timeType.ToString(), extend);
        }

        private static Stopwatch GetWatch(string key)
        {
            Stopwatch watch;
            if (!Watches.TryGetValue(key, out watch))
            {
                watch = new Stopwatch();
                Watches[key] = watch;
            }
            return watch;
        }
        #endregion

        #region 界面
        /// <summary>
        /// 可跟踪的WinForms控件被点击时发送ui记录
        /// </summary>
        public static void RaiseControlEvent(System.Windows.Forms.Control control)
        {
            if (control == null || !WpfUIMetadataProvider.HasTraceControlAttribute(control.GetType()))
            {
                return;
            }
            control.Click += (s, e) =>
            {
                System.Windows.Forms.Control c = (System.Windows.Forms.Control)s;
                Add("ui", c.GetType().FullName + "[" + c.Name + "]", 1, "Click", c.FindForm() == null ? null : c.FindForm().GetType().FullName);
            };
        }

        /// <summary>
        /// 收集打开的WPF窗体的界面元数据，在后台发送到designUrl
        /// </summary>
        public static void StartVisualTraceCollect(string designUrl)
        {
            UIMetadata metadata = System.Windows.Application.Current == null ? new UIMetadata() : new WpfUIMetadataProvider().GetMetadata();
            ThreadPool.QueueUserWorkItem(o =>
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        client.Headers[HttpRequestHeader.ContentType] = "application/json";
                        client.UploadString(designUrl, "POST", SimpleUtils.Serialize(metadata));
                    }
                }
                catch (Exception)
                {
                }
            });
        }
        #endregion

        private static ExceptionDetail GetExceptionDetail(Exception ex)
        {
            if (ex == null)
            {
                return null;
            }
            return new ExceptionDetail { TypeName = ex.GetType().FullName, Source = ex.Source, Message = ex.Message, Stack = ex.ToString() };
        }

        /// <summary>
        /// 未Start或已Stop时不记录
        /// </summary>
        private static void Add(string traceType, string name, double value, string unit, object extend)
        {
            Enqueue(new TraceTask { Service = DefaultService, TraceType = traceType, Name = name, Value = value, Unit = unit, ExtendObj = extend, Time = DateTime.Now });
        }

        private static void Enqueue(TraceTask task)
        {
            BlockingCollection<TraceTask> tasks = _tasks;
            try
            {
                if (tasks != null)
                {
                    tasks.TryAdd(task);
                }
            }
            catch (InvalidOperationException)
            {
                // 已Stop
            }
        }

        /// <summary>
        /// 发送失败的记录交给FailedTaskService重发一次
        /// </summary>
        private static void Run(object state)
        {
            BlockingCollection<TraceTask> tasks = (BlockingCollection<TraceTask>)state;
            ISendService sendService = _sendService;
            foreach (TraceTask task in tasks.GetConsumingEnumerable())
            {
                try
                {
                    task.Service.PreCreateTraceInfo();
                    LogInfo.TraceInfo info = task.Service.CreateTraceInfo(task);
                    task.Service.AfterCreateTraceInfo(info, task.ExtendObj);
                    try
                    {
                        sendService.Send(info);
                    }
                    catch (Exception)
                    {
                        if (task.Service != FailedService)
                        {
                            Enqueue(new TraceTask { Service = FailedService, ExtendObj = info, Time = DateTime.Now });
                        }
                    }
                    task.Service.Done();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
