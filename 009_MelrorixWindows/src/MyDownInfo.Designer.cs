namespace Melrorix.Windows
{
    partial class MyDownInfo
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Lbl_DownPlan = new System.Windows.Forms.Label();
            this.RB_plans_all = new System.Windows.Forms.RadioButton();
            this.panel_PlanType = new System.Windows.Forms.Panel();
            this.RB_plans_update = new System.Windows.Forms.RadioButton();
            this.RB_plans_down = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.Btn_Ok = new Melrorix.MyControl.MyButton();
            this.Btn_Cancel = new Melrorix.MyControl.MyButton();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.pButtons = new System.Windows.Forms.Panel();
            this.lbSplitter2 = new System.Windows.Forms.Label();
            this.lbSplitter = new System.Windows.Forms.Label();
            this.DGV_plans = new Melrorix.MyControl.MyDataGirdView();
            this.Column_Account = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Check = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.checkBox_select = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.cbOnlyShowNoPausePlan = new Melrorix.MyControl.MyControl.MyCheckBox(this.components);
            this.tbSearch = new Melrorix.MyControl.MyBaseTextBox();
            this.lbSearch = new System.Windows.Forms.Label();
            this.pNewestPlans = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDataType = new System.Windows.Forms.Label();
            this.cbCrownList = new System.Windows.Forms.CheckBox();
            this.cbExtraidea = new System.Windows.Forms.CheckBox();
            this.cbIdea = new System.Windows.Forms.CheckBox();
            this.cbKwd = new System.Windows.Forms.CheckBox();
            this.cbSuperCrownidea = new System.Windows.Forms.CheckBox();
            this.cbCrownCommonKey = new System.Windows.Forms.CheckBox();
            this.panel_WLType = new System.Windows.Forms.Panel();
            this.panel_PlanType.SuspendLayout();
            this.panel2.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.pButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV_plans)).BeginInit();
            this.panel4.SuspendLayout();
            this.pNewestPlans.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_WLType.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(504, 34);
            this.dialogHeader1.Title = "线上账户信息下载";
            // 
            // Lbl_DownPlan
            // 
            this.Lbl_DownPlan.AutoSize = true;
            this.Lbl_DownPlan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Lbl_DownPlan.Location = new System.Drawing.Point(6, 9);
            this.Lbl_DownPlan.Name = "Lbl_DownPlan";
            this.Lbl_DownPlan.Size = new System.Drawing.Size(135, 12);
            this.Lbl_DownPlan.TabIndex = 0;
            this.Lbl_DownPlan.Text = "请选择需要下载的计划";
            // 
            // RB_plans_all
            // 
            this.RB_plans_all.AutoSize = true;
            this.RB_plans_all.Location = new System.Drawing.Point(19, 34);
            this.RB_plans_all.Name = "RB_plans_all";
            this.RB_plans_all.Size = new System.Drawing.Size(95, 16);
            this.RB_plans_all.TabIndex = 1;
            this.RB_plans_all.Tag = "ALL";
            this.RB_plans_all.Text = "所有推广计划";
            this.RB_plans_all.UseVisualStyleBackColor = true;
            this.RB_plans_all.CheckedChanged += new System.EventHandler(this.RB_Plans_Select);
            // 
            // panel_PlanType
            // 
            this.panel_PlanType.Controls.Add(this.RB_plans_update);
            this.panel_PlanType.Controls.Add(this.RB_plans_down);
            this.panel_PlanType.Controls.Add(this.RB_plans_all);
            this.panel_PlanType.Controls.Add(this.panel2);
            this.panel_PlanType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_PlanType.Location = new System.Drawing.Point(0, 0);
            this.panel_PlanType.Name = "panel_PlanType";
            this.panel_PlanType.Size = new System.Drawing.Size(500, 113);
            this.panel_PlanType.TabIndex = 2;
            // 
            // RB_plans_update
            // 
            this.RB_plans_update.AutoSize = true;
            this.RB_plans_update.Location = new System.Drawing.Point(19, 83);
            this.RB_plans_update.Name = "RB_plans_update";
            this.RB_plans_update.Size = new System.Drawing.Size(179, 16);
            this.RB_plans_update.TabIndex = 1;
            this.RB_plans_update.Tag = "UPDATE";
            this.RB_plans_update.Text = "从最新的推广计划列表中选择";
            this.RB_plans_update.UseVisualStyleBackColor = true;
            this.RB_plans_update.CheckedChanged += new System.EventHandler(this.RB_Plans_Select);
            // 
            // RB_plans_down
            // 
            this.RB_plans_down.AutoSize = true;
            this.RB_plans_down.Location = new System.Drawing.Point(19, 58);
            this.RB_plans_down.Name = "RB_plans_down";
            this.RB_plans_down.Size = new System.Drawing.Size(143, 16);
            this.RB_plans_down.TabIndex = 1;
            this.RB_plans_down.Tag = "DOWN";
            this.RB_plans_down.Text = "本地已下载的推广计划";
            this.RB_plans_down.UseVisualStyleBackColor = true;
            this.RB_plans_down.CheckedChanged += new System.EventHandler(this.RB_Plans_Select);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.Lbl_DownPlan);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(500, 28);
            this.panel2.TabIndex = 2;
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.Btn_Ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.Btn_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Ok.Location = new System.Drawing.Point(142, 8);
            this.Btn_Ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.Btn_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.Btn_Ok.TabIndex = 4;
            this.Btn_Ok.Text = "确  定";
            this.Btn_Ok.UseVisualStyleBackColor = true;
            this.Btn_Ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.Btn_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.Btn_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Cancel.Location = new System.Drawing.Point(251, 8);
            this.Btn_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Btn_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.Btn_Cancel.TabIndex = 4;
            this.Btn_Cancel.Text = "取  消";
            this.Btn_Cancel.UseVisualStyleBackColor = true;
            this.Btn_Cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.AutoSize = true;
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.pButtons);
            this.mainPanel.Controls.Add(this.panel_WLType);
            this.mainPanel.Controls.Add(this.lbSplitter2);
            this.mainPanel.Controls.Add(this.lbSplitter);
            this.mainPanel.Controls.Add(this.pNewestPlans);
            this.mainPanel.Controls.Add(this.panel_PlanType);
            this.mainPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(1, 34);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(500, 476);
            this.mainPanel.TabIndex = 1;
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.Btn_Cancel);
            this.pButtons.Controls.Add(this.Btn_Ok);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pButtons.Location = new System.Drawing.Point(0, 439);
            this.pButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(500, 35);
            this.pButtons.TabIndex = 5;
            // 
            // lbSplitter2
            // 
            this.lbSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lbSplitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSplitter2.Location = new System.Drawing.Point(0, 358);
            this.lbSplitter2.Name = "lbSplitter2";
            this.lbSplitter2.Size = new System.Drawing.Size(500, 1);
            this.lbSplitter2.TabIndex = 144;
            // 
            // lbSplitter
            // 
            this.lbSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.lbSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSplitter.Location = new System.Drawing.Point(0, 357);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new System.Drawing.Size(500, 1);
            this.lbSplitter.TabIndex = 143;
            // 
            // DGV_plans
            // 
            this.DGV_plans.AllowUserToAddRows = false;
            this.DGV_plans.AllowUserToDeleteRows = false;
            this.DGV_plans.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_plans.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV_plans.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Check,
            this.Column_value,
            this.Column_ID,
            this.Column_Account});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DGV_plans.DefaultCellStyle = dataGridViewCellStyle2;
            this.DGV_plans.Location = new System.Drawing.Point(11, 33);
            this.DGV_plans.Name = "DGV_plans";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DGV_plans.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.DGV_plans.RowHeadersVisible = false;
            this.DGV_plans.RowHeadersWidth = 20;
            this.DGV_plans.RowTemplate.Height = 23;
            this.DGV_plans.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV_plans.ShowEditingIcon = false;
            this.DGV_plans.Size = new System.Drawing.Size(475, 205);
            this.DGV_plans.TabIndex = 5;
            this.DGV_plans.VirtualMode = true;
            this.DGV_plans.RowHeadersWidthChanged += new System.EventHandler(this.DGV_plans_RowHeadersWidthChanged);
            this.DGV_plans.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV_plans_CellContentClick);
            // 
            // Column_Account
            // 
            this.Column_Account.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Account.DataPropertyName = "Text";
            this.Column_Account.HeaderText = "推广计划名称";
            this.Column_Account.MinimumWidth = 20;
            this.Column_Account.Name = "Column_Account";
            this.Column_Account.ReadOnly = true;
            // 
            // Column_ID
            // 
            this.Column_ID.DataPropertyName = "ID";
            this.Column_ID.HeaderText = "用户ID";
            this.Column_ID.MinimumWidth = 20;
            this.Column_ID.Name = "Column_ID";
            this.Column_ID.Visible = false;
            // 
            // Column_value
            // 
            this.Column_value.DataPropertyName = "Value";
            this.Column_value.HeaderText = "value";
            this.Column_value.Name = "Column_value";
            this.Column_value.ReadOnly = true;
            this.Column_value.Visible = false;
            // 
            // Column_Check
            // 
            this.Column_Check.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Column_Check.DataPropertyName = "Checked";
            this.Column_Check.FillWeight = 24F;
            this.Column_Check.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Column_Check.Frozen = true;
            this.Column_Check.HeaderText = "";
            this.Column_Check.MinimumWidth = 24;
            this.Column_Check.Name = "Column_Check";
            this.Column_Check.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column_Check.Width = 24;
            // 
            // checkBox_select
            // 
            this.checkBox_select.AutoSize = true;
            this.checkBox_select.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBox_select.Location = new System.Drawing.Point(17, 42);
            this.checkBox_select.Name = "checkBox_select";
            this.checkBox_select.Size = new System.Drawing.Size(15, 14);
            this.checkBox_select.TabIndex = 6;
            this.checkBox_select.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBox_select.UseVisualStyleBackColor = true;
            this.checkBox_select.CheckedChanged += new System.EventHandler(this.checkBox_select_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lbSearch);
            this.panel4.Controls.Add(this.tbSearch);
            this.panel4.Controls.Add(this.cbOnlyShowNoPausePlan);
            this.panel4.Location = new System.Drawing.Point(11, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(476, 36);
            this.panel4.TabIndex = 7;
            // 
            // cbOnlyShowNoPausePlan
            // 
            this.cbOnlyShowNoPausePlan.AChilds = null;
            this.cbOnlyShowNoPausePlan.AParent = null;
            this.cbOnlyShowNoPausePlan.AutoSize = true;
            this.cbOnlyShowNoPausePlan.Location = new System.Drawing.Point(307, 8);
            this.cbOnlyShowNoPausePlan.Name = "cbOnlyShowNoPausePlan";
            this.cbOnlyShowNoPausePlan.Size = new System.Drawing.Size(120, 16);
            this.cbOnlyShowNoPausePlan.SkipParent = false;
            this.cbOnlyShowNoPausePlan.TabIndex = 3;
            this.cbOnlyShowNoPausePlan.Text = "只显示已启用计划";
            this.cbOnlyShowNoPausePlan.UseVisualStyleBackColor = true;
            this.cbOnlyShowNoPausePlan.CheckedChanged += new System.EventHandler(this.tbSearch_TextChanged);
            // 
            // tbSearch
            // 
            this.tbSearch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearch.ForeColor = System.Drawing.Color.Gray;
            this.tbSearch.Location = new System.Drawing.Point(5, 6);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(236, 21);
            this.tbSearch.TabIndex = 4;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyUp);
            // 
            // lbSearch
            // 
            this.lbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.lbSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSearch.Image = global::Melrorix.Windows.Properties.Resources.icon_search;
            this.lbSearch.Location = new System.Drawing.Point(221, 8);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(16, 16);
            this.lbSearch.TabIndex = 9;
            this.lbSearch.Click += new System.EventHandler(this.lbSearch_Click);
            // 
            // pNewestPlans
            // 
            this.pNewestPlans.Controls.Add(this.panel4);
            this.pNewestPlans.Controls.Add(this.checkBox_select);
            this.pNewestPlans.Controls.Add(this.DGV_plans);
            this.pNewestPlans.Dock = System.Windows.Forms.DockStyle.Top;
            this.pNewestPlans.Location = new System.Drawing.Point(0, 113);
            this.pNewestPlans.Margin = new System.Windows.Forms.Padding(0);
            this.pNewestPlans.Name = "pNewestPlans";
            this.pNewestPlans.Size = new System.Drawing.Size(500, 244);
            this.pNewestPlans.TabIndex = 5;
            this.pNewestPlans.Visible = false;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.panel3.Controls.Add(this.cbCrownList);
            this.panel3.Controls.Add(this.labelDataType);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(500, 80);
            this.panel3.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(14, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(329, 12);
            this.label2.TabIndex = 12;
            this.label2.Text = "（若选择下载部分物料，本地未下载的物料类型将会被清除）";
            // 
            // labelDataType
            // 
            this.labelDataType.AutoSize = true;
            this.labelDataType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.labelDataType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelDataType.Location = new System.Drawing.Point(14, 16);
            this.labelDataType.Name = "labelDataType";
            this.labelDataType.Size = new System.Drawing.Size(161, 12);
            this.labelDataType.TabIndex = 7;
            this.labelDataType.Text = "请选择需要下载的物料类型";
            // 
            // cbCrownList
            // 
            this.cbCrownList.AutoSize = true;
            this.cbCrownList.Location = new System.Drawing.Point(398, 58);
            this.cbCrownList.Name = "cbCrownList";
            this.cbCrownList.Size = new System.Drawing.Size(72, 16);
            this.cbCrownList.TabIndex = 16;
            this.cbCrownList.Text = "皇冠列表";
            this.cbCrownList.UseVisualStyleBackColor = true;
            this.cbCrownList.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // cbExtraidea
            // 
            this.cbExtraidea.AutoSize = true;
            this.cbExtraidea.Location = new System.Drawing.Point(142, 58);
            this.cbExtraidea.Name = "cbExtraidea";
            this.cbExtraidea.Size = new System.Drawing.Size(72, 16);
            this.cbExtraidea.TabIndex = 10;
            this.cbExtraidea.Text = "皇冠样式";
            this.cbExtraidea.UseVisualStyleBackColor = true;
            this.cbExtraidea.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // cbIdea
            // 
            this.cbIdea.AutoSize = true;
            this.cbIdea.Checked = true;
            this.cbIdea.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIdea.Location = new System.Drawing.Point(84, 58);
            this.cbIdea.Name = "cbIdea";
            this.cbIdea.Size = new System.Drawing.Size(48, 16);
            this.cbIdea.TabIndex = 9;
            this.cbIdea.Text = "创意";
            this.cbIdea.UseVisualStyleBackColor = true;
            this.cbIdea.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // cbKwd
            // 
            this.cbKwd.AutoSize = true;
            this.cbKwd.Checked = true;
            this.cbKwd.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbKwd.Location = new System.Drawing.Point(14, 58);
            this.cbKwd.Name = "cbKwd";
            this.cbKwd.Size = new System.Drawing.Size(60, 16);
            this.cbKwd.TabIndex = 8;
            this.cbKwd.Text = "关键词";
            this.cbKwd.UseVisualStyleBackColor = true;
            this.cbKwd.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // cbSuperCrownidea
            // 
            this.cbSuperCrownidea.AutoSize = true;
            this.cbSuperCrownidea.Location = new System.Drawing.Point(318, 58);
            this.cbSuperCrownidea.Name = "cbSuperCrownidea";
            this.cbSuperCrownidea.Size = new System.Drawing.Size(72, 16);
            this.cbSuperCrownidea.TabIndex = 13;
            this.cbSuperCrownidea.Text = "超级皇冠";
            this.cbSuperCrownidea.UseVisualStyleBackColor = true;
            this.cbSuperCrownidea.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // cbCrownCommonKey
            // 
            this.cbCrownCommonKey.AutoSize = true;
            this.cbCrownCommonKey.Location = new System.Drawing.Point(224, 58);
            this.cbCrownCommonKey.Name = "cbCrownCommonKey";
            this.cbCrownCommonKey.Size = new System.Drawing.Size(84, 16);
            this.cbCrownCommonKey.TabIndex = 15;
            this.cbCrownCommonKey.Text = "皇冠通用词";
            this.cbCrownCommonKey.UseVisualStyleBackColor = true;
            this.cbCrownCommonKey.CheckedChanged += new System.EventHandler(this.cb_checkedchanged);
            // 
            // panel_WLType
            // 
            this.panel_WLType.Controls.Add(this.cbCrownCommonKey);
            this.panel_WLType.Controls.Add(this.cbSuperCrownidea);
            this.panel_WLType.Controls.Add(this.cbKwd);
            this.panel_WLType.Controls.Add(this.cbIdea);
            this.panel_WLType.Controls.Add(this.cbExtraidea);
            this.panel_WLType.Controls.Add(this.panel3);
            this.panel_WLType.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_WLType.Location = new System.Drawing.Point(0, 359);
            this.panel_WLType.Margin = new System.Windows.Forms.Padding(0);
            this.panel_WLType.Name = "panel_WLType";
            this.panel_WLType.Size = new System.Drawing.Size(500, 80);
            this.panel_WLType.TabIndex = 2;
            // 
            // MyDownInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(504, 513);
            this.CloseButton = true;
            this.Controls.Add(this.mainPanel);
            this.HeaderText = "线上账户信息下载";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyDownInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账户下载";
            this.Load += new System.EventHandler(this.MyDownInfo_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.panel_PlanType.ResumeLayout(false);
            this.panel_PlanType.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.pButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV_plans)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pNewestPlans.ResumeLayout(false);
            this.pNewestPlans.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_WLType.ResumeLayout(false);
            this.panel_WLType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Lbl_DownPlan;
        private System.Windows.Forms.RadioButton RB_plans_all;
        private System.Windows.Forms.Panel panel_PlanType;
        private System.Windows.Forms.RadioButton RB_plans_update;
        private System.Windows.Forms.RadioButton RB_plans_down;
        private Melrorix.MyControl.MyButton Btn_Ok;
        private Melrorix.MyControl.MyButton Btn_Cancel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pButtons;
        private System.Windows.Forms.Label lbSplitter;
        private System.Windows.Forms.Label lbSplitter2;
        private System.Windows.Forms.Panel pNewestPlans;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label lbSearch;
        private Melrorix.MyControl.MyBaseTextBox tbSearch;
        private Melrorix.MyControl.MyControl.MyCheckBox cbOnlyShowNoPausePlan;
        private System.Windows.Forms.CheckBox checkBox_select;
        private Melrorix.MyControl.MyDataGirdView DGV_plans;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column_Check;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Account;
        private System.Windows.Forms.Panel panel_WLType;
        private System.Windows.Forms.CheckBox cbCrownCommonKey;
        private System.Windows.Forms.CheckBox cbSuperCrownidea;
        private System.Windows.Forms.CheckBox cbKwd;
        private System.Windows.Forms.CheckBox cbIdea;
        private System.Windows.Forms.CheckBox cbExtraidea;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox cbCrownList;
        private System.Windows.Forms.Label labelDataType;
        private System.Windows.Forms.Label label2;
    }
}
