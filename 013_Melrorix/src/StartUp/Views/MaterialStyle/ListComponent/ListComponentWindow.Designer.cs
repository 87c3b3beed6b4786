namespace Melrorix.StartUp.Views.MaterialStyle.ListComponent
{
    partial class ListComponentWindow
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListComponentWindow));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.groupBox_top = new System.Windows.Forms.Panel();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.button_restore = new Melrorix.MyControl.MyButton();
            this.btShadowDelete = new Melrorix.MyControl.MyButton();
            this.button_delete = new Melrorix.MyControl.MyButton();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_ListComponent = new Melrorix.MyControl.MyDataGirdView();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_ExtraideaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Col1 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Col2 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Col3 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Col4 = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_GroupCount = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_ShadowStatus = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.btBind = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            this.btCol4 = new Melrorix.MyControl.MyButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btCol3 = new Melrorix.MyControl.MyButton();
            this.label6 = new System.Windows.Forms.Label();
            this.btCol2 = new Melrorix.MyControl.MyButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btCol1 = new Melrorix.MyControl.MyButton();
            this.lbTab1Tip = new System.Windows.Forms.Label();
            this.lbDeviceTypeTip = new System.Windows.Forms.Label();
            this.lbDeviceType = new System.Windows.Forms.Label();
            this.lbStatusTip = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.cbPause = new System.Windows.Forms.ComboBox();
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.button_Replace = new Melrorix.MyControl.MyButton();
            this.btn_preview = new Melrorix.MyControl.MyButton();
            this.btn_Url = new Melrorix.MyControl.MyButton();
            this.btn_PreSuf = new Melrorix.MyControl.MyButton();
            this.label_jiange = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabSearchListControl1 = new Melrorix.Windows.TabSearchListControl();
            this.groupBox_top.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_ListComponent)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_top
            // 
            this.groupBox_top.BackColor = System.Drawing.Color.White;
            this.groupBox_top.Controls.Add(this.lbCount);
            this.groupBox_top.Controls.Add(this.myButton1);
            this.groupBox_top.Controls.Add(this.button_restore);
            this.groupBox_top.Controls.Add(this.btShadowDelete);
            this.groupBox_top.Controls.Add(this.button_delete);
            this.groupBox_top.Controls.Add(this.button_add);
            this.groupBox_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_top.Location = new System.Drawing.Point(0, 0);
            this.groupBox_top.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_top.Name = "groupBox_top";
            this.groupBox_top.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_top.Size = new System.Drawing.Size(787, 25);
            this.groupBox_top.TabIndex = 5;
            // 
            // lbCount
            // 
            this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbCount.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbCount.Location = new System.Drawing.Point(656, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(101, 25);
            this.lbCount.TabIndex = 11;
            this.lbCount.Text = "0/0";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.White;
            this.myButton1.BorderColor = System.Drawing.Color.White;
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = ((System.Drawing.Image)(resources.GetObject("myButton1.Image")));
            this.myButton1.Location = new System.Drawing.Point(757, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 10;
            this.myButton1.TabStop = false;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            // 
            // button_restore
            // 
            this.button_restore.AutoSize = true;
            this.button_restore.BackGroundColor = System.Drawing.Color.White;
            this.button_restore.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
            this.button_restore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_restore.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_restore.Enabled = false;
            this.button_restore.FlatAppearance.BorderSize = 0;
            this.button_restore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_restore.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.button_restore.Image = ((System.Drawing.Image)(resources.GetObject("button_restore.Image")));
            this.button_restore.Location = new System.Drawing.Point(265, 0);
            this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_restore.Name = "button_restore";
            this.button_restore.Padding = new System.Windows.Forms.Padding(3);
            this.button_restore.Size = new System.Drawing.Size(69, 25);
            this.button_restore.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_restore.TabIndex = 9;
            this.button_restore.TabStop = false;
            this.button_restore.Text = "还原";
            this.button_restore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_restore.UseVisualStyleBackColor = true;
            this.button_restore.Click += new System.EventHandler(this.button_restore_Click);
            // 
            // btShadowDelete
            // 
            this.btShadowDelete.AutoSize = true;
            this.btShadowDelete.BackGroundColor = System.Drawing.Color.White;
            this.btShadowDelete.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
            this.btShadowDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btShadowDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btShadowDelete.FlatAppearance.BorderSize = 0;
            this.btShadowDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShadowDelete.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btShadowDelete.Image = ((System.Drawing.Image)(resources.GetObject("btShadowDelete.Image")));
            this.btShadowDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btShadowDelete.Location = new System.Drawing.Point(158, 0);
            this.btShadowDelete.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btShadowDelete.Name = "btShadowDelete";
            this.btShadowDelete.Size = new System.Drawing.Size(107, 25);
            this.btShadowDelete.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btShadowDelete.TabIndex = 12;
            this.btShadowDelete.TabStop = false;
            this.btShadowDelete.Text = " 删除影子创意";
            this.btShadowDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btShadowDelete.UseVisualStyleBackColor = true;
            this.btShadowDelete.Click += new System.EventHandler(this.btShadowDelete_Click);
            // 
            // button_delete
            // 
            this.button_delete.AutoSize = true;
            this.button_delete.BackGroundColor = System.Drawing.Color.White;
            this.button_delete.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
            this.button_delete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_delete.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_delete.FlatAppearance.BorderSize = 0;
            this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_delete.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.button_delete.Image = ((System.Drawing.Image)(resources.GetObject("button_delete.Image")));
            this.button_delete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_delete.Location = new System.Drawing.Point(89, 0);
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new System.Drawing.Size(69, 25);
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
            this.button_add.BackGroundColor = System.Drawing.Color.White;
            this.button_add.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
            this.button_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_add.Dock = System.Windows.Forms.DockStyle.Left;
            this.button_add.FlatAppearance.BorderSize = 0;
            this.button_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_add.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.button_add.Image = ((System.Drawing.Image)(resources.GetObject("button_add.Image")));
            this.button_add.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_add.Location = new System.Drawing.Point(20, 0);
            this.button_add.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(69, 25);
            this.button_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_add.TabIndex = 6;
            this.button_add.TabStop = false;
            this.button_add.Text = " 添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_ListComponent);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 448);
            this.panel1.TabIndex = 9;
            // 
            // myDGV_ListComponent
            // 
            this.myDGV_ListComponent.AllowUserToAddRows = false;
            this.myDGV_ListComponent.AllowUserToDeleteRows = false;
            this.myDGV_ListComponent.AllowUserToOrderColumns = true;
            this.myDGV_ListComponent.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
            this.myDGV_ListComponent.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_ListComponent.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_ListComponent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myDGV_ListComponent.CausesValidation = false;
            this.myDGV_ListComponent.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_ListComponent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.myDGV_ListComponent.ColumnHeadersHeight = 30;
            this.myDGV_ListComponent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_ListComponent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_PID,
            this.C_GID,
            this.C_ExtraideaId,
            this.C_Img,
            this.C_LocalState,
            this.C_Col1,
            this.C_Col2,
            this.C_Col3,
            this.C_Col4,
            this.C_Status,
            this.C_Pause,
            this.C_GroupCount,
            this.C_ShadowStatus});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_ListComponent.DefaultCellStyle = dataGridViewCellStyle3;
            this.myDGV_ListComponent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_ListComponent.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_ListComponent.GridColor = System.Drawing.Color.White;
            this.myDGV_ListComponent.Location = new System.Drawing.Point(0, 0);
            this.myDGV_ListComponent.Name = "myDGV_ListComponent";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDGV_ListComponent.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.myDGV_ListComponent.RowHeadersVisible = false;
            this.myDGV_ListComponent.RowTemplate.Height = 58;
            this.myDGV_ListComponent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_ListComponent.ShowEditingIcon = false;
            this.myDGV_ListComponent.Size = new System.Drawing.Size(787, 448);
            this.myDGV_ListComponent.TabIndex = 5;
            this.myDGV_ListComponent.TabStop = false;
            this.myDGV_ListComponent.VirtualMode = true;
            this.myDGV_ListComponent.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_MobileCrownLists_FilterClicked);
            this.myDGV_ListComponent.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_MobileCrownList_CellFormatting);
            this.myDGV_ListComponent.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseClick);
            this.myDGV_ListComponent.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseDoubleClick);
            this.myDGV_ListComponent.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseDown);
            this.myDGV_ListComponent.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_MobileCrownList_CellMouseEnter);
            this.myDGV_ListComponent.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_MobileCrownList_CellValueNeeded);
            this.myDGV_ListComponent.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_ColumnHeaderMouseClick);
            this.myDGV_ListComponent.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_MobileCrownList_EditingControlShowing);
            this.myDGV_ListComponent.SelectionChanged += new System.EventHandler(this.myDGV_MobileCrownList_SelectionChanged);
            this.myDGV_ListComponent.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_Paint);
            this.myDGV_ListComponent.KeyDown += new System.Windows.Forms.KeyEventHandler(this.myDGV_ListComponent_KeyDown);
            this.myDGV_ListComponent.KeyUp += new System.Windows.Forms.KeyEventHandler(this.myDGV_ListComponent_KeyUp);
            this.myDGV_ListComponent.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myDGV_MobileCrownList_MouseUp);
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Extraideauuid";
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
            // C_ExtraideaId
            // 
            this.C_ExtraideaId.DataPropertyName = "ExtraideaId";
            this.C_ExtraideaId.Frozen = true;
            this.C_ExtraideaId.HeaderText = "ExtraideaId";
            this.C_ExtraideaId.Name = "C_ExtraideaId";
            this.C_ExtraideaId.ReadOnly = true;
            this.C_ExtraideaId.Visible = false;
            // 
            // C_Img
            // 
            this.C_Img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_Img.DataPropertyName = "Tag";
            this.C_Img.HeaderText = "";
            this.C_Img.Image = ((System.Drawing.Image)(resources.GetObject("C_Img.Image")));
            this.C_Img.Name = "C_Img";
            this.C_Img.ReadOnly = true;
            this.C_Img.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Img.Width = 26;
            // 
            // C_LocalState
            // 
            this.C_LocalState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_LocalState.DataPropertyName = "LocalState";
            this.C_LocalState.HeaderText = "";
            this.C_LocalState.Image = ((System.Drawing.Image)(resources.GetObject("C_LocalState.Image")));
            this.C_LocalState.Name = "C_LocalState";
            this.C_LocalState.ReadOnly = true;
            this.C_LocalState.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_LocalState.Width = 26;
            // 
            // C_Col1
            // 
            this.C_Col1.DataPropertyName = "Col1Name";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col1.DefaultCellStyle = dataGridViewCellStyle5;
            this.C_Col1.HeaderText = "列表第一列";
            this.C_Col1.Image = ((System.Drawing.Image)(resources.GetObject("C_Col1.Image")));
            this.C_Col1.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col1.Name = "C_Col1";
            this.C_Col1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col1.Width = 255;
            // 
            // C_Col2
            // 
            this.C_Col2.DataPropertyName = "Col2Name";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col2.DefaultCellStyle = dataGridViewCellStyle6;
            this.C_Col2.HeaderText = "列表第二列";
            this.C_Col2.Image = ((System.Drawing.Image)(resources.GetObject("C_Col2.Image")));
            this.C_Col2.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col2.Name = "C_Col2";
            this.C_Col2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col2.Width = 255;
            // 
            // C_Col3
            // 
            this.C_Col3.DataPropertyName = "Col3Name";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col3.DefaultCellStyle = dataGridViewCellStyle7;
            this.C_Col3.HeaderText = "列表第三列";
            this.C_Col3.Image = ((System.Drawing.Image)(resources.GetObject("C_Col3.Image")));
            this.C_Col3.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col3.Name = "C_Col3";
            this.C_Col3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col3.Width = 255;
            // 
            // C_Col4
            // 
            this.C_Col4.DataPropertyName = "Col4Name";
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col4.DefaultCellStyle = dataGridViewCellStyle8;
            this.C_Col4.HeaderText = "列表第四列";
            this.C_Col4.Image = ((System.Drawing.Image)(resources.GetObject("C_Col4.Image")));
            this.C_Col4.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col4.Name = "C_Col4";
            this.C_Col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col4.Width = 255;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "状态";
            this.C_Status.Image = ((System.Drawing.Image)(resources.GetObject("C_Status.Image")));
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Image = ((System.Drawing.Image)(resources.GetObject("C_Pause.Image")));
            this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.Width = 95;
            // 
            // C_GroupCount
            // 
            this.C_GroupCount.DataPropertyName = "GroupCount";
            this.C_GroupCount.HeaderText = "绑定关系";
            this.C_GroupCount.Image = ((System.Drawing.Image)(resources.GetObject("C_GroupCount.Image")));
            this.C_GroupCount.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_GroupCount.Name = "C_GroupCount";
            this.C_GroupCount.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupCount.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupCount.Width = 150;
            // 
            // C_ShadowStatus
            // 
            this.C_ShadowStatus.DataPropertyName = "ShadowStatus";
            this.C_ShadowStatus.HeaderText = "影子状态";
            this.C_ShadowStatus.Image = ((System.Drawing.Image)(resources.GetObject("C_ShadowStatus.Image")));
            this.C_ShadowStatus.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShadowStatus.Name = "C_ShadowStatus";
            this.C_ShadowStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ShadowStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.White;
            this.panel_bottom.Controls.Add(this.bottomCollapsed1);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 473);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(787, 10);
            this.panel_bottom.TabIndex = 10;
            this.panel_bottom.SizeChanged += new System.EventHandler(this.panel_bottom_SizeChanged);
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.ArrowColor = System.Drawing.Color.FromArgb(31, 33, 35);
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(233, 238, 240);
            this.bottomCollapsed1.BorderColor = System.Drawing.Color.FromArgb(233, 238, 240);
            this.bottomCollapsed1.Location = new System.Drawing.Point(304, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(50, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Expanded;
            this.bottomCollapsed1.TabIndex = 0;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(246, 247, 251);
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 483);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 100);
            this.panel_info.TabIndex = 11;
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
            this.myErrorMessagecs_content.TabIndex = 25;
            // 
            // panel_edit
            // 
            this.panel_edit.BackColor = System.Drawing.Color.White;
            this.panel_edit.Controls.Add(this.btBind);
            this.panel_edit.Controls.Add(this.label2);
            this.panel_edit.Controls.Add(this.btCol4);
            this.panel_edit.Controls.Add(this.label1);
            this.panel_edit.Controls.Add(this.label7);
            this.panel_edit.Controls.Add(this.btCol3);
            this.panel_edit.Controls.Add(this.label6);
            this.panel_edit.Controls.Add(this.btCol2);
            this.panel_edit.Controls.Add(this.label3);
            this.panel_edit.Controls.Add(this.btCol1);
            this.panel_edit.Controls.Add(this.lbTab1Tip);
            this.panel_edit.Controls.Add(this.lbDeviceTypeTip);
            this.panel_edit.Controls.Add(this.lbDeviceType);
            this.panel_edit.Controls.Add(this.lbStatusTip);
            this.panel_edit.Controls.Add(this.lbStatus);
            this.panel_edit.Controls.Add(this.panel5);
            this.panel_edit.Controls.Add(this.label_jiange);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, 0);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 100);
            this.panel_edit.TabIndex = 32;
            // 
            // btBind
            // 
            this.btBind.BackColor = System.Drawing.Color.Transparent;
            this.btBind.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btBind.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btBind.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btBind.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBind.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btBind.Location = new System.Drawing.Point(454, 13);
            this.btBind.Margin = new System.Windows.Forms.Padding(0);
            this.btBind.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btBind.Name = "btBind";
            this.btBind.Size = new System.Drawing.Size(90, 23);
            this.btBind.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btBind.TabIndex = 151;
            this.btBind.Text = "0个推广组";
            this.btBind.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btBind.UseVisualStyleBackColor = false;
            this.btBind.Click += new System.EventHandler(this.btBind_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.label2.Location = new System.Drawing.Point(396, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 150;
            this.label2.Text = "绑定关系：";
            // 
            // btCol4
            // 
            this.btCol4.BackColor = System.Drawing.Color.Transparent;
            this.btCol4.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btCol4.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCol4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol4.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btCol4.Location = new System.Drawing.Point(332, 73);
            this.btCol4.Margin = new System.Windows.Forms.Padding(0);
            this.btCol4.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCol4.Name = "btCol4";
            this.btCol4.Size = new System.Drawing.Size(24, 23);
            this.btCol4.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCol4.TabIndex = 149;
            this.btCol4.Text = "编辑";
            this.btCol4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCol4.UseVisualStyleBackColor = false;
            this.btCol4.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.label1.Location = new System.Drawing.Point(250, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 148;
            this.label1.Text = "列表第四列：";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.FromArgb(202, 223, 238);
            this.label7.Location = new System.Drawing.Point(560, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(1, 120);
            this.label7.TabIndex = 142;
            // 
            // btCol3
            // 
            this.btCol3.BackColor = System.Drawing.Color.Transparent;
            this.btCol3.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btCol3.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCol3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol3.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btCol3.Location = new System.Drawing.Point(100, 73);
            this.btCol3.Margin = new System.Windows.Forms.Padding(0);
            this.btCol3.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCol3.Name = "btCol3";
            this.btCol3.Size = new System.Drawing.Size(24, 23);
            this.btCol3.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCol3.TabIndex = 136;
            this.btCol3.Text = "编辑";
            this.btCol3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCol3.UseVisualStyleBackColor = false;
            this.btCol3.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.label6.Location = new System.Drawing.Point(18, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 135;
            this.label6.Text = "列表第三列：";
            // 
            // btCol2
            // 
            this.btCol2.BackColor = System.Drawing.Color.Transparent;
            this.btCol2.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btCol2.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCol2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol2.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btCol2.Location = new System.Drawing.Point(332, 44);
            this.btCol2.Margin = new System.Windows.Forms.Padding(0);
            this.btCol2.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCol2.Name = "btCol2";
            this.btCol2.Size = new System.Drawing.Size(24, 23);
            this.btCol2.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCol2.TabIndex = 129;
            this.btCol2.Text = "编辑";
            this.btCol2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCol2.UseVisualStyleBackColor = false;
            this.btCol2.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.label3.Location = new System.Drawing.Point(250, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 128;
            this.label3.Text = "列表第二列：";
            // 
            // btCol1
            // 
            this.btCol1.BackColor = System.Drawing.Color.Transparent;
            this.btCol1.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btCol1.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCol1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol1.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btCol1.Location = new System.Drawing.Point(100, 44);
            this.btCol1.Margin = new System.Windows.Forms.Padding(0);
            this.btCol1.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCol1.Name = "btCol1";
            this.btCol1.Size = new System.Drawing.Size(24, 23);
            this.btCol1.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCol1.TabIndex = 118;
            this.btCol1.Text = "编辑";
            this.btCol1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCol1.UseVisualStyleBackColor = false;
            this.btCol1.Click += new System.EventHandler(this.btColumnEdit_Click);
            // 
            // lbTab1Tip
            // 
            this.lbTab1Tip.AutoSize = true;
            this.lbTab1Tip.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbTab1Tip.Location = new System.Drawing.Point(18, 48);
            this.lbTab1Tip.Name = "lbTab1Tip";
            this.lbTab1Tip.Size = new System.Drawing.Size(77, 12);
            this.lbTab1Tip.TabIndex = 30;
            this.lbTab1Tip.Text = "列表第一列：";
            // 
            // lbDeviceTypeTip
            // 
            this.lbDeviceTypeTip.AutoSize = true;
            this.lbDeviceTypeTip.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbDeviceTypeTip.Location = new System.Drawing.Point(250, 18);
            this.lbDeviceTypeTip.Name = "lbDeviceTypeTip";
            this.lbDeviceTypeTip.Size = new System.Drawing.Size(65, 12);
            this.lbDeviceTypeTip.TabIndex = 28;
            this.lbDeviceTypeTip.Text = "投放设备：";
            // 
            // lbDeviceType
            // 
            this.lbDeviceType.AutoSize = true;
            this.lbDeviceType.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbDeviceType.Location = new System.Drawing.Point(320, 18);
            this.lbDeviceType.Name = "lbDeviceType";
            this.lbDeviceType.Size = new System.Drawing.Size(29, 12);
            this.lbDeviceType.TabIndex = 29;
            this.lbDeviceType.Text = "移动";
            // 
            // lbStatusTip
            // 
            this.lbStatusTip.AutoSize = true;
            this.lbStatusTip.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbStatusTip.Location = new System.Drawing.Point(18, 18);
            this.lbStatusTip.Name = "lbStatusTip";
            this.lbStatusTip.Size = new System.Drawing.Size(65, 12);
            this.lbStatusTip.TabIndex = 26;
            this.lbStatusTip.Text = "列表状态：";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.lbStatus.Location = new System.Drawing.Point(119, 18);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(53, 12);
            this.lbStatus.TabIndex = 27;
            this.lbStatus.Text = "列表状态";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.cbPause);
            this.panel5.Controls.Add(this.label_Start_Pause);
            this.panel5.Controls.Add(this.button_Replace);
            this.panel5.Controls.Add(this.btn_preview);
            this.panel5.Controls.Add(this.btn_Url);
            this.panel5.Controls.Add(this.btn_PreSuf);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel5.Location = new System.Drawing.Point(562, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(225, 100);
            this.panel5.TabIndex = 0;
            // 
            // cbPause
            // 
            this.cbPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbPause.DisplayMember = "Text";
            this.cbPause.DropDownHeight = 60;
            this.cbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPause.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPause.ForeColor = System.Drawing.Color.Black;
            this.cbPause.FormattingEnabled = true;
            this.cbPause.IntegralHeight = false;
            this.cbPause.ItemHeight = 17;
            this.cbPause.Location = new System.Drawing.Point(110, 8);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(76, 25);
            this.cbPause.TabIndex = 0;
            this.cbPause.ValueMember = "Value";
            this.cbPause.SelectionChangeCommitted += new System.EventHandler(this.cbPause_SelectionChangeCommitted);
            this.cbPause.SelectedValueChanged += new System.EventHandler(this.cbPause_SelectedValueChanged);
            // 
            // label_Start_Pause
            // 
            this.label_Start_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Start_Pause.AutoSize = true;
            this.label_Start_Pause.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.label_Start_Pause.Location = new System.Drawing.Point(37, 13);
            this.label_Start_Pause.Name = "label_Start_Pause";
            this.label_Start_Pause.Size = new System.Drawing.Size(71, 12);
            this.label_Start_Pause.TabIndex = 119;
            this.label_Start_Pause.Text = "启用/暂停：";
            this.label_Start_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button_Replace
            // 
            this.button_Replace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Replace.BackColor = System.Drawing.Color.Transparent;
            this.button_Replace.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.button_Replace.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.button_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Replace.FlatAppearance.BorderSize = 0;
            this.button_Replace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Replace.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.button_Replace.Location = new System.Drawing.Point(8, 38);
            this.button_Replace.Margin = new System.Windows.Forms.Padding(0);
            this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.button_Replace.Name = "button_Replace";
            this.button_Replace.Size = new System.Drawing.Size(98, 23);
            this.button_Replace.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Replace.TabIndex = 115;
            this.button_Replace.Text = "文字替换";
            this.button_Replace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_Replace.UseVisualStyleBackColor = false;
            this.button_Replace.Click += new System.EventHandler(this.button_Replace_Click);
            // 
            // btn_preview
            // 
            this.btn_preview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_preview.BackColor = System.Drawing.Color.Transparent;
            this.btn_preview.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btn_preview.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_preview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_preview.FlatAppearance.BorderSize = 0;
            this.btn_preview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_preview.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btn_preview.Location = new System.Drawing.Point(118, 68);
            this.btn_preview.Margin = new System.Windows.Forms.Padding(0);
            this.btn_preview.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.Size = new System.Drawing.Size(98, 23);
            this.btn_preview.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_preview.TabIndex = 3;
            this.btn_preview.Text = "列表预览";
            this.btn_preview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_preview.UseVisualStyleBackColor = false;
            this.btn_preview.Click += new System.EventHandler(this.btn_preview_Click);
            // 
            // btn_Url
            // 
            this.btn_Url.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Url.BackColor = System.Drawing.Color.Transparent;
            this.btn_Url.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btn_Url.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_Url.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Url.FlatAppearance.BorderSize = 0;
            this.btn_Url.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Url.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btn_Url.Location = new System.Drawing.Point(8, 68);
            this.btn_Url.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Url.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_Url.Name = "btn_Url";
            this.btn_Url.Size = new System.Drawing.Size(98, 23);
            this.btn_Url.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_Url.TabIndex = 2;
            this.btn_Url.Text = "高级网址更改";
            this.btn_Url.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_Url.UseVisualStyleBackColor = false;
            this.btn_Url.Click += new System.EventHandler(this.btn_Url_Click);
            // 
            // btn_PreSuf
            // 
            this.btn_PreSuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_PreSuf.BackColor = System.Drawing.Color.Transparent;
            this.btn_PreSuf.BackGroundColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.btn_PreSuf.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btn_PreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PreSuf.FlatAppearance.BorderSize = 0;
            this.btn_PreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreSuf.ForeColor = System.Drawing.Color.FromArgb(30, 106, 174);
            this.btn_PreSuf.Location = new System.Drawing.Point(118, 38);
            this.btn_PreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PreSuf.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btn_PreSuf.Name = "btn_PreSuf";
            this.btn_PreSuf.Size = new System.Drawing.Size(98, 23);
            this.btn_PreSuf.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_PreSuf.TabIndex = 1;
            this.btn_PreSuf.Text = "前后缀添加";
            this.btn_PreSuf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_PreSuf.UseVisualStyleBackColor = false;
            this.btn_PreSuf.Click += new System.EventHandler(this.btn_PreSuf_Click);
            // 
            // label_jiange
            // 
            this.label_jiange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(202, 223, 238);
            this.label_jiange.Location = new System.Drawing.Point(643, -35);
            this.label_jiange.Name = "label_jiange";
            this.label_jiange.Size = new System.Drawing.Size(1, 250);
            this.label_jiange.TabIndex = 25;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // tabSearchListControl1
            // 
            this.tabSearchListControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(217, 231, 242);
            this.tabSearchListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabSearchListControl1.Location = new System.Drawing.Point(0, 42);
            this.tabSearchListControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabSearchListControl1.Name = "tabSearchListControl1";
            this.tabSearchListControl1.SearchCondition = "";
            this.tabSearchListControl1.SearchText = "";
            this.tabSearchListControl1.ShowNameTextDic = ((System.Collections.Generic.Dictionary<string, string>)(resources.GetObject("tabSearchListControl1.ShowNameTextDic")));
            this.tabSearchListControl1.Size = new System.Drawing.Size(787, 30);
            this.tabSearchListControl1.TabIndex = 14;
            // 
            // ListComponentWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "ListComponentWindow";
            this.Size = new System.Drawing.Size(787, 583);
            this.Load += new System.EventHandler(this.MyMobileCrownList_Load);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_ListComponent)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Melrorix.MyControl.MyButton myButton1;
        public Melrorix.MyControl.MyButton button_restore;
        public Melrorix.MyControl.MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private System.Windows.Forms.Panel panel1;
        public Melrorix.MyControl.MyDataGirdView myDGV_ListComponent;
        private System.Windows.Forms.Panel panel_bottom;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private System.Windows.Forms.Panel panel_info;
        private Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_edit;
        private Melrorix.MyControl.MyButton btCol4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label7;
        private Melrorix.MyControl.MyButton btCol3;
        private System.Windows.Forms.Label label6;
        private Melrorix.MyControl.MyButton btCol2;
        private System.Windows.Forms.Label label3;
        private Melrorix.MyControl.MyButton btCol1;
        private System.Windows.Forms.Label lbTab1Tip;
        private System.Windows.Forms.Label lbDeviceTypeTip;
        private System.Windows.Forms.Label lbDeviceType;
        private System.Windows.Forms.Label lbStatusTip;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ComboBox cbPause;
        private System.Windows.Forms.Label label_Start_Pause;
        private Melrorix.MyControl.MyButton btn_preview;
        private System.Windows.Forms.Label label_jiange;
        private Melrorix.Windows.TabSearchListControl tabSearchListControl1;
        public Melrorix.MyControl.MyButton btShadowDelete;
        public System.Windows.Forms.Panel groupBox_top;
        public System.Windows.Forms.Label lbCount;
        public System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public Melrorix.MyControl.MyButton button_Replace;
        public Melrorix.MyControl.MyButton btn_Url;
        public Melrorix.MyControl.MyButton btn_PreSuf;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_PID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_GID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ExtraideaId;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Col1;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Col2;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Col3;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Col4;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_GroupCount;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private System.Windows.Forms.Label label2;
        private Melrorix.MyControl.MyButton btBind;
    }
}
