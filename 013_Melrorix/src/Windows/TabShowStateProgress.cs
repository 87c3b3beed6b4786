/*
 * Modal wait window with a message label that can run a callback on a BackgroundWorker while it is
 * shown. Every ShowMessge overload reaches the three-argument one, which stores the callbacks,
 * sets the text and runs ThisShowDialog on the UI thread. ThisShowDialog starts the worker, then
 * blocks in ShowDialog. When the worker finishes, the completion callback runs and the window
 * closes itself, so ShowDialog returns. HideMessage closes the window early, and ReportProgress
 * replaces the label text while the window is shown.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Melrorix.Windows
{
    /// <summary>
    /// 状态进度提示窗口
    /// </summary>
    public partial class TabShowStateProgress : Form
    {
        #region 常量、构造、属性、委托
        /// <summary>
        /// Owner passed to ShowDialog; the designer's CenterParent centers the window over it. When
        /// it is null, the dialog opens without an explicit owner.
        /// </summary>
        private System.Windows.Forms.Form iParentControl;

        /// <summary>
        /// 显示状态的消息
        /// </summary>
        public string MessageText { set; get; }

        /// <summary>
        /// 委托
        /// </summary>
        public delegate void CallBackEvent();

        /// <summary>
        /// 执行时的回调函数
        /// </summary>
        private TabShowStateProgress.CallBackEvent iDoWork;

        /// <summary>
        /// 执行后的回调函数
        /// </summary>
        private TabShowStateProgress.CallBackEvent iRunWorkerCompleted;

        /// <summary>
        /// 是否正在显示
        /// </summary>
        private bool IsShow = false;

        /// <summary>
        /// 构造
        /// </summary>
        public TabShowStateProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造（指定父控件）
        /// </summary>
        /// <param name="aParentControl">父控件</param>
        public TabShowStateProgress(Form aParentControl)
            : this()
        {
            iParentControl = aParentControl;
        }
        #endregion

        #region 方法
        /// <summary>
        /// 提示消息（非阻塞式）
        /// </summary>
        /// <param name="aMessage">消息</param>
        public void ShowMessge(string aMessage)
        {
            this.ShowMessge(aMessage, null);
        }
        /// <summary>
        /// 提示消息（非阻塞式）
        /// </summary>
        /// <param name="aMessage">消息</param>
        /// <param name="aDoWork">执行时的回调函数（与父窗体是不同的线程）</param>
        public void ShowMessge(string aMessage, CallBackEvent aDoWork)
        {
            this.ShowMessge(aMessage, aDoWork, null);
        }
        /// <summary>
        /// 提示消息（非阻塞式）
        /// </summary>
        /// <param name="aMessage">消息</param>
        /// <param name="aDoWork">执行时的回调函数（与父窗体是不同的线程）</param>
        /// <param name="aRunWorkerCompleted">执行后的回调函数</param>
        public void ShowMessge(string aMessage, CallBackEvent aDoWork, CallBackEvent aRunWorkerCompleted)
        {
            this.MessageText = aMessage;
            this.iDoWork = aDoWork;
            this.iRunWorkerCompleted = aRunWorkerCompleted;

            MyControlDelegate.Control_Text(this.label_message, aMessage);
            MyControlDelegate.Control_Refresh(this);

            // Invoke is synchronous, so a call from another thread waits while ThisShowDialog
            // runs, including the modal loop.
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                { this.ThisShowDialog(); }));
            }
            else
            {
                this.ThisShowDialog();
            }
        }

        private void ThisShowDialog()
        {
            // The worker starts before ShowDialog because ShowDialog does not return until the
            // window closes. The IsBusy check keeps RunWorkerAsync from throwing
            // InvalidOperationException while an earlier job still runs.
            if (this.iDoWork != null && !this.backgroundWorker.IsBusy)
            {
                this.backgroundWorker.RunWorkerAsync();
            }
            // IsShow is reset when the dialog closes, so later calls show the dialog again.
            if (!this.IsShow)
            {
                // While the dialog is open, a second call only starts the worker if it is idle,
                // then returns without nesting another modal loop.
                this.IsShow = true;
                if (iParentControl == null)
                {
                    this.ShowDialog();
                }
                else
                {
                    this.ShowDialog(this.iParentControl);
                }
                this.IsShow = false;
            }
        }

        /// <summary>
        /// 隐藏消息
        /// </summary>
        public void HideMessage()
        {
            // Close must run on the thread that owns the form, so calls from other threads are
            // marshalled with Invoke.
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                { this.MyHide(); }));
            }
            else
            {
                this.MyHide();
            }
        }

        /// <summary>
        /// 汇报进度
        /// </summary>
        /// <param name="percentProgress"></param>
        /// <param name="userState"></param>
        public void ReportProgress(int percentProgress, object userState)
        {
            // Progress is forwarded only while the dialog is open.
            // backgroundWorker_ProgressChanged displays only userState.
            if (this.IsShow)
            {
                this.backgroundWorker.ReportProgress(percentProgress, userState);
            }
        }

        /// <summary>
        /// 设置最大值
        /// </summary>
        /// <param name="aMaximum">最大值</param>
        public void SetMaxNumber(int aMaximum)
        {
            MyControlDelegate.ProgressBar_Maximum(this.progressBar_state, aMaximum);
        }
        #endregion

        #region 事件
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // 执行消息的委托方法（不要在外部以UI方式直接操作该窗体，应该封装方法加以解调用）
            if (this.iDoWork != null)
            {
                // Runs on a thread-pool thread. An exception here is caught by BackgroundWorker
                // and delivered as e.Error to RunWorkerCompleted.
                this.iDoWork.Invoke();
            }
        }

        /// <summary>
        /// The completion callback runs before the window closes, and only when iDoWork succeeded;
        /// an error thrown by iDoWork is thrown again once the window has closed.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null && this.iRunWorkerCompleted != null)
            {
                this.iRunWorkerCompleted.Invoke();
            }

            // The Invoke branch covers a RunWorkerCompleted raised off the UI thread, so Close
            // still runs on the form's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MyControlDelegate.DisplayHandler(() =>
                { this.MyHide(); }));
            }
            else
            {
                this.MyHide();
            }
            if (e.Error != null)
            {
                throw new System.Reflection.TargetInvocationException(e.Error);
            }
        }

        private void MyHide()
        {
            // Close ends the modal loop in ThisShowDialog, which then resets IsShow.
            Close();
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            MyControlDelegate.Control_Text(this.label_message, e.UserState);
        }
        #endregion
    }
}
