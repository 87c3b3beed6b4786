namespace Melrorix.Windows
{
    partial class MyCheck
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_CheckResult = new System.Windows.Forms.Label();
            this.progressBar_Check = new Melrorix.MyControl.MyProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControlButton1 = new Melrorix.MyControl.MyControl.UpLoadTabButton();
            this.tabControlButton2 = new Melrorix.MyControl.MyControl.UpLoadTabButton();
            this.tabControlBarBackGround1 = new Melrorix.MyControl.MyControl.TabControlBarBackGround();
            this.tabControl_CheckResult = new Melrorix.MyControl.MyTabControl();
            this.tabPage_Passed = new System.Windows.Forms.TabPage();
            this.dgv_pass = new System.Windows.Forms.DataGridView();
            this.C_message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage_Failed = new System.Windows.Forms.TabPage();
            this.dgv_fail = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.tabControl_CheckResult.SuspendLayout();
            this.tabPage_Passed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pass)).BeginInit();
            this.tabPage_Failed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_fail)).BeginInit();
            this.SuspendLayout();
            // 
            // label_CheckResult
            // 
            this.label_CheckResult.AutoSize = true;
            this.label_CheckResult.Location = new System.Drawing.Point(12, 8);
            this.label_CheckResult.Name = "label_CheckResult";
            this.label_CheckResult.Size = new System.Drawing.Size(71, 12);
            this.label_CheckResult.TabIndex = 0;
            this.label_CheckResult.Text = "正在检查...";
            // 
            // progressBar_Check
            // 
            this.progressBar_Check.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Bold);
            this.progressBar_Check.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.progressBar_Check.Location = new System.Drawing.Point(10, 27);
            this.progressBar_Check.Name = "progressBar_Check";
            this.progressBar_Check.Size = new System.Drawing.Size(478, 23);
            this.progressBar_Check.TabIndex = 1;
            this.progressBar_Check.Text = "0%";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabControlButton1);
            this.panel1.Controls.Add(this.tabControlButton2);
            this.panel1.Controls.Add(this.tabControlBarBackGround1);
            this.panel1.Location = new System.Drawing.Point(10, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(478, 40);
            this.panel1.TabIndex = 3;
            // 
            // tabControlButton1
            // 
            this.tabControlButton1.BackColor = System.Drawing.Color.White;
            this.tabControlButton1.BorderAnchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlButton1.BottomColor = System.Drawing.Color.White;
            this.tabControlButton1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlButton1.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControlButton1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabControlButton1.Location = new System.Drawing.Point(138, 0);
            this.tabControlButton1.Name = "tabControlButton1";
            this.tabControlButton1.Size = new System.Drawing.Size(120, 40);
            this.tabControlButton1.State = Melrorix.MyControl.MyControl.TabControlButtonState.Normal;
            this.tabControlButton1.TabIndex = 2;
            this.tabControlButton1.Text = "可发布的更改(0)";
            this.tabControlButton1.Click += new System.EventHandler(this.tabControlButton1_Click);
            this.tabControlButton1.MouseEnter += new System.EventHandler(this.tabControl1_MouseEnter);
            // 
            // tabControlButton2
            // 
            this.tabControlButton2.BorderAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.tabControlButton2.BottomColor = System.Drawing.Color.White;
            this.tabControlButton2.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControlButton2.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControlButton2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.tabControlButton2.Location = new System.Drawing.Point(0, 0);
            this.tabControlButton2.Name = "tabControlButton2";
            this.tabControlButton2.Size = new System.Drawing.Size(138, 40);
            this.tabControlButton2.State = Melrorix.MyControl.MyControl.TabControlButtonState.Pressed;
            this.tabControlButton2.TabIndex = 1;
            this.tabControlButton2.Text = "不可发布的更改(0)";
            this.tabControlButton2.Click += new System.EventHandler(this.tabControlButton1_Click);
            this.tabControlButton2.MouseEnter += new System.EventHandler(this.tabControl2_MouseEnter);
            // 
            // tabControlBarBackGround1
            // 
            this.tabControlBarBackGround1.BottomColor = System.Drawing.Color.White;
            this.tabControlBarBackGround1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBarBackGround1.DrawBorder = true;
            this.tabControlBarBackGround1.Location = new System.Drawing.Point(0, 0);
            this.tabControlBarBackGround1.Name = "tabControlBarBackGround1";
            this.tabControlBarBackGround1.Size = new System.Drawing.Size(478, 40);
            this.tabControlBarBackGround1.TabIndex = 0;
            this.tabControlBarBackGround1.Text = "tabControlBarBackGround1";
            // 
            // tabControl_CheckResult
            // 
            this.tabControl_CheckResult.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_CheckResult.Controls.Add(this.tabPage_Passed);
            this.tabControl_CheckResult.Controls.Add(this.tabPage_Failed);
            this.tabControl_CheckResult.ItemSize = new System.Drawing.Size(102, 1);
            this.tabControl_CheckResult.Location = new System.Drawing.Point(10, 98);
            this.tabControl_CheckResult.Name = "tabControl_CheckResult";
            this.tabControl_CheckResult.SelectedIndex = 0;
            this.tabControl_CheckResult.Size = new System.Drawing.Size(478, 200);
            this.tabControl_CheckResult.TabIndex = 2;
            // 
            // tabPage_Passed
            // 
            this.tabPage_Passed.Controls.Add(this.dgv_pass);
            this.tabPage_Passed.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Passed.Name = "tabPage_Passed";
            this.tabPage_Passed.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Passed.Size = new System.Drawing.Size(470, 191);
            this.tabPage_Passed.TabIndex = 1;
            this.tabPage_Passed.Text = "可发布的更改";
            this.tabPage_Passed.UseVisualStyleBackColor = true;
            // 
            // dgv_pass
            // 
            this.dgv_pass.AllowUserToAddRows = false;
            this.dgv_pass.AllowUserToDeleteRows = false;
            this.dgv_pass.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgv_pass.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_pass.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_pass.BackgroundColor = System.Drawing.Color.White;
            this.dgv_pass.ColumnHeadersVisible = false;
            this.dgv_pass.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_message});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_pass.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgv_pass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_pass.Location = new System.Drawing.Point(3, 3);
            this.dgv_pass.MultiSelect = false;
            this.dgv_pass.Name = "dgv_pass";
            this.dgv_pass.ReadOnly = true;
            this.dgv_pass.RowHeadersVisible = false;
            this.dgv_pass.RowTemplate.Height = 23;
            this.dgv_pass.Size = new System.Drawing.Size(464, 185);
            this.dgv_pass.TabIndex = 4;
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
            // tabPage_Failed
            // 
            this.tabPage_Failed.Controls.Add(this.dgv_fail);
            this.tabPage_Failed.Location = new System.Drawing.Point(4, 5);
            this.tabPage_Failed.Name = "tabPage_Failed";
            this.tabPage_Failed.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Failed.Size = new System.Drawing.Size(400, 161);
            this.tabPage_Failed.TabIndex = 0;
            this.tabPage_Failed.Text = "不可发布的更改";
            this.tabPage_Failed.UseVisualStyleBackColor = true;
            // 
            // dgv_fail
            // 
            this.dgv_fail.AllowUserToAddRows = false;
            this.dgv_fail.AllowUserToDeleteRows = false;
            this.dgv_fail.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle4.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dgv_fail.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgv_fail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_fail.BackgroundColor = System.Drawing.Color.White;
            this.dgv_fail.ColumnHeadersVisible = false;
            this.dgv_fail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgv_fail.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgv_fail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_fail.Location = new System.Drawing.Point(3, 3);
            this.dgv_fail.MultiSelect = false;
            this.dgv_fail.Name = "dgv_fail";
            this.dgv_fail.ReadOnly = true;
            this.dgv_fail.RowHeadersVisible = false;
            this.dgv_fail.RowTemplate.Height = 23;
            this.dgv_fail.Size = new System.Drawing.Size(394, 155);
            this.dgv_fail.TabIndex = 4;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn1.HeaderText = "";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // MyCheck
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl_CheckResult);
            this.Controls.Add(this.progressBar_Check);
            this.Controls.Add(this.label_CheckResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Name = "MyCheck";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "MyCheck";
            this.Load += new System.EventHandler(this.MyCheck_Load);
            this.panel1.ResumeLayout(false);
            this.tabControl_CheckResult.ResumeLayout(false);
            this.tabPage_Passed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_pass)).EndInit();
            this.tabPage_Failed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_fail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_CheckResult;
        private Melrorix.MyControl.MyProgressBar progressBar_Check;
        private System.Windows.Forms.TabPage tabPage_Failed;
        private System.Windows.Forms.TabPage tabPage_Passed;
        private Melrorix.MyControl.MyTabControl tabControl_CheckResult;
        private System.Windows.Forms.Panel panel1;
        private Melrorix.MyControl.MyControl.TabControlBarBackGround tabControlBarBackGround1;
        private Melrorix.MyControl.MyControl.UpLoadTabButton tabControlButton2;
        private Melrorix.MyControl.MyControl.UpLoadTabButton tabControlButton1;
        private System.Windows.Forms.DataGridView dgv_pass;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_message;
        private System.Windows.Forms.DataGridView dgv_fail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }
}
