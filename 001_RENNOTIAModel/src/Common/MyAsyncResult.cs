using System;
using System.Threading;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// Hands a finished operation's result to an AsyncCallback; the result is AsyncState.
    /// </summary>
    public class MyAsyncResult : IAsyncResult
    {
        public MyAsyncResult(object state)
        {
            AsyncState = state;
        }

        public object AsyncState { get; private set; }

        public WaitHandle AsyncWaitHandle
        {
            get { return new ManualResetEvent(true); }
        }

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }
    }
}
