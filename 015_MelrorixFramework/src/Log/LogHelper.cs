using log4net;

namespace Melrorix.Framework
{
    /// <summary>
    /// Static debug log on the same log4net logger as LogService.
    /// </summary>
    public static class LogHelper
    {
        private static readonly ILog log = LogManager.GetLogger("LogService");

        public static void Debug(object message)
        {
            log.Debug(message);
        }
    }
}
