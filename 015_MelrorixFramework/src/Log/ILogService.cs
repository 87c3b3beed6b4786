using System;

namespace Melrorix.Framework
{
    /// <summary>
    /// The log that services, repositories and screens are handed.
    /// </summary>
    public interface ILogService
    {
        void Info(object message);

        void Error(object message);

        void Error(object message, Exception exception);

        void ErrorFormat(string format, params object[] args);
    }
}
