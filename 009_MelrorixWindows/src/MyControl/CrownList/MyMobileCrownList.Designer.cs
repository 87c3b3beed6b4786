using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl.Filter;

namespace Melrorix.Windows.MyControl.CrownList
{
    partial class MyMobileCrownList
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMobileCrownList));
            this.groupBox_top = new System.Windows.Forms.Panel();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.button_restore = new Melrorix.MyControl.MyButton();
            this.button_delete = new Melrorix.MyControl.MyButton();
            this.button_add = new Melrorix.MyControl.MyButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_MobileCrownList = new Melrorix.MyControl.MyDataGirdView();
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
            this.C_ShadowStatus = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_PlanName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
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
            this.cbPause = new Melrorix.MyControl.MyComboBox();
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.button_Replace = new Melrorix.MyControl.MyButton();
            this.btn_preview = new Melrorix.MyControl.MyButton();
            this.btn_Url = new Melrorix.MyControl.MyButton();
            this.btn_PreSuf = new Melrorix.MyControl.MyButton();
            this.label_jiange = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tabSearchListControl1 = new TabSearchListControl();
            this.btShadowDelete = new Melrorix.MyControl.MyButton();
            this.groupBox_top.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_MobileCrownList)).BeginInit();
            this.panel_bottom.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_top
            // 
            this.groupBox_top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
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
            this.button_restore.Location = new System.Drawing.Point(158, 0);
            this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.button_delete.Location = new System.Drawing.Point(89, 0);
            this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.button_add.TabIndex = 6;
            this.button_add.TabStop = false;
            this.button_add.Text = " 添加";
            this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_MobileCrownList);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(787, 448);
            this.panel1.TabIndex = 9;
            // 
            // myDGV_MobileCrownList
            // 
            this.myDGV_MobileCrownList.AllowUserToAddRows = false;
            this.myDGV_MobileCrownList.AllowUserToDeleteRows = false;
            this.myDGV_MobileCrownList.AllowUserToOrderColumns = true;
            this.myDGV_MobileCrownList.AllowUserToResizeRows = false;
            this.myDGV_MobileCrownList.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_MobileCrownList.CausesValidation = false;
            this.myDGV_MobileCrownList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_MobileCrownList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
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
            this.C_ShadowStatus,
            this.C_GroupName,
            this.C_PlanName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_MobileCrownList.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_MobileCrownList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_MobileCrownList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_MobileCrownList.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGV_MobileCrownList.Location = new System.Drawing.Point(0, 0);
            this.myDGV_MobileCrownList.Name = "myDGV_MobileCrownList";
            this.myDGV_MobileCrownList.RowHeadersVisible = false;
            this.myDGV_MobileCrownList.RowTemplate.Height = 58;
            this.myDGV_MobileCrownList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_MobileCrownList.ShowEditingIcon = false;
            this.myDGV_MobileCrownList.Size = new System.Drawing.Size(787, 448);
            this.myDGV_MobileCrownList.TabIndex = 5;
            this.myDGV_MobileCrownList.TabStop = false;
            this.myDGV_MobileCrownList.VirtualMode = true;
            this.myDGV_MobileCrownList.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_MobileCrownLists_FilterClicked);
            this.myDGV_MobileCrownList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_MobileCrownList_CellFormatting);
            this.myDGV_MobileCrownList.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseClick);
            this.myDGV_MobileCrownList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseDoubleClick);
            this.myDGV_MobileCrownList.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_CellMouseDown);
            this.myDGV_MobileCrownList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_MobileCrownList_CellMouseEnter);
            this.myDGV_MobileCrownList.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_MobileCrownList_CellValueNeeded);
            this.myDGV_MobileCrownList.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_MobileCrownList_ColumnHeaderMouseClick);
            this.myDGV_MobileCrownList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_MobileCrownList_EditingControlShowing);
            this.myDGV_MobileCrownList.SelectionChanged += new System.EventHandler(this.myDGV_MobileCrownList_SelectionChanged);
            this.myDGV_MobileCrownList.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_Paint);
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
            // C_Col1
            // 
            this.C_Col1.DataPropertyName = "Col1Name";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col1.DefaultCellStyle = dataGridViewCellStyle2;
            this.C_Col1.HeaderText = "列表第一列";
            this.C_Col1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Col1.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col1.Name = "C_Col1";
            this.C_Col1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col1.Width = 255;
            // 
            // C_Col2
            // 
            this.C_Col2.DataPropertyName = "Col2Name";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col2.DefaultCellStyle = dataGridViewCellStyle3;
            this.C_Col2.HeaderText = "列表第二列";
            this.C_Col2.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Col2.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col2.Name = "C_Col2";
            this.C_Col2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col2.Width = 255;
            // 
            // C_Col3
            // 
            this.C_Col3.DataPropertyName = "Col3Name";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col3.DefaultCellStyle = dataGridViewCellStyle4;
            this.C_Col3.HeaderText = "列表第三列";
            this.C_Col3.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Col3.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col3.Name = "C_Col3";
            this.C_Col3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col3.Width = 255;
            // 
            // C_Col4
            // 
            this.C_Col4.DataPropertyName = "Col4Name";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Col4.DefaultCellStyle = dataGridViewCellStyle5;
            this.C_Col4.HeaderText = "列表第四列";
            this.C_Col4.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Col4.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Col4.Name = "C_Col4";
            this.C_Col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Col4.Width = 255;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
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
            // C_ShadowStatus
            // 
            this.C_ShadowStatus.DataPropertyName = "ShadowStatus";
            this.C_ShadowStatus.HeaderText = "影子状态";
            this.C_ShadowStatus.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.C_ShadowStatus.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_ShadowStatus.Name = "C_ShadowStatus";
            this.C_ShadowStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_ShadowStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.ReadOnly = true;
            this.C_GroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.Width = 120;
            // 
            // C_PlanName
            // 
            this.C_PlanName.DataPropertyName = "CpcPlanName";
            this.C_PlanName.HeaderText = "推广计划";
            this.C_PlanName.Name = "C_PlanName";
            this.C_PlanName.ReadOnly = true;
            this.C_PlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PlanName.Width = 120;
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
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
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.bottomCollapsed1.Location = new System.Drawing.Point(304, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.ExpandUp;
            this.bottomCollapsed1.TabIndex = 0;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(247)))), ((int)(((byte)(251)))));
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
            // btCol4
            // 
            this.btCol4.BackColor = System.Drawing.Color.Transparent;
            this.btCol4.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btCol4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCol4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btCol4.Location = new System.Drawing.Point(332, 73);
            this.btCol4.Margin = new System.Windows.Forms.Padding(0);
            this.btCol4.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.label1.Location = new System.Drawing.Point(250, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 148;
            this.label1.Text = "列表第四列：";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
            this.label7.Location = new System.Drawing.Point(560, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(1, 120);
            this.label7.TabIndex = 142;
            // 
            // btCol3
            // 
            this.btCol3.BackColor = System.Drawing.Color.Transparent;
            this.btCol3.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btCol3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCol3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btCol3.Location = new System.Drawing.Point(100, 73);
            this.btCol3.Margin = new System.Windows.Forms.Padding(0);
            this.btCol3.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.label6.Location = new System.Drawing.Point(18, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 135;
            this.label6.Text = "列表第三列：";
            // 
            // btCol2
            // 
            this.btCol2.BackColor = System.Drawing.Color.Transparent;
            this.btCol2.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btCol2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCol2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btCol2.Location = new System.Drawing.Point(332, 44);
            this.btCol2.Margin = new System.Windows.Forms.Padding(0);
            this.btCol2.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.label3.Location = new System.Drawing.Point(250, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 128;
            this.label3.Text = "列表第二列：";
            // 
            // btCol1
            // 
            this.btCol1.BackColor = System.Drawing.Color.Transparent;
            this.btCol1.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btCol1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCol1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCol1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btCol1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btCol1.Location = new System.Drawing.Point(100, 44);
            this.btCol1.Margin = new System.Windows.Forms.Padding(0);
            this.btCol1.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.lbTab1Tip.Location = new System.Drawing.Point(18, 48);
            this.lbTab1Tip.Name = "lbTab1Tip";
            this.lbTab1Tip.Size = new System.Drawing.Size(77, 12);
            this.lbTab1Tip.TabIndex = 30;
            this.lbTab1Tip.Text = "列表第一列：";
            // 
            // lbDeviceTypeTip
            // 
            this.lbDeviceTypeTip.AutoSize = true;
            this.lbDeviceTypeTip.Location = new System.Drawing.Point(250, 18);
            this.lbDeviceTypeTip.Name = "lbDeviceTypeTip";
            this.lbDeviceTypeTip.Size = new System.Drawing.Size(65, 12);
            this.lbDeviceTypeTip.TabIndex = 28;
            this.lbDeviceTypeTip.Text = "投放设备：";
            // 
            // lbDeviceType
            // 
            this.lbDeviceType.AutoSize = true;
            this.lbDeviceType.Location = new System.Drawing.Point(320, 18);
            this.lbDeviceType.Name = "lbDeviceType";
            this.lbDeviceType.Size = new System.Drawing.Size(29, 12);
            this.lbDeviceType.TabIndex = 29;
            this.lbDeviceType.Text = "移动";
            // 
            // lbStatusTip
            // 
            this.lbStatusTip.AutoSize = true;
            this.lbStatusTip.Location = new System.Drawing.Point(18, 18);
            this.lbStatusTip.Name = "lbStatusTip";
            this.lbStatusTip.Size = new System.Drawing.Size(89, 12);
            this.lbStatusTip.TabIndex = 26;
            this.lbStatusTip.Text = "皇冠列表状态：";
            // 
            // lbStatus
            // 
            this.lbStatus.AutoSize = true;
            this.lbStatus.Location = new System.Drawing.Point(119, 18);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(77, 12);
            this.lbStatus.TabIndex = 27;
            this.lbStatus.Text = "皇冠列表状态";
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
            this.cbPause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbPause.DropDownHeight = 20;
            this.cbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPause.ForeColor = System.Drawing.Color.Black;
            this.cbPause.FormattingEnabled = true;
            this.cbPause.IntegralHeight = false;
            this.cbPause.ItemHeight = 16;
            this.cbPause.Location = new System.Drawing.Point(110, 8);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(76, 22);
            this.cbPause.TabIndex = 0;
            this.cbPause.SelectionChangeCommitted += new System.EventHandler(this.cbPause_SelectionChangeCommitted);
            this.cbPause.SelectedValueChanged += new System.EventHandler(this.cbPause_SelectedValueChanged);
            // 
            // label_Start_Pause
            // 
            this.label_Start_Pause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Start_Pause.AutoSize = true;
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
            this.button_Replace.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.button_Replace.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Replace.FlatAppearance.BorderSize = 0;
            this.button_Replace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_Replace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_Replace.Location = new System.Drawing.Point(8, 38);
            this.button_Replace.Margin = new System.Windows.Forms.Padding(0);
            this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.btn_preview.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_preview.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_preview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_preview.FlatAppearance.BorderSize = 0;
            this.btn_preview.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_preview.Location = new System.Drawing.Point(118, 68);
            this.btn_preview.Margin = new System.Windows.Forms.Padding(0);
            this.btn_preview.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btn_preview.Name = "btn_preview";
            this.btn_preview.Size = new System.Drawing.Size(98, 23);
            this.btn_preview.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btn_preview.TabIndex = 3;
            this.btn_preview.Text = "皇冠列表预览";
            this.btn_preview.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btn_preview.UseVisualStyleBackColor = false;
            this.btn_preview.Click += new System.EventHandler(this.btn_preview_Click);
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
            this.btn_Url.Location = new System.Drawing.Point(8, 68);
            this.btn_Url.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Url.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.btn_PreSuf.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            this.btn_PreSuf.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btn_PreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PreSuf.FlatAppearance.BorderSize = 0;
            this.btn_PreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PreSuf.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.btn_PreSuf.Location = new System.Drawing.Point(118, 38);
            this.btn_PreSuf.Margin = new System.Windows.Forms.Padding(0);
            this.btn_PreSuf.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            this.label_jiange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(223)))), ((int)(((byte)(238)))));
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
            this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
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
            // btShadowDelete
            // 
            this.btShadowDelete.AutoSize = true;
            this.btShadowDelete.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btShadowDelete.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(250)))), ((int)(((byte)(255)))));
            this.btShadowDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btShadowDelete.Dock = System.Windows.Forms.DockStyle.Left;
            this.btShadowDelete.FlatAppearance.BorderSize = 0;
            this.btShadowDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btShadowDelete.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btShadowDelete.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btShadowDelete.Location = new System.Drawing.Point(227, 0);
            this.btShadowDelete.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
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
            // MyMobileCrownList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.tabSearchListControl1);
            this.Name = "MyMobileCrownList";
            this.Size = new System.Drawing.Size(787, 583);
            this.Load += new System.EventHandler(this.MyMobileCrownList_Load);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_MobileCrownList)).EndInit();
            this.panel_bottom.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Panel groupBox_top;
        internal System.Windows.Forms.Label lbCount;
        private Melrorix.MyControl.MyButton myButton1;
        public Melrorix.MyControl.MyButton button_restore;
        public Melrorix.MyControl.MyButton button_delete;
        private Melrorix.MyControl.MyButton button_add;
        private System.Windows.Forms.Panel panel1;
        public Melrorix.MyControl.MyDataGirdView myDGV_MobileCrownList;
        private System.Windows.Forms.Panel panel_bottom;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private System.Windows.Forms.Panel panel_info;
        private MyErrorMessagecs myErrorMessagecs_content;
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
        private Melrorix.MyControl.MyComboBox cbPause;
        private System.Windows.Forms.Label label_Start_Pause;
        internal Melrorix.MyControl.MyButton button_Replace;
        private Melrorix.MyControl.MyButton btn_preview;
        internal Melrorix.MyControl.MyButton btn_Url;
        internal Melrorix.MyControl.MyButton btn_PreSuf;
        private System.Windows.Forms.Label label_jiange;
        internal System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private TabSearchListControl tabSearchListControl1;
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
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        public Melrorix.MyControl.MyButton btShadowDelete;
    }
}
