namespace Melrorix.Windows
{
    partial class MyReportSelect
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyReportSelect));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbIsShow = new Melrorix.MyControl.MyComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDeviceType = new Melrorix.MyControl.MyComboBox();
            this.label_DeviceType = new System.Windows.Forms.Label();
            this.label_Begin = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label_End = new System.Windows.Forms.Label();
            this.label_DefineDate = new System.Windows.Forms.Label();
            this.cbTime = new Melrorix.MyControl.MyComboBox();
            this.label_TimeRange = new System.Windows.Forms.Label();
            this.btn_Ok = new Melrorix.MyControl.MyButton();
            this.btn_cancel = new Melrorix.MyControl.MyButton();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(463, 34);
            this.dialogHeader1.Title = "下载统计报告";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Ok);
            this.panel1.Controls.Add(this.cbIsShow);
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cbDeviceType);
            this.panel1.Controls.Add(this.label_DeviceType);
            this.panel1.Controls.Add(this.label_Begin);
            this.panel1.Controls.Add(this.dateTimePicker2);
            this.panel1.Controls.Add(this.dateTimePicker1);
            this.panel1.Controls.Add(this.label_End);
            this.panel1.Controls.Add(this.label_DefineDate);
            this.panel1.Controls.Add(this.cbTime);
            this.panel1.Controls.Add(this.label_TimeRange);
            this.panel1.Location = new System.Drawing.Point(6, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(451, 255);
            this.panel1.TabIndex = 2;
            // 
            // cbIsShow
            // 
            this.cbIsShow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbIsShow.DropDownHeight = 20;
            this.cbIsShow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIsShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbIsShow.ForeColor = System.Drawing.Color.Black;
            this.cbIsShow.FormattingEnabled = true;
            this.cbIsShow.IntegralHeight = false;
            this.cbIsShow.ItemHeight = 16;
            this.cbIsShow.Location = new System.Drawing.Point(17, 40);
            this.cbIsShow.Name = "cbIsShow";
            this.cbIsShow.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbIsShow.Separators")));
            this.cbIsShow.Size = new System.Drawing.Size(213, 22);
            this.cbIsShow.TabIndex = 29;
            this.cbIsShow.SelectedIndexChanged += new System.EventHandler(this.cbIsShow_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(15, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 12);
            this.label2.TabIndex = 28;
            this.label2.Text = "是否显示统计报告";
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbDeviceType.DropDownHeight = 20;
            this.cbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbDeviceType.ForeColor = System.Drawing.Color.Black;
            this.cbDeviceType.FormattingEnabled = true;
            this.cbDeviceType.IntegralHeight = false;
            this.cbDeviceType.ItemHeight = 16;
            this.cbDeviceType.Location = new System.Drawing.Point(17, 188);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbDeviceType.Separators")));
            this.cbDeviceType.Size = new System.Drawing.Size(213, 22);
            this.cbDeviceType.TabIndex = 27;
            // 
            // label_DeviceType
            // 
            this.label_DeviceType.AutoSize = true;
            this.label_DeviceType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DeviceType.Location = new System.Drawing.Point(15, 168);
            this.label_DeviceType.Name = "label_DeviceType";
            this.label_DeviceType.Size = new System.Drawing.Size(57, 12);
            this.label_DeviceType.TabIndex = 26;
            this.label_DeviceType.Text = "设备类型";
            // 
            // label_Begin
            // 
            this.label_Begin.AutoSize = true;
            this.label_Begin.Location = new System.Drawing.Point(91, 143);
            this.label_Begin.Name = "label_Begin";
            this.label_Begin.Size = new System.Drawing.Size(53, 12);
            this.label_Begin.TabIndex = 25;
            this.label_Begin.Text = "开始日期";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(321, 139);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(106, 21);
            this.dateTimePicker2.TabIndex = 24;
            this.dateTimePicker2.Value = new System.DateTime(2019, 7, 10, 0, 0, 0, 0);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(150, 139);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(106, 21);
            this.dateTimePicker1.TabIndex = 23;
            this.dateTimePicker1.Value = new System.DateTime(2019, 7, 9, 0, 0, 0, 0);
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // label_End
            // 
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(262, 143);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(53, 12);
            this.label_End.TabIndex = 22;
            this.label_End.Text = "结束日期";
            // 
            // label_DefineDate
            // 
            this.label_DefineDate.AutoSize = true;
            this.label_DefineDate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DefineDate.Location = new System.Drawing.Point(15, 143);
            this.label_DefineDate.Name = "label_DefineDate";
            this.label_DefineDate.Size = new System.Drawing.Size(44, 12);
            this.label_DefineDate.TabIndex = 21;
            this.label_DefineDate.Text = "自定义";
            // 
            // cbTime
            // 
            this.cbTime.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbTime.DropDownHeight = 20;
            this.cbTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbTime.ForeColor = System.Drawing.Color.Black;
            this.cbTime.FormattingEnabled = true;
            this.cbTime.IntegralHeight = false;
            this.cbTime.ItemHeight = 16;
            this.cbTime.Location = new System.Drawing.Point(17, 102);
            this.cbTime.Name = "cbTime";
            this.cbTime.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbTime.Separators")));
            this.cbTime.Size = new System.Drawing.Size(213, 22);
            this.cbTime.TabIndex = 20;
            this.cbTime.SelectedIndexChanged += new System.EventHandler(this.cbTime_SelectedIndexChanged);
            // 
            // label_TimeRange
            // 
            this.label_TimeRange.AutoSize = true;
            this.label_TimeRange.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_TimeRange.Location = new System.Drawing.Point(15, 76);
            this.label_TimeRange.Name = "label_TimeRange";
            this.label_TimeRange.Size = new System.Drawing.Size(83, 12);
            this.label_TimeRange.TabIndex = 19;
            this.label_TimeRange.Text = "选择时间范围";
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.Location = new System.Drawing.Point(150, 225);
            this.btn_Ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Ok.TabIndex = 11;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Location = new System.Drawing.Point(242, 225);
            this.btn_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_cancel.TabIndex = 10;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // MyReportSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 297);
            this.CloseButton = true;
            this.Controls.Add(this.panel1);
            this.HeaderText = "下载统计报告";
            this.Name = "MyReportSelect";
            this.Text = "ReportSelect";
            this.Load += new System.EventHandler(this.ReportSelect_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label_DeviceType;
        private System.Windows.Forms.Label label_Begin;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label_End;
        private System.Windows.Forms.Label label_DefineDate;
        private Melrorix.MyControl.MyComboBox cbTime;
        private System.Windows.Forms.Label label_TimeRange;
        private Melrorix.MyControl.MyComboBox cbDeviceType;
        private Melrorix.MyControl.MyButton btn_Ok;
        private Melrorix.MyControl.MyButton btn_cancel;
        private Melrorix.MyControl.MyComboBox cbIsShow;
        private System.Windows.Forms.Label label2;
    }
}
