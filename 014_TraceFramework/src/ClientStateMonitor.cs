using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using TraceFramework.LogInfo;
using TraceFramework.Utils;

namespace TraceFramework
{
    /// <summary>
    /// 客户端状态的种类
    /// </summary>
    public enum ClientStateType
    {
        Download,
        Upload
    }

    /// <summary>
    /// 定时把客户端状态（账户数、期间的异常）上报到reportUrl，服务端返回的命令交给callback
    /// </summary>
    public static class ClientStateMonitor
    {
        /// <summary>
        /// 上报间隔（毫秒）
        /// </summary>
        public static int Interval = 10 * 60 * 1000;

        private static readonly object SyncObj = new object();
        private static readonly List<object> Exceptions = new List<object>();
        private static Timer _timer;
        private static int _accountCount;
        private static string _appKey;
        private static int _platform;
        private static string _version;
        private static string _appName;
        private static string _reportUrl;
        private static Action<ServerCommandInfo, Exception> _callback;

        public static void Start(string appKey, int platform, string version, string appName, string reportUrl, Action<ServerCommandInfo, Exception> callback)
        {
            lock (SyncObj)
            {
                _appKey = appKey;
                _platform = platform;
                _version = version;
                _appName = appName;
                _reportUrl = reportUrl;
                _callback = callback;
                if (_timer == null)
                {
                    _timer = new Timer(Report, null, 0, Interval);
                }
            }
        }

        public static void Stop()
        {
            lock (SyncObj)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }
            }
        }

        public static void SetAccountCount(int count)
        {
            _accountCount = count;
        }

        /// <summary>
        /// 记下异常，随下次状态上报
        /// </summary>
        public static void AddException(ClientStateType type, string message, Exception ex)
        {
            lock (Exceptions)
            {
                Exceptions.Add(new { type = type.ToString(), message, exception = ex == null ? null : ex.ToString(), time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
            }
        }

        private static void Report(object state)
        {
            object[] exceptions;
            lock (Exceptions)
            {
                exceptions = Exceptions.ToArray();
                Exceptions.Clear();
            }
            Action<ServerCommandInfo, Exception> callback = _callback;
            ServerCommandInfo info = null;
            Exception error = null;
            try
            {
                var clientState = new { appKey = _appKey, platform = _platform, version = _version, appName = _appName, deviceId = TraceUtil.GetDeviceId(), accountCount = _accountCount, exceptions };
                using (WebClient client = new WebClient())
                {
                    NameValueCollection postData = new NameValueCollection();
                    postData["clientState"] = SimpleUtils.Serialize(clientState);
                    string response = Encoding.UTF8.GetString(client.UploadValues(_reportUrl, "POST", postData));
                    info = JsonConvert.DeserializeObject<ServerCommandInfo>(response);
                }
            }
            catch (Exception ex)
            {
                error = ex;
            }
            if (callback != null)
            {
                try
                {
                    callback(info, error);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
