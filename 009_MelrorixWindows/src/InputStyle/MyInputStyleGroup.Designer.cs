using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;

namespace Melrorix.Windows.InputStyle
{
    partial class MyInputStyleGroup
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyInputStyleGroup));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label_PlanStatus = new System.Windows.Forms.Label();
            this.lbCount = new System.Windows.Forms.Label();
            this.panel_DGV = new System.Windows.Forms.Panel();
            this.myDGV_InputStyleBind = new global::Melrorix.MyControl.MyDataGirdView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.AddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.RestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SelectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.label_status = new System.Windows.Forms.Label();
            this.panel_bottom = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new global::Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.comboBox_pause = new global::Melrorix.MyControl.MyComboBox();
            this.groupBox_operation = new System.Windows.Forms.Panel();
            this.btRestore = new global::Melrorix.MyControl.MyButton();
            this.btDel = new global::Melrorix.MyControl.MyButton();
            this.myButton1 = new global::Melrorix.MyControl.MyButton();
            this.btAdd = new global::Melrorix.MyControl.MyButton();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.myDataGridViewTextAndImageColumn1 = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn2 = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn3 = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewTextAndImageColumn4 = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.myDataGridViewImageDropDownColumn1 = new global::Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_MainTitle = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_SubTitle = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Status = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new global::Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_PlanName = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Zhan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabSearchListControl1 = new TabSearchListControl();
            this.myErrorMessagecs_content = new global::Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_DGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_InputStyleBind)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.groupBox_operation.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_PlanStatus
            // 
            this.label_PlanStatus.AutoSize = true;
            this.label_PlanStatus.Location = new System.Drawing.Point(18, 17);
            this.label_PlanStatus.Name = "label_PlanStatus";
            this.label_PlanStatus.Size = new System.Drawing.Size(41, 12);
            this.label_PlanStatus.TabIndex = 5;
            this.label_PlanStatus.Text = "状态：";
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
            // panel_DGV
            // 
            this.panel_DGV.Controls.Add(this.myDGV_InputStyleBind);
            this.panel_DGV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_DGV.Location = new System.Drawing.Point(0, 25);
            this.panel_DGV.Name = "panel_DGV";
            this.panel_DGV.Size = new System.Drawing.Size(787, 318);
            this.panel_DGV.TabIndex = 37;
            // 
            // myDGV_InputStyleBind
            // 
            this.myDGV_InputStyleBind.AllowUserToAddRows = false;
            this.myDGV_InputStyleBind.AllowUserToDeleteRows = false;
            this.myDGV_InputStyleBind.AllowUserToOrderColumns = true;
            this.myDGV_InputStyleBind.AllowUserToResizeRows = false;
            this.myDGV_InputStyleBind.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_InputStyleBind.CausesValidation = false;
            this.myDGV_InputStyleBind.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_InputStyleBind.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_Img,
            this.C_MainTitle,
            this.C_SubTitle,
            this.C_Pic,
            this.C_Status,
            this.C_Pause,
            this.C_PlanName,
            this.C_GroupName,
            this.C_Zhan});
            this.myDGV_InputStyleBind.ContextMenuStrip = this.contextMenuStrip1;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.NullValue = null;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_InputStyleBind.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_InputStyleBind.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_InputStyleBind.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_InputStyleBind.GridColor = System.Drawing.Color.FromArgb(218, 223, 226);
            this.myDGV_InputStyleBind.Location = new System.Drawing.Point(0, 0);
            this.myDGV_InputStyleBind.Name = "myDGV_InputStyleBind";
            this.myDGV_InputStyleBind.RowHeadersVisible = false;
            this.myDGV_InputStyleBind.RowTemplate.DefaultCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.myDGV_InputStyleBind.RowTemplate.Height = 23;
            this.myDGV_InputStyleBind.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_InputStyleBind.ShowEditingIcon = false;
            this.myDGV_InputStyleBind.Size = new System.Drawing.Size(787, 318);
            this.myDGV_InputStyleBind.TabIndex = 33;
            this.myDGV_InputStyleBind.TabStop = false;
            this.myDGV_InputStyleBind.VirtualMode = true;
            this.myDGV_InputStyleBind.FilterClicked += new global::Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_GroupBrowsing_FilterClicked);
            this.myDGV_InputStyleBind.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_GroupBrowsing_CellFormatting);
            this.myDGV_InputStyleBind.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_GroupBrowsing_CellMouseClick);
            this.myDGV_InputStyleBind.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_GroupBrowsing_CellMouseDown);
            this.myDGV_InputStyleBind.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_GroupBrowsing_CellMouseEnter);
            this.myDGV_InputStyleBind.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_GroupBrowsing_CellMouseLeave);
            this.myDGV_InputStyleBind.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_GroupBrowsing_CellValueNeeded);
            this.myDGV_InputStyleBind.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_GroupBrowsing_ColumnHeaderMouseClick);
            this.myDGV_InputStyleBind.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.myDGV_GroupBrowsing_DataError);
            this.myDGV_InputStyleBind.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_GroupBrowsing_EditingControlShowing);
            this.myDGV_InputStyleBind.Scroll += new System.Windows.Forms.ScrollEventHandler(this.myDGV_GroupBrowsing_Scroll);
            this.myDGV_InputStyleBind.SelectionChanged += new System.EventHandler(this.myDGV_GroupBrowsing_SelectionChanged);
            this.myDGV_InputStyleBind.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_GroupBrowsing_Paint);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddToolStripMenuItem,
            this.DeleteToolStripMenuItem,
            this.RestoreToolStripMenuItem,
            this.SelectToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(101, 92);
            // 
            // AddToolStripMenuItem
            // 
            this.AddToolStripMenuItem.Name = "AddToolStripMenuItem";
            this.AddToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.AddToolStripMenuItem.Text = "添加";
            this.AddToolStripMenuItem.Click += new System.EventHandler(this.AddToolStripMenuItem_Click);
            // 
            // DeleteToolStripMenuItem
            // 
            this.DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            this.DeleteToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.DeleteToolStripMenuItem.Text = "删除";
            this.DeleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // RestoreToolStripMenuItem
            // 
            this.RestoreToolStripMenuItem.Name = "RestoreToolStripMenuItem";
            this.RestoreToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.RestoreToolStripMenuItem.Text = "还原";
            this.RestoreToolStripMenuItem.Click += new System.EventHandler(this.RestoreToolStripMenuItem_Click);
            // 
            // SelectToolStripMenuItem
            // 
            this.SelectToolStripMenuItem.Name = "SelectToolStripMenuItem";
            this.SelectToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.SelectToolStripMenuItem.Text = "全选";
            this.SelectToolStripMenuItem.Click += new System.EventHandler(this.SelectToolStripMenuItem_Click);
            // 
            // label_Start_Pause
            // 
            this.label_Start_Pause.AutoSize = true;
            this.label_Start_Pause.Location = new System.Drawing.Point(152, 17);
            this.label_Start_Pause.Name = "label_Start_Pause";
            this.label_Start_Pause.Size = new System.Drawing.Size(71, 12);
            this.label_Start_Pause.TabIndex = 15;
            this.label_Start_Pause.Text = "启用/暂停：";
            this.label_Start_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_status
            // 
            this.label_status.AutoSize = true;
            this.label_status.Location = new System.Drawing.Point(59, 17);
            this.label_status.Name = "label_status";
            this.label_status.Size = new System.Drawing.Size(29, 12);
            this.label_status.TabIndex = 6;
            this.label_status.Text = "正常";
            // 
            // panel_bottom
            // 
            this.panel_bottom.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.panel_bottom.Controls.Add(this.bottomCollapsed1);
            this.panel_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_bottom.Location = new System.Drawing.Point(0, 343);
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new System.Drawing.Size(787, 9);
            this.panel_bottom.TabIndex = 35;
            // 
            // bottomCollapsed1
            // 
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(172, 206, 231);
            this.bottomCollapsed1.Location = new System.Drawing.Point(344, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.State = global::Melrorix.MyControl.MyControl.CollaspedState.Expand;
            this.bottomCollapsed1.TabIndex = 19;
            this.bottomCollapsed1.Text = "bottomCollapsed1";
            this.bottomCollapsed1.Click += new System.EventHandler(this.bottomCollapsed1_Click);
            // 
            // panel_info
            // 
            this.panel_info.BackColor = System.Drawing.Color.FromArgb(246, 247, 251);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Location = new System.Drawing.Point(0, 352);
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 151);
            this.panel_info.TabIndex = 34;
            // 
            // panel_edit
            // 
            this.panel_edit.Controls.Add(this.label_Start_Pause);
            this.panel_edit.Controls.Add(this.comboBox_pause);
            this.panel_edit.Controls.Add(this.label_PlanStatus);
            this.panel_edit.Controls.Add(this.label_status);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_edit.Location = new System.Drawing.Point(0, 0);
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new System.Drawing.Size(787, 151);
            this.panel_edit.TabIndex = 28;
            // 
            // comboBox_pause
            // 
            this.comboBox_pause.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.comboBox_pause.DropDownHeight = 20;
            this.comboBox_pause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox_pause.ForeColor = System.Drawing.Color.Black;
            this.comboBox_pause.FormattingEnabled = true;
            this.comboBox_pause.IntegralHeight = false;
            this.comboBox_pause.ItemHeight = 16;
            this.comboBox_pause.Location = new System.Drawing.Point(228, 12);
            this.comboBox_pause.Name = "comboBox_pause";
            this.comboBox_pause.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("comboBox_pause.Separators")));
            this.comboBox_pause.Size = new System.Drawing.Size(75, 22);
            this.comboBox_pause.TabIndex = 17;
            this.comboBox_pause.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectedValueChanged);
            this.comboBox_pause.Enter += new System.EventHandler(this.comboBox_pause_Enter);
            // 
            // groupBox_operation
            // 
            this.groupBox_operation.BackColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.groupBox_operation.Controls.Add(this.btRestore);
            this.groupBox_operation.Controls.Add(this.btDel);
            this.groupBox_operation.Controls.Add(this.lbCount);
            this.groupBox_operation.Controls.Add(this.myButton1);
            this.groupBox_operation.Controls.Add(this.btAdd);
            this.groupBox_operation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_operation.Location = new System.Drawing.Point(0, 0);
            this.groupBox_operation.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox_operation.Name = "groupBox_operation";
            this.groupBox_operation.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.groupBox_operation.Size = new System.Drawing.Size(787, 25);
            this.groupBox_operation.TabIndex = 36;
            // 
            // btRestore
            // 
            this.btRestore.AutoSize = true;
            this.btRestore.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btRestore.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btRestore.Dock = System.Windows.Forms.DockStyle.Left;
            this.btRestore.Enabled = false;
            this.btRestore.FlatAppearance.BorderSize = 0;
            this.btRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btRestore.Image = global::Melrorix.Windows.Properties.Resources.icon_restore;
            this.btRestore.Location = new System.Drawing.Point(185, 0);
            this.btRestore.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btRestore.Name = "btRestore";
            this.btRestore.Padding = new System.Windows.Forms.Padding(3);
            this.btRestore.Size = new System.Drawing.Size(69, 25);
            this.btRestore.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.btRestore.TabIndex = 16;
            this.btRestore.Text = "还原";
            this.btRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRestore.UseVisualStyleBackColor = true;
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            // 
            // btDel
            // 
            this.btDel.AutoSize = true;
            this.btDel.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDel.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.btDel.FlatAppearance.BorderSize = 0;
            this.btDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDel.Image = global::Melrorix.Windows.Properties.Resources.icon_delete;
            this.btDel.Location = new System.Drawing.Point(95, 0);
            this.btDel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(90, 25);
            this.btDel.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.btDel.TabIndex = 14;
            this.btDel.Text = " 删除";
            this.btDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btDel.UseVisualStyleBackColor = true;
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            // 
            // myButton1
            // 
            this.myButton1.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.myButton1.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.myButton1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton1.Dock = System.Windows.Forms.DockStyle.Right;
            this.myButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myButton1.Image = global::Melrorix.Windows.Properties.Resources.icon_down;
            this.myButton1.Location = new System.Drawing.Point(757, 0);
            this.myButton1.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(30, 25);
            this.myButton1.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.myButton1.TabIndex = 8;
            this.myButton1.UseVisualStyleBackColor = true;
            this.myButton1.Visible = false;
            // 
            // btAdd
            // 
            this.btAdd.AutoSize = true;
            this.btAdd.BackGroundColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btAdd.BorderColor = System.Drawing.Color.FromArgb(242, 250, 255);
            this.btAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.btAdd.FlatAppearance.BorderSize = 0;
            this.btAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAdd.Image = global::Melrorix.Windows.Properties.Resources.icon_add;
            this.btAdd.Location = new System.Drawing.Point(20, 0);
            this.btAdd.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btAdd.Name = "btAdd";
            this.btAdd.Padding = new System.Windows.Forms.Padding(3);
            this.btAdd.Size = new System.Drawing.Size(75, 25);
            this.btAdd.State = global::Melrorix.MyControl.MyButtonState.Normal;
            this.btAdd.TabIndex = 1;
            this.btAdd.Text = " 添加";
            this.btAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn1.DataPropertyName = "Tag";
            this.dataGridViewImageColumn1.Frozen = true;
            this.dataGridViewImageColumn1.HeaderText = "";
            this.dataGridViewImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn1.Width = 26;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewImageColumn2.DataPropertyName = "LocalState";
            this.dataGridViewImageColumn2.Frozen = true;
            this.dataGridViewImageColumn2.HeaderText = "";
            this.dataGridViewImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.gridview_none;
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            this.dataGridViewImageColumn2.ReadOnly = true;
            this.dataGridViewImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.dataGridViewImageColumn2.Width = 26;
            // 
            // myDataGridViewTextAndImageColumn1
            // 
            this.myDataGridViewTextAndImageColumn1.DataPropertyName = "Maintitle";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.myDataGridViewTextAndImageColumn1.HeaderText = "主标题";
            this.myDataGridViewTextAndImageColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
            this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn1.Width = 150;
            // 
            // myDataGridViewTextAndImageColumn2
            // 
            this.myDataGridViewTextAndImageColumn2.DataPropertyName = "Subtitle";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.myDataGridViewTextAndImageColumn2.HeaderText = "副标题";
            this.myDataGridViewTextAndImageColumn2.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewTextAndImageColumn2.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn2.Name = "myDataGridViewTextAndImageColumn2";
            this.myDataGridViewTextAndImageColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn2.Width = 110;
            // 
            // myDataGridViewTextAndImageColumn3
            // 
            this.myDataGridViewTextAndImageColumn3.DataPropertyName = "Status";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn3.DefaultCellStyle = dataGridViewCellStyle4;
            this.myDataGridViewTextAndImageColumn3.HeaderText = "状态";
            this.myDataGridViewTextAndImageColumn3.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.myDataGridViewTextAndImageColumn3.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn3.Name = "myDataGridViewTextAndImageColumn3";
            this.myDataGridViewTextAndImageColumn3.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewTextAndImageColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn3.Width = 90;
            // 
            // myDataGridViewTextAndImageColumn4
            // 
            this.myDataGridViewTextAndImageColumn4.DataPropertyName = "ShadowStatus";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewTextAndImageColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            this.myDataGridViewTextAndImageColumn4.HeaderText = "影子状态";
            this.myDataGridViewTextAndImageColumn4.Image = global::Melrorix.Windows.Properties.Resources.ShadowIdeaEdit;
            this.myDataGridViewTextAndImageColumn4.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewTextAndImageColumn4.Name = "myDataGridViewTextAndImageColumn4";
            this.myDataGridViewTextAndImageColumn4.ReadOnly = true;
            this.myDataGridViewTextAndImageColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewTextAndImageColumn4.Width = 105;
            // 
            // myDataGridViewImageDropDownColumn1
            // 
            this.myDataGridViewImageDropDownColumn1.DataPropertyName = "Pause";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.myDataGridViewImageDropDownColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.myDataGridViewImageDropDownColumn1.HeaderText = "启用/暂停";
            this.myDataGridViewImageDropDownColumn1.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.myDataGridViewImageDropDownColumn1.ImageLocation = new System.Drawing.Point(0, 0);
            this.myDataGridViewImageDropDownColumn1.Name = "myDataGridViewImageDropDownColumn1";
            this.myDataGridViewImageDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.myDataGridViewImageDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.myDataGridViewImageDropDownColumn1.Width = 85;
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "Binduuid";
            this.C_ID.Frozen = true;
            this.C_ID.HeaderText = "";
            this.C_ID.Name = "C_ID";
            this.C_ID.Visible = false;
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
            // C_MainTitle
            // 
            this.C_MainTitle.DataPropertyName = "MainTitle";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_MainTitle.DefaultCellStyle = dataGridViewCellStyle7;
            this.C_MainTitle.HeaderText = "主标题";
            this.C_MainTitle.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_MainTitle.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_MainTitle.Name = "C_MainTitle";
            this.C_MainTitle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_MainTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_MainTitle.Width = 165;
            // 
            // C_SubTitle
            // 
            this.C_SubTitle.DataPropertyName = "SubTitle";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SubTitle.DefaultCellStyle = dataGridViewCellStyle8;
            this.C_SubTitle.HeaderText = "副标题";
            this.C_SubTitle.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_SubTitle.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_SubTitle.Name = "C_SubTitle";
            this.C_SubTitle.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SubTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_SubTitle.Width = 165;
            // 
            // C_Pic
            // 
            this.C_Pic.DataPropertyName = "Pic";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.C_Pic.DefaultCellStyle = dataGridViewCellStyle9;
            this.C_Pic.HeaderText = "图片";
            this.C_Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.ReadOnly = true;
            this.C_Pic.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pic.Width = 60;
            // 
            // C_Status
            // 
            this.C_Status.DataPropertyName = "Status";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Status.DefaultCellStyle = dataGridViewCellStyle10;
            this.C_Status.HeaderText = "状态";
            this.C_Status.Image = global::Melrorix.Windows.Properties.Resources.AuditFailed;
            this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Status.Name = "C_Status";
            this.C_Status.ReadOnly = true;
            this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Status.Width = 90;
            // 
            // C_Pause
            // 
            this.C_Pause.DataPropertyName = "Pause";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_Pause.DefaultCellStyle = dataGridViewCellStyle11;
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.Width = 90;
            // 
            // C_PlanName
            // 
            this.C_PlanName.DataPropertyName = "PlanName";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_PlanName.DefaultCellStyle = dataGridViewCellStyle12;
            this.C_PlanName.HeaderText = "推广计划";
            this.C_PlanName.Image = null;
            this.C_PlanName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_PlanName.Name = "C_PlanName";
            this.C_PlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PlanName.Width = 150;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.C_GroupName.DefaultCellStyle = dataGridViewCellStyle13;
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Image = null;
            this.C_GroupName.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.Width = 150;
            // 
            // C_Zhan
            // 
            this.C_Zhan.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.C_Zhan.HeaderText = "";
            this.C_Zhan.Name = "C_Zhan";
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
            this.tabSearchListControl1.TabIndex = 33;
            this.tabSearchListControl1.CloseLabel += new TabSearchListControl.SearchListCloseEventHandler(this.tabSearchListControl1_CloseLabel);
            // 
            // myErrorMessagecs_content
            // 
            this.myErrorMessagecs_content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myErrorMessagecs_content.Location = new System.Drawing.Point(0, 0);
            this.myErrorMessagecs_content.Margin = new System.Windows.Forms.Padding(4);
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            this.myErrorMessagecs_content.ParentControl = null;
            this.myErrorMessagecs_content.ParentControlHeight = 0;
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 151);
            this.myErrorMessagecs_content.TabIndex = 25;
            // 
            // MyInputStyleGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_DGV);
            this.Controls.Add(this.tabSearchListControl1);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Controls.Add(this.groupBox_operation);
            this.Name = "MyInputStyleGroup";
            this.Size = new System.Drawing.Size(787, 503);
            this.Load += new System.EventHandler(this.MyInputStyleGroup_Load);
            this.panel_DGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_InputStyleBind)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.groupBox_operation.ResumeLayout(false);
            this.groupBox_operation.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label label_PlanStatus;
        internal System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.Panel panel_DGV;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn1;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn2;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn3;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn myDataGridViewTextAndImageColumn4;
        private System.Windows.Forms.Label label_Start_Pause;
        private global::Melrorix.MyControl.MyComboBox comboBox_pause;
        public global::Melrorix.MyControl.MyButton btRestore;
        public global::Melrorix.MyControl.MyButton btDel;
        private global::Melrorix.MyControl.MyButton myButton1;
        private global::Melrorix.MyControl.MyDataGridViewImageDropDownColumn myDataGridViewImageDropDownColumn1;
        private System.Windows.Forms.Label label_status;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem AddToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DeleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem RestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SelectToolStripMenuItem;
        private System.Windows.Forms.Panel panel_bottom;
        private global::Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private global::Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_info;
        private System.Windows.Forms.Panel panel_edit;
        internal System.Windows.Forms.Panel groupBox_operation;
        private global::Melrorix.MyControl.MyButton btAdd;
        public global::Melrorix.MyControl.MyDataGirdView myDGV_InputStyleBind;
        public TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_MainTitle;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_SubTitle;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Status;
        private global::Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_PlanName;
        private global::Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_GroupName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_Zhan;
    }
}
