using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// The wait window of ShowStateProgress with a bar that ReportProgress moves (0 to 100).
    /// </summary>
    public class ShowValueProgress : ShowStateProgress
    {
        private readonly ProgressBar progressBar;

        public ShowValueProgress(string message, CallBackEvent CallBackEvent, CallBackEvent completed = null)
            : base(message, CallBackEvent, completed)
        {
            // Made here, not in a field initializer, which would run before the base class reads the thread's context.
            this.progressBar = new ProgressBar();
            this.progressBar.Dock = DockStyle.Bottom;
            this.Controls.Add(this.progressBar);
        }

        /// <summary>
        /// A tab's reload of its grid: the wait window is made and shown on the grid's own (UI) thread, not on the calling pool
        /// thread, and the load runs there, one reload of the tab at a time: a reload asked for while one runs waits here until
        /// that one's wait window has closed (opened inside it, under Mono the first window now and then stayed open for good
        /// and the main window disabled).
        /// </summary>
        public static void Reload(Control grid, object reloadLock, string message, MethodInvoker load)
        {
            lock (reloadLock)
            {
                grid.Invoke(new MethodInvoker(() => new ShowValueProgress(message, () => grid.Invoke(load)).ShowDialog()));
            }
        }

        /// <summary>
        /// True (the start) while the bar runs by itself; the work sets it false before it reports real progress.
        /// </summary>
        public bool AutoProgressed { get; set; } = true;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            this.progressBar.Style = this.AutoProgressed ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
        }

        protected override void OnProgress(int percentProgress, object userState)
        {
            base.OnProgress(percentProgress, userState);
            this.progressBar.Style = this.AutoProgressed ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            this.progressBar.Value = System.Math.Max(0, System.Math.Min(100, percentProgress));
        }
    }
}
