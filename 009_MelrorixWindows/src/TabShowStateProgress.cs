/*
 * Shows a borderless modal loading window with a message, optionally running a callback on a
 * BackgroundWorker while the window is open. ShowMessge stores the work and completion callbacks,
 * updates the message, and opens the dialog on the form's thread, starting the worker before
 * ShowDialog blocks. When the work finishes, the completion callback runs if there was no error,
 * the window closes, and any error is rethrown wrapped in TargetInvocationException. Progress
 * reports only replace the message text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// 加载进度显示form
    /// </summary>
    public class TabShowStateProgress : Form
    {
        private IContainer components = null;
        private ProgressBar progressBar_state;
        private Label label_message;
        private BackgroundWorker backgroundWorker;

        public TabShowStateProgress()
        {
            this.InitializeComponent();
        }

        public delegate void CallBackEvent();

        /// <summary>
        /// TabShowStateProgress
        /// </summary>
        public TabShowStateProgress(Form aParentControl)
            : this()
        {
            iParentControl = aParentControl;
        }


        public string MessageText { get; set; }

        System.Windows.Forms.Form iParentControl;
        TabShowStateProgress.CallBackEvent iDoWork;
        TabShowStateProgress.CallBackEvent iRunWorkerCompleted;
        /// <summary>
        /// Set when the dialog is first opened; it prevents a second ShowDialog and gates
        /// ReportProgress.
        /// </summary>
        bool IsShow;

        /// <summary>
        /// 对外暴露显示方式
        /// </summary>
        public void ShowMessge(string aMessage)
        {
            // The shorter overloads pass null for the missing callbacks; without work, only
            // HideMessage closes the window.
            ShowMessge(aMessage, null);
        }

        /// <summary>
        /// 对外暴露显示方式
        /// </summary>
        public void ShowMessge(string aMessage, TabShowStateProgress.CallBackEvent aDoWork)
        {
            ShowMessge(aMessage, aDoWork, null);
        }

        /// <summary>
        /// 对外暴露显示方式
        /// </summary>
        public void ShowMessge(string aMessage, TabShowStateProgress.CallBackEvent aDoWork, TabShowStateProgress.CallBackEvent aRunWorkerCompleted)
        {
            MessageText = aMessage;
            iDoWork = aDoWork;
            iRunWorkerCompleted = aRunWorkerCompleted;
            MyControlDelegate.Control_Text(label_message, aMessage);
            MyControlDelegate.Control_Refresh(this);     
       
            // ShowDialog must run on the thread that owns the form, and Invoke blocks the calling
            // thread until the dialog has closed.
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate()
                {
                    ThisShowDialog();
                }));
            }
            else
            {
                ThisShowDialog();
            }
        }

        private void ThisShowDialog()
        {
            // The worker starts before ShowDialog because ShowDialog does not return until the
            // window closes; the IsBusy check avoids the InvalidOperationException that
            // RunWorkerAsync throws while a job is running.
            if (iDoWork != null && !backgroundWorker.IsBusy)
            {
                this.backgroundWorker.RunWorkerAsync();
            }
            if (!IsShow)
            {
                this.IsShow = true;
                // With a parent form the dialog is owned by it, and CenterParent places the window
                // relative to it.
                if (iParentControl == null)
                {
                    this.ShowDialog();
                }
                else
                {
                    this.ShowDialog(iParentControl);
                }
            }
        }

        /// <summary>
        /// 对外隐藏方式
        /// </summary>
        public void HideMessage()
        {
            
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate()
                {
                    MyHide();
                }));
            }
            else
            {
                MyHide();
            }
        }

        /// <summary>
        /// 报告当前进度
        /// </summary>
        public void ReportProgress(int percentProgress, object userState)
        {
            // Reports are dropped until the dialog has been opened.
            if (this.IsShow)
            {
                this.backgroundWorker.ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// 设置最大完成长度
        /// </summary>
        public void SetMaxNumber(int aMaximum)
        {
            MyControlDelegate.ProgressBar_Maximum(progressBar_state, aMaximum);
        }

        /// <summary>
        /// DoWork
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (iDoWork != null)
            {
                iDoWork();
            }           
        }

        /// <summary>
        /// 后台doWork回调事件
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completion callback runs before the form closes, and only when the work succeeded.
            if (e.Error == null && iRunWorkerCompleted != null)
            {
                iRunWorkerCompleted();
            }
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(delegate()
                {
                    MyHide();
                }));
            }
            else
            {
                MyHide();
            }
            if (e.Error != null)
            {
                // Thrown after MyHide, so the window is already closed when the error propagates
                // out of the completion handler.
                throw new System.Reflection.TargetInvocationException(e.Error);
            }
        }

        /// <summary>
        /// 当前form关闭
        /// </summary>
        private void MyHide()
        {
            this.Close();
        }

        /// <summary>
        /// 后台进度修改
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only UserState is shown; the percentage is not used.
            MyControlDelegate.Control_Text(this.label_message, e.UserState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress bar starts hidden in Marquee style, so the message label is the visible
        /// feedback; because TransparencyKey equals BackColor, the white background is drawn
        /// transparent.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar_state = new ProgressBar();
            this.label_message = new Label();
            this.backgroundWorker = new BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar_state
            // 
            this.progressBar_state.Location = new Point(17, 69);
            this.progressBar_state.Name = "progressBar_state";
            this.progressBar_state.Size = new Size(288, 13);
            this.progressBar_state.Style = ProgressBarStyle.Marquee;
            this.progressBar_state.TabIndex = 0;
            this.progressBar_state.Visible = false;
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Font = new Font("宋体", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_message.Location = new Point(79, 46);
            this.label_message.Name = "label_message";
            this.label_message.Size = new Size(169, 20);
            this.label_message.TabIndex = 1;
            this.label_message.Text = "正在加载数据……";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // TabShowStateProgress
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(321, 100);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.progressBar_state);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "TabShowStateProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "请稍候...";
            this.TransparencyKey = Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
