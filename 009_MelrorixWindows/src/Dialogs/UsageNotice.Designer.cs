namespace Melrorix.Windows
{
    partial class UsageNotice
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
            this.label_Notice = new System.Windows.Forms.Label();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(360, 34);
            this.dialogHeader1.Title = "使用须知";
            // 
            // label_Notice
            // 
            this.label_Notice.Location = new System.Drawing.Point(20, 50);
            this.label_Notice.Name = "label_Notice";
            this.label_Notice.Size = new System.Drawing.Size(320, 70);
            this.label_Notice.TabIndex = 0;
            this.label_Notice.Text = "本机缺少程序运行所需的 .NET Framework 4.8 组件，部分功能可能无法正常使用。\r\n请安装 .NET Framework 4.8 后重新启动程序。";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(148, 140);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // UsageNotice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 180);
            this.CloseButton = true;
            this.Controls.Add(this.label_Notice);
            this.Controls.Add(this.button_OK);
            this.HeaderText = "使用须知";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "UsageNotice";
            this.Text = "使用须知";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Notice;
        private Melrorix.MyControl.MyButton button_OK;
    }
}
