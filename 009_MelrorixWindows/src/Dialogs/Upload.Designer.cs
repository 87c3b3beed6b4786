namespace Melrorix.Windows.Upload
{
    partial class Upload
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
            this.lbl_State = new System.Windows.Forms.Label();
            this.DGV_Upload = new Melrorix.MyControl.MyDataGirdView();
            this.pbUpload = new Melrorix.MyControl.MyProgressBar();
            this.SuspendLayout();
            // 
            // lbl_State
            // 
            this.lbl_State.Location = new System.Drawing.Point(10, 8);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(540, 18);
            this.lbl_State.TabIndex = 0;
            this.lbl_State.Text = "正在发布更新...";
            // 
            // DGV_Upload
            // 
            this.DGV_Upload.AllowUserToAddRows = false;
            this.DGV_Upload.ReadOnly = true;
            this.DGV_Upload.RowHeadersVisible = false;
            this.DGV_Upload.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DGV_Upload.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_Upload.Location = new System.Drawing.Point(10, 30);
            this.DGV_Upload.Name = "DGV_Upload";
            this.DGV_Upload.Size = new System.Drawing.Size(540, 290);
            this.DGV_Upload.TabIndex = 1;
            this.DGV_Upload.Columns.Add("C_Type", "类型");
            this.DGV_Upload.Columns.Add("C_Total", "发布数");
            this.DGV_Upload.Columns.Add("C_Success", "成功");
            this.DGV_Upload.Columns.Add("C_Failed", "失败");
            // 
            // pbUpload
            // 
            this.pbUpload.Location = new System.Drawing.Point(10, 330);
            this.pbUpload.Name = "pbUpload";
            this.pbUpload.Size = new System.Drawing.Size(540, 25);
            this.pbUpload.TabIndex = 2;
            this.pbUpload.ShowText = true;
            // 
            // Upload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(560, 370);
            this.Controls.Add(this.lbl_State);
            this.Controls.Add(this.DGV_Upload);
            this.Controls.Add(this.pbUpload);
            this.Name = "Upload";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbl_State;
        private Melrorix.MyControl.MyDataGirdView DGV_Upload;
        private Melrorix.MyControl.MyProgressBar pbUpload;
    }
}
