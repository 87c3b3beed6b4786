namespace Melrorix.Windows.MyControl
{
    partial class MyMobileCrownCommonKeyPageEdit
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
            this.dgvPage = new System.Windows.Forms.DataGridView();
            this.C_Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPage)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvPage
            // 
            this.dgvPage.AllowUserToAddRows = false;
            this.dgvPage.AllowUserToDeleteRows = false;
            this.dgvPage.BackgroundColor = System.Drawing.Color.White;
            this.dgvPage.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.C_Item, this.C_Name, this.C_Url });
            this.dgvPage.Location = new System.Drawing.Point(10, 45);
            this.dgvPage.Name = "dgvPage";
            this.dgvPage.RowHeadersVisible = false;
            this.dgvPage.Size = new System.Drawing.Size(540, 260);
            this.dgvPage.TabIndex = 0;
            // 
            // C_Item
            // 
            this.C_Item.HeaderText = "";
            this.C_Item.Name = "C_Item";
            this.C_Item.ReadOnly = true;
            this.C_Item.Width = 80;
            // 
            // C_Name
            // 
            this.C_Name.HeaderText = "名称";
            this.C_Name.Name = "C_Name";
            this.C_Name.Width = 180;
            // 
            // C_Url
            // 
            this.C_Url.HeaderText = "URL";
            this.C_Url.Name = "C_Url";
            this.C_Url.Width = 260;
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(190, 318);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(290, 318);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // MyMobileCrownCommonKeyPageEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 355);
            this.CloseButton = true;
            this.Controls.Add(this.dgvPage);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.HeaderText = "修改页面";
            this.Name = "MyMobileCrownCommonKeyPageEdit";
            this.Text = "修改页面";
            ((System.ComponentModel.ISupportInitialize)(this.dgvPage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvPage;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Url;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btCancel;
    }
}
