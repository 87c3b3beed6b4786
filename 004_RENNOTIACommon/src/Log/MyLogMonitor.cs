using System;
using System.Diagnostics;
using log4net;

namespace RENNOTIA.Log
{
    /// <summary>
    /// Times the work inside a using block and writes the elapsed milliseconds under the category.
    /// </summary>
    public class MyLogMonitor
    {
        private readonly ILog print;

        public MyLogMonitor(ILog print)
        {
            this.print = print;
        }

        public IDisposable PerformanceCounter(string category)
        {
            return new Counter(print, category);
        }

        private class Counter : IDisposable
        {
            private readonly ILog print;
            private readonly string category;
            private readonly Stopwatch watch = Stopwatch.StartNew();

            public Counter(ILog print, string category)
            {
                this.print = print;
                this.category = category;
            }

            public void Dispose()
            {
                watch.Stop();
                print.Debug(string.Format("{0}: {1}ms", category, watch.ElapsedMilliseconds));
            }
        }
    }
}
