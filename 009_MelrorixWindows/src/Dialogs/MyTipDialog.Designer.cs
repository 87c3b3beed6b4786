namespace Melrorix.MyControl
{
    partial class MyTipDialog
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
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(260, 34);
            this.dialogHeader1.Title = "提示";
            // 
            // label_Message
            // 
            this.label_Message.Location = new System.Drawing.Point(10, 42);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(240, 60);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = "";
            // 
            // MyTipDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 110);
            this.CloseButton = true;
            this.Controls.Add(this.label_Message);
            this.HeaderText = "提示";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyTipDialog";
            this.Text = "提示";
            this.Deactivate += new System.EventHandler(this.MyTipDialog_Deactivate);
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Message;
    }
}
