namespace Melrorix.Windows
{
    partial class DownloadMessageDialog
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
            this.label_Message = new System.Windows.Forms.Label();
            this.cbDeleteAccount = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(380, 34);
            this.dialogHeader1.Title = "提示";
            // 
            // label_Message
            // 
            this.label_Message.Location = new System.Drawing.Point(20, 46);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(340, 60);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "";
            // 
            // cbDeleteAccount
            // 
            this.cbDeleteAccount.AutoSize = true;
            this.cbDeleteAccount.Location = new System.Drawing.Point(20, 114);
            this.cbDeleteAccount.Name = "cbDeleteAccount";
            this.cbDeleteAccount.Size = new System.Drawing.Size(300, 16);
            this.cbDeleteAccount.TabIndex = 1;
            this.cbDeleteAccount.Text = "删除本地未选中的推广计划";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(110, 150);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Location = new System.Drawing.Point(206, 150);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // DownloadMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 190);
            this.CloseButton = true;
            this.Controls.Add(this.label_Message);
            this.Controls.Add(this.cbDeleteAccount);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "提示";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "DownloadMessageDialog";
            this.Text = "提示";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Message;
        private Melrorix.MyControl.MyControl.MyCheckBox cbDeleteAccount;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
