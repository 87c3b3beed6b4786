using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Melrorix.Windows.MyControl
{
    partial class MyPlan
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyPlan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_top = new System.Windows.Forms.Panel();
            this.lbCount = new System.Windows.Forms.Label();
            this.button_restore = new Melrorix.MyControl.MyButton();
            this.button_delete = new Melrorix.MyControl.MyButton();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.contextMenuPlan = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_Add = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Del = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Recover = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Cut = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Copy = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Paste = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_All = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_ExportALL = new Melrorix.MyControl.MyToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_plans = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_CpcPlanName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_Budget = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ScheduleStates = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_RegionsStates = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_MobilePriceRate = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_NegativeWordsStates = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_joinUnion = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_BudgetOfflineTimeStates = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_RCost = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCpc = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RClick = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RImpression = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCtr = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RAvgRank = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RKeyCount = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RTs = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_IsAccountRegions = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_ExactNegativeWords = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.lbl_PlanName = new System.Windows.Forms.Label();
            this.lbl_PlanStatus = new System.Windows.Forms.Label();
            this.label_status = new System.Windows.Forms.Label();
            this.lbl_PerBudget = new System.Windows.Forms.Label();
            this.lbl_PlanPeriod = new System.Windows.Forms.Label();
            this.lbl_NegativeKeyword = new System.Windows.Forms.Label();
            this.lbl_Area = new System.Windows.Forms.Label();
            this.lbl_Pause = new System.Windows.Forms.Label();
            this.label_Budget_over = new System.Windows.Forms.Label();
            this.label_jiange = new System.Windows.Forms.Label();
            this.panel_info = new System.Windows.Forms.Panel();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.btPreSuf = new Melrorix.MyControl.MyButton();
            this.btReplace = new Melrorix.MyControl.MyButton();
            this.label1_MobilePriceRate = new System.Windows.Forms.Label();
            this.textBox_MobilePriceRate = new Melrorix.MyControl.MyTextBox(this.components);
            this.checkBox_IsLimitBudget = new System.Windows.Forms.CheckBox();
            this.textBox_budget = new Melrorix.MyControl.MyTextBox(this.components);
            this.textBox_cpcPlanName = new Melrorix.MyControl.MyTextBox(this.components);
            this.comboBox_pause = new Melrorix.MyControl.MyComboBox();
            this.label_ContentJoin = new System.Windows.Forms.Label();
            this.btn_JoinUnion = new Melrorix.MyControl.MyButton();
            this.button_negativeWords = new Melrorix.MyControl.MyButton();
            this.button_regions = new Melrorix.MyControl.MyButton();
            this.button_schedule = new Melrorix.MyControl.MyButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip_Message = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.tabSearchListControl1 = new Melrorix.Windows.TabSearchListControl();
            this.groupBox_top.SuspendLayout();
            this.contextMenuPlan.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_plans)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_top
            // 
            this.groupBox_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.groupBox_top.Controls.Add(this.lbCount);
            this.groupBox_top.Controls.Add(this.button_restore);
            this.groupBox_top.Controls.Add(this.button_delete);
            this.groupBox_top.Controls.Add(this.button_add);
            this.groupBox_top.Controls.Add(this.myButton1);
            this.groupBox_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_top.Location = new System.Drawing.Point(0, 0);
            this.groupBox_top.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_top.Name = "groupBox_top";
            this.groupBox_top.Padding = new System.Windows.Forms.Padding(20, 0, 1, 0);
            this.groupBox_top.Size = new System.Drawing.Size(787, 25);
            this.groupBox_top.TabIndex = 2;
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbCount.Location = new System.Drawing.Point(655, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(101, 25);
            this.lbCount.TabIndex = 9;
            this.lbCount.Text = "0/0";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_restore
            // 
            this.button_restore.AutoSize = true;
            this.button_restore.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_restore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_restore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_restore.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_restore.Enabled = false;
            this.button_restore.FlatAppearance.BorderSize = 0;
            this.button_restore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_restore.Image = ((System.Drawing.Image)(resources.GetObject("button_restore.Image")));
            this.button_restore.Location = new System.Drawing.Point(166, 0);
            this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_restore.Name = "button_restore";
            this.button_restore.Padding = new System.Windows.Forms.Padding(3);
            this.button_restore.Size = new System.Drawing.Size(69, 25);
            this.button_restore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_restore.TabIndex = 0;
            this.button_restore.Text = "还原";
            this.button_restore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_restore.UseVisualStyleBackColor = true;
            this.button_restore.Click += new System.EventHandler(this.button_restore_Click);
            // 
            // button_delete
            // 
            this.button_delete.AutoSize = true;
            this.button_delete.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_delete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_delete.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_delete.Image = ((System.Drawing.Image)(resources.GetObject("button_delete.Image")));
            this.button_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_delete.Location = new System.Drawing.Point(87, 0);
            this.button_delete.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_delete.Name = "button_delete";
            this.button_delete.Padding = new System.Windows.Forms.Padding(3);
            this.button_delete.Size = new System.Drawing.Size(79, 25);
            this.button_delete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_delete.TabIndex = 0;
            this.button_delete.Text = " 删除";
            this.button_delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            // 
            // button_add
            // 
            this.button_add.AutoSize = true;
            this.button_add.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_add.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_add.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_add.FlatAppearance.BorderSize = 0;
            this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add.Image = ((System.Drawing.Image)(resources.GetObject("button_add.Image")));
            this.button_add.Location = new System.Drawing.Point(20, 0);
            this.button_add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_add.Name = "button_add";
            this.button_add.Padding = new System.Windows.Forms.Padding(3);
            this.button_add.Size = new System.Drawing.Size(67, 25);
            this.button_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_add.TabIndex = 0;
            this.button_add.Text = "添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = ((System.Drawing.Image)(resources.GetObject("myButton1.Image")));
            this.myButton1.Location = new System.Drawing.Point(756, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 8;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // contextMenuPlan
            // 
            this.contextMenuPlan.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Add,
            this.TSMI_Del,
            this.TSMI_Recover,
            this.TSMI_Cut,
            this.TSMI_Copy,
            this.TSMI_Paste,
            this.TSMI_All,
            this.TSMI_ExportALL});
            this.contextMenuPlan.Name = "contextMenuPlan";
            this.contextMenuPlan.Size = new System.Drawing.Size(149, 180);
            // 
            // TSMI_Add
            // 
            this.TSMI_Add.Name = "TSMI_Add";
            this.TSMI_Add.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Add.Text = "添加推广计划";
            this.TSMI_Add.Click += new System.EventHandler(this.TSMI_Add_Click);
            // 
            // TSMI_Del
            // 
            this.TSMI_Del.Name = "TSMI_Del";
            this.TSMI_Del.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Del.Text = "删除推广计划";
            this.TSMI_Del.Click += new System.EventHandler(this.TSMI_Del_Click);
            // 
            // TSMI_Recover
            // 
            this.TSMI_Recover.Name = "TSMI_Recover";
            this.TSMI_Recover.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Recover.Text = "还原推广计划";
            this.TSMI_Recover.Click += new System.EventHandler(this.TSMI_Recover_Click);
            // 
            // TSMI_Cut
            // 
            this.TSMI_Cut.Name = "TSMI_Cut";
            this.TSMI_Cut.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Cut.Text = "剪切";
            this.TSMI_Cut.Click += new System.EventHandler(this.TSMI_Cut_Click);
            // 
            // TSMI_Copy
            // 
            this.TSMI_Copy.Name = "TSMI_Copy";
            this.TSMI_Copy.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Copy.Text = "复制";
            this.TSMI_Copy.Click += new System.EventHandler(this.TSMI_Copy_Click);
            // 
            // TSMI_Paste
            // 
            this.TSMI_Paste.Name = "TSMI_Paste";
            this.TSMI_Paste.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Paste.Text = "粘贴";
            this.TSMI_Paste.Click += new System.EventHandler(this.TSMI_Paste_Click);
            // 
            // TSMI_All
            // 
            this.TSMI_All.Name = "TSMI_All";
            this.TSMI_All.Size = new System.Drawing.Size(148, 22);
            this.TSMI_All.Text = "全选";
            this.TSMI_All.Click += new System.EventHandler(this.TSMI_All_Click);
            // 
            // TSMI_ExportALL
            // 
            this.TSMI_ExportALL.Name = "TSMI_ExportALL";
            this.TSMI_ExportALL.Size = new System.Drawing.Size(148, 22);
            this.TSMI_ExportALL.Text = "导出所选数据";
            this.TSMI_ExportALL.Click += new System.EventHandler(this.TSMI_ExportALL_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_plans);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 420);
            this.panel1.TabIndex = 5;
            // 
            // myDGV_plans
            // 
            this.myDGV_plans.AllowUserToAddRows = false;
            this.myDGV_plans.AllowUserToDeleteRows = false;
            this.myDGV_plans.AllowUserToOrderColumns = true;
            this.myDGV_plans.AllowUserToResizeRows = false;
            this.myDGV_plans.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_plans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_plans.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_PID,
            this.C_Img,
            this.C_LocalState,
            this.C_CpcPlanName,
            this.C_Status,
            this.C_Pause,
            this.C_Budget,
            this.C_ScheduleStates,
            this.C_RegionsStates,
            this.C_MobilePriceRate,
            this.C_NegativeWordsStates,
            this.C_joinUnion,
            this.C_BudgetOfflineTimeStates,
            this.C_RCost,
            this.C_RCpc,
            this.C_RClick,
            this.C_RImpression,
            this.C_RCtr,
            this.C_RAvgRank,
            this.C_RKeyCount,
            this.C_RTs,
            this.C_IsAccountRegions,
            this.C_ExactNegativeWords});
            this.myDGV_plans.ContextMenuStrip = this.contextMenuPlan;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_plans.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_plans.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_plans.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_plans.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGV_plans.Location = new System.Drawing.Point(0, 0);
            this.myDGV_plans.Margin = new System.Windows.Forms.Padding(0);
            this.myDGV_plans.Name = "myDGV_plans";
            this.myDGV_plans.RowHeadersVisible = false;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_plans.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.myDGV_plans.RowTemplate.Height = 23;
            this.myDGV_plans.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_plans.ShowEditingIcon = false;
            this.myDGV_plans.Size = new System.Drawing.Size(787, 420);
            this.myDGV_plans.TabIndex = 4;
            this.myDGV_plans.VirtualMode = true;
            this.myDGV_plans.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_plans_FilterClicked);
            this.myDGV_plans.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_plans_CellFormatting);
            this.myDGV_plans.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_plans_CellMouseClick);
            this.myDGV_plans.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_plans_CellMouseDoubleClick);
            this.myDGV_plans.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_plans_CellMouseDown);
            this.myDGV_plans.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_plans_CellMouseEnter);
            this.myDGV_plans.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_plans_CellValueNeeded);
            this.myDGV_plans.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_plans_ColumnHeaderMouseClick);
            this.myDGV_plans.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myDGV_plans_DataError);
            this.myDGV_plans.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_plans_EditingControlShowing);
            this.myDGV_plans.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_plans_Scroll);
            this.myDGV_plans.SelectionChanged += new System.EventHandler(this.myDGV_plans_SelectionChanged);
            this.myDGV_plans.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_plans_Paint);
            this.myDGV_plans.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myDGV_plans_KeyDown);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Planuuid";
            this.C_ID.Frozen = true;
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            // 
            // C_PID
            // 
            this.C_PID.DataPropertyName = "CpcPlanId";
            this.C_PID.Frozen = true;
            this.C_PID.HeaderText = "PID";
            this.C_PID.Name = "C_PID";
            this.C_PID.ReadOnly = true;
            this.C_PID.Visible = false;
            // 
            // C_Img
            // 
            this.C_Img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_Img.DataPropertyName = "Tag";
            this.C_Img.Frozen = true;
            this.C_Img.HeaderText = "";
            this.C_Img.Name = "C_Img";
            this.C_Img.ReadOnly = true;
            this.C_Img.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Img.Width = 26;
            // 
            // C_LocalState
            // 
            this.C_LocalState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_LocalState.DataPropertyName = "LocalState";
            this.C_LocalState.Frozen = true;
            this.C_LocalState.HeaderText = "";
            this.C_LocalState.Name = "C_LocalState";
            this.C_LocalState.ReadOnly = true;
            this.C_LocalState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_LocalState.Width = 26;
            // 
            // C_CpcPlanName
            // 
            this.C_CpcPlanName.DataPropertyName = "CpcPlanName";
            this.C_CpcPlanName.Frozen = true;
            this.C_CpcPlanName.HeaderText = "推广计划名称";
            this.C_CpcPlanName.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_CpcPlanName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_CpcPlanName.Name = "C_CpcPlanName";
            this.C_CpcPlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_CpcPlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcPlanName.Width = 150;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "推广计划状态";
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.Width = 85;
            // 
            // C_Budget
            // 
            this.C_Budget.DataPropertyName = "Budget";
            this.C_Budget.HeaderText = "每日预算";
            this.C_Budget.Name = "C_Budget";
            this.C_Budget.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Budget.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Budget.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Budget.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_ScheduleStates
            // 
            this.C_ScheduleStates.DataPropertyName = "Schedule";
            this.C_ScheduleStates.HeaderText = "投放时段";
            this.C_ScheduleStates.Name = "C_ScheduleStates";
            this.C_ScheduleStates.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_ScheduleStates.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ScheduleStates.ReadOnly = true;
            this.C_ScheduleStates.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ScheduleStates.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RegionsStates
            // 
            this.C_RegionsStates.DataPropertyName = "Regions";
            this.C_RegionsStates.HeaderText = "投放地区";
            this.C_RegionsStates.Name = "C_RegionsStates";
            this.C_RegionsStates.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_RegionsStates.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_RegionsStates.ReadOnly = true;
            this.C_RegionsStates.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RegionsStates.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_MobilePriceRate
            // 
            this.C_MobilePriceRate.DataPropertyName = "MobilePriceRate";
            this.C_MobilePriceRate.HeaderText = "移动出价比例";
            this.C_MobilePriceRate.Name = "C_MobilePriceRate";
            this.C_MobilePriceRate.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MobilePriceRate.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MobilePriceRate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MobilePriceRate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MobilePriceRate.Width = 110;
            // 
            // C_NegativeWordsStates
            // 
            this.C_NegativeWordsStates.DataPropertyName = "NegativeWords";
            this.C_NegativeWordsStates.HeaderText = "否定关键词";
            this.C_NegativeWordsStates.Name = "C_NegativeWordsStates";
            this.C_NegativeWordsStates.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_NegativeWordsStates.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_NegativeWordsStates.ReadOnly = true;
            this.C_NegativeWordsStates.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_NegativeWordsStates.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_joinUnion
            // 
            this.C_joinUnion.DataPropertyName = "JoinUnion";
            this.C_joinUnion.HeaderText = "是否内容关联";
            this.C_joinUnion.Name = "C_joinUnion";
            this.C_joinUnion.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_joinUnion.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_joinUnion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_joinUnion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_joinUnion.Width = 80;
            // 
            // C_BudgetOfflineTimeStates
            // 
            this.C_BudgetOfflineTimeStates.DataPropertyName = "OfflineTime";
            this.C_BudgetOfflineTimeStates.HeaderText = "到达预算下线时段";
            this.C_BudgetOfflineTimeStates.Name = "C_BudgetOfflineTimeStates";
            this.C_BudgetOfflineTimeStates.ReadOnly = true;
            this.C_BudgetOfflineTimeStates.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_BudgetOfflineTimeStates.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_BudgetOfflineTimeStates.Width = 110;
            // 
            // C_RCost
            // 
            this.C_RCost.DataPropertyName = "RCost";
            this.C_RCost.HeaderText = "消耗";
            this.C_RCost.Name = "C_RCost";
            this.C_RCost.ReadOnly = true;
            this.C_RCost.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RCpc
            // 
            this.C_RCpc.DataPropertyName = "RCpc";
            this.C_RCpc.HeaderText = "点击均价";
            this.C_RCpc.Name = "C_RCpc";
            this.C_RCpc.ReadOnly = true;
            this.C_RCpc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RCpc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RClick
            // 
            this.C_RClick.DataPropertyName = "RClick";
            this.C_RClick.HeaderText = "点击数";
            this.C_RClick.Name = "C_RClick";
            this.C_RClick.ReadOnly = true;
            this.C_RClick.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RClick.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RImpression
            // 
            this.C_RImpression.DataPropertyName = "RImpression";
            this.C_RImpression.HeaderText = "展示数";
            this.C_RImpression.Name = "C_RImpression";
            this.C_RImpression.ReadOnly = true;
            this.C_RImpression.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RImpression.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RCtr
            // 
            this.C_RCtr.DataPropertyName = "RCtr";
            this.C_RCtr.HeaderText = "点击率";
            this.C_RCtr.Name = "C_RCtr";
            this.C_RCtr.ReadOnly = true;
            this.C_RCtr.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RCtr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_RAvgRank
            // 
            this.C_RAvgRank.DataPropertyName = "RAvgRank";
            this.C_RAvgRank.HeaderText = "平均排名";
            this.C_RAvgRank.Name = "C_RAvgRank";
            this.C_RAvgRank.ReadOnly = true;
            this.C_RAvgRank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_RAvgRank.Visible = false;
            // 
            // C_RKeyCount
            // 
            this.C_RKeyCount.DataPropertyName = "RKeyCount";
            this.C_RKeyCount.HeaderText = "有消耗词量";
            this.C_RKeyCount.Name = "C_RKeyCount";
            this.C_RKeyCount.ReadOnly = true;
            this.C_RKeyCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_RKeyCount.Visible = false;
            // 
            // C_RTs
            // 
            this.C_RTs.DataPropertyName = "RTs";
            this.C_RTs.HeaderText = "转化次数";
            this.C_RTs.Name = "C_RTs";
            this.C_RTs.ReadOnly = true;
            this.C_RTs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_RTs.Visible = false;
            // 
            // C_IsAccountRegions
            // 
            this.C_IsAccountRegions.DataPropertyName = "IsAccountRegions";
            this.C_IsAccountRegions.HeaderText = "IsAccountRegions";
            this.C_IsAccountRegions.Name = "C_IsAccountRegions";
            this.C_IsAccountRegions.ReadOnly = true;
            this.C_IsAccountRegions.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_IsAccountRegions.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_IsAccountRegions.Visible = false;
            // 
            // C_ExactNegativeWords
            // 
            this.C_ExactNegativeWords.DataPropertyName = "ExactNegativeWords";
            this.C_ExactNegativeWords.HeaderText = "ExactNegativeWords";
            this.C_ExactNegativeWords.Name = "C_ExactNegativeWords";
            this.C_ExactNegativeWords.ReadOnly = true;
            this.C_ExactNegativeWords.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ExactNegativeWords.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ExactNegativeWords.Visible = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.bottomCollapsed1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 445);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 10);
            this.panel2.TabIndex = 21;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.bottomCollapsed1.Location = new System.Drawing.Point(363, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Expand;
            this.bottomCollapsed1.TabIndex = 0;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // lbl_PlanName
            // 
            this.lbl_PlanName.Location = new System.Drawing.Point(0, 37);
            this.lbl_PlanName.Name = "lbl_PlanName";
            this.lbl_PlanName.Size = new System.Drawing.Size(93, 12);
            this.lbl_PlanName.TabIndex = 7;
            this.lbl_PlanName.Text = "推广计划名:";
            this.lbl_PlanName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_PlanStatus
            // 
            this.lbl_PlanStatus.Location = new System.Drawing.Point(0, 5);
            this.lbl_PlanStatus.Name = "lbl_PlanStatus";
            this.lbl_PlanStatus.Size = new System.Drawing.Size(93, 12);
            this.lbl_PlanStatus.TabIndex = 5;
            this.lbl_PlanStatus.Text = "计划状态:";
            this.lbl_PlanStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Location = new System.Drawing.Point(98, 5);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(29, 12);
            this.label_status.TabIndex = 6;
            this.label_status.Text = "正常";
            // 
            // lbl_PerBudget
            // 
            this.lbl_PerBudget.Location = new System.Drawing.Point(0, 69);
            this.lbl_PerBudget.Name = "lbl_PerBudget";
            this.lbl_PerBudget.Size = new System.Drawing.Size(93, 12);
            this.lbl_PerBudget.TabIndex = 3;
            this.lbl_PerBudget.Text = "每日预算:";
            this.lbl_PerBudget.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbl_PlanPeriod
            // 
            this.lbl_PlanPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_PlanPeriod.Location = new System.Drawing.Point(420, 5);
            this.lbl_PlanPeriod.Name = "lbl_PlanPeriod";
            this.lbl_PlanPeriod.Size = new System.Drawing.Size(70, 15);
            this.lbl_PlanPeriod.TabIndex = 4;
            this.lbl_PlanPeriod.Text = "推广时段:";
            this.lbl_PlanPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_NegativeKeyword
            // 
            this.lbl_NegativeKeyword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_NegativeKeyword.Location = new System.Drawing.Point(418, 101);
            this.lbl_NegativeKeyword.Name = "lbl_NegativeKeyword";
            this.lbl_NegativeKeyword.Size = new System.Drawing.Size(84, 15);
            this.lbl_NegativeKeyword.TabIndex = 8;
            this.lbl_NegativeKeyword.Text = "否定关键词:";
            this.lbl_NegativeKeyword.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Area
            // 
            this.lbl_Area.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Area.Location = new System.Drawing.Point(420, 37);
            this.lbl_Area.Name = "lbl_Area";
            this.lbl_Area.Size = new System.Drawing.Size(70, 15);
            this.lbl_Area.TabIndex = 9;
            this.lbl_Area.Text = "推广地域:";
            this.lbl_Area.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl_Pause
            // 
            this.lbl_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_Pause.Location = new System.Drawing.Point(629, 5);
            this.lbl_Pause.Name = "lbl_Pause";
            this.lbl_Pause.Size = new System.Drawing.Size(75, 15);
            this.lbl_Pause.TabIndex = 15;
            this.lbl_Pause.Text = "启动/暂停:";
            this.lbl_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Budget_over
            // 
            this.label_Budget_over.Location = new System.Drawing.Point(181, 5);
            this.label_Budget_over.Name = "label_Budget_over";
            this.label_Budget_over.Size = new System.Drawing.Size(119, 12);
            this.label_Budget_over.TabIndex = 21;
            this.label_Budget_over.Text = "到达预算下限：(0)次";
            this.label_Budget_over.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label_jiange.Location = new System.Drawing.Point(615, 8);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(1, 77);
            this.label_jiange.TabIndex = 22;
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 455);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 128);
            this.panel_info.TabIndex = 3;
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.btPreSuf);
            this.panel_edit.Controls.Add(this.btReplace);
            this.panel_edit.Controls.Add(this.label1_MobilePriceRate);
            this.panel_edit.Controls.Add(this.textBox_MobilePriceRate);
            this.panel_edit.Controls.Add(this.checkBox_IsLimitBudget);
            this.panel_edit.Controls.Add(this.lbl_PlanStatus);
            this.panel_edit.Controls.Add(this.label_jiange);
            this.panel_edit.Controls.Add(this.lbl_PlanName);
            this.panel_edit.Controls.Add(this.label_Budget_over);
            this.panel_edit.Controls.Add(this.label_status);
            this.panel_edit.Controls.Add(this.textBox_budget);
            this.panel_edit.Controls.Add(this.lbl_PerBudget);
            this.panel_edit.Controls.Add(this.textBox_cpcPlanName);
            this.panel_edit.Controls.Add(this.lbl_PlanPeriod);
            this.panel_edit.Controls.Add(this.comboBox_pause);
            this.panel_edit.Controls.Add(this.lbl_NegativeKeyword);
            this.panel_edit.Controls.Add(this.lbl_Pause);
            this.panel_edit.Controls.Add(this.label_ContentJoin);
            this.panel_edit.Controls.Add(this.btn_JoinUnion);
            this.panel_edit.Controls.Add(this.lbl_Area);
            this.panel_edit.Controls.Add(this.button_negativeWords);
            this.panel_edit.Controls.Add(this.button_regions);
            this.panel_edit.Controls.Add(this.button_schedule);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.panel_edit.Location = new System.Drawing.Point(0, 0);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 128);
            this.panel_edit.TabIndex = 23;
            // 
            // btPreSuf
            // 
            this.btPreSuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPreSuf.BackColor = System.Drawing.Color.Transparent;
            this.btPreSuf.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btPreSuf.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPreSuf.FlatAppearance.BorderSize = 0;
            this.btPreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPreSuf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btPreSuf.Location = new System.Drawing.Point(627, 64);
            this.btPreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btPreSuf.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPreSuf.Name = "btPreSuf";
            this.btPreSuf.Size = new System.Drawing.Size(70, 23);
            this.btPreSuf.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPreSuf.TabIndex = 31;
            this.btPreSuf.Text = "前后缀添加";
            this.btPreSuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btPreSuf.UseVisualStyleBackColor = false;
            this.btPreSuf.Click += new System.EventHandler(this.btPreSuf_Click);
            // 
            // btReplace
            // 
            this.btReplace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btReplace.BackColor = System.Drawing.Color.Transparent;
            this.btReplace.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btReplace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btReplace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btReplace.FlatAppearance.BorderSize = 0;
            this.btReplace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btReplace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btReplace.Location = new System.Drawing.Point(634, 32);
            this.btReplace.Margin = new System.Windows.Forms.Padding(0);
            this.btReplace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btReplace.Name = "btReplace";
            this.btReplace.Size = new System.Drawing.Size(60, 23);
            this.btReplace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btReplace.TabIndex = 30;
            this.btReplace.Text = "文字替换";
            this.btReplace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btReplace.UseVisualStyleBackColor = false;
            this.btReplace.Click += new System.EventHandler(this.btReplace_Click);
            // 
            // label1_MobilePriceRate
            // 
            this.label1_MobilePriceRate.Location = new System.Drawing.Point(2, 101);
            this.label1_MobilePriceRate.Name = "label1_MobilePriceRate";
            this.label1_MobilePriceRate.Size = new System.Drawing.Size(93, 12);
            this.label1_MobilePriceRate.TabIndex = 28;
            this.label1_MobilePriceRate.Text = "移动出价比例:";
            this.label1_MobilePriceRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_MobilePriceRate
            // 
            this.textBox_MobilePriceRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MobilePriceRate.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_MobilePriceRate.DefaultValue = null;
            this.textBox_MobilePriceRate.Format = "";
            this.textBox_MobilePriceRate.FormatOut = null;
            this.textBox_MobilePriceRate.Location = new System.Drawing.Point(97, 97);
            this.textBox_MobilePriceRate.MaxLength = 36;
            this.textBox_MobilePriceRate.Name = "textBox_MobilePriceRate";
            this.textBox_MobilePriceRate.Size = new System.Drawing.Size(204, 21);
            this.textBox_MobilePriceRate.TabIndex = 29;
            this.textBox_MobilePriceRate.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_MobilePriceRate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_MobilePriceRate_Keydown);
            this.textBox_MobilePriceRate.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // checkBox_IsLimitBudget
            // 
            this.checkBox_IsLimitBudget.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_IsLimitBudget.AutoSize = true;
            this.checkBox_IsLimitBudget.Location = new System.Drawing.Point(321, 68);
            this.checkBox_IsLimitBudget.Name = "checkBox_IsLimitBudget";
            this.checkBox_IsLimitBudget.Size = new System.Drawing.Size(84, 16);
            this.checkBox_IsLimitBudget.TabIndex = 27;
            this.checkBox_IsLimitBudget.Text = "不限定额度";
            this.checkBox_IsLimitBudget.UseVisualStyleBackColor = true;
            this.checkBox_IsLimitBudget.Click += new System.EventHandler(this.checkBox_IsLimitBudget_CheckedChanged);
            // 
            // textBox_budget
            // 
            this.textBox_budget.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_budget.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_budget.DefaultValue = "0";
            this.textBox_budget.Format = "^(?:(?:\\d{0,7})|(?:10000000))$";
            this.textBox_budget.FormatOut = null;
            this.textBox_budget.Location = new System.Drawing.Point(95, 65);
            this.textBox_budget.Name = "textBox_budget";
            this.textBox_budget.Size = new System.Drawing.Size(206, 21);
            this.textBox_budget.TabIndex = 19;
            this.textBox_budget.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_budget.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_budget.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox_cpcPlanName
            // 
            this.textBox_cpcPlanName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_cpcPlanName.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_cpcPlanName.DefaultValue = null;
            this.textBox_cpcPlanName.Format = "";
            this.textBox_cpcPlanName.FormatOut = null;
            this.textBox_cpcPlanName.Location = new System.Drawing.Point(95, 33);
            this.textBox_cpcPlanName.MaxLength = 36;
            this.textBox_cpcPlanName.Name = "textBox_cpcPlanName";
            this.textBox_cpcPlanName.Size = new System.Drawing.Size(311, 21);
            this.textBox_cpcPlanName.TabIndex = 18;
            this.textBox_cpcPlanName.TextChanged += new System.EventHandler(this.textBox_cpcPlanName_TextChanged);
            this.textBox_cpcPlanName.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_cpcPlanName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_cpcPlanName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_cpcPlanName_KeyPress);
            this.textBox_cpcPlanName.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // comboBox_pause
            // 
            this.comboBox_pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_pause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboBox_pause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_pause.DropDownHeight = 20;
            this.comboBox_pause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_pause.ForeColor = System.Drawing.Color.Black;
            this.comboBox_pause.FormattingEnabled = true;
            this.comboBox_pause.IntegralHeight = false;
            this.comboBox_pause.ItemHeight = 16;
            this.comboBox_pause.Location = new System.Drawing.Point(705, 2);
            this.comboBox_pause.Name = "comboBox_pause";
            this.comboBox_pause.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("comboBox_pause.Separators")));
            this.comboBox_pause.Size = new System.Drawing.Size(73, 22);
            this.comboBox_pause.TabIndex = 17;
            this.comboBox_pause.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // label_ContentJoin
            // 
            this.label_ContentJoin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_ContentJoin.Location = new System.Drawing.Point(420, 69);
            this.label_ContentJoin.Name = "label_ContentJoin";
            this.label_ContentJoin.Size = new System.Drawing.Size(70, 15);
            this.label_ContentJoin.TabIndex = 8;
            this.label_ContentJoin.Text = "内容关联:";
            this.label_ContentJoin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btn_JoinUnion
            // 
            this.btn_JoinUnion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_JoinUnion.BackColor = System.Drawing.Color.Transparent;
            this.btn_JoinUnion.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_JoinUnion.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_JoinUnion.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_JoinUnion.FlatAppearance.BorderSize = 0;
            this.btn_JoinUnion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_JoinUnion.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn_JoinUnion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_JoinUnion.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_JoinUnion.Location = new System.Drawing.Point(495, 69);
            this.btn_JoinUnion.Margin = new System.Windows.Forms.Padding(0);
            this.btn_JoinUnion.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_JoinUnion.Name = "btn_JoinUnion";
            this.btn_JoinUnion.Size = new System.Drawing.Size(110, 20);
            this.btn_JoinUnion.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_JoinUnion.TabIndex = 13;
            this.btn_JoinUnion.Text = "是";
            this.btn_JoinUnion.UseVisualStyleBackColor = false;
            this.btn_JoinUnion.Click += new System.EventHandler(this.btn_JoinUnion_Click);
            // 
            // button_negativeWords
            // 
            this.button_negativeWords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_negativeWords.BackColor = System.Drawing.Color.Transparent;
            this.button_negativeWords.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.button_negativeWords.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_negativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_negativeWords.FlatAppearance.BorderSize = 0;
            this.button_negativeWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_negativeWords.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_negativeWords.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_negativeWords.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_negativeWords.Location = new System.Drawing.Point(495, 101);
            this.button_negativeWords.Margin = new System.Windows.Forms.Padding(0);
            this.button_negativeWords.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_negativeWords.Name = "button_negativeWords";
            this.button_negativeWords.Size = new System.Drawing.Size(110, 20);
            this.button_negativeWords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_negativeWords.TabIndex = 13;
            this.button_negativeWords.Text = "未设置";
            this.button_negativeWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_negativeWords.UseVisualStyleBackColor = false;
            this.button_negativeWords.Click += new System.EventHandler(this.button_negativeWords_Click);
            // 
            // button_regions
            // 
            this.button_regions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_regions.BackColor = System.Drawing.Color.Transparent;
            this.button_regions.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.button_regions.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_regions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_regions.FlatAppearance.BorderSize = 0;
            this.button_regions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_regions.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_regions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_regions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_regions.Location = new System.Drawing.Point(495, 37);
            this.button_regions.Margin = new System.Windows.Forms.Padding(0);
            this.button_regions.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_regions.Name = "button_regions";
            this.button_regions.Size = new System.Drawing.Size(110, 20);
            this.button_regions.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_regions.TabIndex = 13;
            this.button_regions.Text = "未设置";
            this.button_regions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_regions.UseVisualStyleBackColor = false;
            this.button_regions.Click += new System.EventHandler(this.button_regions_Click);
            // 
            // button_schedule
            // 
            this.button_schedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_schedule.BackColor = System.Drawing.Color.Transparent;
            this.button_schedule.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.button_schedule.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_schedule.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_schedule.FlatAppearance.BorderSize = 0;
            this.button_schedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_schedule.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_schedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_schedule.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_schedule.Location = new System.Drawing.Point(495, 5);
            this.button_schedule.Margin = new System.Windows.Forms.Padding(0);
            this.button_schedule.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_schedule.Name = "button_schedule";
            this.button_schedule.Size = new System.Drawing.Size(110, 20);
            this.button_schedule.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_schedule.TabIndex = 13;
            this.button_schedule.Text = "未设置";
            this.button_schedule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_schedule.UseVisualStyleBackColor = false;
            this.button_schedule.Click += new System.EventHandler(this.button_schedule_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // toolTip_Message
            // 
            this.toolTip_Message.ForeColor = System.Drawing.Color.Red;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Label";
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Width = 26;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "CpcPlanName";
            this.dataGridViewTextBoxColumn2.HeaderText = "推广计划名称";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "StatusToString";
            this.dataGridViewTextBoxColumn3.HeaderText = "状态";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "PauseToString";
            this.dataGridViewTextBoxColumn4.HeaderText = "是否暂停";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Budget";
            this.dataGridViewTextBoxColumn5.HeaderText = "每日预算";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "RegionsStates";
            this.dataGridViewTextBoxColumn6.HeaderText = "投放地区";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "ExcludeIpsStates";
            this.dataGridViewTextBoxColumn7.HeaderText = "IP排除";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "NegativeWordsStates";
            this.dataGridViewTextBoxColumn8.HeaderText = "否定关键词";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "ExactNegativeWordsStates";
            this.dataGridViewTextBoxColumn9.HeaderText = "精准否定关键词";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "ScheduleStates";
            this.dataGridViewTextBoxColumn10.HeaderText = "推广暂停时段";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "BudgetOfflineTimeStates";
            this.dataGridViewTextBoxColumn11.HeaderText = "到达预算下线时段";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "joinUnion";
            this.dataGridViewTextBoxColumn12.HeaderText = "是否内容关联";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            // 
            // myErrorMessagecs_content
            // 
            this.myErrorMessagecs_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myErrorMessagecs_content.Location = new System.Drawing.Point(0, 0);
            this.myErrorMessagecs_content.Margin = new System.Windows.Forms.Padding(4);
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            this.myErrorMessagecs_content.ParentControl = null;
            this.myErrorMessagecs_content.ParentControlHeight = 0;
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 0);
            this.myErrorMessagecs_content.TabIndex = 24;
            // 
            // tabSearchListControl1
            // 
            this.tabSearchListControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            this.tabSearchListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabSearchListControl1.Location = new System.Drawing.Point(0, 0);
            this.tabSearchListControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabSearchListControl1.Name = "tabSearchListControl1";
            this.tabSearchListControl1.SearchCondition = "";
            this.tabSearchListControl1.SearchText = "";
            this.tabSearchListControl1.ShowNameTextDic = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("tabSearchListControl1.ShowNameTextDic")));
            this.tabSearchListControl1.Size = new System.Drawing.Size(787, 30);
            this.tabSearchListControl1.TabIndex = 14;
            // 
            // MyPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MyPlan";
            this.Size = new System.Drawing.Size(787, 583);
            this.Load += new System.EventHandler(this.MyPlan_Load);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.contextMenuPlan.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_plans)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
