namespace Melrorix.Windows
{
    partial class MyAccountSummary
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
            this.label_mess = new System.Windows.Forms.Label();
            this.U_ExportTreeView = new Melrorix.Windows.MyControl.MyExportTreeView();
            this.button_okay = new Melrorix.MyControl.MyButton();
            this.button_cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // label_mess
            // 
            this.label_mess.AutoSize = true;
            this.label_mess.Location = new System.Drawing.Point(12, 45);
            this.label_mess.Name = "label_mess";
            this.label_mess.Text = "选择要导出摘要的推广计划和推广组：";
            // 
            // U_ExportTreeView
            // 
            this.U_ExportTreeView.Location = new System.Drawing.Point(12, 65);
            this.U_ExportTreeView.Name = "U_ExportTreeView";
            this.U_ExportTreeView.Size = new System.Drawing.Size(360, 380);
            this.U_ExportTreeView.TabIndex = 0;
            // 
            // button_okay
            // 
            this.button_okay.Location = new System.Drawing.Point(110, 460);
            this.button_okay.Name = "button_okay";
            this.button_okay.Size = new System.Drawing.Size(75, 23);
            this.button_okay.TabIndex = 1;
            this.button_okay.Text = "导出";
            this.button_okay.Click += new System.EventHandler(this.button_okay_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(200, 460);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "取消";
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // MyAccountSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 497);
            this.CloseButton = true;
            this.Controls.Add(this.label_mess);
            this.Controls.Add(this.U_ExportTreeView);
            this.Controls.Add(this.button_okay);
            this.Controls.Add(this.button_cancel);
            this.HeaderText = "导出账户摘要";
            this.Name = "MyAccountSummary";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出账户摘要";
            this.Load += new System.EventHandler(this.MyAccountSummary_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_mess;
        private Melrorix.Windows.MyControl.MyExportTreeView U_ExportTreeView;
        private Melrorix.MyControl.MyButton button_okay;
        private Melrorix.MyControl.MyButton button_cancel;
    }
}
