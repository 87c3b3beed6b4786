using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Melrorix.Tests.Windows
{
    /// <summary>
    /// One STA thread for every window test of the run: Mono's Windows Forms does not show windows
    /// made on a second UI thread once a first one has shown some.
    /// </summary>
    public static class UiThread
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Thread thread;

        public static void Run(Action action)
        {
            lock (work)
            {
                if (thread == null)
                {
                    thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                }
            }
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() => { try { action(); } catch (Exception ex) { error = ex; } finally { done.Set(); } });
            done.Wait();
            if (error != null)
            {
                throw new Exception(error.ToString());
            }
        }
    }
}
