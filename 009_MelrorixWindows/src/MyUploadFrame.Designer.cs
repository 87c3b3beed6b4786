namespace Melrorix.Windows {
    partial class MyUploadFrame {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.button_Next = new Melrorix.MyControl.MyButton();
            this.button_Pre = new Melrorix.MyControl.MyButton();
            this.label13 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.Location = new System.Drawing.Point(408, 259);
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.BackColor = System.Drawing.Color.Transparent;
            this.panelMain.Location = new System.Drawing.Point(1, 35);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(498, 209);
            this.panelMain.TabIndex = 2;
            // 
            // button_Next
            // 
            this.button_Next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Next.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_Next.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_Next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Next.Location = new System.Drawing.Point(327, 259);
            this.button_Next.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_Next.Name = "button_Next";
            this.button_Next.Size = new System.Drawing.Size(75, 23);
            this.button_Next.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Next.TabIndex = 4;
            this.button_Next.Text = "下一步";
            this.button_Next.UseVisualStyleBackColor = true;
            this.button_Next.Click += new System.EventHandler(this.button_Next_Click);
            // 
            // button_Pre
            // 
            this.button_Pre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Pre.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.button_Pre.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_Pre.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Pre.Location = new System.Drawing.Point(246, 259);
            this.button_Pre.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_Pre.Name = "button_Pre";
            this.button_Pre.Size = new System.Drawing.Size(75, 23);
            this.button_Pre.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Pre.TabIndex = 3;
            this.button_Pre.Text = "上一步";
            this.button_Pre.UseVisualStyleBackColor = true;
            this.button_Pre.Click += new System.EventHandler(this.button_Pre_Click);
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.BackColor = System.Drawing.Color.FromArgb(208, 219, 225);
            this.label13.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(10, 247);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(480, 1);
            this.label13.TabIndex = 25;
            // 
            // MyUploadFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.CloseButton = true;
            this.Controls.Add(this.label13);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Next);
            this.Controls.Add(this.button_Pre);
            this.HeaderText = this.Text;
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "MyUploadFrame";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "检查和发布更改";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyUploadFrame_FormClosing);
            this.Load += new System.EventHandler(this.MyUploadFrame_Load);
            this.Controls.SetChildIndex(this.button_Pre, 0);
            this.Controls.SetChildIndex(this.button_Next, 0);
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.ResumeLayout(false);
        }

        private Melrorix.MyControl.MyButton button_Cancel;
        private System.Windows.Forms.Panel panelMain;
        private Melrorix.MyControl.MyButton button_Next;
        private Melrorix.MyControl.MyButton button_Pre;
        private System.Windows.Forms.Label label13;
    }
}
