namespace Melrorix.Windows
{
    partial class AccountDownPage
    {
        private System.ComponentModel.IContainer components = null;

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
            this.label_State = new System.Windows.Forms.Label();
            this.listBox_Message = new System.Windows.Forms.ListBox();
            this.progressBar = new Melrorix.MyControl.MyProgressBar();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(500, 34);
            this.dialogHeader1.Title = "账户下载";
            // 
            // label_State
            // 
            this.label_State.Location = new System.Drawing.Point(10, 42);
            this.label_State.Name = "label_State";
            this.label_State.Size = new System.Drawing.Size(480, 18);
            this.label_State.TabIndex = 0;
            this.label_State.Text = "正在下载...";
            // 
            // listBox_Message
            // 
            this.listBox_Message.Location = new System.Drawing.Point(10, 64);
            this.listBox_Message.Name = "listBox_Message";
            this.listBox_Message.Size = new System.Drawing.Size(480, 180);
            this.listBox_Message.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 252);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(480, 25);
            this.progressBar.TabIndex = 2;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.ShowText = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Location = new System.Drawing.Point(218, 292);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // AccountDownPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 330);
            this.CloseButton = true;
            this.Controls.Add(this.label_State);
            this.Controls.Add(this.listBox_Message);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "账户下载";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "AccountDownPage";
            this.Text = "账户下载";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AccountDownPage_FormClosing);
            this.Load += new System.EventHandler(this.AccountDownPage_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.ListBox listBox_Message;
        private Melrorix.MyControl.MyProgressBar progressBar;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
