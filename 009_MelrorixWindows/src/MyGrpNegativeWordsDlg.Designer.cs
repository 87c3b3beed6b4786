namespace Melrorix.Windows
{
    partial class MyGrpNegativeWordsDlg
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pPageAdd = new System.Windows.Forms.Panel();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.pb_ShowTips = new System.Windows.Forms.PictureBox();
            this.btAddOk = new Melrorix.MyControl.MyButton();
            this.cb_ReplaceAll = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.label2_Warning = new System.Windows.Forms.Label();
            this.label1_Warning = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label_exactNegativeWords_down = new System.Windows.Forms.Label();
            this.textBox_exactNegativeWords = new Melrorix.MyControl.MyBaseTextBox();
            this.label_exactNegativeWords_top = new System.Windows.Forms.Label();
            this.label_NegativeWords_down = new System.Windows.Forms.Label();
            this.label_NegativeWords_top = new System.Windows.Forms.Label();
            this.textBox_negativeWords = new Melrorix.MyControl.MyBaseTextBox();
            this.tbAddNotification = new System.Windows.Forms.TextBox();
            this.pPageAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ShowTips)).BeginInit();
            this.SuspendLayout();
            // 
            // pPageAdd
            // 
            this.pPageAdd.Controls.Add(this.button_cancel);
            this.pPageAdd.Controls.Add(this.pb_ShowTips);
            this.pPageAdd.Controls.Add(this.btAddOk);
            this.pPageAdd.Controls.Add(this.cb_ReplaceAll);
            this.pPageAdd.Controls.Add(this.label2_Warning);
            this.pPageAdd.Controls.Add(this.label1_Warning);
            this.pPageAdd.Controls.Add(this.label13);
            this.pPageAdd.Controls.Add(this.label_exactNegativeWords_down);
            this.pPageAdd.Controls.Add(this.textBox_exactNegativeWords);
            this.pPageAdd.Controls.Add(this.label_exactNegativeWords_top);
            this.pPageAdd.Controls.Add(this.label_NegativeWords_down);
            this.pPageAdd.Controls.Add(this.label_NegativeWords_top);
            this.pPageAdd.Controls.Add(this.textBox_negativeWords);
            this.pPageAdd.Controls.Add(this.tbAddNotification);
            this.pPageAdd.Location = new System.Drawing.Point(3, 34);
            this.pPageAdd.Margin = new System.Windows.Forms.Padding(0);
            this.pPageAdd.Name = "pPageAdd";
            this.pPageAdd.Size = new System.Drawing.Size(571, 497);
            this.pPageAdd.TabIndex = 3;
            // 
            // button_cancel
            // 
            this.button_cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_cancel.Location = new System.Drawing.Point(300, 430);
            this.button_cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_cancel.TabIndex = 31;
            this.button_cancel.Text = "关 闭";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // pb_ShowTips
            // 
            this.pb_ShowTips.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.pb_ShowTips.Location = new System.Drawing.Point(141, 356);
            this.pb_ShowTips.Name = "pb_ShowTips";
            this.pb_ShowTips.Size = new System.Drawing.Size(18, 21);
            this.pb_ShowTips.TabIndex = 35;
            this.pb_ShowTips.TabStop = false;
            this.pb_ShowTips.MouseEnter += new System.EventHandler(this.pb_ShowTips_MouseEnter);
            this.pb_ShowTips.MouseLeave += new System.EventHandler(this.pb_ShowTips_MouseLeave);
            // 
            // btAddOk
            // 
            this.btAddOk.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btAddOk.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btAddOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddOk.Location = new System.Drawing.Point(198, 430);
            this.btAddOk.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btAddOk.Name = "btAddOk";
            this.btAddOk.Size = new System.Drawing.Size(72, 23);
            this.btAddOk.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddOk.TabIndex = 30;
            this.btAddOk.Text = "确 定 ";
            this.btAddOk.UseVisualStyleBackColor = true;
            this.btAddOk.Click += new System.EventHandler(this.btAddOk_Click);
            // 
            // cb_ReplaceAll
            // 
            this.cb_ReplaceAll.AChilds = null;
            this.cb_ReplaceAll.AParent = null;
            this.cb_ReplaceAll.AutoSize = true;
            this.cb_ReplaceAll.Location = new System.Drawing.Point(20, 357);
            this.cb_ReplaceAll.Name = "cb_ReplaceAll";
            this.cb_ReplaceAll.Size = new System.Drawing.Size(120, 16);
            this.cb_ReplaceAll.SkipParent = false;
            this.cb_ReplaceAll.TabIndex = 34;
            this.cb_ReplaceAll.Text = "全部替换所有数据";
            this.cb_ReplaceAll.UseVisualStyleBackColor = true;
            // 
            // label2_Warning
            // 
            this.label2_Warning.AutoSize = true;
            this.label2_Warning.ForeColor = System.Drawing.Color.Red;
            this.label2_Warning.Location = new System.Drawing.Point(300, 395);
            this.label2_Warning.Name = "label2_Warning";
            this.label2_Warning.Size = new System.Drawing.Size(0, 12);
            this.label2_Warning.TabIndex = 33;
            // 
            // label1_Warning
            // 
            this.label1_Warning.AutoSize = true;
            this.label1_Warning.ForeColor = System.Drawing.Color.Red;
            this.label1_Warning.Location = new System.Drawing.Point(20, 395);
            this.label1_Warning.Name = "label1_Warning";
            this.label1_Warning.Size = new System.Drawing.Size(0, 12);
            this.label1_Warning.TabIndex = 32;
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.BackColor = System.Drawing.Color.FromArgb(208, 219, 225);
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(20, 443);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(531, 1);
            this.label13.TabIndex = 29;
            // 
            // label_exactNegativeWords_down
            // 
            this.label_exactNegativeWords_down.AutoSize = true;
            this.label_exactNegativeWords_down.BackColor = System.Drawing.Color.Transparent;
            this.label_exactNegativeWords_down.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_exactNegativeWords_down.ForeColor = System.Drawing.Color.Black;
            this.label_exactNegativeWords_down.Location = new System.Drawing.Point(300, 323);
            this.label_exactNegativeWords_down.Name = "label_exactNegativeWords_down";
            this.label_exactNegativeWords_down.Size = new System.Drawing.Size(245, 24);
            this.label_exactNegativeWords_down.TabIndex = 28;
            this.label_exactNegativeWords_down.Text = "当网民的查询词与精确否定关键词完全一致时\r\n您的推广信息将不会展现";
            this.label_exactNegativeWords_down.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_exactNegativeWords
            // 
            this.textBox_exactNegativeWords.Location = new System.Drawing.Point(300, 88);
            this.textBox_exactNegativeWords.MaxLength = 0;
            this.textBox_exactNegativeWords.Multiline = true;
            this.textBox_exactNegativeWords.Name = "textBox_exactNegativeWords";
            this.textBox_exactNegativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_exactNegativeWords.Size = new System.Drawing.Size(250, 229);
            this.textBox_exactNegativeWords.TabIndex = 27;
            this.textBox_exactNegativeWords.Text = "  ";
            this.textBox_exactNegativeWords.TextChanged += new System.EventHandler(this.textBox_negativeWords_TextChanged);
            // 
            // label_exactNegativeWords_top
            // 
            this.label_exactNegativeWords_top.AutoSize = true;
            this.label_exactNegativeWords_top.Location = new System.Drawing.Point(300, 68);
            this.label_exactNegativeWords_top.Name = "label_exactNegativeWords_top";
            this.label_exactNegativeWords_top.Size = new System.Drawing.Size(0, 12);
            this.label_exactNegativeWords_top.TabIndex = 26;
            // 
            // label_NegativeWords_down
            // 
            this.label_NegativeWords_down.AutoSize = true;
            this.label_NegativeWords_down.BackColor = System.Drawing.Color.Transparent;
            this.label_NegativeWords_down.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_NegativeWords_down.ForeColor = System.Drawing.Color.Black;
            this.label_NegativeWords_down.Location = new System.Drawing.Point(20, 323);
            this.label_NegativeWords_down.Name = "label_NegativeWords_down";
            this.label_NegativeWords_down.Size = new System.Drawing.Size(209, 24);
            this.label_NegativeWords_down.TabIndex = 25;
            this.label_NegativeWords_down.Text = "当网民的查询词完全包含否定关键词时\r\n您的推广信息将不会展现";
            this.label_NegativeWords_down.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_NegativeWords_top
            // 
            this.label_NegativeWords_top.AutoSize = true;
            this.label_NegativeWords_top.Location = new System.Drawing.Point(20, 68);
            this.label_NegativeWords_top.Name = "label_NegativeWords_top";
            this.label_NegativeWords_top.Size = new System.Drawing.Size(0, 12);
            this.label_NegativeWords_top.TabIndex = 24;
            // 
            // textBox_negativeWords
            // 
            this.textBox_negativeWords.Location = new System.Drawing.Point(20, 88);
            this.textBox_negativeWords.MaxLength = 0;
            this.textBox_negativeWords.Multiline = true;
            this.textBox_negativeWords.Name = "textBox_negativeWords";
            this.textBox_negativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_negativeWords.Size = new System.Drawing.Size(250, 229);
            this.textBox_negativeWords.TabIndex = 19;
            this.textBox_negativeWords.Text = "1212121212121212121212121212121212121212";
            this.textBox_negativeWords.TextChanged += new System.EventHandler(this.textBox_negativeWords_TextChanged);
            // 
            // tbAddNotification
            // 
            this.tbAddNotification.BackColor = System.Drawing.Color.White;
            this.tbAddNotification.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbAddNotification.Enabled = false;
            this.tbAddNotification.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.tbAddNotification.Location = new System.Drawing.Point(20, 3);
            this.tbAddNotification.Multiline = true;
            this.tbAddNotification.Name = "tbAddNotification";
            this.tbAddNotification.ReadOnly = true;
            this.tbAddNotification.Size = new System.Drawing.Size(530, 56);
            this.tbAddNotification.TabIndex = 8;
            this.tbAddNotification.Text = "\r\n否定关键词，精确否定关键词，只对设置了广泛匹配、词组匹配的关键词生效。\r\n\r\n一个词一行，每个词限40个字节，最多{0}个。\r\n";
            // 
            // MyGrpNegativeWordsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(580, 547);
            this.CloseButton = true;
            this.Controls.Add(this.pPageAdd);
            this.HeaderText = "否定关键词设定";
            this.Name = "MyGrpNegativeWordsDlg";
            this.Text = "MyNegativeWords";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyNegativeWordsDlg_FormClosed);
            this.Load += new System.EventHandler(this.MyGrpNegativeWordsDlg_Load);
            this.Controls.SetChildIndex(this.pPageAdd, 0);
            this.pPageAdd.ResumeLayout(false);
            this.pPageAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pb_ShowTips)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pPageAdd;
        private Melrorix.MyControl.MyButton button_cancel;
        private System.Windows.Forms.PictureBox pb_ShowTips;
        private Melrorix.MyControl.MyButton btAddOk;
        private Melrorix.MyControl.MyControl.MyCheckBox cb_ReplaceAll;
        private System.Windows.Forms.Label label2_Warning;
        private System.Windows.Forms.Label label1_Warning;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label label_exactNegativeWords_down;
        public Melrorix.MyControl.MyBaseTextBox textBox_exactNegativeWords;
        private System.Windows.Forms.Label label_exactNegativeWords_top;
        public System.Windows.Forms.Label label_NegativeWords_down;
        private System.Windows.Forms.Label label_NegativeWords_top;
        public Melrorix.MyControl.MyBaseTextBox textBox_negativeWords;
        private System.Windows.Forms.TextBox tbAddNotification;
    }
}
