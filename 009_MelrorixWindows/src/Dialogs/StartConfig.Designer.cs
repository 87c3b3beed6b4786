namespace Melrorix.Windows.MyControl.StartConfig
{
    partial class StartConfig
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
            this.label_Close = new System.Windows.Forms.Label();
            this.radioMin = new Melrorix.MyControl.MyRadioButton();
            this.radioClose = new Melrorix.MyControl.MyRadioButton();
            this.radioShow = new Melrorix.MyControl.MyRadioButton();
            this.cbAutoUpdate = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(340, 34);
            this.dialogHeader1.Title = "初始设置";
            // 
            // label_Close
            // 
            this.label_Close.Location = new System.Drawing.Point(20, 46);
            this.label_Close.Name = "label_Close";
            this.label_Close.Size = new System.Drawing.Size(300, 16);
            this.label_Close.TabIndex = 0;
            this.label_Close.Text = "·关闭主面板时：";
            // 
            // radioMin
            // 
            this.radioMin.AutoSize = true;
            this.radioMin.Location = new System.Drawing.Point(40, 68);
            this.radioMin.Name = "radioMin";
            this.radioMin.Size = new System.Drawing.Size(240, 16);
            this.radioMin.TabIndex = 1;
            this.radioMin.Text = "最小化到系统托盘";
            // 
            // radioClose
            // 
            this.radioClose.AutoSize = true;
            this.radioClose.Location = new System.Drawing.Point(40, 90);
            this.radioClose.Name = "radioClose";
            this.radioClose.Size = new System.Drawing.Size(240, 16);
            this.radioClose.TabIndex = 2;
            this.radioClose.Text = "退出程序";
            // 
            // radioShow
            // 
            this.radioShow.AutoSize = true;
            this.radioShow.Location = new System.Drawing.Point(40, 112);
            this.radioShow.Name = "radioShow";
            this.radioShow.Size = new System.Drawing.Size(240, 16);
            this.radioShow.TabIndex = 3;
            this.radioShow.Text = "每次提醒";
            // 
            // cbAutoUpdate
            // 
            this.cbAutoUpdate.AutoSize = true;
            this.cbAutoUpdate.Location = new System.Drawing.Point(20, 142);
            this.cbAutoUpdate.Name = "cbAutoUpdate";
            this.cbAutoUpdate.Size = new System.Drawing.Size(240, 16);
            this.cbAutoUpdate.TabIndex = 4;
            this.cbAutoUpdate.Text = "自动更新到最新版本";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(138, 180);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 5;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // StartConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 220);
            this.CloseButton = true;
            this.Controls.Add(this.label_Close);
            this.Controls.Add(this.radioMin);
            this.Controls.Add(this.radioClose);
            this.Controls.Add(this.radioShow);
            this.Controls.Add(this.cbAutoUpdate);
            this.Controls.Add(this.button_OK);
            this.HeaderText = "初始设置";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "StartConfig";
            this.Text = "初始设置";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Close;
        private Melrorix.MyControl.MyRadioButton radioMin;
        private Melrorix.MyControl.MyRadioButton radioClose;
        private Melrorix.MyControl.MyRadioButton radioShow;
        private Melrorix.MyControl.MyControl.MyCheckBox cbAutoUpdate;
        private Melrorix.MyControl.MyButton button_OK;
    }
}
