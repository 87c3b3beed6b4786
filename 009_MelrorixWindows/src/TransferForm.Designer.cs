namespace Melrorix.Windows
{
    partial class TransferForm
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Btn_Open = new Melrorix.MyControl.MyButton();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myDataGridViewColumnCheckBox1 = new Melrorix.MyControl.MyDataGridViewColumnCheckBox();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabUpload = new System.Windows.Forms.TabPage();
            this.tabDownload = new System.Windows.Forms.TabPage();
            this.label_line = new System.Windows.Forms.Label();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(600, 34);
            this.dialogHeader1.Title = "账户传输进度";
            // 
            // Btn_Open
            // 
            this.Btn_Open.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(131)))), ((int)(((byte)(211)))));
            this.Btn_Open.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(131)))), ((int)(((byte)(211)))));
            this.Btn_Open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Open.ForeColor = System.Drawing.Color.White;
            this.Btn_Open.Location = new System.Drawing.Point(459, 457);
            this.Btn_Open.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(47)))), ((int)(((byte)(114)))), ((int)(((byte)(191)))));
            this.Btn_Open.Name = "Btn_Open";
            this.Btn_Open.Size = new System.Drawing.Size(114, 28);
            this.Btn_Open.State = Melrorix.MyControl.MyButtonState.Normal;
            this.Btn_Open.TabIndex = 5;
            this.Btn_Open.Text = "打开其他账户";
            this.Btn_Open.UseVisualStyleBackColor = true;
            this.Btn_Open.Click += new System.EventHandler(this.btn_Open_Click);
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.DataPropertyName = "Checked";
            this.dataGridViewCheckBoxColumn1.FillWeight = 40F;
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.MinimumWidth = 40;
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "用户ID";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "账户名称";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 120;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Width = 120;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.DataPropertyName = "LoginTime";
            this.dataGridViewTextBoxColumn3.FillWeight = 400F;
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "最后更新时间";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // myDataGridViewColumnCheckBox1
            // 
            this.myDataGridViewColumnCheckBox1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.myDataGridViewColumnCheckBox1.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDataGridViewColumnCheckBox1.FillWeight = 24F;
            this.myDataGridViewColumnCheckBox1.HeaderText = "";
            this.myDataGridViewColumnCheckBox1.MinimumWidth = 24;
            this.myDataGridViewColumnCheckBox1.Name = "myDataGridViewColumnCheckBox1";
            this.myDataGridViewColumnCheckBox1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.myDataGridViewColumnCheckBox1.Width = 24;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.FillWeight = 45F;
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "选 择";
            this.dataGridViewImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.mytrue;
            this.dataGridViewImageColumn1.MinimumWidth = 45;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Visible = false;
            this.dataGridViewImageColumn1.Width = 60;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.FillWeight = 45F;
            this.dataGridViewImageColumn2.Frozen = true;
            this.dataGridViewImageColumn2.HeaderText = "删 除";
            this.dataGridViewImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.delete;
            this.dataGridViewImageColumn2.MinimumWidth = 45;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.Visible = false;
            this.dataGridViewImageColumn2.Width = 60;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabUpload);
            this.tabControl.Controls.Add(this.tabDownload);
            this.tabControl.Location = new System.Drawing.Point(3, 37);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(595, 400);
            this.tabControl.TabIndex = 13;
            // 
            // tabUpload
            // 
            this.tabUpload.Location = new System.Drawing.Point(4, 22);
            this.tabUpload.Name = "tabUpload";
            this.tabUpload.Padding = new System.Windows.Forms.Padding(3);
            this.tabUpload.Size = new System.Drawing.Size(587, 374);
            this.tabUpload.TabIndex = 0;
            this.tabUpload.Text = "上传(0/0)";
            this.tabUpload.UseVisualStyleBackColor = true;
            // 
            // tabDownload
            // 
            this.tabDownload.AutoScroll = true;
            this.tabDownload.Location = new System.Drawing.Point(4, 22);
            this.tabDownload.Name = "tabDownload";
            this.tabDownload.Padding = new System.Windows.Forms.Padding(3);
            this.tabDownload.Size = new System.Drawing.Size(587, 374);
            this.tabDownload.TabIndex = 1;
            this.tabDownload.Text = "下载(0/0)";
            this.tabDownload.UseVisualStyleBackColor = true;
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label_line.Location = new System.Drawing.Point(8, 441);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(583, 1);
            this.label_line.TabIndex = 14;
            // 
            // TransferForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 500);
            this.CloseButton = true;
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.Btn_Open);
            this.HeaderText = "账户传输进度";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账户传输进度";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TransferForm_FormClosed);
            this.Load += new System.EventHandler(this.TransferForm_Load);
            this.Shown += new System.EventHandler(this.TransferForm_Shown);
            this.Controls.SetChildIndex(this.Btn_Open, 0);
            this.Controls.SetChildIndex(this.tabControl, 0);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Melrorix.MyControl.MyButton Btn_Open;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Melrorix.MyControl.MyDataGridViewColumnCheckBox myDataGridViewColumnCheckBox1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabUpload;
        private System.Windows.Forms.TabPage tabDownload;
        private System.Windows.Forms.Label label_line;
    }
}
