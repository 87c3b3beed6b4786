namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    partial class SearchKeywordSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchKeywordSelect));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.plMain = new System.Windows.Forms.Panel();
            this.plAddKeyword = new System.Windows.Forms.Panel();
            this.btAdd = new Melrorix.MyControl.MyButton();
            this.myAccountTreeView = new Melrorix.MyControl.MyTreeView();
            this.lbSearch = new System.Windows.Forms.Label();
            this.myDGVSrcKeywords = new Melrorix.MyControl.MyDataGirdView();
            this.C_Label = new Melrorix.MyControl.MyDataGridViewLinkColumn();
            this.C_CpcId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Cpc = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_PlanName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.cbPrecise = new System.Windows.Forms.CheckBox();
            this.btSearch = new Melrorix.MyControl.MyButton();
            this.tbSearch = new Melrorix.MyControl.MyBaseTextBox();
            this.plSelected = new System.Windows.Forms.Panel();
            this.lbTips = new System.Windows.Forms.Label();
            this.linkDel = new System.Windows.Forms.LinkLabel();
            this.lbMess = new System.Windows.Forms.Label();
            this.myDgvAddedKeywords = new Melrorix.MyControl.MyDataGirdView();
            this.C_AddedID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_AddedKeywords = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.plBt = new System.Windows.Forms.Panel();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.llbDlt = new System.Windows.Forms.LinkLabel();
            this.lbSelected = new System.Windows.Forms.Label();
            this.plMain.SuspendLayout();
            this.plAddKeyword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGVSrcKeywords)).BeginInit();
            this.plSelected.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDgvAddedKeywords)).BeginInit();
            this.plBt.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(900, 34);
            this.dialogHeader1.Title = "选择目标关键词";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.plAddKeyword);
            this.plMain.Controls.Add(this.plSelected);
            this.plMain.Controls.Add(this.plBt);
            this.plMain.Location = new System.Drawing.Point(4, 37);
            this.plMain.Name = "plMain";
            this.plMain.Padding = new System.Windows.Forms.Padding(3);
            this.plMain.Size = new System.Drawing.Size(890, 596);
            this.plMain.TabIndex = 2;
            // 
            // plAddKeyword
            // 
            this.plAddKeyword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plAddKeyword.Controls.Add(this.btAdd);
            this.plAddKeyword.Controls.Add(this.myAccountTreeView);
            this.plAddKeyword.Controls.Add(this.lbSearch);
            this.plAddKeyword.Controls.Add(this.myDGVSrcKeywords);
            this.plAddKeyword.Controls.Add(this.cbPrecise);
            this.plAddKeyword.Controls.Add(this.btSearch);
            this.plAddKeyword.Controls.Add(this.tbSearch);
            this.plAddKeyword.Location = new System.Drawing.Point(235, 3);
            this.plAddKeyword.Name = "plAddKeyword";
            this.plAddKeyword.Size = new System.Drawing.Size(655, 554);
            this.plAddKeyword.TabIndex = 1;
            // 
            // btAdd
            // 
            this.btAdd.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAdd.Location = new System.Drawing.Point(212, 8);
            this.btAdd.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(72, 23);
            this.btAdd.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAdd.TabIndex = 0;
            this.btAdd.Text = "添加到已选";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // myAccountTreeView
            // 
            this.myAccountTreeView.BackGround = true;
            this.myAccountTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.myAccountTreeView.CheckedImage = ((System.Drawing.Image)(resources.GetObject("myAccountTreeView.CheckedImage")));
            this.myAccountTreeView.CheckImage = ((System.Drawing.Image)(resources.GetObject("myAccountTreeView.CheckImage")));
            this.myAccountTreeView.CheckingImage = ((System.Drawing.Image)(resources.GetObject("myAccountTreeView.CheckingImage")));
            this.myAccountTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.myAccountTreeView.IsCollapse = false;
            this.myAccountTreeView.ItemHeight = 24;
            this.myAccountTreeView.Location = new System.Drawing.Point(3, 45);
            this.myAccountTreeView.MinusImage = ((System.Drawing.Image)(resources.GetObject("myAccountTreeView.MinusImage")));
            this.myAccountTreeView.Name = "myAccountTreeView";
            this.myAccountTreeView.PlusImage = ((System.Drawing.Image)(resources.GetObject("myAccountTreeView.PlusImage")));
            this.myAccountTreeView.Size = new System.Drawing.Size(203, 504);
            this.myAccountTreeView.TabIndex = 0;
            this.myAccountTreeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.myAccountTreeView_AfterCollapse);
            this.myAccountTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.myAccountTreeView_BeforeExpand);
            this.myAccountTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.myAccountTreeView_AfterSelect);
            this.myAccountTreeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.myAccountTreeView_MouseClick);
            this.myAccountTreeView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.myAccountTreeView_MouseDoubleClick);
            // 
            // lbSearch
            // 
            this.lbSearch.BackColor = System.Drawing.SystemColors.Window;
            this.lbSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbSearch.Image = global::Melrorix.Windows.Properties.Resources.icon_search;
            this.lbSearch.Location = new System.Drawing.Point(474, 11);
            this.lbSearch.Name = "lbSearch";
            this.lbSearch.Size = new System.Drawing.Size(16, 16);
            this.lbSearch.TabIndex = 16;
            this.lbSearch.Click += new System.EventHandler(this.label_search_Click);
            // 
            // myDGVSrcKeywords
            // 
            this.myDGVSrcKeywords.AllowUserToAddRows = false;
            this.myDGVSrcKeywords.AllowUserToDeleteRows = false;
            this.myDGVSrcKeywords.AllowUserToOrderColumns = true;
            this.myDGVSrcKeywords.AllowUserToResizeRows = false;
            this.myDGVSrcKeywords.BackgroundColor = System.Drawing.Color.White;
            this.myDGVSrcKeywords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGVSrcKeywords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_Label,
            this.C_CpcId,
            this.C_Cpc,
            this.C_PlanName,
            this.C_GroupName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGVSrcKeywords.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGVSrcKeywords.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGVSrcKeywords.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(223)))), ((int)(((byte)(226)))));
            this.myDGVSrcKeywords.Location = new System.Drawing.Point(212, 44);
            this.myDGVSrcKeywords.Name = "myDGVSrcKeywords";
            this.myDGVSrcKeywords.RowHeadersVisible = false;
            this.myDGVSrcKeywords.RowTemplate.Height = 23;
            this.myDGVSrcKeywords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGVSrcKeywords.ShowEditingIcon = false;
            this.myDGVSrcKeywords.Size = new System.Drawing.Size(432, 505);
            this.myDGVSrcKeywords.TabIndex = 13;
            this.myDGVSrcKeywords.VirtualMode = true;
            this.myDGVSrcKeywords.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_SrcKeywords_CellClick);
            this.myDGVSrcKeywords.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGVSrcKeywords_CellValueNeeded);
            this.myDGVSrcKeywords.SelectionChanged += new System.EventHandler(this.myDGVSrcKeywords_SelectionChanged);
            // 
            // C_Label
            // 
            this.C_Label.ActiveLinkColor = System.Drawing.Color.White;
            this.C_Label.DataPropertyName = "LabelValue";
            this.C_Label.HeaderText = "";
            this.C_Label.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.C_Label.Name = "C_Label";
            this.C_Label.ReadOnly = true;
            this.C_Label.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Label.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Label.VisitedLinkColor = System.Drawing.Color.Gray;
            this.C_Label.Width = 40;
            // 
            // C_CpcId
            // 
            this.C_CpcId.DataPropertyName = "CpcId";
            this.C_CpcId.HeaderText = "CpcId";
            this.C_CpcId.Name = "C_CpcId";
            this.C_CpcId.ReadOnly = true;
            this.C_CpcId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcId.Visible = false;
            // 
            // C_Cpc
            // 
            this.C_Cpc.DataPropertyName = "Cpc";
            this.C_Cpc.HeaderText = "关键词";
            this.C_Cpc.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Cpc.ImageLocation = new System.Drawing.Point(0, 0);
            this.C_Cpc.Name = "C_Cpc";
            this.C_Cpc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Cpc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Cpc.Width = 130;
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
            // cbPrecise
            // 
            this.cbPrecise.AutoSize = true;
            this.cbPrecise.Location = new System.Drawing.Point(495, 12);
            this.cbPrecise.Name = "cbPrecise";
            this.cbPrecise.Size = new System.Drawing.Size(72, 16);
            this.cbPrecise.TabIndex = 12;
            this.cbPrecise.Text = "精确查询";
            this.cbPrecise.UseVisualStyleBackColor = true;
            // 
            // btSearch
            // 
            this.btSearch.BackColor = System.Drawing.SystemColors.Control;
            this.btSearch.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSearch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btSearch.Location = new System.Drawing.Point(574, 8);
            this.btSearch.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(49, 21);
            this.btSearch.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSearch.TabIndex = 11;
            this.btSearch.Text = "查询";
            this.btSearch.UseVisualStyleBackColor = false;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // tbSearch
            // 
            this.tbSearch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tbSearch.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.tbSearch.Location = new System.Drawing.Point(362, 8);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(130, 21);
            this.tbSearch.TabIndex = 10;
            this.tbSearch.Text = "请输入查询内容";
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.Enter += new System.EventHandler(this.tbSearch_Enter);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            this.tbSearch.Leave += new System.EventHandler(this.tbSearch_Leave);
            // 
            // plSelected
            // 
            this.plSelected.Controls.Add(this.lbTips);
            this.plSelected.Controls.Add(this.linkDel);
            this.plSelected.Controls.Add(this.lbMess);
            this.plSelected.Controls.Add(this.myDgvAddedKeywords);
            this.plSelected.Dock = System.Windows.Forms.DockStyle.Left;
            this.plSelected.Location = new System.Drawing.Point(3, 3);
            this.plSelected.Name = "plSelected";
            this.plSelected.Size = new System.Drawing.Size(229, 554);
            this.plSelected.TabIndex = 0;
            // 
            // lbTips
            // 
            this.lbTips.AutoSize = true;
            this.lbTips.ForeColor = System.Drawing.Color.Red;
            this.lbTips.Location = new System.Drawing.Point(6, 514);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(0, 12);
            this.lbTips.TabIndex = 2;
            // 
            // linkDel
            // 
            this.linkDel.AutoSize = true;
            this.linkDel.Location = new System.Drawing.Point(185, 12);
            this.linkDel.Name = "linkDel";
            this.linkDel.Size = new System.Drawing.Size(29, 12);
            this.linkDel.TabIndex = 59;
            this.linkDel.TabStop = true;
            this.linkDel.Text = "移除";
            this.linkDel.Click += new System.EventHandler(this.linkDel_Click);
            // 
            // lbMess
            // 
            this.lbMess.AutoSize = true;
            this.lbMess.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.lbMess.Location = new System.Drawing.Point(10, 8);
            this.lbMess.Name = "lbMess";
            this.lbMess.Size = new System.Drawing.Size(99, 12);
            this.lbMess.TabIndex = 58;
            this.lbMess.Text = "已选（0/5000）";
            // 
            // myDgvAddedKeywords
            // 
            this.myDgvAddedKeywords.AllowUserToAddRows = false;
            this.myDgvAddedKeywords.AllowUserToResizeColumns = false;
            this.myDgvAddedKeywords.AllowUserToResizeRows = false;
            this.myDgvAddedKeywords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.myDgvAddedKeywords.BackgroundColor = System.Drawing.Color.White;
            this.myDgvAddedKeywords.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.myDgvAddedKeywords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.myDgvAddedKeywords.ColumnHeadersVisible = false;
            this.myDgvAddedKeywords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_AddedID,
            this.C_AddedKeywords,
            this.Column_Delete});
            this.myDgvAddedKeywords.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(190)))), ((int)(((byte)(206)))));
            this.myDgvAddedKeywords.Location = new System.Drawing.Point(0, 45);
            this.myDgvAddedKeywords.Name = "myDgvAddedKeywords";
            this.myDgvAddedKeywords.RowHeadersVisible = false;
            this.myDgvAddedKeywords.RowHeadersWidth = 100;
            this.myDgvAddedKeywords.RowTemplate.Height = 28;
            this.myDgvAddedKeywords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDgvAddedKeywords.ShowEditingIcon = false;
            this.myDgvAddedKeywords.Size = new System.Drawing.Size(229, 458);
            this.myDgvAddedKeywords.TabIndex = 57;
            this.myDgvAddedKeywords.VirtualMode = true;
            this.myDgvAddedKeywords.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDgvAddedKeywords_CellMouseClick);
            // 
            // C_AddedID
            // 
            this.C_AddedID.DataPropertyName = "ID";
            this.C_AddedID.HeaderText = "ID";
            this.C_AddedID.Name = "C_AddedID";
            this.C_AddedID.ReadOnly = true;
            this.C_AddedID.Visible = false;
            // 
            // C_AddedKeywords
            // 
            this.C_AddedKeywords.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.C_AddedKeywords.DataPropertyName = "Word";
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.C_AddedKeywords.DefaultCellStyle = dataGridViewCellStyle2;
            this.C_AddedKeywords.HeaderText = "关键词";
            this.C_AddedKeywords.Name = "C_AddedKeywords";
            this.C_AddedKeywords.ReadOnly = true;
            this.C_AddedKeywords.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.C_AddedKeywords.Width = 190;
            // 
            // Column_Delete
            // 
            this.Column_Delete.HeaderText = "操作";
            this.Column_Delete.Image = global::Melrorix.Windows.Properties.Resources.delete;
            this.Column_Delete.Name = "Column_Delete";
            this.Column_Delete.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column_Delete.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // plBt
            // 
            this.plBt.Controls.Add(this.btOK);
            this.plBt.Controls.Add(this.btCancel);
            this.plBt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBt.Location = new System.Drawing.Point(3, 557);
            this.plBt.Name = "plBt";
            this.plBt.Size = new System.Drawing.Size(884, 36);
            this.plBt.TabIndex = 16;
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(188, 6);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(72, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 14;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(673, 6);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(72, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 15;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // llbDlt
            // 
            this.llbDlt.AutoSize = true;
            this.llbDlt.Location = new System.Drawing.Point(179, 15);
            this.llbDlt.Name = "llbDlt";
            this.llbDlt.Size = new System.Drawing.Size(29, 12);
            this.llbDlt.TabIndex = 1;
            this.llbDlt.TabStop = true;
            this.llbDlt.Text = "移除";
            // 
            // lbSelected
            // 
            this.lbSelected.AutoSize = true;
            this.lbSelected.Location = new System.Drawing.Point(10, 15);
            this.lbSelected.Name = "lbSelected";
            this.lbSelected.Size = new System.Drawing.Size(95, 12);
            this.lbSelected.TabIndex = 0;
            this.lbSelected.Text = "已选：（0/5000)";
            // 
            // SearchKeywordSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 645);
            this.CloseButton = true;
            this.Controls.Add(this.plMain);
            this.HeaderText = "选择目标关键词";
            this.Name = "SearchKeywordSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择目标关键词";
            this.Load += new System.EventHandler(this.SearchKeywordSelect_Load);
            this.Shown += new System.EventHandler(this.SearchKeywordSelect_Shown);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.plMain, 0);
            this.plMain.ResumeLayout(false);
            this.plAddKeyword.ResumeLayout(false);
            this.plAddKeyword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGVSrcKeywords)).EndInit();
            this.plSelected.ResumeLayout(false);
            this.plSelected.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDgvAddedKeywords)).EndInit();
            this.plBt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plMain;
        private System.Windows.Forms.Panel plSelected;
        private System.Windows.Forms.Label lbSelected;
        private System.Windows.Forms.LinkLabel llbDlt;
        private System.Windows.Forms.Panel plAddKeyword;
        private Melrorix.MyControl.MyButton btAdd;
        private System.Windows.Forms.CheckBox cbPrecise;
        private Melrorix.MyControl.MyButton btSearch;
        private Melrorix.MyControl.MyBaseTextBox tbSearch;
        public Melrorix.MyControl.MyDataGirdView myDGVSrcKeywords;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyTreeView myAccountTreeView;
        private Melrorix.MyControl.MyDataGirdView myDgvAddedKeywords;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_AddedID;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_AddedKeywords;
        private System.Windows.Forms.DataGridViewImageColumn Column_Delete;
        private System.Windows.Forms.Label lbSearch;
        private System.Windows.Forms.Label lbMess;
        private System.Windows.Forms.LinkLabel linkDel;
        private System.Windows.Forms.Label lbTips;
        private System.Windows.Forms.Panel plBt;
        private Melrorix.MyControl.MyDataGridViewLinkColumn C_Label;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_CpcId;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Cpc;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
    }
}
