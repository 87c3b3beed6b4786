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
