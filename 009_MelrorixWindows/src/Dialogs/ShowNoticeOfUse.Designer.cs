namespace Melrorix.Windows
{
    partial class ShowNoticeOfUse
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
            this.tbNotice = new System.Windows.Forms.TextBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(500, 34);
            this.dialogHeader1.Title = "使用许可协议";
            // 
            // tbNotice
            // 
            this.tbNotice.Multiline = true;
            this.tbNotice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbNotice.Location = new System.Drawing.Point(10, 44);
            this.tbNotice.Name = "tbNotice";
            this.tbNotice.Size = new System.Drawing.Size(480, 330);
            this.tbNotice.TabIndex = 0;
            this.tbNotice.Text = "";
            this.tbNotice.ReadOnly = true;
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(218, 386);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // ShowNoticeOfUse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 420);
            this.CloseButton = true;
            this.Controls.Add(this.tbNotice);
            this.Controls.Add(this.button_OK);
            this.HeaderText = "使用许可协议";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "ShowNoticeOfUse";
            this.Text = "使用许可协议";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox tbNotice;
        private Melrorix.MyControl.MyButton button_OK;
    }
}
