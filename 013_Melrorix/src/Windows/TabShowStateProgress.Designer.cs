namespace Melrorix.Windows
{
    partial class TabShowStateProgress
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.progressBar_state = new System.Windows.Forms.ProgressBar();
            this.label_message = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar_state
            // 
            this.progressBar_state.Location = new System.Drawing.Point(17, 69);
            this.progressBar_state.Name = "progressBar_state";
            this.progressBar_state.Size = new System.Drawing.Size(288, 13);
            this.progressBar_state.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar_state.TabIndex = 0;
            this.progressBar_state.Visible = false;
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_message.Location = new System.Drawing.Point(79, 46);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(169, 20);
            this.label_message.TabIndex = 1;
            this.label_message.Text = "正在加载数据……";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // TabShowStateProgress
            // 
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(321, 100);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.progressBar_state);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "TabShowStateProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "请稍候...";
            this.TransparencyKey = System.Drawing.Color.White;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar_state;
        private System.Windows.Forms.Label label_message;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
    }
}
