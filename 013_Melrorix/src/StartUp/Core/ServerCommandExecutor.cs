using System;
using System.Collections.Concurrent;
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Monitor;
using Melrorix.StartUp.Core.Monitor.Models;
using TraceFramework.LogInfo;

namespace Melrorix.StartUp.Core
{
    /// <summary>
    /// Process-wide runner for commands pushed from the server, created lazily through GetInstance.
    /// </summary>
    public class ServerCommandExecutor
    {
        private static readonly object SyncObj = "";
        private static ServerCommandExecutor _instance;
        private ConcurrentDictionary<int, ServerCommandInfo> _dic = new ConcurrentDictionary<int, ServerCommandInfo>();

        public static ServerCommandExecutor GetInstance()
        {

            // Double-checked creation: the lock is taken only while no instance exists yet.
            if (_instance == null)
            {
                lock (SyncObj)
                {
                    if (_instance == null)
                    {
                        _instance = new ServerCommandExecutor();
                    }
                }
            }

            return _instance;

        }

        /// <summary>
        /// Callback of the status report; an error is logged and no command runs.
        /// </summary>
        public void ExcecuteCommand(ServerCommandInfo info, Exception ex)
        {
            if (ex != null)
            {
                IoC.Get<ILogService>().Error("上报管家状态服务报错", ex);
                return;
            }
            // Command 0 means nothing to do.
            if (info == null || info.Command == 0)
            {
                return;
            }
            // While a command code is still running, a repeat of that same code is dropped instead
            // of being queued.
            if (_dic.ContainsKey(info.Command))
            {
                return;
            }
            _dic.TryAdd(info.Command, info);
            // The command code is cast straight to ExcecuterType, so codes must match that enum's
            // values.
            ExcecuterFactory.GetExcecuter((ExcecuterType) info.Command).Excecute(info.Data);
            // If Excecute throws, this removal is skipped and later pushes of the same code are
            // ignored.
            _dic.TryRemove(info.Command, out info);
        }
    }
}
