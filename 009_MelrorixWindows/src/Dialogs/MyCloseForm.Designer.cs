namespace Melrorix.Windows
{
    partial class MyCloseForm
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
            this.label_Ask = new System.Windows.Forms.Label();
            this.radioMin = new Melrorix.MyControl.MyRadioButton();
            this.radioExit = new Melrorix.MyControl.MyRadioButton();
            this.cbNotAsk = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(320, 34);
            this.dialogHeader1.Title = "关闭提示";
            // 
            // label_Ask
            // 
            this.label_Ask.Location = new System.Drawing.Point(20, 45);
            this.label_Ask.Name = "label_Ask";
            this.label_Ask.Size = new System.Drawing.Size(280, 16);
            this.label_Ask.TabIndex = 0;
            this.label_Ask.Text = "您点击了关闭按钮，您想：";
            // 
            // radioMin
            // 
            this.radioMin.AutoSize = true;
            this.radioMin.Location = new System.Drawing.Point(40, 70);
            this.radioMin.Name = "radioMin";
            this.radioMin.Size = new System.Drawing.Size(240, 16);
            this.radioMin.TabIndex = 1;
            this.radioMin.Text = "最小化到系统托盘，不退出程序";
            this.radioMin.Checked = true;
            // 
            // radioExit
            // 
            this.radioExit.AutoSize = true;
            this.radioExit.Location = new System.Drawing.Point(40, 94);
            this.radioExit.Name = "radioExit";
            this.radioExit.Size = new System.Drawing.Size(240, 16);
            this.radioExit.TabIndex = 2;
            this.radioExit.Text = "退出程序";
            // 
            // cbNotAsk
            // 
            this.cbNotAsk.AutoSize = true;
            this.cbNotAsk.Location = new System.Drawing.Point(40, 124);
            this.cbNotAsk.Name = "cbNotAsk";
            this.cbNotAsk.Size = new System.Drawing.Size(240, 16);
            this.cbNotAsk.TabIndex = 3;
            this.cbNotAsk.Text = "不再提醒";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(90, 160);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 4;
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
            this.button_Cancel.Location = new System.Drawing.Point(170, 160);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // MyCloseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 200);
            this.CloseButton = true;
            this.Controls.Add(this.label_Ask);
            this.Controls.Add(this.radioMin);
            this.Controls.Add(this.radioExit);
            this.Controls.Add(this.cbNotAsk);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "关闭提示";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyCloseForm";
            this.Text = "关闭提示";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Ask;
        private Melrorix.MyControl.MyRadioButton radioMin;
        private Melrorix.MyControl.MyRadioButton radioExit;
        private Melrorix.MyControl.MyControl.MyCheckBox cbNotAsk;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
