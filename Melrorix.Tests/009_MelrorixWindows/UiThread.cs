using System;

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
    }
}
