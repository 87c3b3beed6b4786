namespace Melrorix.Windows
{
    partial class MySuperextraideaAdds2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plStep = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.plContent = new System.Windows.Forms.Panel();
            this.plShow = new System.Windows.Forms.Panel();
            this.panel_warning = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.label_Warning = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label2 = new System.Windows.Forms.Label();
            this.plEdit = new System.Windows.Forms.Panel();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btClear = new Melrorix.MyControl.MyButton();
            this.btPriv = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.plStep.SuspendLayout();
            this.plContent.SuspendLayout();
            this.plShow.SuspendLayout();
            this.panel_warning.SuspendLayout();
            this.SuspendLayout();
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(1, 34);
            this.plStep.Margin = new System.Windows.Forms.Padding(0);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(981, 52);
            this.plStep.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::Melrorix.Windows.Properties.Resources.first_page;
            this.label1.Location = new System.Drawing.Point(140, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写超级皇冠";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label_first.Location = new System.Drawing.Point(3, 12);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plContent
            // 
            this.plContent.Controls.Add(this.plShow);
            this.plContent.Controls.Add(this.plEdit);
            this.plContent.Location = new System.Drawing.Point(1, 86);
            this.plContent.Name = "plContent";
            this.plContent.Size = new System.Drawing.Size(981, 532);
            this.plContent.TabIndex = 4;
            // 
            // plShow
            // 
            this.plShow.Controls.Add(this.panel_warning);
            this.plShow.Controls.Add(this.label3);
            this.plShow.Controls.Add(this.webBrowser1);
            this.plShow.Controls.Add(this.label2);
            this.plShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plShow.Location = new System.Drawing.Point(418, 0);
            this.plShow.Name = "plShow";
            this.plShow.Size = new System.Drawing.Size(563, 532);
            this.plShow.TabIndex = 1;
            // 
            // panel_warning
            // 
            this.panel_warning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel_warning.Controls.Add(this.label16);
            this.panel_warning.Controls.Add(this.label_Warning);
            this.panel_warning.Location = new System.Drawing.Point(3, 444);
            this.panel_warning.Name = "panel_warning";
            this.panel_warning.Size = new System.Drawing.Size(536, 86);
            this.panel_warning.TabIndex = 35;
            this.panel_warning.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label16.Location = new System.Drawing.Point(11, 25);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 12);
            this.label16.TabIndex = 33;
            this.label16.Text = "错误：";
            // 
            // label_Warning
            // 
            this.label_Warning.ForeColor = System.Drawing.Color.Black;
            this.label_Warning.Location = new System.Drawing.Point(11, 49);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(29, 12);
            this.label_Warning.TabIndex = 25;
            this.label_Warning.Text = "1234";
            this.label_Warning.TextChanged += new System.EventHandler(this.label_Warning_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 425);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(185, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "预览效果可能与最终展示效果不同";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(3, 35);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(552, 387);
            this.webBrowser1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(19, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(116, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "超级皇冠创意预览:";
            // 
            // plEdit
            // 
            this.plEdit.AutoScroll = true;
            this.plEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.plEdit.Location = new System.Drawing.Point(0, 0);
            this.plEdit.Name = "plEdit";
            this.plEdit.Size = new System.Drawing.Size(418, 532);
            this.plEdit.TabIndex = 0;
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(343, 626);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 5;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btClear
            // 
            this.btClear.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClear.Location = new System.Drawing.Point(549, 626);
            this.btClear.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClear.TabIndex = 6;
            this.btClear.Text = "全部清空";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btPriv
            // 
            this.btPriv.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btPriv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPriv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPriv.Location = new System.Drawing.Point(227, 625);
            this.btPriv.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPriv.Name = "btPriv";
            this.btPriv.Size = new System.Drawing.Size(75, 23);
            this.btPriv.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPriv.TabIndex = 7;
            this.btPriv.Text = "上一步";
            this.btPriv.UseVisualStyleBackColor = true;
            this.btPriv.Click += new System.EventHandler(this.btPriv_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(450, 626);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 8;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // MySuperextraideaAdds2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(985, 678);
            this.CloseButton = true;
            this.Controls.Add(this.plContent);
            this.Controls.Add(this.plStep);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btPriv);
            this.Controls.Add(this.btClear);
            this.Controls.Add(this.btCancel);
            this.HeaderText = "添加超级皇冠创意";
            this.Name = "MySuperextraideaAdds2";
            this.Text = "添加超级皇冠创意";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MySuperextraideaAdds2_FormClosed);
            this.Load += new System.EventHandler(this.MySuperextraideaAdds2_Load);
            this.Controls.SetChildIndex(this.btCancel, 0);
            this.Controls.SetChildIndex(this.btClear, 0);
            this.Controls.SetChildIndex(this.btPriv, 0);
            this.Controls.SetChildIndex(this.btOK, 0);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.plContent, 0);
            this.plStep.ResumeLayout(false);
            this.plContent.ResumeLayout(false);
            this.plShow.ResumeLayout(false);
            this.plShow.PerformLayout();
            this.panel_warning.ResumeLayout(false);
            this.panel_warning.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plStep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Panel plContent;
        private System.Windows.Forms.Panel plEdit;
        private System.Windows.Forms.Panel plShow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btClear;
        private Melrorix.MyControl.MyButton btPriv;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.Panel panel_warning;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label_Warning;
    }
}
