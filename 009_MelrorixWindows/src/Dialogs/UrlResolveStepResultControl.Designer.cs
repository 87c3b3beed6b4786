namespace Melrorix.Windows
{
    partial class UrlResolveStepResultControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.lbSummary = new System.Windows.Forms.Label();
            this.dgvResult = new System.Windows.Forms.DataGridView();
            this.C_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Reason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.SuspendLayout();
            // 
            // lbSummary
            // 
            this.lbSummary.AutoSize = true;
            this.lbSummary.Location = new System.Drawing.Point(10, 10);
            this.lbSummary.Name = "lbSummary";
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.BackgroundColor = System.Drawing.Color.White;
            this.dgvResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.C_Url, this.C_Count, this.C_Reason });
            this.dgvResult.Location = new System.Drawing.Point(10, 30);
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.ReadOnly = true;
            this.dgvResult.RowHeadersVisible = false;
            this.dgvResult.Size = new System.Drawing.Size(600, 400);
            this.dgvResult.TabIndex = 0;
            // 
            // C_Url
            // 
            this.C_Url.HeaderText = "转化URL";
            this.C_Url.Name = "C_Url";
            this.C_Url.Width = 320;
            // 
            // C_Count
            // 
            this.C_Count.HeaderText = "转化个数";
            this.C_Count.Name = "C_Count";
            this.C_Count.Width = 80;
            // 
            // C_Reason
            // 
            this.C_Reason.HeaderText = "解析结果";
            this.C_Reason.Name = "C_Reason";
            this.C_Reason.Width = 180;
            // 
            // UrlResolveStepResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbSummary);
            this.Controls.Add(this.dgvResult);
            this.Name = "UrlResolveStepResultControl";
            this.Size = new System.Drawing.Size(620, 440);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lbSummary;
        private System.Windows.Forms.DataGridView dgvResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Url;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Count;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Reason;
    }
}
