using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Melrorix.Tests.Windows
{
    /// <summary>
    /// Every window test runs on the test runner's thread, one after another (TestRun.cs), as the
    /// base control tests do: Mono's Windows Forms does not show windows made on a second UI thread
    /// once a first one has shown some.
    /// </summary>
    public static class UiThread
    {
        public static void Run(Action action)
        {
            action();
        }

        /// <summary>
        /// Lets the windows work until done holds, 30 seconds at most.
        /// </summary>
        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
