namespace Melrorix.Windows
{
    partial class MyMobileSuperextraideaAdds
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
            this.label_Group = new System.Windows.Forms.Label();
            this.ExTreeViewAccount = new Melrorix.Windows.MyControl.MySuperExtraExportTreeView();
            this.lbError = new System.Windows.Forms.Label();
            this.btNext = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // label_Group
            // 
            this.label_Group.AutoSize = true;
            this.label_Group.Location = new System.Drawing.Point(12, 45);
            this.label_Group.Name = "label_Group";
            this.label_Group.Text = "选择目标推广组:(已有移动超级皇冠的推广组不显示)";
            // 
            // ExTreeViewAccount
            // 
            this.ExTreeViewAccount.Location = new System.Drawing.Point(12, 65);
            this.ExTreeViewAccount.Name = "ExTreeViewAccount";
            this.ExTreeViewAccount.Size = new System.Drawing.Size(360, 380);
            this.ExTreeViewAccount.TabIndex = 0;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(12, 452);
            this.lbError.Name = "lbError";
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(110, 475);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(75, 23);
            this.btNext.TabIndex = 1;
            this.btNext.Text = "下一步";
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(200, 475);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // MyMobileSuperextraideaAdds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 512);
            this.CloseButton = true;
            this.Controls.Add(this.label_Group);
            this.Controls.Add(this.ExTreeViewAccount);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.btNext);
            this.Controls.Add(this.btCancel);
            this.HeaderText = "添加移动超级皇冠创意";
            this.Name = "MyMobileSuperextraideaAdds";
            this.Text = "添加移动超级皇冠创意";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyMobileSuperextraideaAdds_FormClosed);
            this.Load += new System.EventHandler(this.MyMobileSuperextraideaAdds_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Group;
        private Melrorix.Windows.MyControl.MySuperExtraExportTreeView ExTreeViewAccount;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton btNext;
        private Melrorix.MyControl.MyButton btCancel;
    }
}
