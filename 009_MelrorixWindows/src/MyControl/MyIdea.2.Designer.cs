using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl
{
    partial class MyIdea
    {
        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyIdea));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_top = new System.Windows.Forms.Panel();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.btn_Export = new Melrorix.MyControl.MyButtonWithMenu();
            this.button_restore = new Melrorix.MyControl.MyButton();
            this.button_adds = new Melrorix.MyControl.MyButton();
            this.btDeleteShadow = new Melrorix.MyControl.MyButton();
            this.button_delete = new Melrorix.MyControl.MyButton();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.contextMenuIdea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_Add = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Del = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Recover = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Cut = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Copy = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Paste = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_Paste_To = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_All = new Melrorix.MyControl.MyToolStripMenuItem();
            this.TSMI_ExportALL = new Melrorix.MyControl.MyToolStripMenuItem();
            this.tsm_exportShadow = new Melrorix.MyControl.MyToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_idea = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_IdeaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Title = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Description1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Description2 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_VisitUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ShowUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_MobileVisitUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_MobileShowUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Preference = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_Color = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ShadowIdea = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_GroupStatus = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_PlanName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCost = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCpc = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RClick = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RImpression = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_RCtr = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_Quality = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ClickValue = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.lb_DefaultVisitUrlRedirect = new System.Windows.Forms.Label();
            this.lb_DefaultShowUrlRedirect = new System.Windows.Forms.Label();
            this.lbl_colorTag = new System.Windows.Forms.Label();
            this.label_Color = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbQuality = new System.Windows.Forms.Label();
            this.cbPreference = new Melrorix.MyControl.MyComboBox();
            this.lbPreference = new System.Windows.Forms.Label();
            this.lbMobileShowURLWordCount = new System.Windows.Forms.Label();
            this.lbShowURLWordCount = new System.Windows.Forms.Label();
            this.lbMobileVisitURLWordCount = new System.Windows.Forms.Label();
            this.lbVisitURLWordCount = new System.Windows.Forms.Label();
            this.lbIdeaDes2WordCount = new System.Windows.Forms.Label();
            this.lbIdeaDes1WordCount = new System.Windows.Forms.Label();
            this.btDes2Wildcard = new Melrorix.MyControl.MyButton();
            this.btDes1Wildcard = new Melrorix.MyControl.MyButton();
            this.lbTitleWordCount = new System.Windows.Forms.Label();
            this.btTitleWildcard = new Melrorix.MyControl.MyButton();
            this.lbMobileVisitUrl = new System.Windows.Forms.Label();
            this.label_MovisitShowUrl = new System.Windows.Forms.Label();
            this.tbMobileShowUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbMobileVisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbIdeaStatus = new System.Windows.Forms.Label();
            this.webBrowser_ideaview = new System.Windows.Forms.WebBrowser();
            this.lbTitle = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.linkLabel_mobile = new System.Windows.Forms.LinkLabel();
            this.linkLabel_idea2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_idea3 = new System.Windows.Forms.LinkLabel();
            this.linkLabel_idea1 = new System.Windows.Forms.LinkLabel();
            this.lbDes1 = new System.Windows.Forms.Label();
            this.btn_Url = new Melrorix.MyControl.MyButton();
            this.lbStatus = new System.Windows.Forms.Label();
            this.btn_PreSuf = new Melrorix.MyControl.MyButton();
            this.lbDes2 = new System.Windows.Forms.Label();
            this.button_Replace = new Melrorix.MyControl.MyButton();
            this.lbVisitUrl = new System.Windows.Forms.Label();
            this.label_jiange = new System.Windows.Forms.Label();
            this.label_ShowURL = new System.Windows.Forms.Label();
            this.tbShowUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_ideaview = new System.Windows.Forms.Label();
            this.tbVisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbTitle = new Melrorix.MyControl.MyTextBox(this.components);
            this.comboBox_pause = new Melrorix.MyControl.MyComboBox();
            this.tbDes1 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label_Start_Stop = new System.Windows.Forms.Label();
            this.tbDes2 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lb_MobileVisitUrlRedirect = new System.Windows.Forms.Label();
            this.lb_MobileShowUrlRedirect = new System.Windows.Forms.Label();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageColumn3 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.myDataGridViewTextAndImageColumn1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn2 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn3 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn4 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn5 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn6 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn7 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn8 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewImageDropDownColumn1 = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.myDataGridViewTextAndImageColumn9 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.tabSearchListControl1 = new TabSearchListControl();
            this.groupBox_top.SuspendLayout();
            this.contextMenuIdea.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_idea)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_top
            // 
            this.groupBox_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.groupBox_top.Controls.Add(this.lbCount);
            this.groupBox_top.Controls.Add(this.myButton1);
            this.groupBox_top.Controls.Add(this.btn_Export);
            this.groupBox_top.Controls.Add(this.button_restore);
            this.groupBox_top.Controls.Add(this.button_adds);
            this.groupBox_top.Controls.Add(this.btDeleteShadow);
            this.groupBox_top.Controls.Add(this.button_delete);
            this.groupBox_top.Controls.Add(this.button_add);
            this.groupBox_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_top.Location = new System.Drawing.Point(0, 0);
            this.groupBox_top.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_top.Name = "groupBox_top";
            this.groupBox_top.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_top.Size = new System.Drawing.Size(787, 25);
            this.groupBox_top.TabIndex = 2;
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbCount.Location = new System.Drawing.Point(656, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(101, 25);
            this.lbCount.TabIndex = 11;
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
            this.myButton1.TabIndex = 10;
            this.myButton1.TabStop = false;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // btn_Export
            // 
            this.btn_Export.AutoSize = true;
            this.btn_Export.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btn_Export.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btn_Export.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Export.Dock = System.Windows.Forms.DockStyle.Left;
            this.btn_Export.FlatAppearance.BorderSize = 0;
            this.btn_Export.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Export.Image = global::Melrorix.Windows.Properties.Resources.Export;
            this.btn_Export.Location = new System.Drawing.Point(563, 0);
            this.btn_Export.MenuNames.Add(((Melrorix.MyControl.ButtonMenuItem)(resources.GetObject("btn_Export.MenuNames"))));
            this.btn_Export.MenuNames.Add(((Melrorix.MyControl.ButtonMenuItem)(resources.GetObject("btn_Export.MenuNames1"))));
            this.btn_Export.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new System.Drawing.Size(110, 25);
            this.btn_Export.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Export.TabIndex = 5;
            this.btn_Export.Text = " 导出数据";
            this.btn_Export.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_Export.UseVisualStyleBackColor = true;
            this.btn_Export.MenuClicked += new System.EventHandler<Melrorix.MyControl.MenuClickedEventArgs>(this.btn_Export_MenuClicked);
            this.btn_Export.Click += new System.EventHandler(this.TSMI_ExportALL_Click);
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
            this.button_restore.Location = new System.Drawing.Point(489, 0);
            this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_restore.Name = "button_restore";
            this.button_restore.Padding = new System.Windows.Forms.Padding(3);
            this.button_restore.Size = new System.Drawing.Size(74, 25);
            this.button_restore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_restore.TabIndex = 9;
            this.button_restore.TabStop = false;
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
            this.button_adds.Location = new System.Drawing.Point(323, 0);
            this.button_adds.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_adds.Name = "button_adds";
            this.button_adds.Padding = new System.Windows.Forms.Padding(3);
            this.button_adds.Size = new System.Drawing.Size(166, 25);
            this.button_adds.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_adds.TabIndex = 7;
            this.button_adds.TabStop = false;
            this.button_adds.Text = " 批量添加/更新";
            this.button_adds.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_adds.UseVisualStyleBackColor = true;
            this.button_adds.Click += new System.EventHandler(this.button_adds_Click);
            // 
            // btDeleteShadow
            // 
            this.btDeleteShadow.AutoSize = true;
            this.btDeleteShadow.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDeleteShadow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btDeleteShadow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDeleteShadow.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDeleteShadow.FlatAppearance.BorderSize = 0;
            this.btDeleteShadow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDeleteShadow.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDeleteShadow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btDeleteShadow.Location = new System.Drawing.Point(174, 0);
            this.btDeleteShadow.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDeleteShadow.Name = "btDeleteShadow";
            this.btDeleteShadow.Size = new System.Drawing.Size(149, 25);
            this.btDeleteShadow.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDeleteShadow.TabIndex = 12;
            this.btDeleteShadow.TabStop = false;
            this.btDeleteShadow.Text = " 删除影子创意";
            this.btDeleteShadow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDeleteShadow.UseVisualStyleBackColor = true;
            this.btDeleteShadow.Click += new System.EventHandler(this.btDeleteShadow_Click);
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
            this.button_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_delete.Location = new System.Drawing.Point(97, 0);
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(77, 25);
            this.button_delete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_delete.TabIndex = 8;
            this.button_delete.TabStop = false;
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
            this.button_add.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.button_add.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_add.Location = new System.Drawing.Point(20, 0);
            this.button_add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(77, 25);
            this.button_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_add.TabIndex = 6;
            this.button_add.TabStop = false;
            this.button_add.Text = " 添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // contextMenuIdea
            // 
            this.contextMenuIdea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMI_Add,
            this.TSMI_Del,
            this.TSMI_Recover,
            this.TSMI_Cut,
            this.TSMI_Copy,
            this.TSMI_Paste,
            this.TSMI_Paste_To,
            this.TSMI_All,
            this.TSMI_ExportALL,
            this.tsm_exportShadow});
            this.contextMenuIdea.Name = "contextMenuIdea";
            this.contextMenuIdea.Size = new System.Drawing.Size(149, 224);
            // 
            // TSMI_Add
            // 
            this.TSMI_Add.Name = "TSMI_Add";
            this.TSMI_Add.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Add.Text = "添加创意";
            this.TSMI_Add.Click += new System.EventHandler(this.TSMI_Add_Click);
            // 
            // TSMI_Del
            // 
            this.TSMI_Del.Name = "TSMI_Del";
            this.TSMI_Del.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Del.Text = "删除创意";
            this.TSMI_Del.Click += new System.EventHandler(this.TSMI_Del_Click);
            // 
            // TSMI_Recover
            // 
            this.TSMI_Recover.Name = "TSMI_Recover";
            this.TSMI_Recover.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Recover.Text = "还原创意";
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
            // TSMI_Paste_To
            // 
            this.TSMI_Paste_To.Name = "TSMI_Paste_To";
            this.TSMI_Paste_To.Size = new System.Drawing.Size(148, 22);
            this.TSMI_Paste_To.Text = "粘贴到";
            this.TSMI_Paste_To.Click += new System.EventHandler(this.TSMI_Paste_To_Click);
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
            // tsm_exportShadow
            // 
            this.tsm_exportShadow.Name = "tsm_exportShadow";
            this.tsm_exportShadow.Size = new System.Drawing.Size(148, 22);
            this.tsm_exportShadow.Text = "导出影子创意";
            this.tsm_exportShadow.Click += new System.EventHandler(this.tsm_ImportShadowIdea);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_idea);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 209);
            this.panel1.TabIndex = 6;
            // 
            // myDGV_idea
            // 
            this.myDGV_idea.AllowUserToAddRows = false;
            this.myDGV_idea.AllowUserToDeleteRows = false;
            this.myDGV_idea.AllowUserToOrderColumns = true;
            this.myDGV_idea.AllowUserToResizeRows = false;
            this.myDGV_idea.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_idea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_idea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_PID,
            this.C_GID,
            this.C_IdeaID,
            this.C_Img,
            this.C_LocalState,
            this.C_Title,
            this.C_Description1,
            this.C_Description2,
            this.C_VisitUrl,
            this.C_ShowUrl,
            this.C_MobileVisitUrl,
            this.C_MobileShowUrl,
            this.C_Preference,
            this.C_Status,
            this.C_Pause,
            this.C_Color,
            this.C_ShadowIdea,
            this.C_GroupName,
            this.C_GroupStatus,
            this.C_PlanName,
            this.C_RCost,
            this.C_RCpc,
            this.C_RClick,
            this.C_RImpression,
            this.C_RCtr,
            this.C_Quality,
            this.C_ClickValue});
            this.myDGV_idea.ContextMenuStrip = this.contextMenuIdea;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_idea.DefaultCellStyle = dataGridViewCellStyle2;
            this.myDGV_idea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_idea.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_idea.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGV_idea.Location = new System.Drawing.Point(0, 0);
            this.myDGV_idea.Name = "myDGV_idea";
            this.myDGV_idea.RowHeadersVisible = false;
            this.myDGV_idea.RowTemplate.Height = 23;
            this.myDGV_idea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_idea.ShowEditingIcon = false;
            this.myDGV_idea.Size = new System.Drawing.Size(787, 209);
            this.myDGV_idea.TabIndex = 5;
            this.myDGV_idea.TabStop = false;
            this.myDGV_idea.VirtualMode = true;
            this.myDGV_idea.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_idea_FilterClicked);
            this.myDGV_idea.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_idea_CellFormatting);
            this.myDGV_idea.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_idea_CellMouseClick);
            this.myDGV_idea.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_idea_CellMouseDoubleClick);
            this.myDGV_idea.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_idea_CellMouseDown);
            this.myDGV_idea.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_idea_CellValueNeeded);
            this.myDGV_idea.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_idea_ColumnHeaderMouseClick);
            this.myDGV_idea.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myDGV_idea_DataError);
            this.myDGV_idea.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_idea_EditingControlShowing);
            this.myDGV_idea.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_idea_Scroll);
            this.myDGV_idea.SelectionChanged += new System.EventHandler(this.myDGV_idea_SelectionChanged);
            this.myDGV_idea.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_Paint);
            this.myDGV_idea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myDGV_idea_KeyDown);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Ideauuid";
            this.C_ID.Frozen = true;
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            // 
            // C_PID
            // 
            this.C_PID.DataPropertyName = "Planuuid";
            this.C_PID.Frozen = true;
            this.C_PID.HeaderText = "PID";
            this.C_PID.Name = "C_PID";
            this.C_PID.ReadOnly = true;
            this.C_PID.Visible = false;
            // 
            // C_GID
            // 
            this.C_GID.DataPropertyName = "Groupuuid";
            this.C_GID.Frozen = true;
            this.C_GID.HeaderText = "GID";
            this.C_GID.Name = "C_GID";
            this.C_GID.ReadOnly = true;
            this.C_GID.Visible = false;
            // 
            // C_IdeaID
            // 
            this.C_IdeaID.DataPropertyName = "IdeaID";
            this.C_IdeaID.Frozen = true;
            this.C_IdeaID.HeaderText = "IdeaID";
            this.C_IdeaID.Name = "C_IdeaID";
            this.C_IdeaID.ReadOnly = true;
            this.C_IdeaID.Visible = false;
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
            this.C_LocalState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_LocalState.Width = 26;
            // 
            // C_Title
            // 
            this.C_Title.DataPropertyName = "Title";
            this.C_Title.Frozen = true;
            this.C_Title.HeaderText = "创意标题";
            this.C_Title.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Title.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Title.Name = "C_Title";
            this.C_Title.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Title.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Title.Width = 150;
            // 
            // C_Description1
            // 
            this.C_Description1.DataPropertyName = "Description1";
            this.C_Description1.HeaderText = "创意描述1";
            this.C_Description1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Description1.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Description1.Name = "C_Description1";
            this.C_Description1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Description1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Description1.Width = 130;
            // 
            // C_Description2
            // 
            this.C_Description2.DataPropertyName = "Description2";
            this.C_Description2.HeaderText = "创意描述2";
            this.C_Description2.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Description2.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Description2.Name = "C_Description2";
            this.C_Description2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Description2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Description2.Width = 130;
            // 
            // C_VisitUrl
            // 
            this.C_VisitUrl.DataPropertyName = "VisitUrl";
            this.C_VisitUrl.HeaderText = "默认访问URL";
            this.C_VisitUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_VisitUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_VisitUrl.Name = "C_VisitUrl";
            this.C_VisitUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_VisitUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_VisitUrl.Width = 150;
            // 
            // C_ShowUrl
            // 
            this.C_ShowUrl.DataPropertyName = "ShowUrl";
            this.C_ShowUrl.HeaderText = "默认显示URL";
            this.C_ShowUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_ShowUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShowUrl.Name = "C_ShowUrl";
            this.C_ShowUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ShowUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ShowUrl.Width = 150;
            // 
            // C_MobileVisitUrl
            // 
            this.C_MobileVisitUrl.DataPropertyName = "MobileVisitUrl";
            this.C_MobileVisitUrl.HeaderText = "移动访问URL";
            this.C_MobileVisitUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MobileVisitUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MobileVisitUrl.Name = "C_MobileVisitUrl";
            this.C_MobileVisitUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MobileVisitUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MobileVisitUrl.Width = 150;
            // 
            // C_MobileShowUrl
            // 
            this.C_MobileShowUrl.DataPropertyName = "MobileShowUrl";
            this.C_MobileShowUrl.HeaderText = "移动显示URL";
            this.C_MobileShowUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MobileShowUrl.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MobileShowUrl.Name = "C_MobileShowUrl";
            this.C_MobileShowUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MobileShowUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MobileShowUrl.Width = 150;
            // 
            // C_Preference
            // 
            this.C_Preference.DataPropertyName = "Preference";
            this.C_Preference.HeaderText = "创意偏好";
            this.C_Preference.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Preference.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Preference.Name = "C_Preference";
            this.C_Preference.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Preference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Preference.Width = 85;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "创意状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Status.Width = 80;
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
            // C_ShadowIdea
            // 
            this.C_ShadowIdea.DataPropertyName = "ShIdeaStatus";
            this.C_ShadowIdea.HeaderText = "影子创意";
            this.C_ShadowIdea.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.C_ShadowIdea.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShadowIdea.Name = "C_ShadowIdea";
            this.C_ShadowIdea.ReadOnly = true;
            this.C_ShadowIdea.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ShadowIdea.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
            this.C_GroupStatus.Width = 95;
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
            // C_Quality
            // 
            this.C_Quality.DataPropertyName = "Quality";
            this.C_Quality.HeaderText = "创意质量";
            this.C_Quality.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Quality.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Quality.Name = "C_Quality";
            this.C_Quality.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Quality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Quality.Width = 150;
            // 
            // C_ClickValue
            // 
            this.C_ClickValue.DataPropertyName = "ClickValue";
            this.C_ClickValue.HeaderText = "转化";
            this.C_ClickValue.Name = "C_ClickValue";
            this.C_ClickValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.panel2.Controls.Add(this.bottomCollapsed1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 234);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 10);
            this.panel2.TabIndex = 7;
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.bottomCollapsed1.Location = new System.Drawing.Point(304, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Up;
            this.bottomCollapsed1.TabIndex = 0;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.lb_DefaultVisitUrlRedirect);
            this.panel_edit.Controls.Add(this.lb_DefaultShowUrlRedirect);
            this.panel_edit.Controls.Add(this.lbl_colorTag);
            this.panel_edit.Controls.Add(this.label_Color);
            this.panel_edit.Controls.Add(this.label1);
            this.panel_edit.Controls.Add(this.lbQuality);
            this.panel_edit.Controls.Add(this.cbPreference);
            this.panel_edit.Controls.Add(this.lbPreference);
            this.panel_edit.Controls.Add(this.lbMobileShowURLWordCount);
            this.panel_edit.Controls.Add(this.lbShowURLWordCount);
            this.panel_edit.Controls.Add(this.lbMobileVisitURLWordCount);
            this.panel_edit.Controls.Add(this.lbVisitURLWordCount);
            this.panel_edit.Controls.Add(this.lbIdeaDes2WordCount);
            this.panel_edit.Controls.Add(this.lbIdeaDes1WordCount);
            this.panel_edit.Controls.Add(this.btDes2Wildcard);
            this.panel_edit.Controls.Add(this.btDes1Wildcard);
            this.panel_edit.Controls.Add(this.lbTitleWordCount);
            this.panel_edit.Controls.Add(this.btTitleWildcard);
            this.panel_edit.Controls.Add(this.lbMobileVisitUrl);
            this.panel_edit.Controls.Add(this.label_MovisitShowUrl);
            this.panel_edit.Controls.Add(this.tbMobileShowUrl);
            this.panel_edit.Controls.Add(this.tbMobileVisitUrl);
            this.panel_edit.Controls.Add(this.lbIdeaStatus);
            this.panel_edit.Controls.Add(this.webBrowser_ideaview);
            this.panel_edit.Controls.Add(this.lbTitle);
            this.panel_edit.Controls.Add(this.panel3);
            this.panel_edit.Controls.Add(this.lbDes1);
            this.panel_edit.Controls.Add(this.btn_Url);
            this.panel_edit.Controls.Add(this.lbStatus);
            this.panel_edit.Controls.Add(this.btn_PreSuf);
            this.panel_edit.Controls.Add(this.lbDes2);
            this.panel_edit.Controls.Add(this.button_Replace);
            this.panel_edit.Controls.Add(this.lbVisitUrl);
            this.panel_edit.Controls.Add(this.label_jiange);
            this.panel_edit.Controls.Add(this.label_ShowURL);
            this.panel_edit.Controls.Add(this.tbShowUrl);
            this.panel_edit.Controls.Add(this.label_ideaview);
            this.panel_edit.Controls.Add(this.tbVisitUrl);
            this.panel_edit.Controls.Add(this.tbTitle);
            this.panel_edit.Controls.Add(this.comboBox_pause);
            this.panel_edit.Controls.Add(this.tbDes1);
            this.panel_edit.Controls.Add(this.label_Start_Stop);
            this.panel_edit.Controls.Add(this.tbDes2);
            this.panel_edit.Controls.Add(this.lb_MobileVisitUrlRedirect);
            this.panel_edit.Controls.Add(this.lb_MobileShowUrlRedirect);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, -2);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 261);
            this.panel_edit.TabIndex = 0;
            this.panel_edit.Resize += new System.EventHandler(this.panel_edit_Resize);
            // 
            // lb_DefaultVisitUrlRedirect
            // 
            this.lb_DefaultVisitUrlRedirect.Image = global::Melrorix.Windows.Properties.Resources.跳转_r;
            this.lb_DefaultVisitUrlRedirect.Location = new System.Drawing.Point(267, 109);
            this.lb_DefaultVisitUrlRedirect.Name = "lb_DefaultVisitUrlRedirect";
            this.lb_DefaultVisitUrlRedirect.Size = new System.Drawing.Size(14, 14);
            this.lb_DefaultVisitUrlRedirect.TabIndex = 55;
            this.lb_DefaultVisitUrlRedirect.Click += new System.EventHandler(this.lb_DefaultVisitUrlRedirect_Click);
            // 
            // lb_DefaultShowUrlRedirect
            // 
            this.lb_DefaultShowUrlRedirect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_DefaultShowUrlRedirect.Image = global::Melrorix.Windows.Properties.Resources.跳转_r;
            this.lb_DefaultShowUrlRedirect.Location = new System.Drawing.Point(542, 107);
            this.lb_DefaultShowUrlRedirect.Name = "lb_DefaultShowUrlRedirect";
            this.lb_DefaultShowUrlRedirect.Size = new System.Drawing.Size(14, 14);
            this.lb_DefaultShowUrlRedirect.TabIndex = 55;
            this.lb_DefaultShowUrlRedirect.Click += new System.EventHandler(this.lb_DefaultShowUrlRedirect_Click);
            // 
            // lbl_colorTag
            // 
            this.lbl_colorTag.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbl_colorTag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.lbl_colorTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.lbl_colorTag.Location = new System.Drawing.Point(693, 12);
            this.lbl_colorTag.Name = "lbl_colorTag";
            this.lbl_colorTag.Size = new System.Drawing.Size(71, 20);
            this.lbl_colorTag.TabIndex = 54;
            this.lbl_colorTag.Text = "各异";
            this.lbl_colorTag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_colorTag.Click += new System.EventHandler(this.lbl_colorTag_Click);
            this.lbl_colorTag.MouseLeave += new System.EventHandler(this.lbl_colorTag_MouseLeave);
            this.lbl_colorTag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_colorTag_MouseMove);
            // 
            // label_Color
            // 
            this.label_Color.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Color.Location = new System.Drawing.Point(646, 12);
            this.label_Color.Name = "label_Color";
            this.label_Color.Size = new System.Drawing.Size(45, 20);
            this.label_Color.TabIndex = 53;
            this.label_Color.Text = "标记：";
            this.label_Color.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(179, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.label1.TabIndex = 51;
            this.label1.Text = "创意质量：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbQuality
            // 
            this.lbQuality.AutoSize = true;
            this.lbQuality.Location = new System.Drawing.Point(277, 10);
            this.lbQuality.Name = "lbQuality";
            this.lbQuality.Size = new System.Drawing.Size(29, 12);
            this.lbQuality.TabIndex = 52;
            this.lbQuality.Text = "质量";
            // 
            // cbPreference
            // 
            this.cbPreference.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbPreference.DropDownHeight = 20;
            this.cbPreference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPreference.ForeColor = System.Drawing.Color.Black;
            this.cbPreference.FormattingEnabled = true;
            this.cbPreference.IntegralHeight = false;
            this.cbPreference.ItemHeight = 16;
            this.cbPreference.Location = new System.Drawing.Point(426, 5);
            this.cbPreference.Name = "cbPreference";
            this.cbPreference.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbPreference.Separators")));
            this.cbPreference.Size = new System.Drawing.Size(76, 22);
            this.cbPreference.TabIndex = 50;
            this.cbPreference.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectedValueChanged);
            this.cbPreference.Enter += new System.EventHandler(this.textBox_Enter);
            // 
            // lbPreference
            // 
            this.lbPreference.AutoSize = true;
            this.lbPreference.Location = new System.Drawing.Point(357, 10);
            this.lbPreference.Name = "lbPreference";
            this.lbPreference.Size = new System.Drawing.Size(65, 12);
            this.lbPreference.TabIndex = 49;
            this.lbPreference.Text = "创意偏好：";
            // 
            // lbMobileShowURLWordCount
            // 
            this.lbMobileShowURLWordCount.AutoSize = true;
            this.lbMobileShowURLWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbMobileShowURLWordCount.Location = new System.Drawing.Point(493, 134);
            this.lbMobileShowURLWordCount.Name = "lbMobileShowURLWordCount";
            this.lbMobileShowURLWordCount.Size = new System.Drawing.Size(23, 12);
            this.lbMobileShowURLWordCount.TabIndex = 48;
            this.lbMobileShowURLWordCount.Text = "0/0";
            // 
            // lbShowURLWordCount
            // 
            this.lbShowURLWordCount.AutoSize = true;
            this.lbShowURLWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbShowURLWordCount.Location = new System.Drawing.Point(493, 107);
            this.lbShowURLWordCount.Name = "lbShowURLWordCount";
            this.lbShowURLWordCount.Size = new System.Drawing.Size(23, 12);
            this.lbShowURLWordCount.TabIndex = 47;
            this.lbShowURLWordCount.Text = "0/0";
            // 
            // lbMobileVisitURLWordCount
            // 
            this.lbMobileVisitURLWordCount.AutoSize = true;
            this.lbMobileVisitURLWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbMobileVisitURLWordCount.Location = new System.Drawing.Point(217, 136);
            this.lbMobileVisitURLWordCount.Name = "lbMobileVisitURLWordCount";
            this.lbMobileVisitURLWordCount.Size = new System.Drawing.Size(23, 12);
            this.lbMobileVisitURLWordCount.TabIndex = 46;
            this.lbMobileVisitURLWordCount.Text = "0/0";
            // 
            // lbVisitURLWordCount
            // 
            this.lbVisitURLWordCount.AutoSize = true;
            this.lbVisitURLWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbVisitURLWordCount.Location = new System.Drawing.Point(217, 109);
            this.lbVisitURLWordCount.Name = "lbVisitURLWordCount";
            this.lbVisitURLWordCount.Size = new System.Drawing.Size(23, 12);
            this.lbVisitURLWordCount.TabIndex = 45;
            this.lbVisitURLWordCount.Text = "0/0";
            // 
            // lbIdeaDes2WordCount
            // 
            this.lbIdeaDes2WordCount.AutoSize = true;
            this.lbIdeaDes2WordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbIdeaDes2WordCount.Location = new System.Drawing.Point(507, 85);
            this.lbIdeaDes2WordCount.Name = "lbIdeaDes2WordCount";
            this.lbIdeaDes2WordCount.Size = new System.Drawing.Size(23, 12);
            this.lbIdeaDes2WordCount.TabIndex = 43;
            this.lbIdeaDes2WordCount.Text = "0/0";
            // 
            // lbIdeaDes1WordCount
            // 
            this.lbIdeaDes1WordCount.AutoSize = true;
            this.lbIdeaDes1WordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbIdeaDes1WordCount.Location = new System.Drawing.Point(508, 59);
            this.lbIdeaDes1WordCount.Name = "lbIdeaDes1WordCount";
            this.lbIdeaDes1WordCount.Size = new System.Drawing.Size(23, 12);
            this.lbIdeaDes1WordCount.TabIndex = 42;
            this.lbIdeaDes1WordCount.Text = "0/0";
            // 
            // btDes2Wildcard
            // 
            this.btDes2Wildcard.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btDes2Wildcard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btDes2Wildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDes2Wildcard.Location = new System.Drawing.Point(473, 80);
            this.btDes2Wildcard.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDes2Wildcard.Name = "btDes2Wildcard";
            this.btDes2Wildcard.Size = new System.Drawing.Size(30, 21);
            this.btDes2Wildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDes2Wildcard.TabIndex = 41;
            this.btDes2Wildcard.Text = "{↑}";
            this.btDes2Wildcard.UseVisualStyleBackColor = true;
            this.btDes2Wildcard.Enter += new System.EventHandler(this.WildcardButton_Enter);
            // 
            // btDes1Wildcard
            // 
            this.btDes1Wildcard.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btDes1Wildcard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btDes1Wildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDes1Wildcard.Location = new System.Drawing.Point(473, 55);
            this.btDes1Wildcard.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btDes1Wildcard.Name = "btDes1Wildcard";
            this.btDes1Wildcard.Size = new System.Drawing.Size(30, 21);
            this.btDes1Wildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btDes1Wildcard.TabIndex = 40;
            this.btDes1Wildcard.Text = "{↑}";
            this.btDes1Wildcard.UseVisualStyleBackColor = true;
            this.btDes1Wildcard.Enter += new System.EventHandler(this.WildcardButton_Enter);
            // 
            // lbTitleWordCount
            // 
            this.lbTitleWordCount.AutoSize = true;
            this.lbTitleWordCount.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lbTitleWordCount.Location = new System.Drawing.Point(508, 34);
            this.lbTitleWordCount.Name = "lbTitleWordCount";
            this.lbTitleWordCount.Size = new System.Drawing.Size(23, 12);
            this.lbTitleWordCount.TabIndex = 39;
            this.lbTitleWordCount.Text = "0/0";
            // 
            // btTitleWildcard
            // 
            this.btTitleWildcard.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btTitleWildcard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btTitleWildcard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btTitleWildcard.Location = new System.Drawing.Point(473, 30);
            this.btTitleWildcard.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btTitleWildcard.Name = "btTitleWildcard";
            this.btTitleWildcard.Size = new System.Drawing.Size(30, 21);
            this.btTitleWildcard.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btTitleWildcard.TabIndex = 38;
            this.btTitleWildcard.Text = "{↑}";
            this.btTitleWildcard.UseVisualStyleBackColor = true;
            this.btTitleWildcard.Enter += new System.EventHandler(this.WildcardButton_Enter);
            // 
            // lbMobileVisitUrl
            // 
            this.lbMobileVisitUrl.Location = new System.Drawing.Point(0, 130);
            this.lbMobileVisitUrl.Name = "lbMobileVisitUrl";
            this.lbMobileVisitUrl.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbMobileVisitUrl.TabIndex = 33;
            this.lbMobileVisitUrl.Text = "移动访问URL：";
            this.lbMobileVisitUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_MovisitShowUrl
            // 
            this.label_MovisitShowUrl.Location = new System.Drawing.Point(295, 130);
            this.label_MovisitShowUrl.Name = "label_MovisitShowUrl";
            this.label_MovisitShowUrl.Size = new System.Drawing.Size(90, 25);
            this.label_MovisitShowUrl.TabIndex = 34;
            this.label_MovisitShowUrl.Text = "移动显示URL：";
            this.label_MovisitShowUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbMobileShowUrl
            // 
            this.tbMobileShowUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbMobileShowUrl.DefaultValue = null;
            this.tbMobileShowUrl.Format = "";
            this.tbMobileShowUrl.FormatOut = null;
            this.tbMobileShowUrl.Location = new System.Drawing.Point(387, 130);
            this.tbMobileShowUrl.MaxLength = 43;
            this.tbMobileShowUrl.Name = "tbMobileShowUrl";
            this.tbMobileShowUrl.Size = new System.Drawing.Size(102, 21);
            this.tbMobileShowUrl.TabIndex = 6;
            this.tbMobileShowUrl.TextChanged += new System.EventHandler(this.Url_TextBox_TextChanged);
            this.tbMobileShowUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbMobileShowUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbMobileShowUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tbMobileVisitUrl
            // 
            this.tbMobileVisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbMobileVisitUrl.DefaultValue = null;
            this.tbMobileVisitUrl.Format = "";
            this.tbMobileVisitUrl.FormatOut = null;
            this.tbMobileVisitUrl.Location = new System.Drawing.Point(MaxCountShowMessage, 130);
            this.tbMobileVisitUrl.MaxLength = 1024;
            this.tbMobileVisitUrl.Name = "tbMobileVisitUrl";
            this.tbMobileVisitUrl.Size = new System.Drawing.Size(111, 21);
            this.tbMobileVisitUrl.TabIndex = 4;
            this.tbMobileVisitUrl.TextChanged += new System.EventHandler(this.Url_TextBox_TextChanged);
            this.tbMobileVisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbMobileVisitUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbMobileVisitUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lbIdeaStatus
            // 
            this.lbIdeaStatus.Location = new System.Drawing.Point(0, 4);
            this.lbIdeaStatus.Name = "lbIdeaStatus";
            this.lbIdeaStatus.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbIdeaStatus.TabIndex = 5;
            this.lbIdeaStatus.Text = "创意状态：";
            this.lbIdeaStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // webBrowser_ideaview
            // 
            this.webBrowser_ideaview.AllowWebBrowserDrop = false;
            this.webBrowser_ideaview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser_ideaview.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_ideaview.Location = new System.Drawing.Point(MaxCountShowMessage, 177);
            this.webBrowser_ideaview.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser_ideaview.Name = "webBrowser_ideaview";
            this.webBrowser_ideaview.ScrollBarsEnabled = false;
            this.webBrowser_ideaview.Size = new System.Drawing.Size(469, 78);
            this.webBrowser_ideaview.TabIndex = 1;
            this.webBrowser_ideaview.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.Location = new System.Drawing.Point(0, 30);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbTitle.TabIndex = 7;
            this.lbTitle.Text = "创意标题：";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.linkLabel_mobile);
            this.panel3.Controls.Add(this.linkLabel_idea2);
            this.panel3.Controls.Add(this.linkLabel_idea3);
            this.panel3.Controls.Add(this.linkLabel_idea1);
            this.panel3.Location = new System.Drawing.Point(102, 154);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(502, 18);
            this.panel3.TabIndex = 30;
            // 
            // linkLabel_mobile
            // 
            this.linkLabel_mobile.AutoSize = true;
            this.linkLabel_mobile.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel_mobile.Location = new System.Drawing.Point(267, 0);
            this.linkLabel_mobile.Name = "linkLabel_mobile";
            this.linkLabel_mobile.Padding = new System.Windows.Forms.Padding(4);
            this.linkLabel_mobile.Size = new System.Drawing.Size(97, 20);
            this.linkLabel_mobile.TabIndex = 30;
            this.linkLabel_mobile.TabStop = true;
            this.linkLabel_mobile.Tag = "4";
            this.linkLabel_mobile.Text = "移动推广链接位";
            this.linkLabel_mobile.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.linkLabel_mobile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_mobile_LinkClicked);
            this.linkLabel_mobile.MouseEnter += new System.EventHandler(this.linkLabel_idea1_MouseEnter);
            // 
            // linkLabel_idea2
            // 
            this.linkLabel_idea2.AutoSize = true;
            this.linkLabel_idea2.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel_idea2.Location = new System.Drawing.Point(170, 0);
            this.linkLabel_idea2.Name = "linkLabel_idea2";
            this.linkLabel_idea2.Padding = new System.Windows.Forms.Padding(4);
            this.linkLabel_idea2.Size = new System.Drawing.Size(97, 20);
            this.linkLabel_idea2.TabIndex = 29;
            this.linkLabel_idea2.TabStop = true;
            this.linkLabel_idea2.Tag = "2";
            this.linkLabel_idea2.Text = "左侧推广链接位";
            this.linkLabel_idea2.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.linkLabel_idea2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_idea_LinkClicked);
            this.linkLabel_idea2.MouseEnter += new System.EventHandler(this.linkLabel_idea1_MouseEnter);
            // 
            // linkLabel_idea3
            // 
            this.linkLabel_idea3.AutoSize = true;
            this.linkLabel_idea3.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel_idea3.Location = new System.Drawing.Point(73, 0);
            this.linkLabel_idea3.Name = "linkLabel_idea3";
            this.linkLabel_idea3.Padding = new System.Windows.Forms.Padding(4);
            this.linkLabel_idea3.Size = new System.Drawing.Size(97, 20);
            this.linkLabel_idea3.TabIndex = 29;
            this.linkLabel_idea3.TabStop = true;
            this.linkLabel_idea3.Tag = "3";
            this.linkLabel_idea3.Text = "右侧推广链接位";
            this.linkLabel_idea3.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.linkLabel_idea3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_idea_LinkClicked);
            this.linkLabel_idea3.MouseEnter += new System.EventHandler(this.linkLabel_idea1_MouseEnter);
            // 
            // linkLabel_idea1
            // 
            this.linkLabel_idea1.AutoSize = true;
            this.linkLabel_idea1.Dock = System.Windows.Forms.DockStyle.Left;
            this.linkLabel_idea1.Location = new System.Drawing.Point(0, 0);
            this.linkLabel_idea1.Name = "linkLabel_idea1";
            this.linkLabel_idea1.Padding = new System.Windows.Forms.Padding(4);
            this.linkLabel_idea1.Size = new System.Drawing.Size(73, 20);
            this.linkLabel_idea1.TabIndex = 29;
            this.linkLabel_idea1.TabStop = true;
            this.linkLabel_idea1.Tag = "1";
            this.linkLabel_idea1.Text = "左侧推广位";
            this.linkLabel_idea1.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.linkLabel_idea1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_idea_LinkClicked);
            this.linkLabel_idea1.MouseEnter += new System.EventHandler(this.linkLabel_idea1_MouseEnter);
            // 
            // lbDes1
            // 
            this.lbDes1.Location = new System.Drawing.Point(0, 55);
            this.lbDes1.Name = "lbDes1";
            this.lbDes1.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbDes1.TabIndex = 7;
            this.lbDes1.Text = "创意描述1：";
            this.lbDes1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.btn_Url.Location = new System.Drawing.Point(691, 128);
            this.btn_Url.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Url.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_Url.Name = "btn_Url";
            this.btn_Url.Size = new System.Drawing.Size(80, 22);
            this.btn_Url.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Url.TabIndex = 10;
            this.btn_Url.Text = "高级网址更改";
            this.btn_Url.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Url.UseVisualStyleBackColor = false;
            this.btn_Url.Click += new System.EventHandler(this.btn_Url_Click);
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(98, 10);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(29, 12);
            this.lbStatus.TabIndex = 6;
            this.lbStatus.Text = "状态";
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
            this.btn_PreSuf.Location = new System.Drawing.Point(700, 93);
            this.btn_PreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PreSuf.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_PreSuf.Name = "btn_PreSuf";
            this.btn_PreSuf.Size = new System.Drawing.Size(71, 25);
            this.btn_PreSuf.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_PreSuf.TabIndex = 9;
            this.btn_PreSuf.Text = "前后缀添加";
            this.btn_PreSuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_PreSuf.UseVisualStyleBackColor = false;
            this.btn_PreSuf.Click += new System.EventHandler(this.btn_PreSuf_Click);
            // 
            // lbDes2
            // 
            this.lbDes2.Location = new System.Drawing.Point(0, 80);
            this.lbDes2.Name = "lbDes2";
            this.lbDes2.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbDes2.TabIndex = 3;
            this.lbDes2.Text = "创意描述2：";
            this.lbDes2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.button_Replace.Location = new System.Drawing.Point(620, 95);
            this.button_Replace.Margin = new System.Windows.Forms.Padding(0);
            this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(71, 21);
            this.button_Replace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Replace.TabIndex = 8;
            this.button_Replace.Text = "文字替换";
            this.button_Replace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Replace.UseVisualStyleBackColor = false;
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // lbVisitUrl
            // 
            this.lbVisitUrl.Location = new System.Drawing.Point(0, 105);
            this.lbVisitUrl.Name = "lbVisitUrl";
            this.lbVisitUrl.Size = new System.Drawing.Size(MaxCountShowMessage, 25);
            this.lbVisitUrl.TabIndex = 3;
            this.lbVisitUrl.Text = "默认访问URL：";
            this.lbVisitUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label_jiange.Location = new System.Drawing.Point(610, 5);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(2, 250);
            this.label_jiange.TabIndex = 25;
            // 
            // label_ShowURL
            // 
            this.label_ShowURL.Location = new System.Drawing.Point(296, 105);
            this.label_ShowURL.Name = "label_ShowURL";
            this.label_ShowURL.Size = new System.Drawing.Size(90, 25);
            this.label_ShowURL.TabIndex = 3;
            this.label_ShowURL.Text = "默认显示URL：";
            this.label_ShowURL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbShowUrl
            // 
            this.tbShowUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbShowUrl.DefaultValue = null;
            this.tbShowUrl.Format = "";
            this.tbShowUrl.FormatOut = null;
            this.tbShowUrl.Location = new System.Drawing.Point(387, 105);
            this.tbShowUrl.MaxLength = 43;
            this.tbShowUrl.Name = "tbShowUrl";
            this.tbShowUrl.Size = new System.Drawing.Size(102, 21);
            this.tbShowUrl.TabIndex = 5;
            this.tbShowUrl.TextChanged += new System.EventHandler(this.Url_TextBox_TextChanged);
            this.tbShowUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbShowUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbShowUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // label_ideaview
            // 
            this.label_ideaview.Location = new System.Drawing.Point(0, 179);
            this.label_ideaview.Name = "label_ideaview";
            this.label_ideaview.Size = new System.Drawing.Size(MaxCountShowMessage, 12);
            this.label_ideaview.TabIndex = 2;
            this.label_ideaview.Text = "创意预览：";
            this.label_ideaview.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbVisitUrl
            // 
            this.tbVisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbVisitUrl.DefaultValue = null;
            this.tbVisitUrl.Format = "";
            this.tbVisitUrl.FormatOut = null;
            this.tbVisitUrl.Location = new System.Drawing.Point(MaxCountShowMessage, 105);
            this.tbVisitUrl.MaxLength = 1024;
            this.tbVisitUrl.Name = "tbVisitUrl";
            this.tbVisitUrl.Size = new System.Drawing.Size(111, 21);
            this.tbVisitUrl.TabIndex = 3;
            this.tbVisitUrl.TextChanged += new System.EventHandler(this.Url_TextBox_TextChanged);
            this.tbVisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbVisitUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbVisitUrl.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbTitle.DefaultValue = null;
            this.tbTitle.Format = "";
            this.tbTitle.FormatOut = null;
            this.tbTitle.Location = new System.Drawing.Point(MaxCountShowMessage, 30);
            this.tbTitle.MaxLength = 50;
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(366, 21);
            this.tbTitle.TabIndex = 0;
            this.tbTitle.TextChanged += new System.EventHandler(this.Text_TextBox_TextChanged);
            this.tbTitle.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbTitle.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // comboBox_pause
            // 
            this.comboBox_pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_pause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_pause.DropDownHeight = 20;
            this.comboBox_pause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pause.ForeColor = System.Drawing.Color.Black;
            this.comboBox_pause.FormattingEnabled = true;
            this.comboBox_pause.IntegralHeight = false;
            this.comboBox_pause.ItemHeight = 16;
            this.comboBox_pause.Location = new System.Drawing.Point(695, 49);
            this.comboBox_pause.Name = "comboBox_pause";
            this.comboBox_pause.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("comboBox_pause.Separators")));
            this.comboBox_pause.Size = new System.Drawing.Size(76, 22);
            this.comboBox_pause.TabIndex = 7;
            this.comboBox_pause.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectedValueChanged);
            this.comboBox_pause.Enter += new System.EventHandler(this.textBox_Enter);
            // 
            // tbDes1
            // 
            this.tbDes1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDes1.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbDes1.DefaultValue = null;
            this.tbDes1.Format = "";
            this.tbDes1.FormatOut = null;
            this.tbDes1.Location = new System.Drawing.Point(MaxCountShowMessage, 55);
            this.tbDes1.MaxLength = 80;
            this.tbDes1.Name = "tbDes1";
            this.tbDes1.Size = new System.Drawing.Size(366, 21);
            this.tbDes1.TabIndex = 1;
            this.tbDes1.TextChanged += new System.EventHandler(this.Text_TextBox_TextChanged);
            this.tbDes1.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbDes1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbDes1.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // label_Start_Stop
            // 
            this.label_Start_Stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Start_Stop.AutoSize = true;
            this.label_Start_Stop.Location = new System.Drawing.Point(620, 54);
            this.label_Start_Stop.Name = "label_Start_Stop";
            this.label_Start_Stop.Size = new System.Drawing.Size(71, 12);
            this.label_Start_Stop.TabIndex = 15;
            this.label_Start_Stop.Text = "启动/暂停：";
            // 
            // tbDes2
            // 
            this.tbDes2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDes2.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbDes2.DefaultValue = null;
            this.tbDes2.Format = "";
            this.tbDes2.FormatOut = null;
            this.tbDes2.Location = new System.Drawing.Point(MaxCountShowMessage, 80);
            this.tbDes2.MaxLength = 80;
            this.tbDes2.Name = "tbDes2";
            this.tbDes2.Size = new System.Drawing.Size(366, 21);
            this.tbDes2.TabIndex = 2;
            this.tbDes2.TextChanged += new System.EventHandler(this.Text_TextBox_TextChanged);
            this.tbDes2.Enter += new System.EventHandler(this.textBox_Enter);
            this.tbDes2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
            this.tbDes2.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // lb_MobileVisitUrlRedirect
            // 
            this.lb_MobileVisitUrlRedirect.Image = global::Melrorix.Windows.Properties.Resources.跳转_r;
            this.lb_MobileVisitUrlRedirect.Location = new System.Drawing.Point(267, 136);
            this.lb_MobileVisitUrlRedirect.Name = "lb_MobileVisitUrlRedirect";
            this.lb_MobileVisitUrlRedirect.Size = new System.Drawing.Size(14, 14);
            this.lb_MobileVisitUrlRedirect.TabIndex = 55;
            this.lb_MobileVisitUrlRedirect.Click += new System.EventHandler(this.lb_MobileVisitUrlRedirect_Click);
            // 
            // lb_MobileShowUrlRedirect
            // 
            this.lb_MobileShowUrlRedirect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lb_MobileShowUrlRedirect.Image = global::Melrorix.Windows.Properties.Resources.跳转_r;
            this.lb_MobileShowUrlRedirect.Location = new System.Drawing.Point(542, 134);
            this.lb_MobileShowUrlRedirect.Name = "lb_MobileShowUrlRedirect";
            this.lb_MobileShowUrlRedirect.Size = new System.Drawing.Size(14, 14);
            this.lb_MobileShowUrlRedirect.TabIndex = 55;
            this.lb_MobileShowUrlRedirect.Click += new System.EventHandler(this.lb_MobileShowUrlRedirect_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 244);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 259);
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
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 0);
            this.myErrorMessagecs_content.TabIndex = 33;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "IdeaID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "cpcIdeaId";
            this.dataGridViewTextBoxColumn2.HeaderText = "广告创意ID";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "cpcGrpId";
            this.dataGridViewTextBoxColumn3.HeaderText = "广告组ID";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "title";
            this.dataGridViewTextBoxColumn4.Frozen = true;
            this.dataGridViewTextBoxColumn4.HeaderText = "创意标题";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Label";
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.Width = 26;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.Width = 26;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "description1";
            this.dataGridViewTextBoxColumn5.FillWeight = 150F;
            this.dataGridViewTextBoxColumn5.Frozen = true;
            this.dataGridViewTextBoxColumn5.HeaderText = "创意描述第一行";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 150;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "description2";
            this.dataGridViewTextBoxColumn6.FillWeight = 150F;
            this.dataGridViewTextBoxColumn6.Frozen = true;
            this.dataGridViewTextBoxColumn6.HeaderText = "创意描述第二行";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 150;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "visitUrl";
            this.dataGridViewTextBoxColumn7.Frozen = true;
            this.dataGridViewTextBoxColumn7.HeaderText = "默认访问url";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "ShowUrl";
            this.dataGridViewTextBoxColumn8.Frozen = true;
            this.dataGridViewTextBoxColumn8.HeaderText = "默认显示url";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "StatusToString";
            this.dataGridViewTextBoxColumn9.HeaderText = "状态";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "PauseToString";
            this.dataGridViewTextBoxColumn10.Frozen = true;
            this.dataGridViewTextBoxColumn10.HeaderText = "是否暂停";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "GroupName";
            this.dataGridViewTextBoxColumn11.Frozen = true;
            this.dataGridViewTextBoxColumn11.HeaderText = "推广组";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "GroupStatusToString";
            this.dataGridViewTextBoxColumn12.Frozen = true;
            this.dataGridViewTextBoxColumn12.HeaderText = "推广组状态";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "PID";
            this.dataGridViewTextBoxColumn13.HeaderText = "PID";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Visible = false;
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
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "GID";
            this.dataGridViewTextBoxColumn14.HeaderText = "GID";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Visible = false;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.DataPropertyName = "Label";
            this.dataGridViewTextBoxColumn15.HeaderText = "Label";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewImageColumn3
            // 
            this.dataGridViewImageColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn3.DataPropertyName = "Tag";
            this.dataGridViewImageColumn3.HeaderText = "";
            this.dataGridViewImageColumn3.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn3.Name = "dataGridViewImageColumn3";
            this.dataGridViewImageColumn3.ReadOnly = true;
            this.dataGridViewImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn3.Width = 26;
            // 
            // dataGridViewImageColumn4
            // 
            this.dataGridViewImageColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn4.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn4.HeaderText = "";
            this.dataGridViewImageColumn4.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn4.Name = "dataGridViewImageColumn4";
            this.dataGridViewImageColumn4.ReadOnly = true;
            this.dataGridViewImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn4.Width = 26;
            // 
            // myDataGridViewTextAndImageColumn1
            // 
            this.myDataGridViewTextAndImageColumn1.DataPropertyName = "ShIdeaStatus";
            this.myDataGridViewTextAndImageColumn1.HeaderText = "影子创意";
            this.myDataGridViewTextAndImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
            this.myDataGridViewTextAndImageColumn1.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn1.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn2
            // 
            this.myDataGridViewTextAndImageColumn2.DataPropertyName = "ShIdeaStatus";
            this.myDataGridViewTextAndImageColumn2.HeaderText = "影子创意";
            this.myDataGridViewTextAndImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.myDataGridViewTextAndImageColumn2.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn2.Name = "myDataGridViewTextAndImageColumn2";
            this.myDataGridViewTextAndImageColumn2.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn2.Width = 130;
            // 
            // myDataGridViewTextAndImageColumn3
            // 
            this.myDataGridViewTextAndImageColumn3.DataPropertyName = "Description2";
            this.myDataGridViewTextAndImageColumn3.HeaderText = "创意描述2";
            this.myDataGridViewTextAndImageColumn3.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn3.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn3.Name = "myDataGridViewTextAndImageColumn3";
            this.myDataGridViewTextAndImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn3.Width = 130;
            // 
            // myDataGridViewTextAndImageColumn4
            // 
            this.myDataGridViewTextAndImageColumn4.DataPropertyName = "VisitUrl";
            this.myDataGridViewTextAndImageColumn4.HeaderText = "默认访问URL";
            this.myDataGridViewTextAndImageColumn4.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn4.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn4.Name = "myDataGridViewTextAndImageColumn4";
            this.myDataGridViewTextAndImageColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn4.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn5
            // 
            this.myDataGridViewTextAndImageColumn5.DataPropertyName = "ShowUrl";
            this.myDataGridViewTextAndImageColumn5.HeaderText = "默认显示URL";
            this.myDataGridViewTextAndImageColumn5.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn5.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn5.Name = "myDataGridViewTextAndImageColumn5";
            this.myDataGridViewTextAndImageColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn5.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn6
            // 
            this.myDataGridViewTextAndImageColumn6.DataPropertyName = "MobileVisitUrl";
            this.myDataGridViewTextAndImageColumn6.HeaderText = "移动访问URL";
            this.myDataGridViewTextAndImageColumn6.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn6.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn6.Name = "myDataGridViewTextAndImageColumn6";
            this.myDataGridViewTextAndImageColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn6.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn7
            // 
            this.myDataGridViewTextAndImageColumn7.DataPropertyName = "MobileShowUrl";
            this.myDataGridViewTextAndImageColumn7.HeaderText = "移动显示URL";
            this.myDataGridViewTextAndImageColumn7.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn7.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn7.Name = "myDataGridViewTextAndImageColumn7";
            this.myDataGridViewTextAndImageColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn7.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn8
            // 
            this.myDataGridViewTextAndImageColumn8.DataPropertyName = "Status";
            this.myDataGridViewTextAndImageColumn8.HeaderText = "创意状态";
            this.myDataGridViewTextAndImageColumn8.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.myDataGridViewTextAndImageColumn8.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn8.Name = "myDataGridViewTextAndImageColumn8";
            this.myDataGridViewTextAndImageColumn8.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn8.Width = 80;
            // 
            // myDataGridViewImageDropDownColumn1
            // 
            this.myDataGridViewImageDropDownColumn1.DataPropertyName = "Pause";
            this.myDataGridViewImageDropDownColumn1.HeaderText = "启用/暂停";
            this.myDataGridViewImageDropDownColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewImageDropDownColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewImageDropDownColumn1.Name = "myDataGridViewImageDropDownColumn1";
            this.myDataGridViewImageDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewImageDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewImageDropDownColumn1.Width = 85;
            // 
            // myDataGridViewTextAndImageColumn9
            // 
            this.myDataGridViewTextAndImageColumn9.DataPropertyName = "ShIdeaStatus";
            this.myDataGridViewTextAndImageColumn9.HeaderText = "影子创意";
            this.myDataGridViewTextAndImageColumn9.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.myDataGridViewTextAndImageColumn9.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn9.Name = "myDataGridViewTextAndImageColumn9";
            this.myDataGridViewTextAndImageColumn9.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
            this.tabSearchListControl1.Size = new System.Drawing.Size(684, 29);
            this.tabSearchListControl1.TabIndex = 13;
            // 
            // MyIdea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MyIdea";
            this.Size = new System.Drawing.Size(787, 503);
            this.Load += new System.EventHandler(this.Myidea_Load);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.contextMenuIdea.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_idea)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel_info.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public MyDataGirdView myDGV_idea;
        private System.Windows.Forms.Panel panel_info;
        private Melrorix.MyControl.MyButtonWithMenu btn_Export;
        internal System.Windows.Forms.Panel groupBox_top;
        private System.Windows.Forms.Panel panel_edit;
        internal MyButton button_restore;
        private System.Windows.Forms.LinkLabel linkLabel_idea1;
        private System.Windows.Forms.LinkLabel linkLabel_idea2;
        private System.Windows.Forms.LinkLabel linkLabel_mobile;
        private System.Windows.Forms.LinkLabel linkLabel_idea3;
        private MyButton button_adds;
        internal MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.Label lbDes1;
        private System.Windows.Forms.Label lbDes2;
        private System.Windows.Forms.Label lbVisitUrl;
        private System.Windows.Forms.Label label_ShowURL;
        private System.Windows.Forms.Label lbIdeaStatus;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label label_Start_Stop;
        private System.Windows.Forms.Label label_ideaview;
        private System.Windows.Forms.WebBrowser webBrowser_ideaview;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyTextBox tbVisitUrl;
        private Melrorix.MyControl.MyTextBox tbTitle;
        private Melrorix.MyControl.MyComboBox comboBox_pause;
        private Melrorix.MyControl.MyTextBox tbDes1;
        private Melrorix.MyControl.MyTextBox tbDes2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn3;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn4;
        private System.Windows.Forms.ContextMenuStrip contextMenuIdea;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Add;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Cut;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Copy;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Paste_To;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_All;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Paste;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Del;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_Recover;
        internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn1;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn2;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn3;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn4;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn5;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn6;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn7;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn8;
        private MyDataGridViewImageDropDownColumn myDataGridViewImageDropDownColumn1;
        private MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn9;
        internal MyButton btDeleteShadow;
        private Melrorix.MyControl.MyToolStripMenuItem TSMI_ExportALL;
        private Melrorix.MyControl.MyToolStripMenuItem tsm_exportShadow;
        private System.Windows.Forms.Label label_jiange;
        internal System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Label lb_MobileVisitUrlRedirect;
        private System.Windows.Forms.Label lb_MobileShowUrlRedirect;
        private System.Windows.Forms.Panel panel3;
        private MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Label lbMobileVisitUrl;
        private System.Windows.Forms.Label label_MovisitShowUrl;
        private Melrorix.MyControl.MyTextBox tbMobileShowUrl;
        private Melrorix.MyControl.MyTextBox tbMobileVisitUrl;
        private MyButton myButton1;
        private System.Windows.Forms.Label lbMobileVisitURLWordCount;
        private System.Windows.Forms.Label lbVisitURLWordCount;
        private System.Windows.Forms.Label lbIdeaDes2WordCount;
        private System.Windows.Forms.Label lbIdeaDes1WordCount;
        private MyButton btDes2Wildcard;
        private MyButton btDes1Wildcard;
        private System.Windows.Forms.Label lbTitleWordCount;
        private MyButton btTitleWildcard;
        private System.Windows.Forms.Label lbShowURLWordCount;
        private System.Windows.Forms.Label lbMobileShowURLWordCount;
        private System.Windows.Forms.Label lbPreference;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_IdeaID;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private MyDataGridViewTextAndImageColumn C_Title;
        private MyDataGridViewTextAndImageColumn C_Description1;
        private MyDataGridViewTextAndImageColumn C_Description2;
        private MyDataGridViewTextAndImageColumn C_VisitUrl;
        private MyDataGridViewTextAndImageColumn C_ShowUrl;
        private MyDataGridViewTextAndImageColumn C_MobileVisitUrl;
        private MyDataGridViewTextAndImageColumn C_MobileShowUrl;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Preference;
        private MyDataGridViewTextAndImageColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private MyDataGridViewTextAndImageColumn C_Color;
        private MyDataGridViewTextAndImageColumn C_ShadowIdea;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupStatus;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCost;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCpc;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RClick;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RImpression;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_RCtr;
        private MyDataGridViewTextAndImageColumn C_Quality;
        private MyDataGridViewTextBoxColumn C_ClickValue;
        internal Melrorix.MyControl.MyButton btn_PreSuf;
        private System.Windows.Forms.Label lbQuality;
        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyTextBox tbShowUrl;
        private Melrorix.MyControl.MyComboBox cbPreference;
        internal Melrorix.MyControl.MyButton btn_Url;
        internal Melrorix.MyControl.MyButton button_Replace;
        private System.Windows.Forms.Label label_Color;
        private System.Windows.Forms.Label lbl_colorTag;
        private System.Windows.Forms.Label lb_DefaultVisitUrlRedirect;
        private System.Windows.Forms.Label lb_DefaultShowUrlRedirect;
    }
}
