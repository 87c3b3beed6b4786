using System;
using log4net;

namespace Melrorix.Framework
{
    /// <summary>
    /// ILogService on the log4net logger "LogService", which the program's log config sets up.
    /// </summary>
    public class LogService : ILogService
    {
        private static readonly ILog log = LogManager.GetLogger("LogService");

        public void Info(object message)
        {
            log.Info(message);
        }

        public void Error(object message)
        {
            log.Error(message);
        }

        public void Error(object message, Exception exception)
        {
            log.Error(message, exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            log.ErrorFormat(format, args);
        }
    }
}
