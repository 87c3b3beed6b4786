using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// Modal wait window: shows the message, runs the work on a background thread and closes when
    /// it is done; the completion callback then runs on the UI thread. ReportProgress replaces the
    /// message with the text it is given.
    /// </summary>
    public class ShowStateProgress : Form
    {
        public delegate void CallBackEvent();

        // Read before any control of the window is made (see ShowDialog).
        private readonly SynchronizationContext threadContext = SynchronizationContext.Current;
        private readonly CallBackEvent iDoWork;
        private readonly CallBackEvent iCompleted;
        private readonly Label label_message = new Label();
        private readonly BackgroundWorker backgroundWorker = new BackgroundWorker();

        public ShowStateProgress()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 60);
            this.label_message.Dock = DockStyle.Fill;
            this.label_message.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(this.label_message);
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += (s, e) => { if (this.iDoWork != null) this.iDoWork(); };
            this.backgroundWorker.ProgressChanged += (s, e) => this.OnProgress(e.ProgressPercentage, e.UserState);
            this.backgroundWorker.RunWorkerCompleted += (s, e) =>
            {
                if (this.iCompleted != null) this.iCompleted();
                // Ends the modal loop even while a later wait window is open above this one: Mono ignores a Close
                // of a window that the later one has disabled, and this one then stayed open for good.
                this.DialogResult = DialogResult.OK;
            };
            this.Shown += (s, e) => this.backgroundWorker.RunWorkerAsync();
        }

        public ShowStateProgress(string message, CallBackEvent CallBackEvent, CallBackEvent completed = null)
            : this()
        {
            this.label_message.Text = message;
            this.iDoWork = CallBackEvent;
            this.iCompleted = completed;
        }

        /// <summary>
        /// Shows the window until its work is done. A tab's loading timer shows it on a pool thread, where its controls
        /// install a WindowsFormsSynchronizationContext for good; Mono's HttpWebRequest runs its awaits on pool threads and
        /// posted a later request's steps to that context, so to the UI thread, which was waiting for that request, and
        /// the request timed out after 100 s. The thread gets its own context back when the window is done.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            try
            {
                return base.ShowDialog();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(this.threadContext);
            }
        }

        /// <summary>
        /// Called from the work; userState, when given, is the new message.
        /// </summary>
        public void ReportProgress(int percentProgress, object userState = null)
        {
            this.backgroundWorker.ReportProgress(percentProgress, userState);
        }

        protected virtual void OnProgress(int percentProgress, object userState)
        {
            if (userState != null)
            {
                this.label_message.Text = userState.ToString();
            }
        }
    }
}
