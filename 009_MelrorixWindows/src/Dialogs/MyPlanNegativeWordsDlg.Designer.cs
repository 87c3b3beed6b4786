namespace Melrorix.Windows
{
    partial class MyPlanNegativeWordsDlg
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
            this.label_NegativeWords_top = new System.Windows.Forms.Label();
            this.label_exactNegativeWords_top = new System.Windows.Forms.Label();
            this.textBox_negativeWords = new System.Windows.Forms.TextBox();
            this.textBox_exactNegativeWords = new System.Windows.Forms.TextBox();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(460, 34);
            this.dialogHeader1.Title = "否定关键词";
            // 
            // label_NegativeWords_top
            // 
            this.label_NegativeWords_top.Location = new System.Drawing.Point(10, 42);
            this.label_NegativeWords_top.Name = "label_NegativeWords_top";
            this.label_NegativeWords_top.Size = new System.Drawing.Size(210, 16);
            this.label_NegativeWords_top.TabIndex = 0;
            this.label_NegativeWords_top.Text = "否定关键词（一行一个）";
            // 
            // label_exactNegativeWords_top
            // 
            this.label_exactNegativeWords_top.Location = new System.Drawing.Point(240, 42);
            this.label_exactNegativeWords_top.Name = "label_exactNegativeWords_top";
            this.label_exactNegativeWords_top.Size = new System.Drawing.Size(210, 16);
            this.label_exactNegativeWords_top.TabIndex = 1;
            this.label_exactNegativeWords_top.Text = "精确否定关键词（一行一个）";
            // 
            // textBox_negativeWords
            // 
            this.textBox_negativeWords.Multiline = true;
            this.textBox_negativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_negativeWords.Location = new System.Drawing.Point(10, 62);
            this.textBox_negativeWords.Name = "textBox_negativeWords";
            this.textBox_negativeWords.Size = new System.Drawing.Size(210, 240);
            this.textBox_negativeWords.TabIndex = 2;
            this.textBox_negativeWords.Text = "";
            // 
            // textBox_exactNegativeWords
            // 
            this.textBox_exactNegativeWords.Multiline = true;
            this.textBox_exactNegativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_exactNegativeWords.Location = new System.Drawing.Point(240, 62);
            this.textBox_exactNegativeWords.Name = "textBox_exactNegativeWords";
            this.textBox_exactNegativeWords.Size = new System.Drawing.Size(210, 240);
            this.textBox_exactNegativeWords.TabIndex = 3;
            this.textBox_exactNegativeWords.Text = "";
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(150, 320);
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
            this.button_Cancel.Location = new System.Drawing.Point(246, 320);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // MyPlanNegativeWordsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 360);
            this.CloseButton = true;
            this.Controls.Add(this.label_NegativeWords_top);
            this.Controls.Add(this.label_exactNegativeWords_top);
            this.Controls.Add(this.textBox_negativeWords);
            this.Controls.Add(this.textBox_exactNegativeWords);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "否定关键词";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "MyPlanNegativeWordsDlg";
            this.Text = "否定关键词";
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_NegativeWords_top;
        private System.Windows.Forms.Label label_exactNegativeWords_top;
        public System.Windows.Forms.TextBox textBox_negativeWords;
        public System.Windows.Forms.TextBox textBox_exactNegativeWords;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
