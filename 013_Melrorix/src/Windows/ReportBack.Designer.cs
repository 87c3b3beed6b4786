namespace Melrorix.Windows {
    partial class ReportBack {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.progressBar_down = new Melrorix.MyControl.MyProgressBar();
            this.label_message = new System.Windows.Forms.Label();
            this.dgv_message = new System.Windows.Forms.DataGridView();
            this.C_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btn_Ok = new Melrorix.MyControl.MyButton();
            this.btn_cancel = new Melrorix.MyControl.MyButton();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_message)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar_down
            // 
            this.progressBar_down.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar_down.ForeColor = System.Drawing.Color.FromArgb(50, 120, 172);
            this.progressBar_down.Location = new System.Drawing.Point(10, 64);
            this.progressBar_down.Name = "progressBar_down";
            this.progressBar_down.Size = new System.Drawing.Size(428, 25);
            this.progressBar_down.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_down.TabIndex = 1;
            this.progressBar_down.Text = "0%";
            // 
            // label_message
            // 
            this.label_message.AutoSize = true;
            this.label_message.Location = new System.Drawing.Point(15, 43);
            this.label_message.Name = "label_message";
            this.label_message.Size = new System.Drawing.Size(101, 12);
            this.label_message.TabIndex = 2;
            this.label_message.Text = "正在下载统计报告";
            // 
            // dgv_message
            // 
            this.dgv_message.AllowUserToAddRows = false;
            this.dgv_message.AllowUserToDeleteRows = false;
            this.dgv_message.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgv_message.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_message.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                              | System.Windows.Forms.AnchorStyles.Left)
                                                                             | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_message.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_message.BackgroundColor = System.Drawing.Color.White;
            this.dgv_message.ColumnHeadersVisible = false;
            this.dgv_message.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.C_message});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_message.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_message.Location = new System.Drawing.Point(13, 96);
            this.dgv_message.MultiSelect = false;
            this.dgv_message.Name = "dgv_message";
            this.dgv_message.ReadOnly = true;
            this.dgv_message.RowHeadersVisible = false;
            this.dgv_message.RowTemplate.Height = 23;
            this.dgv_message.Size = new System.Drawing.Size(423, 307);
            this.dgv_message.TabIndex = 3;
            // 
            // C_message
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.C_message.DefaultCellStyle = dataGridViewCellStyle3;
            this.C_message.HeaderText = "";
            this.C_message.Name = "C_message";
            this.C_message.ReadOnly = true;
            // 
            // btn_Ok
            // 
            this.btn_Ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Ok.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_Ok.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.Location = new System.Drawing.Point(272, 410);
            this.btn_Ok.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 25);
            this.btn_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Ok.TabIndex = 11;
            this.btn_Ok.Text = "后台处理";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Visible = false;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_cancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btn_cancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Location = new System.Drawing.Point(359, 410);
            this.btn_cancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 25);
            this.btn_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_cancel.TabIndex = 10;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // ReportBack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 445);
            this.CloseButton = true;
            this.Controls.Add(this.btn_Ok);
            this.Controls.Add(this.btn_cancel);
            this.Controls.Add(this.dgv_message);
            this.Controls.Add(this.label_message);
            this.Controls.Add(this.progressBar_down);
            this.HeaderText = "正在下载统计报告";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximumSize = new System.Drawing.Size(450, 445);
            this.Name = "ReportBack";
            this.ShowInTaskbar = false;
            this.Text = "正在下载统计报告";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReportBack_FormClosed);
            this.Load += new System.EventHandler(this.ReportBack_Load);
            this.Controls.SetChildIndex(this.progressBar_down, 0);
            this.Controls.SetChildIndex(this.label_message, 0);
            this.Controls.SetChildIndex(this.dgv_message, 0);
            this.Controls.SetChildIndex(this.btn_cancel, 0);
            this.Controls.SetChildIndex(this.btn_Ok, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_message)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Melrorix.MyControl.MyProgressBar progressBar_down;
        private System.Windows.Forms.Label label_message;
        private System.Windows.Forms.DataGridView dgv_message;
        private Melrorix.MyControl.MyButton btn_Ok;
        private Melrorix.MyControl.MyButton btn_cancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_message;
    }
}
