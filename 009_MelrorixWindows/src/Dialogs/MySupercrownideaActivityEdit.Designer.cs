namespace Melrorix.Windows.MyControl
{
    partial class MySupercrownideaActivityEdit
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
            this.dgvActivity = new System.Windows.Forms.DataGridView();
            this.C_Item = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.lbError = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivity)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvActivity
            // 
            this.dgvActivity.AllowUserToAddRows = false;
            this.dgvActivity.AllowUserToDeleteRows = false;
            this.dgvActivity.BackgroundColor = System.Drawing.Color.White;
            this.dgvActivity.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.C_Item, this.C_Name, this.C_Url });
            this.dgvActivity.Location = new System.Drawing.Point(10, 45);
            this.dgvActivity.Name = "dgvActivity";
            this.dgvActivity.RowHeadersVisible = false;
            this.dgvActivity.Size = new System.Drawing.Size(540, 80);
            this.dgvActivity.TabIndex = 0;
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
            this.btOK.Location = new System.Drawing.Point(190, 150);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(290, 150);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(10, 130);
            this.lbError.Name = "lbError";
            // 
            // MySupercrownideaActivityEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 185);
            this.CloseButton = true;
            this.Controls.Add(this.dgvActivity);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbError);
            this.HeaderText = "修改活动";
            this.Name = "MySupercrownideaActivityEdit";
            this.Text = "修改活动";
            this.Load += new System.EventHandler(this.MySupercrownideaActivityEdit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActivity)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvActivity;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Item;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Url;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.Label lbError;
    }
}
