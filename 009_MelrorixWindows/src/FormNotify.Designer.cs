namespace Melrorix.Windows {
    partial class FormNotify {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btnOk = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btn_NextMsg = new Melrorix.MyControl.MyButton();
            this.tb_Content = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(468, 34);
            this.dialogHeader1.Title = "消息通知";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnOk.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.Location = new System.Drawing.Point(352, 234);
            this.btnOk.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 23);
            this.btnOk.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "我知道了";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.BackColor = System.Drawing.Color.FromArgb(208, 219, 225);
            this.label2.Location = new System.Drawing.Point(4, 225);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(456, 1);
            this.label2.TabIndex = 26;
            // 
            // btn_NextMsg
            // 
            this.btn_NextMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_NextMsg.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_NextMsg.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_NextMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_NextMsg.Location = new System.Drawing.Point(244, 234);
            this.btn_NextMsg.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_NextMsg.Name = "btn_NextMsg";
            this.btn_NextMsg.Size = new System.Drawing.Size(90, 23);
            this.btn_NextMsg.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_NextMsg.TabIndex = 9;
            this.btn_NextMsg.Text = "下一条";
            this.btn_NextMsg.UseVisualStyleBackColor = true;
            this.btn_NextMsg.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // tb_Content
            // 
            this.tb_Content.BackColor = System.Drawing.Color.White;
            this.tb_Content.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tb_Content.Location = new System.Drawing.Point(25, 48);
            this.tb_Content.Name = "tb_Content";
            this.tb_Content.ReadOnly = true;
            this.tb_Content.Size = new System.Drawing.Size(420, 166);
            this.tb_Content.TabIndex = 29;
            this.tb_Content.Text = "";
            // 
            // FormNotify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(468, 269);
            this.CloseButton = true;
            this.Controls.Add(this.tb_Content);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_NextMsg);
            this.Controls.Add(this.btnOk);
            this.HeaderText = "消息通知";
            this.Name = "FormNotify";
            this.ShowInTaskbar = false;
            this.Text = "消息通知";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormNotify_Load);
            this.Controls.SetChildIndex(this.btnOk, 0);
            this.Controls.SetChildIndex(this.btn_NextMsg, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.tb_Content, 0);
            this.ResumeLayout(false);

        }

        private Melrorix.MyControl.MyButton btnOk;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyButton btn_NextMsg;
        private System.Windows.Forms.RichTextBox tb_Content;
    }
}
