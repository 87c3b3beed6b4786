namespace Melrorix.Windows
{
    partial class MyBackOperationMessageDialog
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
            this.label_Status = new System.Windows.Forms.Label();
            this.pbProgress = new Melrorix.MyControl.MyProgressBar();
            this.listBox_Message = new System.Windows.Forms.ListBox();
            this.button_Close = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(460, 34);
            this.dialogHeader1.Title = "同步质量度和状态";
            // 
            // label_Status
            // 
            this.label_Status.Location = new System.Drawing.Point(10, 42);
            this.label_Status.Name = "label_Status";
            this.label_Status.Size = new System.Drawing.Size(440, 18);
            this.label_Status.TabIndex = 0;
            this.label_Status.Text = "";
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(10, 64);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(440, 22);
            this.pbProgress.TabIndex = 1;
            this.pbProgress.ShowText = true;
            // 
            // listBox_Message
            // 
            this.listBox_Message.Location = new System.Drawing.Point(10, 94);
            this.listBox_Message.Name = "listBox_Message";
            this.listBox_Message.Size = new System.Drawing.Size(440, 180);
            this.listBox_Message.TabIndex = 2;
            // 
            // button_Close
            // 
            this.button_Close.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Close.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Close.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Close.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Location = new System.Drawing.Point(198, 286);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(64, 22);
            this.button_Close.TabIndex = 3;
            this.button_Close.Text = "取消";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // MyBackOperationMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 320);
            this.CloseButton = true;
            this.Controls.Add(this.label_Status);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.listBox_Message);
            this.Controls.Add(this.button_Close);
            this.HeaderText = "同步质量度和状态";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyBackOperationMessageDialog";
            this.Text = "同步质量度和状态";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyBackOperationMessageDialog_FormClosed);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Status;
        private Melrorix.MyControl.MyProgressBar pbProgress;
        private System.Windows.Forms.ListBox listBox_Message;
        private Melrorix.MyControl.MyButton button_Close;
    }
}
