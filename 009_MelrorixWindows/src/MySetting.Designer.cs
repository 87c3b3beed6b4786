namespace Melrorix.Windows
{
    partial class MySetting
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.tabControl1 = new Melrorix.MyControl.MyTabControl();
            this.tabPageBasicSetting = new System.Windows.Forms.TabPage();
            this.lb_openAppFile = new System.Windows.Forms.Label();
            this.lb_openLogFile = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.btBasicCancel = new Melrorix.MyControl.MyButton();
            this.checkBox_AutoUpdate = new System.Windows.Forms.CheckBox();
            this.btBasicOk = new Melrorix.MyControl.MyButton();
            this.checkBox_AutoRun = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_SystemSetting = new System.Windows.Forms.Label();
            this.radio_Show = new System.Windows.Forms.RadioButton();
            this.radio_Close = new System.Windows.Forms.RadioButton();
            this.radio_Min = new System.Windows.Forms.RadioButton();
            this.label_CloseMainPanel = new System.Windows.Forms.Label();
            this.tabPageHelp = new System.Windows.Forms.TabPage();
            this.btHelpClose = new Melrorix.MyControl.MyButton();
            this.myDGV_Help = new Melrorix.MyControl.MyDataGirdView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.items = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPageReportSetting = new System.Windows.Forms.TabPage();
            this.btReportCancel = new Melrorix.MyControl.MyButton();
            this.btReportOk = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            this.reportDays = new System.Windows.Forms.NumericUpDown();
            this.label_Des2 = new System.Windows.Forms.Label();
            this.label_Des1 = new System.Windows.Forms.Label();
            this.label_Explain = new System.Windows.Forms.Label();
            this.label_Range = new System.Windows.Forms.Label();
            this.radio_UserDefined = new System.Windows.Forms.RadioButton();
            this.radio_MonthToday = new System.Windows.Forms.RadioButton();
            this.radio_LaterMonthToday = new System.Windows.Forms.RadioButton();
            this.radio_Month = new System.Windows.Forms.RadioButton();
            this.radio_Week = new System.Windows.Forms.RadioButton();
            this.label_SaveTimeRange = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl_Help = new Melrorix.MyControl.MyControl.TabControlButton();
            this.tabControl_Basic = new Melrorix.MyControl.MyControl.TabControlButton();
            this.tabControl_Report = new Melrorix.MyControl.MyControl.TabControlButton();
            this.tabControlBarBackGround1 = new Melrorix.MyControl.MyControl.TabControlBarBackGround();
            this.mainPanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageBasicSetting.SuspendLayout();
            this.tabPageHelp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Help)).BeginInit();
            this.tabPageReportSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportDays)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.tabControl1);
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(361, 475);
            this.mainPanel.TabIndex = 5;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPageBasicSetting);
            this.tabControl1.Controls.Add(this.tabPageHelp);
            this.tabControl1.Controls.Add(this.tabPageReportSetting);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
            this.tabControl1.Location = new System.Drawing.Point(0, 43);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(361, 432);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageBasicSetting
            // 
            this.tabPageBasicSetting.BackColor = System.Drawing.Color.White;
            this.tabPageBasicSetting.Controls.Add(this.lb_openAppFile);
            this.tabPageBasicSetting.Controls.Add(this.lb_openLogFile);
            this.tabPageBasicSetting.Controls.Add(this.label13);
            this.tabPageBasicSetting.Controls.Add(this.btBasicCancel);
            this.tabPageBasicSetting.Controls.Add(this.checkBox_AutoUpdate);
            this.tabPageBasicSetting.Controls.Add(this.btBasicOk);
            this.tabPageBasicSetting.Controls.Add(this.checkBox_AutoRun);
            this.tabPageBasicSetting.Controls.Add(this.label5);
            this.tabPageBasicSetting.Controls.Add(this.label4);
            this.tabPageBasicSetting.Controls.Add(this.label3);
            this.tabPageBasicSetting.Controls.Add(this.label_SystemSetting);
            this.tabPageBasicSetting.Controls.Add(this.radio_Show);
            this.tabPageBasicSetting.Controls.Add(this.radio_Close);
            this.tabPageBasicSetting.Controls.Add(this.radio_Min);
            this.tabPageBasicSetting.Controls.Add(this.label_CloseMainPanel);
            this.tabPageBasicSetting.Location = new System.Drawing.Point(4, 5);
            this.tabPageBasicSetting.Name = "tabPageBasicSetting";
            this.tabPageBasicSetting.Size = new System.Drawing.Size(353, 423);
            this.tabPageBasicSetting.TabIndex = 2;
            this.tabPageBasicSetting.Text = "主面板";
            // 
            // lb_openAppFile
            // 
            this.lb_openAppFile.AutoSize = true;
            this.lb_openAppFile.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lb_openAppFile.Location = new System.Drawing.Point(136, 328);
            this.lb_openAppFile.Name = "lb_openAppFile";
            this.lb_openAppFile.Size = new System.Drawing.Size(53, 12);
            this.lb_openAppFile.TabIndex = 26;
            this.lb_openAppFile.Text = "打开目录";
            this.lb_openAppFile.Click += new System.EventHandler(this.lb_openAppFile_Click);
            // 
            // lb_openLogFile
            // 
            this.lb_openLogFile.AutoSize = true;
            this.lb_openLogFile.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lb_openLogFile.Location = new System.Drawing.Point(136, 293);
            this.lb_openLogFile.Name = "lb_openLogFile";
            this.lb_openLogFile.Size = new System.Drawing.Size(53, 12);
            this.lb_openLogFile.TabIndex = 26;
            this.lb_openLogFile.Text = "打开目录";
            this.lb_openLogFile.Click += new System.EventHandler(this.lb_openLogFile_Click);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(15, 364);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(325, 1);
            this.label13.TabIndex = 25;
            // 
            // btBasicCancel
            // 
            this.btBasicCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btBasicCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btBasicCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBasicCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btBasicCancel.Location = new System.Drawing.Point(196, 384);
            this.btBasicCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btBasicCancel.Name = "btBasicCancel";
            this.btBasicCancel.Size = new System.Drawing.Size(75, 23);
            this.btBasicCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btBasicCancel.TabIndex = 1;
            this.btBasicCancel.Text = "取消";
            this.btBasicCancel.UseVisualStyleBackColor = true;
            this.btBasicCancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // checkBox_AutoUpdate
            // 
            this.checkBox_AutoUpdate.AutoSize = true;
            this.checkBox_AutoUpdate.Checked = true;
            this.checkBox_AutoUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoUpdate.Location = new System.Drawing.Point(29, 225);
            this.checkBox_AutoUpdate.Name = "checkBox_AutoUpdate";
            this.checkBox_AutoUpdate.Size = new System.Drawing.Size(132, 16);
            this.checkBox_AutoUpdate.TabIndex = 3;
            this.checkBox_AutoUpdate.Text = "自动更新到最新版本";
            this.checkBox_AutoUpdate.UseVisualStyleBackColor = true;
            // 
            // btBasicOk
            // 
            this.btBasicOk.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btBasicOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btBasicOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBasicOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btBasicOk.Location = new System.Drawing.Point(87, 384);
            this.btBasicOk.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btBasicOk.Name = "btBasicOk";
            this.btBasicOk.Size = new System.Drawing.Size(75, 23);
            this.btBasicOk.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btBasicOk.TabIndex = 1;
            this.btBasicOk.Text = "确定";
            this.btBasicOk.UseVisualStyleBackColor = true;
            this.btBasicOk.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // checkBox_AutoRun
            // 
            this.checkBox_AutoRun.AutoSize = true;
            this.checkBox_AutoRun.Location = new System.Drawing.Point(29, 185);
            this.checkBox_AutoRun.Name = "checkBox_AutoRun";
            this.checkBox_AutoRun.Size = new System.Drawing.Size(120, 16);
            this.checkBox_AutoRun.TabIndex = 4;
            this.checkBox_AutoRun.Text = "开机自动运行程序";
            this.checkBox_AutoRun.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(27, 328);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "程序所在目录:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(27, 293);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "日志所在目录:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(15, 264);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "程序目录:";
            // 
            // label_SystemSetting
            // 
            this.label_SystemSetting.AutoSize = true;
            this.label_SystemSetting.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SystemSetting.Location = new System.Drawing.Point(15, 152);
            this.label_SystemSetting.Name = "label_SystemSetting";
            this.label_SystemSetting.Size = new System.Drawing.Size(64, 12);
            this.label_SystemSetting.TabIndex = 2;
            this.label_SystemSetting.Text = "系统设置:";
            // 
            // radio_Show
            // 
            this.radio_Show.AutoSize = true;
            this.radio_Show.Location = new System.Drawing.Point(29, 111);
            this.radio_Show.Name = "radio_Show";
            this.radio_Show.Size = new System.Drawing.Size(71, 16);
            this.radio_Show.TabIndex = 1;
            this.radio_Show.Text = "每次提醒";
            this.radio_Show.UseVisualStyleBackColor = true;
            // 
            // radio_Close
            // 
            this.radio_Close.AutoSize = true;
            this.radio_Close.Location = new System.Drawing.Point(29, 72);
            this.radio_Close.Name = "radio_Close";
            this.radio_Close.Size = new System.Drawing.Size(71, 16);
            this.radio_Close.TabIndex = 1;
            this.radio_Close.Text = "退出程序";
            this.radio_Close.UseVisualStyleBackColor = true;
            // 
            // radio_Min
            // 
            this.radio_Min.AutoSize = true;
            this.radio_Min.Checked = true;
            this.radio_Min.Location = new System.Drawing.Point(29, 36);
            this.radio_Min.Name = "radio_Min";
            this.radio_Min.Size = new System.Drawing.Size(185, 16);
            this.radio_Min.TabIndex = 1;
            this.radio_Min.TabStop = true;
            this.radio_Min.Text = "最小化到系统托盘,不退出程序";
            this.radio_Min.UseVisualStyleBackColor = true;
            // 
            // label_CloseMainPanel
            // 
            this.label_CloseMainPanel.AutoSize = true;
            this.label_CloseMainPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_CloseMainPanel.Location = new System.Drawing.Point(15, 4);
            this.label_CloseMainPanel.Name = "label_CloseMainPanel";
            this.label_CloseMainPanel.Size = new System.Drawing.Size(96, 12);
            this.label_CloseMainPanel.TabIndex = 0;
            this.label_CloseMainPanel.Text = "关闭主面板时：";
            // 
            // tabPageHelp
            // 
            this.tabPageHelp.BackColor = System.Drawing.Color.White;
            this.tabPageHelp.Controls.Add(this.btHelpClose);
            this.tabPageHelp.Controls.Add(this.myDGV_Help);
            this.tabPageHelp.Controls.Add(this.label1);
            this.tabPageHelp.Location = new System.Drawing.Point(4, 5);
            this.tabPageHelp.Name = "tabPageHelp";
            this.tabPageHelp.Size = new System.Drawing.Size(353, 423);
            this.tabPageHelp.TabIndex = 3;
            this.tabPageHelp.Text = "系统设置";
            // 
            // btHelpClose
            // 
            this.btHelpClose.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btHelpClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btHelpClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btHelpClose.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btHelpClose.Location = new System.Drawing.Point(143, 384);
            this.btHelpClose.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btHelpClose.Name = "btHelpClose";
            this.btHelpClose.Size = new System.Drawing.Size(75, 23);
            this.btHelpClose.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btHelpClose.TabIndex = 29;
            this.btHelpClose.Text = "关闭";
            this.btHelpClose.UseVisualStyleBackColor = true;
            this.btHelpClose.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // myDGV_Help
            // 
            this.myDGV_Help.AllowUserToAddRows = false;
            this.myDGV_Help.AllowUserToDeleteRows = false;
            this.myDGV_Help.AllowUserToResizeColumns = false;
            this.myDGV_Help.AllowUserToResizeRows = false;
            this.myDGV_Help.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_Help.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myDGV_Help.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDGV_Help.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_Help.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_Help.ColumnHeadersVisible = false;
            this.myDGV_Help.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.items});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_Help.DefaultCellStyle = dataGridViewCellStyle2;
            this.myDGV_Help.Dock = System.Windows.Forms.DockStyle.Top;
            this.myDGV_Help.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_Help.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(190)))), ((int)(((byte)(206)))));
            this.myDGV_Help.Location = new System.Drawing.Point(0, 0);
            this.myDGV_Help.Margin = new System.Windows.Forms.Padding(0);
            this.myDGV_Help.MultiSelect = false;
            this.myDGV_Help.Name = "myDGV_Help";
            this.myDGV_Help.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDGV_Help.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.myDGV_Help.RowHeadersVisible = false;
            this.myDGV_Help.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(231)))), ((int)(((byte)(255)))));
            this.myDGV_Help.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.myDGV_Help.RowTemplate.Height = 35;
            this.myDGV_Help.RowTemplate.ReadOnly = true;
            this.myDGV_Help.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.myDGV_Help.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.myDGV_Help.ShowEditingIcon = false;
            this.myDGV_Help.Size = new System.Drawing.Size(353, 259);
            this.myDGV_Help.TabIndex = 27;
            this.myDGV_Help.VirtualMode = true;
            this.myDGV_Help.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_Help_CellClick);
            this.myDGV_Help.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_Help_CellMouseEnter);
            this.myDGV_Help.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_Help_CellMouseLeave);
            // 
            // id
            // 
            this.id.HeaderText = "id";
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.Visible = false;
            // 
            // items
            // 
            this.items.DataPropertyName = "items";
            this.items.HeaderText = "items";
            this.items.Name = "items";
            this.items.ReadOnly = true;
            this.items.Width = 600;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(15, 364);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(325, 1);
            this.label1.TabIndex = 26;
            // 
            // tabPageReportSetting
            // 
            this.tabPageReportSetting.BackColor = System.Drawing.Color.White;
            this.tabPageReportSetting.Controls.Add(this.btReportCancel);
            this.tabPageReportSetting.Controls.Add(this.btReportOk);
            this.tabPageReportSetting.Controls.Add(this.label2);
            this.tabPageReportSetting.Controls.Add(this.reportDays);
            this.tabPageReportSetting.Controls.Add(this.label_Des2);
            this.tabPageReportSetting.Controls.Add(this.label_Des1);
            this.tabPageReportSetting.Controls.Add(this.label_Explain);
            this.tabPageReportSetting.Controls.Add(this.label_Range);
            this.tabPageReportSetting.Controls.Add(this.radio_UserDefined);
            this.tabPageReportSetting.Controls.Add(this.radio_MonthToday);
            this.tabPageReportSetting.Controls.Add(this.radio_LaterMonthToday);
            this.tabPageReportSetting.Controls.Add(this.radio_Month);
            this.tabPageReportSetting.Controls.Add(this.radio_Week);
            this.tabPageReportSetting.Controls.Add(this.label_SaveTimeRange);
            this.tabPageReportSetting.Location = new System.Drawing.Point(4, 5);
            this.tabPageReportSetting.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageReportSetting.Name = "tabPageReportSetting";
            this.tabPageReportSetting.Size = new System.Drawing.Size(353, 423);
            this.tabPageReportSetting.TabIndex = 0;
            this.tabPageReportSetting.Text = "本地统计报告";
            // 
            // btReportCancel
            // 
            this.btReportCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btReportCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btReportCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btReportCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btReportCancel.Location = new System.Drawing.Point(196, 384);
            this.btReportCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btReportCancel.Name = "btReportCancel";
            this.btReportCancel.Size = new System.Drawing.Size(75, 23);
            this.btReportCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btReportCancel.TabIndex = 28;
            this.btReportCancel.Text = "取消";
            this.btReportCancel.UseVisualStyleBackColor = true;
            this.btReportCancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btReportOk
            // 
            this.btReportOk.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btReportOk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btReportOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btReportOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btReportOk.Location = new System.Drawing.Point(87, 384);
            this.btReportOk.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btReportOk.Name = "btReportOk";
            this.btReportOk.Size = new System.Drawing.Size(75, 23);
            this.btReportOk.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btReportOk.TabIndex = 27;
            this.btReportOk.Text = "确定";
            this.btReportOk.UseVisualStyleBackColor = true;
            this.btReportOk.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(15, 364);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(325, 1);
            this.label2.TabIndex = 26;
            // 
            // reportDays
            // 
            this.reportDays.Enabled = false;
            this.reportDays.Location = new System.Drawing.Point(91, 159);
            this.reportDays.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.reportDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.reportDays.Name = "reportDays";
            this.reportDays.Size = new System.Drawing.Size(46, 21);
            this.reportDays.TabIndex = 5;
            this.reportDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label_Des2
            // 
            this.label_Des2.AutoSize = true;
            this.label_Des2.Location = new System.Drawing.Point(10, 240);
            this.label_Des2.Name = "label_Des2";
            this.label_Des2.Size = new System.Drawing.Size(347, 24);
            this.label_Des2.TabIndex = 4;
            this.label_Des2.Text = "2、本地保存的统计数据过多，可能导致示例推广管家运行缓慢。\r\n\r\n";
            // 
            // label_Des1
            // 
            this.label_Des1.AutoSize = true;
            this.label_Des1.Location = new System.Drawing.Point(10, 218);
            this.label_Des1.Name = "label_Des1";
            this.label_Des1.Size = new System.Drawing.Size(257, 12);
            this.label_Des1.TabIndex = 4;
            this.label_Des1.Text = "1、以上设置将在下次启动示例推广管家时生效.";
            // 
            // label_Explain
            // 
            this.label_Explain.AutoSize = true;
            this.label_Explain.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Explain.Location = new System.Drawing.Point(9, 194);
            this.label_Explain.Name = "label_Explain";
            this.label_Explain.Size = new System.Drawing.Size(44, 12);
            this.label_Explain.TabIndex = 4;
            this.label_Explain.Text = "说明：";
            // 
            // label_Range
            // 
            this.label_Range.AutoSize = true;
            this.label_Range.Location = new System.Drawing.Point(154, 164);
            this.label_Range.Name = "label_Range";
            this.label_Range.Size = new System.Drawing.Size(107, 12);
            this.label_Range.TabIndex = 3;
            this.label_Range.Text = "取值范围：1-366天";
            // 
            // radio_UserDefined
            // 
            this.radio_UserDefined.AutoSize = true;
            this.radio_UserDefined.Location = new System.Drawing.Point(21, 160);
            this.radio_UserDefined.Name = "radio_UserDefined";
            this.radio_UserDefined.Size = new System.Drawing.Size(59, 16);
            this.radio_UserDefined.TabIndex = 1;
            this.radio_UserDefined.Text = "自定义";
            this.radio_UserDefined.UseVisualStyleBackColor = true;
            this.radio_UserDefined.CheckedChanged += new System.EventHandler(this.radio_UserDefined_CheckedChanged);
            // 
            // radio_MonthToday
            // 
            this.radio_MonthToday.AutoSize = true;
            this.radio_MonthToday.Location = new System.Drawing.Point(21, 128);
            this.radio_MonthToday.Name = "radio_MonthToday";
            this.radio_MonthToday.Size = new System.Drawing.Size(89, 16);
            this.radio_MonthToday.TabIndex = 1;
            this.radio_MonthToday.Text = "本月1日至今";
            this.radio_MonthToday.UseVisualStyleBackColor = true;
            // 
            // radio_LaterMonthToday
            // 
            this.radio_LaterMonthToday.AutoSize = true;
            this.radio_LaterMonthToday.Location = new System.Drawing.Point(21, 95);
            this.radio_LaterMonthToday.Name = "radio_LaterMonthToday";
            this.radio_LaterMonthToday.Size = new System.Drawing.Size(89, 16);
            this.radio_LaterMonthToday.TabIndex = 1;
            this.radio_LaterMonthToday.Text = "上月1日至今";
            this.radio_LaterMonthToday.UseVisualStyleBackColor = true;
            // 
            // radio_Month
            // 
            this.radio_Month.AutoSize = true;
            this.radio_Month.Location = new System.Drawing.Point(21, 64);
            this.radio_Month.Name = "radio_Month";
            this.radio_Month.Size = new System.Drawing.Size(71, 16);
            this.radio_Month.TabIndex = 1;
            this.radio_Month.Text = "最近30天";
            this.radio_Month.UseVisualStyleBackColor = true;
            // 
            // radio_Week
            // 
            this.radio_Week.AutoSize = true;
            this.radio_Week.Checked = true;
            this.radio_Week.Location = new System.Drawing.Point(21, 32);
            this.radio_Week.Name = "radio_Week";
            this.radio_Week.Size = new System.Drawing.Size(65, 16);
            this.radio_Week.TabIndex = 1;
            this.radio_Week.TabStop = true;
            this.radio_Week.Text = "最近7天";
            this.radio_Week.UseVisualStyleBackColor = true;
            // 
            // label_SaveTimeRange
            // 
            this.label_SaveTimeRange.AutoSize = true;
            this.label_SaveTimeRange.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SaveTimeRange.Location = new System.Drawing.Point(9, 3);
            this.label_SaveTimeRange.Name = "label_SaveTimeRange";
            this.label_SaveTimeRange.Size = new System.Drawing.Size(168, 12);
            this.label_SaveTimeRange.TabIndex = 0;
            this.label_SaveTimeRange.Text = "本地保存统计报告时间范围:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tabControl_Help);
            this.panel2.Controls.Add(this.tabControl_Basic);
            this.panel2.Controls.Add(this.tabControl_Report);
            this.panel2.Controls.Add(this.tabControlBarBackGround1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(361, 35);
            this.panel2.TabIndex = 9;
            // 
            // tabControl_Help
            // 
            this.tabControl_Help.BorderAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.tabControl_Help.BottomColor = System.Drawing.Color.White;
            this.tabControl_Help.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_Help.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabControl_Help.Location = new System.Drawing.Point(181, 0);
            this.tabControl_Help.Name = "tabControl_Help";
            this.tabControl_Help.Size = new System.Drawing.Size(180, 35);
            this.tabControl_Help.State = Melrorix.MyControl.MyControl.TabControlButtonState.Normal;
            this.tabControl_Help.TabIndex = 4;
            this.tabControl_Help.Text = "帮助";
            this.tabControl_Help.Click += new System.EventHandler(this.tabControl_Click);
            // 
            // tabControl_Basic
            // 
            this.tabControl_Basic.BorderAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.tabControl_Basic.BottomColor = System.Drawing.Color.White;
            this.tabControl_Basic.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_Basic.ForeColor = System.Drawing.Color.Black;
            this.tabControl_Basic.Location = new System.Drawing.Point(1, 0);
            this.tabControl_Basic.Name = "tabControl_Basic";
            this.tabControl_Basic.Size = new System.Drawing.Size(180, 35);
            this.tabControl_Basic.State = Melrorix.MyControl.MyControl.TabControlButtonState.Selected;
            this.tabControl_Basic.TabIndex = 3;
            this.tabControl_Basic.Text = "基础设置";
            this.tabControl_Basic.Click += new System.EventHandler(this.tabControl_Click);
            // 
            // tabControl_Report
            // 
            this.tabControl_Report.BorderAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.tabControl_Report.BottomColor = System.Drawing.Color.White;
            this.tabControl_Report.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl_Report.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabControl_Report.Location = new System.Drawing.Point(241, 0);
            this.tabControl_Report.Name = "tabControl_Report";
            this.tabControl_Report.Size = new System.Drawing.Size(120, 40);
            this.tabControl_Report.State = Melrorix.MyControl.MyControl.TabControlButtonState.Normal;
            this.tabControl_Report.TabIndex = 1;
            this.tabControl_Report.Text = "本地统计报告";
            this.tabControl_Report.Visible = false;
            this.tabControl_Report.Click += new System.EventHandler(this.tabControl_Click);
            // 
            // tabControlBarBackGround1
            // 
            this.tabControlBarBackGround1.BottomColor = System.Drawing.Color.White;
            this.tabControlBarBackGround1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBarBackGround1.DrawBorder = true;
            this.tabControlBarBackGround1.Location = new System.Drawing.Point(0, 0);
            this.tabControlBarBackGround1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControlBarBackGround1.Name = "tabControlBarBackGround1";
            this.tabControlBarBackGround1.Size = new System.Drawing.Size(361, 35);
            this.tabControlBarBackGround1.TabIndex = 0;
            this.tabControlBarBackGround1.Text = "tabControlBarBackGround1";
            // 
            // MySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximumSize = new System.Drawing.Size(1440, 860);
            this.Name = "MySetting";
            this.Size = new System.Drawing.Size(361, 475);
            this.Load += new System.EventHandler(this.MySetting_Load);
            this.mainPanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageBasicSetting.ResumeLayout(false);
            this.tabPageBasicSetting.PerformLayout();
            this.tabPageHelp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Help)).EndInit();
            this.tabPageReportSetting.ResumeLayout(false);
            this.tabPageReportSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportDays)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyControl.TabControlButton tabControl_Basic;
        private Melrorix.MyControl.MyControl.TabControlButton tabControl_Report;
        private Melrorix.MyControl.MyControl.TabControlBarBackGround tabControlBarBackGround1;
        private Melrorix.MyControl.MyControl.TabControlButton tabControl_Help;
        private Melrorix.MyControl.MyTabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageReportSetting;
        private System.Windows.Forms.Label label_Des2;
        private System.Windows.Forms.Label label_Des1;
        private System.Windows.Forms.Label label_Explain;
        private System.Windows.Forms.Label label_Range;
        private System.Windows.Forms.RadioButton radio_UserDefined;
        private System.Windows.Forms.RadioButton radio_MonthToday;
        private System.Windows.Forms.RadioButton radio_LaterMonthToday;
        private System.Windows.Forms.RadioButton radio_Month;
        private System.Windows.Forms.RadioButton radio_Week;
        private System.Windows.Forms.Label label_SaveTimeRange;
        private System.Windows.Forms.TabPage tabPageBasicSetting;
        private System.Windows.Forms.RadioButton radio_Show;
        private System.Windows.Forms.RadioButton radio_Close;
        private System.Windows.Forms.RadioButton radio_Min;
        private System.Windows.Forms.Label label_CloseMainPanel;
        private System.Windows.Forms.TabPage tabPageHelp;
        private System.Windows.Forms.NumericUpDown reportDays;
        private Melrorix.MyControl.MyButton btBasicCancel;
        private Melrorix.MyControl.MyButton btBasicOk;
        private System.Windows.Forms.CheckBox checkBox_AutoUpdate;
        private System.Windows.Forms.CheckBox checkBox_AutoRun;
        private System.Windows.Forms.Label label_SystemSetting;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public Melrorix.MyControl.MyDataGirdView myDGV_Help;
        private System.Windows.Forms.DataGridViewTextBoxColumn id;
        private System.Windows.Forms.DataGridViewTextBoxColumn items;
        private Melrorix.MyControl.MyButton btHelpClose;
        private Melrorix.MyControl.MyButton btReportCancel;
        private Melrorix.MyControl.MyButton btReportOk;
        private System.Windows.Forms.Label lb_openLogFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lb_openAppFile;
    }
}
