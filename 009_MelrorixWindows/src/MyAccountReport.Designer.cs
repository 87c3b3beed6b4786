namespace Melrorix.Windows
{
    partial class MyAccountReport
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
            this.label_TimeRange = new System.Windows.Forms.Label();
            this.comboBox_Time = new Melrorix.MyControl.MyComboBox();
            this.label_DefineDate = new System.Windows.Forms.Label();
            this.label_End = new System.Windows.Forms.Label();
            this.radioButton_SubDays = new Melrorix.MyControl.MyRadioButton();
            this.radioButton_Summary = new Melrorix.MyControl.MyRadioButton();
            this.checkBox_MaterialProperty = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.btn_Ok = new Melrorix.MyControl.MyButton();
            this.btn_cancel = new Melrorix.MyControl.MyButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.RB_AllAccount = new Melrorix.MyControl.MyRadioButton();
            this.RB_SelPlan_Group = new Melrorix.MyControl.MyRadioButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmb_Accounts = new Melrorix.MyControl.MyComboBox();
            this.label_SelLocalAccount = new System.Windows.Forms.Label();
            this.label_Begin = new System.Windows.Forms.Label();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.cbDeviceType = new Melrorix.MyControl.MyComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tv_Export = new Melrorix.Windows.MyControl.MyExportTreeView();
            this.mainPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_TimeRange
            // 
            this.label_TimeRange.AutoSize = true;
            this.label_TimeRange.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_TimeRange.Location = new System.Drawing.Point(9, 19);
            this.label_TimeRange.Name = "label_TimeRange";
            this.label_TimeRange.Size = new System.Drawing.Size(83, 12);
            this.label_TimeRange.TabIndex = 0;
            this.label_TimeRange.Text = "选择时间范围";
            // 
            // comboBox_Time
            // 
            this.comboBox_Time.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_Time.DropDownHeight = 20;
            this.comboBox_Time.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Time.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_Time.ForeColor = System.Drawing.Color.Black;
            this.comboBox_Time.FormattingEnabled = true;
            this.comboBox_Time.IntegralHeight = false;
            this.comboBox_Time.ItemHeight = 16;
            this.comboBox_Time.Location = new System.Drawing.Point(103, 15);
            this.comboBox_Time.Name = "comboBox_Time";
            this.comboBox_Time.Size = new System.Drawing.Size(121, 22);
            this.comboBox_Time.TabIndex = 1;
            // 
            // label_DefineDate
            // 
            this.label_DefineDate.AutoSize = true;
            this.label_DefineDate.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_DefineDate.Location = new System.Drawing.Point(9, 46);
            this.label_DefineDate.Name = "label_DefineDate";
            this.label_DefineDate.Size = new System.Drawing.Size(44, 12);
            this.label_DefineDate.TabIndex = 2;
            this.label_DefineDate.Text = "自定义";
            // 
            // label_End
            // 
            this.label_End.AutoSize = true;
            this.label_End.Location = new System.Drawing.Point(256, 46);
            this.label_End.Name = "label_End";
            this.label_End.Size = new System.Drawing.Size(53, 12);
            this.label_End.TabIndex = 5;
            this.label_End.Text = "结束日期";
            // 
            // radioButton_SubDays
            // 
            this.radioButton_SubDays.AutoSize = true;
            this.radioButton_SubDays.Location = new System.Drawing.Point(9, 363);
            this.radioButton_SubDays.Name = "radioButton_SubDays";
            this.radioButton_SubDays.Size = new System.Drawing.Size(119, 16);
            this.radioButton_SubDays.TabIndex = 7;
            this.radioButton_SubDays.Text = "导出分天统计报告";
            this.radioButton_SubDays.UseVisualStyleBackColor = true;
            this.radioButton_SubDays.Click += new System.EventHandler(this.radioButton1_Click);
            // 
            // radioButton_Summary
            // 
            this.radioButton_Summary.AutoSize = true;
            this.radioButton_Summary.Checked = true;
            this.radioButton_Summary.Location = new System.Drawing.Point(9, 385);
            this.radioButton_Summary.Name = "radioButton_Summary";
            this.radioButton_Summary.Size = new System.Drawing.Size(119, 16);
            this.radioButton_Summary.TabIndex = 7;
            this.radioButton_Summary.TabStop = true;
            this.radioButton_Summary.Text = "导出汇总统计报告";
            this.radioButton_Summary.UseVisualStyleBackColor = true;
            this.radioButton_Summary.Click += new System.EventHandler(this.radioButton2_Click);
            // 
            // checkBox_MaterialProperty
            // 
            this.checkBox_MaterialProperty.AutoSize = true;
            this.checkBox_MaterialProperty.Location = new System.Drawing.Point(32, 407);
            this.checkBox_MaterialProperty.Name = "checkBox_MaterialProperty";
            this.checkBox_MaterialProperty.Size = new System.Drawing.Size(108, 16);
            this.checkBox_MaterialProperty.TabIndex = 8;
            this.checkBox_MaterialProperty.Text = "包含物料的属性";
            this.checkBox_MaterialProperty.UseVisualStyleBackColor = true;
            // 
            // btn_Ok
            // 
            this.btn_Ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_Ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Ok.Location = new System.Drawing.Point(143, 11);
            this.btn_Ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Ok.TabIndex = 9;
            this.btn_Ok.Text = "确定";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // btn_cancel
            // 
            this.btn_cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btn_cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_cancel.Location = new System.Drawing.Point(235, 11);
            this.btn_cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_cancel.TabIndex = 9;
            this.btn_cancel.Text = "取消";
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.cbDeviceType);
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Controls.Add(this.tv_Export);
            this.mainPanel.Controls.Add(this.splitter1);
            this.mainPanel.Controls.Add(this.panel1);
            this.mainPanel.Controls.Add(this.cmb_Accounts);
            this.mainPanel.Controls.Add(this.label_SelLocalAccount);
            this.mainPanel.Controls.Add(this.label_Begin);
            this.mainPanel.Controls.Add(this.dateTimePicker2);
            this.mainPanel.Controls.Add(this.dateTimePicker1);
            this.mainPanel.Controls.Add(this.checkBox_MaterialProperty);
            this.mainPanel.Controls.Add(this.radioButton_Summary);
            this.mainPanel.Controls.Add(this.radioButton_SubDays);
            this.mainPanel.Controls.Add(this.label_End);
            this.mainPanel.Controls.Add(this.label_DefineDate);
            this.mainPanel.Controls.Add(this.comboBox_Time);
            this.mainPanel.Controls.Add(this.label_TimeRange);
            this.mainPanel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(1, 36);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(444, 474);
            this.mainPanel.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.RB_AllAccount);
            this.panel2.Controls.Add(this.RB_SelPlan_Group);
            this.panel2.Location = new System.Drawing.Point(11, 169);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(429, 44);
            this.panel2.TabIndex = 25;
            // 
            // RB_AllAccount
            // 
            this.RB_AllAccount.AutoSize = true;
            this.RB_AllAccount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.RB_AllAccount.Location = new System.Drawing.Point(3, 3);
            this.RB_AllAccount.Name = "RB_AllAccount";
            this.RB_AllAccount.Size = new System.Drawing.Size(101, 16);
            this.RB_AllAccount.TabIndex = 24;
            this.RB_AllAccount.Text = "选择全部账户";
            this.RB_AllAccount.UseVisualStyleBackColor = true;
            this.RB_AllAccount.CheckedChanged += new System.EventHandler(this.RB_AllAccount_CheckedChanged);
            // 
            // RB_SelPlan_Group
            // 
            this.RB_SelPlan_Group.AutoSize = true;
            this.RB_SelPlan_Group.Checked = true;
            this.RB_SelPlan_Group.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.RB_SelPlan_Group.Location = new System.Drawing.Point(3, 23);
            this.RB_SelPlan_Group.Name = "RB_SelPlan_Group";
            this.RB_SelPlan_Group.Size = new System.Drawing.Size(153, 16);
            this.RB_SelPlan_Group.TabIndex = 24;
            this.RB_SelPlan_Group.TabStop = true;
            this.RB_SelPlan_Group.Text = "选择需导出的推广计划";
            this.RB_SelPlan_Group.UseVisualStyleBackColor = true;
            this.RB_SelPlan_Group.CheckedChanged += new System.EventHandler(this.RB_SelPlan_Group_CheckedChanged);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(190)))), ((int)(((byte)(206)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 473);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(444, 1);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Ok);
            this.panel1.Controls.Add(this.btn_cancel);
            this.panel1.Location = new System.Drawing.Point(0, 430);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(453, 41);
            this.panel1.TabIndex = 21;
            // 
            // cmb_Accounts
            // 
            this.cmb_Accounts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmb_Accounts.DropDownHeight = 20;
            this.cmb_Accounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Accounts.ForeColor = System.Drawing.Color.Black;
            this.cmb_Accounts.FormattingEnabled = true;
            this.cmb_Accounts.IntegralHeight = false;
            this.cmb_Accounts.ItemHeight = 16;
            this.cmb_Accounts.Location = new System.Drawing.Point(9, 143);
            this.cmb_Accounts.Name = "cmb_Accounts";
            this.cmb_Accounts.Size = new System.Drawing.Size(224, 22);
            this.cmb_Accounts.TabIndex = 19;
            // 
            // label_SelLocalAccount
            // 
            this.label_SelLocalAccount.AutoSize = true;
            this.label_SelLocalAccount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SelLocalAccount.Location = new System.Drawing.Point(9, 117);
            this.label_SelLocalAccount.Name = "label_SelLocalAccount";
            this.label_SelLocalAccount.Size = new System.Drawing.Size(135, 12);
            this.label_SelLocalAccount.TabIndex = 18;
            this.label_SelLocalAccount.Text = "选择需导出的本地账户";
            // 
            // label_Begin
            // 
            this.label_Begin.AutoSize = true;
            this.label_Begin.Location = new System.Drawing.Point(85, 46);
            this.label_Begin.Name = "label_Begin";
            this.label_Begin.Size = new System.Drawing.Size(53, 12);
            this.label_Begin.TabIndex = 17;
            this.label_Begin.Text = "开始日期";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Location = new System.Drawing.Point(315, 42);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.Size = new System.Drawing.Size(106, 21);
            this.dateTimePicker2.TabIndex = 16;
            this.dateTimePicker2.Value = new System.DateTime(2012, 7, 19, 16, 30, 0, 0);
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(144, 42);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(106, 21);
            this.dateTimePicker1.TabIndex = 15;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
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
            this.cbDeviceType.Location = new System.Drawing.Point(9, 92);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Size = new System.Drawing.Size(224, 22);
            this.cbDeviceType.TabIndex = 29;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(8, 104);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 28;
            this.label1.Text = "设备类型";
            // 
            // tv_Export
            // 
            this.tv_Export.AccountId = ((long)(0));
            this.tv_Export.IsCollapse = false;
            this.tv_Export.Location = new System.Drawing.Point(11, 214);
            this.tv_Export.MyUser = null;
            this.tv_Export.Name = "tv_Export";
            this.tv_Export.Size = new System.Drawing.Size(430, 148);
            this.tv_Export.TabIndex = 23;
            // 
            // MyAccountReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 529);
            this.CloseButton = true;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "导出账户统计报告";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "MyAccountReport";
            this.Text = "导出账户统计报告";
            this.Load += new System.EventHandler(this.MyAccountReport_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_TimeRange;
        private Melrorix.MyControl.MyComboBox comboBox_Time;
        private System.Windows.Forms.Label label_DefineDate;
        private System.Windows.Forms.Label label_End;
        private Melrorix.MyControl.MyRadioButton radioButton_SubDays;
        private Melrorix.MyControl.MyRadioButton radioButton_Summary;
        private Melrorix.MyControl.MyControl.MyCheckBox checkBox_MaterialProperty;
        private Melrorix.MyControl.MyButton btn_Ok;
        private Melrorix.MyControl.MyButton btn_cancel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.DateTimePicker dateTimePicker2;
        private System.Windows.Forms.Label label_Begin;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel1;
        private Melrorix.MyControl.MyComboBox cmb_Accounts;
        private System.Windows.Forms.Label label_SelLocalAccount;
        private Melrorix.Windows.MyControl.MyExportTreeView tv_Export;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyRadioButton RB_SelPlan_Group;
        private Melrorix.MyControl.MyRadioButton RB_AllAccount;
        private Melrorix.MyControl.MyComboBox cbDeviceType;
        private System.Windows.Forms.Label label1;
    }
}
