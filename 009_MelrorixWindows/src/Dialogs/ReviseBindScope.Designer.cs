namespace Melrorix.Windows.InputStyle
{
    partial class ReviseBindScope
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
            this.panel = new System.Windows.Forms.Panel();
            this.btnSave = new Melrorix.MyControl.MyButton();
            this.btnCancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Location = new System.Drawing.Point(1, 34);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(735, 354);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(560, 398);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(645, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ReviseBindScope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(738, 432);
            this.CloseButton = true;
            this.Controls.Add(this.panel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.HeaderText = "投放范围设置";
            this.Name = "ReviseBindScope";
            this.Text = "投放范围设置";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private Melrorix.MyControl.MyButton btnSave;
        private Melrorix.MyControl.MyButton btnCancel;
    }
}
