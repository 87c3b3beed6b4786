namespace Melrorix.Windows
{
    partial class ShowSetTime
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
            this.label_Tip = new System.Windows.Forms.Label();
            this.dgvTime = new Melrorix.MyControl.MyDataGirdView();
            this.ck_ReplaceAll = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.btSelectAll = new Melrorix.MyControl.MyButton();
            this.button_OK = new Melrorix.MyControl.MyButton();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(620, 34);
            this.dialogHeader1.Title = "设置推广时段";
            // 
            // label_Tip
            // 
            this.label_Tip.Location = new System.Drawing.Point(10, 42);
            this.label_Tip.Name = "label_Tip";
            this.label_Tip.Size = new System.Drawing.Size(600, 16);
            this.label_Tip.TabIndex = 0;
            this.label_Tip.Text = "·勾选的时段推广，未勾选的时段暂停推广";
            // 
            // dgvTime
            // 
            this.dgvTime.AllowUserToAddRows = false;
            this.dgvTime.ReadOnly = true;
            this.dgvTime.RowHeadersVisible = false;
            this.dgvTime.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTime.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvTime.Location = new System.Drawing.Point(10, 62);
            this.dgvTime.Name = "dgvTime";
            this.dgvTime.Size = new System.Drawing.Size(600, 180);
            this.dgvTime.TabIndex = 1;
            this.dgvTime.ReadOnly = false;
            this.dgvTime.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.dgvTime.AllowUserToDeleteRows = false;
            // 
            // ck_ReplaceAll
            // 
            this.ck_ReplaceAll.AutoSize = true;
            this.ck_ReplaceAll.Location = new System.Drawing.Point(10, 252);
            this.ck_ReplaceAll.Name = "ck_ReplaceAll";
            this.ck_ReplaceAll.Size = new System.Drawing.Size(240, 16);
            this.ck_ReplaceAll.TabIndex = 2;
            this.ck_ReplaceAll.Text = "所选推广计划全部使用此时段";
            // 
            // btSelectAll
            // 
            this.btSelectAll.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btSelectAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSelectAll.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btSelectAll.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSelectAll.UseVisualStyleBackColor = true;
            this.btSelectAll.Location = new System.Drawing.Point(300, 262);
            this.btSelectAll.Name = "btSelectAll";
            this.btSelectAll.Size = new System.Drawing.Size(64, 22);
            this.btSelectAll.TabIndex = 3;
            this.btSelectAll.Text = "全部时段";
            this.btSelectAll.Click += new System.EventHandler(this.btSelectAll_Click);
            // 
            // button_OK
            // 
            this.button_OK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_OK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_OK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_OK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Location = new System.Drawing.Point(400, 262);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(64, 22);
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Location = new System.Drawing.Point(480, 262);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(64, 22);
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // ShowSetTime
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 300);
            this.CloseButton = true;
            this.Controls.Add(this.label_Tip);
            this.Controls.Add(this.dgvTime);
            this.Controls.Add(this.ck_ReplaceAll);
            this.Controls.Add(this.btSelectAll);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.HeaderText = "设置推广时段";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "ShowSetTime";
            this.Text = "设置推广时段";
            this.Load += new System.EventHandler(this.ShowSetTime_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Tip;
        private Melrorix.MyControl.MyDataGirdView dgvTime;
        public Melrorix.MyControl.MyControl.MyCheckBox ck_ReplaceAll;
        private Melrorix.MyControl.MyButton btSelectAll;
        private Melrorix.MyControl.MyButton button_OK;
        private Melrorix.MyControl.MyButton button_Cancel;
    }
}
