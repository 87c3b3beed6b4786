/*
 * Builds the keyword list control: a toolbar, a virtual-mode keyword grid with a context menu, and
 * an edit panel below it, each wired to event handlers.
 */
using Melrorix.Present.Enum;
using Melrorix.Present.KeywordView;
using Melrorix.Present.ViewInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 关键字
    /// </summary>
    public partial class MyKeyWord : UserControl, IKeywordListView
    {
        /// <summary>
        /// Layout stays suspended until every child is added. The grid uses virtual mode, so cell
        /// values come from CellValueNeeded rather than from data binding.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyKeyWord));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle600 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle601 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_MatchMethod = new System.Windows.Forms.Label();
            this.label_cpcQuality = new System.Windows.Forms.Label();
            this.groupBox_top = new System.Windows.Forms.Panel();
            this.btExport = new Melrorix.MyControl.MyButton();
            this.btPopualize = new Melrorix.MyControl.MyButton();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.button_restore = new Melrorix.MyControl.MyButton();
            this.button_adds = new Melrorix.MyControl.MyButton();
            this.button_delete = new Melrorix.MyControl.MyButtonWithMenu();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.lbl_colorTag = new System.Windows.Forms.Label();
            this.label_Color = new System.Windows.Forms.Label();
            this.pbCpcQuality = new System.Windows.Forms.PictureBox();
            this.pbCpcMBQuality = new System.Windows.Forms.PictureBox();
            this.label_KeywordMobileQuality = new System.Windows.Forms.Label();
            this.label_CpcMBQuality = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_MobileVisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.checkBox_groupprice = new System.Windows.Forms.CheckBox();
            this.label_PlanStatus = new System.Windows.Forms.Label();
            this.btn_Url = new Melrorix.MyControl.MyButton();
            this.label_Keyword = new System.Windows.Forms.Label();
            this.btn_Price = new Melrorix.MyControl.MyButton();
            this.label_TargetUrl = new System.Windows.Forms.Label();
            this.btn_PreSuf = new Melrorix.MyControl.MyButton();
            this.label_status = new System.Windows.Forms.Label();
            this.button_Replace = new Melrorix.MyControl.MyButton();
            this.label_KeywordBid = new System.Windows.Forms.Label();
            this.label_jiange = new System.Windows.Forms.Label();
            this.label_KeywordQuality = new System.Windows.Forms.Label();
            this.textBox_destinationUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.comboBox_matchType = new Melrorix.MyControl.MyComboBox();
            this.textBox_cpc = new Melrorix.MyControl.MyTextBox(this.components);
            this.comboBox_pause = new Melrorix.MyControl.MyComboBox();
            this.textBox_price = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.contextMenuKeyword = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_Add = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Del = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Recover = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Cut = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Copy = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Paste = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_All = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_SearchReport = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_TraceUrl = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_ExportALL = new Melrorix.MyControl.MyToolStripMenuItem();
            this.panel_content = new System.Windows.Forms.Panel();
            this.myDGV_keywords = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Label = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_CpcId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Cpc = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_CpcLength = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_IsShow = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_Color = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Price = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_CpcQuality = new Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewImageColumn();
            this.C_CpcMobileQuality = new Melrorix.MyControl.MyControl.DataGridView.MyDataGridViewImageColumn();
            this.C_MatchType = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_destinationUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_MobileVisitUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_GroupStatus = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_PlanName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCost = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCpc = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RClick = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RImpression = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCtr = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RAvgRank = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RTs = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_IsGroupPrice = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_MaxPrice = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_ClickValue = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDropDownColumn1 = new Melrorix.MyControl.MyDataGridViewDropDownColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewDropDownColumn2 = new Melrorix.MyControl.MyDataGridViewDropDownColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.myDataGridViewTextAndImageColumn1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.tabSearchListControl1 = new Melrorix.Windows.MyControl.TabSearchListControl();
            this.groupBox_top.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCpcQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCpcMBQuality)).BeginInit();
            this.contextMenuKeyword.SuspendLayout();
            this.panel_content.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_keywords)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_MatchMethod
            // 
            this.label_MatchMethod.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_MatchMethod.AutoSize = true;
            this.label_MatchMethod.Location = new System.Drawing.Point(587, 65);
            this.label_MatchMethod.Name = "label_MatchMethod";
            this.label_MatchMethod.Size = new System.Drawing.Size(65, 12);
            this.label_MatchMethod.TabIndex = 14;
            this.label_MatchMethod.Text = "匹配方式：";
            this.label_MatchMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_cpcQuality
            // 
            this.label_cpcQuality.AutoSize = true;
            this.label_cpcQuality.Location = new System.Drawing.Point(301, 5);
            this.label_cpcQuality.Name = "label_cpcQuality";
            this.label_cpcQuality.Size = new System.Drawing.Size(41, 12);
            this.label_cpcQuality.TabIndex = 3;
            this.label_cpcQuality.Text = "质量度";
            this.label_cpcQuality.Visible = false;
            // 
            // groupBox_top
            // 
            this.groupBox_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.groupBox_top.Controls.Add(this.btExport);
            this.groupBox_top.Controls.Add(this.btPopualize);
            this.groupBox_top.Controls.Add(this.lbCount);
            this.groupBox_top.Controls.Add(this.myButton1);
            this.groupBox_top.Controls.Add(this.button_restore);
            this.groupBox_top.Controls.Add(this.button_adds);
            this.groupBox_top.Controls.Add(this.button_delete);
            this.groupBox_top.Controls.Add(this.button_add);
            this.groupBox_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_top.Location = new System.Drawing.Point(0, 0);
            this.groupBox_top.Name = "groupBox_top";
            this.groupBox_top.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_top.Size = new System.Drawing.Size(787, 25);
            this.groupBox_top.TabIndex = 2;
            // 
            // btExport
            // 
            this.btExport.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btExport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btExport.Dock = System.Windows.Forms.DockStyle.Left;
            this.btExport.FlatAppearance.BorderSize = 0;
            this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btExport.Image = global::Melrorix.Windows.Properties.Resources.Export;
            this.btExport.Location = new System.Drawing.Point(478, 0);
            this.btExport.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btExport.Name = "btExport";
            this.btExport.Padding = new System.Windows.Forms.Padding(3);
            this.btExport.Size = new System.Drawing.Size(90, 25);
            this.btExport.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btExport.TabIndex = 15;
            this.btExport.TabStop = false;
            this.btExport.Text = "导出数据";
            this.btExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExport.UseVisualStyleBackColor = true;
            this.btExport.Click += new System.EventHandler(this.btExport_click);
            // 
            // btPopualize
            // 
            this.btPopualize.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btPopualize.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btPopualize.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPopualize.Dock = System.Windows.Forms.DockStyle.Left;
            this.btPopualize.FlatAppearance.BorderSize = 0;
            this.btPopualize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPopualize.Image = ((System.Drawing.Image)(resources.GetObject("btPopualize.Image")));
            this.btPopualize.Location = new System.Drawing.Point(388, 0);
            this.btPopualize.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPopualize.Name = "btPopualize";
            this.btPopualize.Padding = new System.Windows.Forms.Padding(3);
            this.btPopualize.Size = new System.Drawing.Size(90, 25);
            this.btPopualize.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPopualize.TabIndex = 15;
            this.btPopualize.TabStop = false;
            this.btPopualize.Text = "推广实况";
            this.btPopualize.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btPopualize.UseVisualStyleBackColor = true;
            this.btPopualize.Click += new System.EventHandler(this.btPopualize_Click);
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbCount.Location = new System.Drawing.Point(656, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(101, 25);
            this.lbCount.TabIndex = 10;
            this.lbCount.Text = "0/0";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = global::Melrorix.Windows.Properties.Resources.icon_down;
            this.myButton1.Location = new System.Drawing.Point(757, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 7;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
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
            this.button_restore.Image = global::Melrorix.Windows.Properties.Resources.icon_restore;
            this.button_restore.Location = new System.Drawing.Point(319, 0);
            this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_restore.Name = "button_restore";
            this.button_restore.Padding = new System.Windows.Forms.Padding(3);
            this.button_restore.Size = new System.Drawing.Size(69, 25);
            this.button_restore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_restore.TabIndex = 6;
            this.button_restore.Text = "还原";
            this.button_restore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_restore.UseVisualStyleBackColor = true;
            this.button_restore.Click += new System.EventHandler(this.button_restore_Click);
            // 
            // button_adds
            // 
            this.button_adds.AutoSize = true;
            this.button_adds.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_adds.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.button_adds.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_adds.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_adds.FlatAppearance.BorderSize = 0;
            this.button_adds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_adds.Image = global::Melrorix.Windows.Properties.Resources.icon_adds;
            this.button_adds.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_adds.Location = new System.Drawing.Point(179, 0);
            this.button_adds.Margin = new System.Windows.Forms.Padding(0);
            this.button_adds.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_adds.Name = "button_adds";
            this.button_adds.Size = new System.Drawing.Size(140, 25);
            this.button_adds.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_adds.TabIndex = 4;
            this.button_adds.Text = " 批量添加/更新";
            this.button_adds.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_adds.UseVisualStyleBackColor = true;
            this.button_adds.Click += new System.EventHandler(this.button_adds_Click);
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
            this.button_delete.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.button_delete.Location = new System.Drawing.Point(89, 0);
            this.button_delete.MenuNames.Add(((Melrorix.MyControl.ButtonMenuItem)(resources.GetObject("button_delete.MenuNames"))));
            this.button_delete.MenuNames.Add(((Melrorix.MyControl.ButtonMenuItem)(resources.GetObject("button_delete.MenuNames1"))));
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(90, 25);
            this.button_delete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_delete.TabIndex = 5;
            this.button_delete.Text = " 删除";
            this.button_delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_delete.UseVisualStyleBackColor = true;
            this.button_delete.MenuClicked += new System.EventHandler<Melrorix.MyControl.MenuClickedEventArgs>(this.button_delete_MenuClicked);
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
            this.button_add.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.button_add.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_add.Location = new System.Drawing.Point(20, 0);
            this.button_add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(69, 25);
            this.button_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_add.TabIndex = 3;
            this.button_add.Text = " 添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 351);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 152);
            this.panel_info.TabIndex = 4;
            // 
            // myErrorMessagecs_content
            // 
            this.myErrorMessagecs_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myErrorMessagecs_content.Location = new System.Drawing.Point(0, 0);
            this.myErrorMessagecs_content.Margin = new System.Windows.Forms.Padding(4);
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            this.myErrorMessagecs_content.ParentControl = null;
            this.myErrorMessagecs_content.ParentControlHeight = 0;
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 1);
            this.myErrorMessagecs_content.TabIndex = 27;
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.lbl_colorTag);
            this.panel_edit.Controls.Add(this.label_Color);
            this.panel_edit.Controls.Add(this.pbCpcQuality);
            this.panel_edit.Controls.Add(this.pbCpcMBQuality);
            this.panel_edit.Controls.Add(this.label_KeywordMobileQuality);
            this.panel_edit.Controls.Add(this.label_CpcMBQuality);
            this.panel_edit.Controls.Add(this.label1);
            this.panel_edit.Controls.Add(this.textBox_MobileVisitUrl);
            this.panel_edit.Controls.Add(this.checkBox_groupprice);
            this.panel_edit.Controls.Add(this.label_PlanStatus);
            this.panel_edit.Controls.Add(this.btn_Url);
            this.panel_edit.Controls.Add(this.label_Keyword);
            this.panel_edit.Controls.Add(this.btn_Price);
            this.panel_edit.Controls.Add(this.label_TargetUrl);
            this.panel_edit.Controls.Add(this.btn_PreSuf);
            this.panel_edit.Controls.Add(this.label_status);
            this.panel_edit.Controls.Add(this.button_Replace);
            this.panel_edit.Controls.Add(this.label_KeywordBid);
            this.panel_edit.Controls.Add(this.label_jiange);
            this.panel_edit.Controls.Add(this.label_KeywordQuality);
            this.panel_edit.Controls.Add(this.textBox_destinationUrl);
            this.panel_edit.Controls.Add(this.label_cpcQuality);
            this.panel_edit.Controls.Add(this.comboBox_matchType);
            this.panel_edit.Controls.Add(this.textBox_cpc);
            this.panel_edit.Controls.Add(this.comboBox_pause);
            this.panel_edit.Controls.Add(this.textBox_price);
            this.panel_edit.Controls.Add(this.label_MatchMethod);
            this.panel_edit.Controls.Add(this.label_Start_Pause);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, 1);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 151);
            this.panel_edit.TabIndex = 26;
            // 
            // lbl_colorTag
            // 
            this.lbl_colorTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_colorTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.lbl_colorTag.Location = new System.Drawing.Point(674, 8);
            this.lbl_colorTag.Name = "lbl_colorTag";
            this.lbl_colorTag.Size = new System.Drawing.Size(71, 12);
            this.lbl_colorTag.TabIndex = 34;
            this.lbl_colorTag.Text = "各异";
            this.lbl_colorTag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_colorTag.Click += new System.EventHandler(this.lbl_colorTag_Click);
            this.lbl_colorTag.MouseLeave += new System.EventHandler(this.lbl_colorTag_MouseLeave);
            this.lbl_colorTag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_colorTag_MouseMove);
            // 
            // label_Color
            // 
            this.label_Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Color.AutoSize = true;
            this.label_Color.Location = new System.Drawing.Point(611, 8);
            this.label_Color.Name = "label_Color";
            this.label_Color.Size = new System.Drawing.Size(41, 12);
            this.label_Color.TabIndex = 33;
            this.label_Color.Text = "标记：";
            this.label_Color.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pbCpcQuality
            // 
            this.pbCpcQuality.Location = new System.Drawing.Point(298, 3);
            this.pbCpcQuality.Name = "pbCpcQuality";
            this.pbCpcQuality.Size = new System.Drawing.Size(95, 17);
            this.pbCpcQuality.TabIndex = 31;
            this.pbCpcQuality.TabStop = false;
            this.pbCpcQuality.Visible = false;
            // 
            // pbCpcMBQuality
            // 
            this.pbCpcMBQuality.Location = new System.Drawing.Point(474, 3);
            this.pbCpcMBQuality.Name = "pbCpcMBQuality";
            this.pbCpcMBQuality.Size = new System.Drawing.Size(95, 17);
            this.pbCpcMBQuality.TabIndex = 32;
            this.pbCpcMBQuality.TabStop = false;
            this.pbCpcMBQuality.Visible = false;
            // 
            // label_KeywordMobileQuality
            // 
            this.label_KeywordMobileQuality.AutoSize = true;
            this.label_KeywordMobileQuality.Location = new System.Drawing.Point(400, 5);
            this.label_KeywordMobileQuality.Name = "label_KeywordMobileQuality";
            this.label_KeywordMobileQuality.Size = new System.Drawing.Size(77, 12);
            this.label_KeywordMobileQuality.TabIndex = 30;
            this.label_KeywordMobileQuality.Text = "移动质量度：";
            this.label_KeywordMobileQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_CpcMBQuality
            // 
            this.label_CpcMBQuality.AutoSize = true;
            this.label_CpcMBQuality.Location = new System.Drawing.Point(468, 5);
            this.label_CpcMBQuality.Name = "label_CpcMBQuality";
            this.label_CpcMBQuality.Size = new System.Drawing.Size(65, 12);
            this.label_CpcMBQuality.TabIndex = 29;
            this.label_CpcMBQuality.Text = "移动质量度";
            this.label_CpcMBQuality.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 27;
            this.label1.Text = "移动访问URL：";
            // 
            // textBox_MobileVisitUrl
            // 
            this.textBox_MobileVisitUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_MobileVisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_MobileVisitUrl.DefaultValue = null;
            this.textBox_MobileVisitUrl.Format = "";
            this.textBox_MobileVisitUrl.FormatOut = null;
            this.textBox_MobileVisitUrl.Location = new System.Drawing.Point(110, 83);
            this.textBox_MobileVisitUrl.Name = "textBox_MobileVisitUrl";
            this.textBox_MobileVisitUrl.Size = new System.Drawing.Size(389, 21);
            this.textBox_MobileVisitUrl.TabIndex = 28;
            this.textBox_MobileVisitUrl.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.Url;
            this.textBox_MobileVisitUrl.TextChanged += new System.EventHandler(this.textBox_MobileVisitUrl_TextChanged);
            this.textBox_MobileVisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_MobileVisitUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_MobileVisitUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // checkBox_groupprice
            // 
            this.checkBox_groupprice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_groupprice.AutoSize = true;
            this.checkBox_groupprice.Location = new System.Drawing.Point(419, 118);
            this.checkBox_groupprice.Name = "checkBox_groupprice";
            this.checkBox_groupprice.Size = new System.Drawing.Size(84, 16);
            this.checkBox_groupprice.TabIndex = 26;
            this.checkBox_groupprice.Text = "使用组价格";
            this.checkBox_groupprice.UseVisualStyleBackColor = true;
            this.checkBox_groupprice.Click += new System.EventHandler(this.checkBox_groupprice_Click);
            // 
            // label_PlanStatus
            // 
            this.label_PlanStatus.AutoSize = true;
            this.label_PlanStatus.Location = new System.Drawing.Point(30, 5);
            this.label_PlanStatus.Name = "label_PlanStatus";
            this.label_PlanStatus.Size = new System.Drawing.Size(77, 12);
            this.label_PlanStatus.TabIndex = 5;
            this.label_PlanStatus.Text = "关键词状态：";
            // 
            // btn_Url
            // 
            this.btn_Url.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Url.BackColor = System.Drawing.Color.Transparent;
            this.btn_Url.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_Url.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Url.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Url.FlatAppearance.BorderSize = 0;
            this.btn_Url.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Url.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_Url.Location = new System.Drawing.Point(681, 116);
            this.btn_Url.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Url.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Url.Name = "btn_Url";
            this.btn_Url.Size = new System.Drawing.Size(75, 23);
            this.btn_Url.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Url.TabIndex = 25;
            this.btn_Url.Text = "高级网址更改";
            this.btn_Url.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Url.UseVisualStyleBackColor = false;
            this.btn_Url.Click += new System.EventHandler(this.btn_Url_Click);
            // 
            // label_Keyword
            // 
            this.label_Keyword.AutoSize = true;
            this.label_Keyword.Location = new System.Drawing.Point(30, 32);
            this.label_Keyword.Name = "label_Keyword";
            this.label_Keyword.Size = new System.Drawing.Size(77, 12);
            this.label_Keyword.TabIndex = 7;
            this.label_Keyword.Text = "关键词名称：";
            // 
            // btn_Price
            // 
            this.btn_Price.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Price.BackColor = System.Drawing.Color.Transparent;
            this.btn_Price.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_Price.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_Price.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Price.FlatAppearance.BorderSize = 0;
            this.btn_Price.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Price.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_Price.Location = new System.Drawing.Point(586, 116);
            this.btn_Price.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Price.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Price.Name = "btn_Price";
            this.btn_Price.Size = new System.Drawing.Size(75, 23);
            this.btn_Price.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Price.TabIndex = 25;
            this.btn_Price.Text = "高级出价更改";
            this.btn_Price.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Price.UseVisualStyleBackColor = false;
            this.btn_Price.Click += new System.EventHandler(this.btn_Price_Click);
            // 
            // label_TargetUrl
            // 
            this.label_TargetUrl.AutoSize = true;
            this.label_TargetUrl.Location = new System.Drawing.Point(23, 60);
            this.label_TargetUrl.Name = "label_TargetUrl";
            this.label_TargetUrl.Size = new System.Drawing.Size(83, 12);
            this.label_TargetUrl.TabIndex = 7;
            this.label_TargetUrl.Text = "默认访问URL：";
            // 
            // btn_PreSuf
            // 
            this.btn_PreSuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_PreSuf.BackColor = System.Drawing.Color.Transparent;
            this.btn_PreSuf.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_PreSuf.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_PreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PreSuf.FlatAppearance.BorderSize = 0;
            this.btn_PreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreSuf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_PreSuf.Location = new System.Drawing.Point(680, 87);
            this.btn_PreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PreSuf.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_PreSuf.Name = "btn_PreSuf";
            this.btn_PreSuf.Size = new System.Drawing.Size(75, 23);
            this.btn_PreSuf.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_PreSuf.TabIndex = 25;
            this.btn_PreSuf.Text = "前后缀添加";
            this.btn_PreSuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_PreSuf.UseVisualStyleBackColor = false;
            this.btn_PreSuf.Click += new System.EventHandler(this.btn_PreSuf_Click);
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Location = new System.Drawing.Point(110, 5);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(53, 12);
            this.label_status.TabIndex = 6;
            this.label_status.Text = "计划状态";
            // 
            // button_Replace
            // 
            this.button_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Replace.BackColor = System.Drawing.Color.Transparent;
            this.button_Replace.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.button_Replace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Replace.FlatAppearance.BorderSize = 0;
            this.button_Replace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Replace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_Replace.Location = new System.Drawing.Point(586, 87);
            this.button_Replace.Margin = new System.Windows.Forms.Padding(0);
            this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(75, 23);
            this.button_Replace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Replace.TabIndex = 25;
            this.button_Replace.Text = "文字替换";
            this.button_Replace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Replace.UseVisualStyleBackColor = false;
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // label_KeywordBid
            // 
            this.label_KeywordBid.AutoSize = true;
            this.label_KeywordBid.Location = new System.Drawing.Point(64, 120);
            this.label_KeywordBid.Name = "label_KeywordBid";
            this.label_KeywordBid.Size = new System.Drawing.Size(41, 12);
            this.label_KeywordBid.TabIndex = 3;
            this.label_KeywordBid.Text = "出价：";
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label_jiange.Location = new System.Drawing.Point(565, 30);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(1, 103);
            this.label_jiange.TabIndex = 24;
            // 
            // label_KeywordQuality
            // 
            this.label_KeywordQuality.AutoSize = true;
            this.label_KeywordQuality.Location = new System.Drawing.Point(210, 5);
            this.label_KeywordQuality.Name = "label_KeywordQuality";
            this.label_KeywordQuality.Size = new System.Drawing.Size(89, 12);
            this.label_KeywordQuality.TabIndex = 3;
            this.label_KeywordQuality.Text = "计算机质量度：";
            this.label_KeywordQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBox_destinationUrl
            // 
            this.textBox_destinationUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_destinationUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_destinationUrl.DefaultValue = null;
            this.textBox_destinationUrl.Format = "";
            this.textBox_destinationUrl.FormatOut = null;
            this.textBox_destinationUrl.Location = new System.Drawing.Point(110, 56);
            this.textBox_destinationUrl.Name = "textBox_destinationUrl";
            this.textBox_destinationUrl.Size = new System.Drawing.Size(390, 21);
            this.textBox_destinationUrl.TabIndex = 18;
            this.textBox_destinationUrl.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.Url;
            this.textBox_destinationUrl.TextChanged += new System.EventHandler(this.textBox_destinationUrl_TextChanged);
            this.textBox_destinationUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_destinationUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_destinationUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // comboBox_matchType
            // 
            this.comboBox_matchType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_matchType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_matchType.DropDownHeight = 20;
            this.comboBox_matchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_matchType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_matchType.ForeColor = System.Drawing.Color.Black;
            this.comboBox_matchType.FormattingEnabled = true;
            this.comboBox_matchType.IntegralHeight = false;
            this.comboBox_matchType.ItemHeight = 16;
            this.comboBox_matchType.Location = new System.Drawing.Point(657, 60);
            this.comboBox_matchType.Name = "comboBox_matchType";
            this.comboBox_matchType.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("comboBox_matchType.Separators")));
            this.comboBox_matchType.Size = new System.Drawing.Size(120, 22);
            this.comboBox_matchType.TabIndex = 16;
            this.comboBox_matchType.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // textBox_cpc
            // 
            this.textBox_cpc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_cpc.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_cpc.DefaultValue = null;
            this.textBox_cpc.Format = "";
            this.textBox_cpc.FormatOut = null;
            this.textBox_cpc.Location = new System.Drawing.Point(110, 28);
            this.textBox_cpc.MaxLength = 1024;
            this.textBox_cpc.Name = "textBox_cpc";
            this.textBox_cpc.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox_cpc.Size = new System.Drawing.Size(390, 21);
            this.textBox_cpc.TabIndex = 11;
            this.textBox_cpc.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_cpc.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_cpc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_cpc_KeyPress);
            this.textBox_cpc.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // comboBox_pause
            // 
            this.comboBox_pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_pause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_pause.DropDownHeight = 20;
            this.comboBox_pause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_pause.ForeColor = System.Drawing.Color.Black;
            this.comboBox_pause.FormattingEnabled = true;
            this.comboBox_pause.IntegralHeight = false;
            this.comboBox_pause.ItemHeight = 16;
            this.comboBox_pause.Location = new System.Drawing.Point(657, 30);
            this.comboBox_pause.Name = "comboBox_pause";
            this.comboBox_pause.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("comboBox_pause.Separators")));
            this.comboBox_pause.Size = new System.Drawing.Size(120, 22);
            this.comboBox_pause.TabIndex = 17;
            this.comboBox_pause.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // textBox_price
            // 
            this.textBox_price.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_price.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_price.DefaultValue = null;
            this.textBox_price.Format = "";
            this.textBox_price.FormatOut = null;
            this.textBox_price.Location = new System.Drawing.Point(110, 116);
            this.textBox_price.Name = "textBox_price";
            this.textBox_price.Size = new System.Drawing.Size(306, 21);
            this.textBox_price.TabIndex = 12;
            this.textBox_price.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox_price.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.textBox_price.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // label_Start_Pause
            // 
            this.label_Start_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Start_Pause.AutoSize = true;
            this.label_Start_Pause.Location = new System.Drawing.Point(581, 37);
            this.label_Start_Pause.Name = "label_Start_Pause";
            this.label_Start_Pause.Size = new System.Drawing.Size(71, 12);
            this.label_Start_Pause.TabIndex = 15;
            this.label_Start_Pause.Text = "启用/暂停：";
            this.label_Start_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // contextMenuKeyword
            // 
            this.contextMenuKeyword.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Add,
            this.TSMI_Del,
            this.TSMI_Recover,
            this.TSMI_Cut,
            this.TSMI_Copy,
            this.TSMI_Paste,
            this.TSMI_All,
            this.TSMI_SearchReport,
            this.TSMI_TraceUrl,
            this.TSMI_ExportALL});
            this.contextMenuKeyword.Name = "contextMenuKeyword";
            this.contextMenuKeyword.Size = new System.Drawing.Size(149, 224);
            // 
            // TSMI_Add
            // 
            this.TSMI_Add.Name = "TSMI_Add";
            this.TSMI_Add.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Add.Text = "添加关键词";
            this.TSMI_Add.Click += new System.EventHandler(this.TSMI_Add_Click);
            // 
            // TSMI_Del
            // 
            this.TSMI_Del.Name = "TSMI_Del";
            this.TSMI_Del.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Del.Text = "删除关键词";
            this.TSMI_Del.Click += new System.EventHandler(this.TSMI_Del_Click);
            // 
            // TSMI_Recover
            // 
            this.TSMI_Recover.Name = "TSMI_Recover";
            this.TSMI_Recover.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Recover.Text = "还原关键词";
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
            // TSMI_SearchReport
            // 
            this.TSMI_SearchReport.Name = "TSMI_SearchReport";
            this.TSMI_SearchReport.Size = new System.Drawing.Size(148, 22);
            this.TSMI_SearchReport.Text = "搜索词报告";
            this.TSMI_SearchReport.Click += new System.EventHandler(this.TSMI_SearchReport_Click);
            // 
            // TSMI_TraceUrl
            // 
            this.TSMI_TraceUrl.Name = "TSMI_TraceUrl";
            this.TSMI_TraceUrl.Size = new System.Drawing.Size(148, 22);
            this.TSMI_TraceUrl.Text = "追踪URL设置";
            this.TSMI_TraceUrl.Click += new System.EventHandler(this.TSMI_TraceUrl_Click);
            // 
            // TSMI_ExportALL
            // 
            this.TSMI_ExportALL.Name = "TSMI_ExportALL";
            this.TSMI_ExportALL.Size = new System.Drawing.Size(148, 22);
            this.TSMI_ExportALL.Text = "导出所选数据";
            this.TSMI_ExportALL.Click += new System.EventHandler(this.TSMI_ExportALL_Click);
            // 
            // panel_content
            // 
            this.panel_content.Controls.Add(this.myDGV_keywords);
            this.panel_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_content.Location = new System.Drawing.Point(0, 25);
            this.panel_content.Name = "panel_content";
            this.panel_content.Size = new System.Drawing.Size(787, 317);
            this.panel_content.TabIndex = 8;
            // 
            // myDGV_keywords
            // 
            this.myDGV_keywords.AllowUserToAddRows = false;
            this.myDGV_keywords.AllowUserToDeleteRows = false;
            this.myDGV_keywords.AllowUserToOrderColumns = true;
            this.myDGV_keywords.AllowUserToResizeRows = false;
            this.myDGV_keywords.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_keywords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_keywords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_Label,
            this.C_PID,
            this.C_GID,
            this.C_CpcId,
            this.C_Img,
            this.C_LocalState,
            this.C_Cpc,
            this.C_CpcLength,
            this.C_Status,
            this.C_IsShow,
            this.C_Pause,
            this.C_Color,
            this.C_Price,
            this.C_CpcQuality,
            this.C_CpcMobileQuality,
            this.C_MatchType,
            this.C_destinationUrl,
            this.C_MobileVisitUrl,
            this.C_GroupName,
            this.C_GroupStatus,
            this.C_PlanName,
            this.C_RCost,
            this.C_RCpc,
            this.C_RClick,
            this.C_RImpression,
            this.C_RCtr,
            this.C_RAvgRank,
            this.C_RTs,
            this.C_IsGroupPrice,
            this.C_MaxPrice,
            this.C_ClickValue});
            this.myDGV_keywords.ContextMenuStrip = this.contextMenuKeyword;
            dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle59.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle59.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle59.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle59.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle59.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle59.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_keywords.DefaultCellStyle = dataGridViewCellStyle59;
            this.myDGV_keywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_keywords.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_keywords.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGV_keywords.Location = new System.Drawing.Point(0, 0);
            this.myDGV_keywords.Name = "myDGV_keywords";
            this.myDGV_keywords.RowHeadersVisible = false;
            this.myDGV_keywords.RowTemplate.Height = 23;
            this.myDGV_keywords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_keywords.ShowEditingIcon = false;
            this.myDGV_keywords.Size = new System.Drawing.Size(787, 317);
            this.myDGV_keywords.TabIndex = 7;
            this.myDGV_keywords.VirtualMode = true;
            this.myDGV_keywords.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_keywords_FilterClicked);
            this.myDGV_keywords.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_keywords_CellFormatting);
            this.myDGV_keywords.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_keywords_CellMouseClick);
            this.myDGV_keywords.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_keywords_CellMouseDoubleClick);
            this.myDGV_keywords.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_keywords_CellMouseDown);
            this.myDGV_keywords.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_keywords_CellValueNeeded);
            this.myDGV_keywords.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_keywords_ColumnHeaderMouseClick);
            this.myDGV_keywords.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myDGV_keywords_DataError);
            this.myDGV_keywords.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_keywords_EditingControlShowing);
            this.myDGV_keywords.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_keywords_Scroll);
            this.myDGV_keywords.SelectionChanged += new System.EventHandler(this.myDGV_keywords_SelectionChanged);
            this.myDGV_keywords.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_Paint);
            this.myDGV_keywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myDGV_keywords_KeyDown);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Keyworduuid";
            this.C_ID.Frozen = true;
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ID.Visible = false;
            // 
            // C_Label
            // 
            this.C_Label.DataPropertyName = "LabelValue";
            this.C_Label.Frozen = true;
            this.C_Label.HeaderText = "Label";
            this.C_Label.Name = "C_Label";
            this.C_Label.ReadOnly = true;
            this.C_Label.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Label.Visible = false;
            // 
            // C_PID
            // 
            this.C_PID.DataPropertyName = "Planuuid";
            this.C_PID.Frozen = true;
            this.C_PID.HeaderText = "PID";
            this.C_PID.Name = "C_PID";
            this.C_PID.ReadOnly = true;
            this.C_PID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PID.Visible = false;
            // 
            // C_GID
            // 
            this.C_GID.DataPropertyName = "Groupuuid";
            this.C_GID.Frozen = true;
            this.C_GID.HeaderText = "GID";
            this.C_GID.Name = "C_GID";
            this.C_GID.ReadOnly = true;
            this.C_GID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GID.Visible = false;
            // 
            // C_CpcId
            // 
            this.C_CpcId.DataPropertyName = "CpcId";
            this.C_CpcId.Frozen = true;
            this.C_CpcId.HeaderText = "CpcId";
            this.C_CpcId.Name = "C_CpcId";
            this.C_CpcId.ReadOnly = true;
            this.C_CpcId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcId.Visible = false;
            // 
            // C_Img
            // 
            this.C_Img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_Img.DataPropertyName = "Tag";
            this.C_Img.Frozen = true;
            this.C_Img.HeaderText = "";
            this.C_Img.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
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
            this.C_LocalState.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.C_LocalState.Name = "C_LocalState";
            this.C_LocalState.ReadOnly = true;
            this.C_LocalState.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_LocalState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_LocalState.Width = 26;
            // 
            // C_Cpc
            // 
            this.C_Cpc.DataPropertyName = "Cpc";
            this.C_Cpc.Frozen = true;
            this.C_Cpc.HeaderText = "关键词名称";
            this.C_Cpc.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Cpc.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Cpc.Name = "C_Cpc";
            this.C_Cpc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Cpc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Cpc.Width = 130;
            // 
            // C_CpcLength
            // 
            this.C_CpcLength.DataPropertyName = "CpcLength";
            this.C_CpcLength.HeaderText = "关键词长度";
            this.C_CpcLength.Image = null;
            this.C_CpcLength.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_CpcLength.Name = "C_CpcLength";
            this.C_CpcLength.ReadOnly = true;
            this.C_CpcLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "关键词状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_IsShow
            // 
            this.C_IsShow.DataPropertyName = "IsShow";
            this.C_IsShow.HeaderText = "能否展现";
            this.C_IsShow.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_IsShow.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_IsShow.Name = "C_IsShow";
            this.C_IsShow.ReadOnly = true;
            this.C_IsShow.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_IsShow.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_IsShow.Width = 80;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.Width = 85;
            // 
            // C_Color
            // 
            this.C_Color.DataPropertyName = "Color";
            this.C_Color.HeaderText = "标记";
            this.C_Color.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Color.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Color.Name = "C_Color";
            this.C_Color.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Color.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_Price
            // 
            this.C_Price.DataPropertyName = "Price";
            this.C_Price.HeaderText = "出价";
            this.C_Price.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Price.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Price.Name = "C_Price";
            this.C_Price.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Price.Width = 80;
            // 
            // C_CpcQuality
            // 
            this.C_CpcQuality.DataPropertyName = "CpcQuality";
            dataGridViewCellStyle600.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle600.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle4.NullValue")));
            this.C_CpcQuality.DefaultCellStyle = dataGridViewCellStyle600;
            this.C_CpcQuality.HeaderText = "计算机质量度";
            this.C_CpcQuality.Name = "C_CpcQuality";
            this.C_CpcQuality.ReadOnly = true;
            this.C_CpcQuality.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_CpcQuality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcQuality.Width = 105;
            // 
            // C_CpcMobileQuality
            // 
            this.C_CpcMobileQuality.DataPropertyName = "CpcMobileQuality";
            dataGridViewCellStyle601.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle601.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle5.NullValue")));
            this.C_CpcMobileQuality.DefaultCellStyle = dataGridViewCellStyle601;
            this.C_CpcMobileQuality.HeaderText = "移动质量度";
            this.C_CpcMobileQuality.Name = "C_CpcMobileQuality";
            this.C_CpcMobileQuality.ReadOnly = true;
            this.C_CpcMobileQuality.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_CpcMobileQuality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcMobileQuality.Width = 95;
            // 
            // C_MatchType
            // 
            this.C_MatchType.DataPropertyName = "MatchType";
            this.C_MatchType.HeaderText = "匹配方式";
            this.C_MatchType.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MatchType.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MatchType.Name = "C_MatchType";
            this.C_MatchType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MatchType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MatchType.Width = 120;
            // 
            // C_destinationUrl
            // 
            this.C_destinationUrl.DataPropertyName = "VisitUrl";
            this.C_destinationUrl.HeaderText = "默认访问URL";
            this.C_destinationUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_destinationUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_destinationUrl.Name = "C_destinationUrl";
            this.C_destinationUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_destinationUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_destinationUrl.Width = 150;
            // 
            // C_MobileVisitUrl
            // 
            this.C_MobileVisitUrl.DataPropertyName = "MobileVisitUrl";
            this.C_MobileVisitUrl.HeaderText = "移动访问url";
            this.C_MobileVisitUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MobileVisitUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MobileVisitUrl.Name = "C_MobileVisitUrl";
            this.C_MobileVisitUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MobileVisitUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MobileVisitUrl.Width = 150;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            this.C_GroupName.HeaderText = "推广组名称";
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.ReadOnly = true;
            this.C_GroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.Width = 120;
            // 
            // C_GroupStatus
            // 
            this.C_GroupStatus.DataPropertyName = "GStatus";
            this.C_GroupStatus.HeaderText = "推广组状态";
            this.C_GroupStatus.Name = "C_GroupStatus";
            this.C_GroupStatus.ReadOnly = true;
            this.C_GroupStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupStatus.Width = 90;
            // 
            // C_PlanName
            // 
            this.C_PlanName.DataPropertyName = "CpcPlanName";
            this.C_PlanName.HeaderText = "推广计划名称";
            this.C_PlanName.Name = "C_PlanName";
            this.C_PlanName.ReadOnly = true;
            this.C_PlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PlanName.Width = 120;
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
            this.C_RAvgRank.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_RAvgRank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_RAvgRank.Visible = false;
            // 
            // C_RTs
            // 
            this.C_RTs.DataPropertyName = "RTs";
            this.C_RTs.HeaderText = "转化次数";
            this.C_RTs.Name = "C_RTs";
            this.C_RTs.ReadOnly = true;
            this.C_RTs.Visible = false;
            // 
            // C_IsGroupPrice
            // 
            this.C_IsGroupPrice.DataPropertyName = "IsGroupPrice";
            this.C_IsGroupPrice.HeaderText = "组出价";
            this.C_IsGroupPrice.Name = "C_IsGroupPrice";
            this.C_IsGroupPrice.ReadOnly = true;
            this.C_IsGroupPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_IsGroupPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_IsGroupPrice.Visible = false;
            // 
            // C_MaxPrice
            // 
            this.C_MaxPrice.DataPropertyName = "MaxPrice";
            this.C_MaxPrice.HeaderText = "MaxPrice";
            this.C_MaxPrice.Name = "C_MaxPrice";
            this.C_MaxPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MaxPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MaxPrice.Visible = false;
            // 
            // C_ClickValue
            // 
            this.C_ClickValue.DataPropertyName = "ClickValue";
            this.C_ClickValue.HeaderText = "转化";
            this.C_ClickValue.Name = "C_ClickValue";
            this.C_ClickValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel_bottom.Controls.Add(this.bottomCollapsed1);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 342);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(787, 9);
            this.panel_bottom.TabIndex = 9;
            this.panel_bottom.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.bottomCollapsed1.Location = new System.Drawing.Point(344, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.down;
            this.bottomCollapsed1.TabIndex = 19;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "KeyID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Label";
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "Label";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "cpcId";
            this.dataGridViewTextBoxColumn3.Frozen = true;
            this.dataGridViewTextBoxColumn3.HeaderText = "关键词ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "cpcGrpId";
            this.dataGridViewTextBoxColumn4.HeaderText = "广告组ID";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "cpc";
            this.dataGridViewTextBoxColumn5.Frozen = true;
            this.dataGridViewTextBoxColumn5.HeaderText = "关键词";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "StatusToString";
            this.dataGridViewTextBoxColumn6.Frozen = true;
            this.dataGridViewTextBoxColumn6.HeaderText = "状态";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn2.Width = 26;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "PauseToString";
            this.dataGridViewTextBoxColumn7.Frozen = true;
            this.dataGridViewTextBoxColumn7.HeaderText = "是否暂停";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "price";
            this.dataGridViewTextBoxColumn8.Frozen = true;
            this.dataGridViewTextBoxColumn8.HeaderText = "关键词出价";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewDropDownColumn1
            // 
            this.dataGridViewDropDownColumn1.DataPropertyName = "PauseStr";
            this.dataGridViewDropDownColumn1.HeaderText = "是否暂停";
            this.dataGridViewDropDownColumn1.Name = "dataGridViewDropDownColumn1";
            this.dataGridViewDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "CpcQuality";
            this.dataGridViewTextBoxColumn9.Frozen = true;
            this.dataGridViewTextBoxColumn9.HeaderText = "质量度";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "matchTypeToString";
            this.dataGridViewTextBoxColumn10.Frozen = true;
            this.dataGridViewTextBoxColumn10.HeaderText = "匹配方式";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            // 
            // dataGridViewDropDownColumn2
            // 
            this.dataGridViewDropDownColumn2.DataPropertyName = "MatchTypeToString";
            this.dataGridViewDropDownColumn2.HeaderText = "匹配方式";
            this.dataGridViewDropDownColumn2.Name = "dataGridViewDropDownColumn2";
            this.dataGridViewDropDownColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDropDownColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "destinationUrl";
            this.dataGridViewTextBoxColumn11.Frozen = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "目标URL";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "GroupName";
            this.dataGridViewTextBoxColumn12.Frozen = true;
            this.dataGridViewTextBoxColumn12.HeaderText = "推广组";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "GroupStatus";
            this.dataGridViewTextBoxColumn13.Frozen = true;
            this.dataGridViewTextBoxColumn13.HeaderText = "推广组状态";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "PID";
            this.dataGridViewTextBoxColumn14.HeaderText = "PID";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Visible = false;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "GID";
            this.dataGridViewTextBoxColumn15.HeaderText = "GID";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            this.dataGridViewTextBoxColumn15.Visible = false;
            // 
            // dataGridViewTextBoxColumn16
            // 
            this.dataGridViewTextBoxColumn16.DataPropertyName = "RClick";
            this.dataGridViewTextBoxColumn16.HeaderText = "点击数";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Visible = false;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.DataPropertyName = "RImpression";
            this.dataGridViewTextBoxColumn17.HeaderText = "展示数";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Visible = false;
            // 
            // dataGridViewTextBoxColumn18
            // 
            this.dataGridViewTextBoxColumn18.DataPropertyName = "RCtr";
            this.dataGridViewTextBoxColumn18.HeaderText = "点击率";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Visible = false;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn1.Frozen = true;
            this.dataGridViewCheckBoxColumn1.HeaderText = "";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewCheckBoxColumn1.Width = 26;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "LabelImg";
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.gridview_down;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.dataGridViewImageColumn1.Width = 26;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn3.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn3.HeaderText = "";
            this.dataGridViewImageColumn3.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn3.Width = 26;
            // 
            // myDataGridViewTextAndImageColumn1
            // 
            this.myDataGridViewTextAndImageColumn1.DataPropertyName = "IsShow";
            this.myDataGridViewTextAndImageColumn1.HeaderText = "能否展现";
            this.myDataGridViewTextAndImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
            this.myDataGridViewTextAndImageColumn1.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
            // MyKeyWord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_content);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MyKeyWord";
            this.Size = new System.Drawing.Size(787, 503);
            this.Load += new System.EventHandler(this.MyKeyWord_Load);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCpcQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCpcMBQuality)).EndInit();
            this.contextMenuKeyword.ResumeLayout(false);
            this.panel_content.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_keywords)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
