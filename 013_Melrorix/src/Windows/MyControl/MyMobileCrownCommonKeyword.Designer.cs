using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;

namespace Melrorix.Windows.MyControl
{
    partial class MyMobileCrownCommonKeyword
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法（字段在 MyMobileCrownCommonKeyword.cs 中声明）
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox_top = new Panel();
            this.btFilter = new MyButton();
            this.btSplitter = new MyButton();
            this.lbCount = new Label();
            this.myButton1 = new MyButton();
            this.button_restore = new MyButton();
            this.btShadowDelete = new MyButton();
            this.button_delete = new MyButton();
            this.button_add = new MyButton();
            this.panel1 = new Panel();
            this.myDGV_CommonKeywords = new MyDataGirdView();
            this.C_ID = new DataGridViewTextBoxColumn();
            this.C_PID = new DataGridViewTextBoxColumn();
            this.C_GID = new DataGridViewTextBoxColumn();
            this.C_ExtraideaId = new DataGridViewTextBoxColumn();
            this.C_Img = new DataGridViewImageColumn();
            this.C_LocalState = new DataGridViewImageColumn();
            this.C_Page1 = new MyDataGridViewTextAndImageColumn();
            this.C_Pic1 = new DataGridViewImageColumn();
            this.C_Pic1Url = new MyDataGridViewTextAndImageColumn();
            this.C_Page2 = new MyDataGridViewTextAndImageColumn();
            this.C_Pic2 = new DataGridViewImageColumn();
            this.C_Pic2Url = new MyDataGridViewTextAndImageColumn();
            this.C_Page3 = new MyDataGridViewTextAndImageColumn();
            this.C_Pic3 = new DataGridViewImageColumn();
            this.C_Pic3Url = new MyDataGridViewTextAndImageColumn();
            this.C_Status = new MyDataGridViewTextAndImageColumn();
            this.C_Pause = new MyDataGridViewImageDropDownColumn();
            this.C_ShadowStatus = new MyDataGridViewTextAndImageColumn();
            this.C_PlanName = new MyDataGridViewTextBoxColumn();
            this.C_GroupName = new MyDataGridViewTextBoxColumn();
            this.contextMenuCrownidea = new ContextMenuStrip(this.components);
            this.TSMI_All = new ToolStripMenuItem();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.tabSearchListControl1 = new TabSearchListControl();
            this.panel_bottom = new Panel();
            this.bottomCollapsed1 = new BottomCollapsed();
            this.panel_info = new Panel();
            this.myErrorMessagecs_content = new MyErrorMessagecs();
            this.panel_edit = new Panel();
            this.panel5 = new Panel();
            this.cbPause = new MyComboBox();
            this.label_Start_Pause = new Label();
            this.button_Replace = new MyButton();
            this.btn_preview = new MyButton();
            this.btn_Url = new MyButton();
            this.btn_PreSuf = new MyButton();
            this.label_jiange = new Label();
            this.lbStatusTip = new Label();
            this.lbStatus = new Label();
            this.lbDeviceTypeTip = new Label();
            this.lbDeviceType = new Label();
            this.lbTab1Tip = new Label();
            this.btTab1 = new MyButton();
            this.btAddPic1 = new MyButton();
            this.btDeletePic1 = new MyButton();
            this.lbPic1Tip = new Label();
            this.lbPic1UrlTip = new Label();
            this.label4 = new Label();
            this.btAddPic3 = new MyButton();
            this.btDeletePic3 = new MyButton();
            this.label5 = new Label();
            this.btTab3 = new MyButton();
            this.label6 = new Label();
            this.label1 = new Label();
            this.btAddPic2 = new MyButton();
            this.btDeletePic2 = new MyButton();
            this.label2 = new Label();
            this.btTab2 = new MyButton();
            this.label3 = new Label();
            this.label7 = new Label();
            this.lbPic3 = new Label();
            this.lbPic2 = new Label();
            this.lbPic1 = new Label();
            this.panel4 = new Panel();
            this.tbPic3Url = new MyTextBox();
            this.lbPic3Url = new Label();
            this.panel2 = new Panel();
            this.tbPic2Url = new MyTextBox();
            this.lbPic2Url = new Label();
            this.panel3 = new Panel();
            this.tbPic1Url = new MyTextBox();
            this.lbPic1Url = new Label();
            this.groupBox_top.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_CommonKeywords)).BeginInit();
            this.contextMenuCrownidea.SuspendLayout();
            this.panel_bottom.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox_top
            //
            this.groupBox_top.BackColor = Color.FromArgb(242, 250, 255);
            this.groupBox_top.Controls.Add(this.lbCount);
            this.groupBox_top.Controls.Add(this.btSplitter);
            this.groupBox_top.Controls.Add(this.btFilter);
            this.groupBox_top.Controls.Add(this.myButton1);
            this.groupBox_top.Controls.Add(this.btShadowDelete);
            this.groupBox_top.Controls.Add(this.button_restore);
            this.groupBox_top.Controls.Add(this.button_delete);
            this.groupBox_top.Controls.Add(this.button_add);
            this.groupBox_top.Dock = DockStyle.Top;
            this.groupBox_top.Name = "groupBox_top";
            this.groupBox_top.Padding = new Padding(20, 0, 0, 0);
            this.groupBox_top.Size = new Size(787, 25);
            this.button_add.Location = new Point(20, 1);
            this.button_add.Name = "button_add";
            this.button_add.Size = new Size(60, 23);
            this.button_add.Text = "添加";
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            this.button_delete.Location = new Point(84, 1);
            this.button_delete.Name = "button_delete";
            this.button_delete.Size = new Size(60, 23);
            this.button_delete.Text = "删除";
            this.button_delete.Click += new System.EventHandler(this.button_delete_Click);
            this.button_restore.Location = new Point(148, 1);
            this.button_restore.Name = "button_restore";
            this.button_restore.Size = new Size(60, 23);
            this.button_restore.Text = "还原";
            this.button_restore.Click += new System.EventHandler(this.button_restore_Click);
            this.btShadowDelete.Location = new Point(212, 1);
            this.btShadowDelete.Name = "btShadowDelete";
            this.btShadowDelete.Size = new Size(100, 23);
            this.btShadowDelete.Text = " 删除影子创意";
            this.btShadowDelete.Click += new System.EventHandler(this.btShadowDelete_Click);
            this.btFilter.Location = new Point(316, 1);
            this.btFilter.Name = "btFilter";
            this.btFilter.Size = new Size(70, 23);
            this.btFilter.Text = "筛选";
            this.btFilter.Click += new System.EventHandler(this.btFilter_Click);
            this.btSplitter.Location = new Point(390, 1);
            this.btSplitter.Name = "btSplitter";
            this.btSplitter.Size = new Size(10, 23);
            this.btSplitter.Visible = false;
            this.myButton1.Dock = DockStyle.Right;
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new Size(60, 25);
            this.myButton1.Text = "列设置";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            this.lbCount.AutoSize = true;
            this.lbCount.Location = new Point(404, 6);
            this.lbCount.Name = "lbCount";
            //
            // tabSearchListControl1
            //
            this.tabSearchListControl1.Dock = DockStyle.Top;
            this.tabSearchListControl1.Name = "tabSearchListControl1";
            this.tabSearchListControl1.Size = new Size(787, 30);
            //
            // myDGV_CommonKeywords
            //
            this.myDGV_CommonKeywords.AllowUserToAddRows = false;
            this.myDGV_CommonKeywords.AllowUserToDeleteRows = false;
            this.myDGV_CommonKeywords.AllowUserToOrderColumns = true;
            this.myDGV_CommonKeywords.AllowUserToResizeRows = false;
            this.myDGV_CommonKeywords.BackgroundColor = Color.White;
            this.myDGV_CommonKeywords.CausesValidation = false;
            this.myDGV_CommonKeywords.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_CommonKeywords.Columns.AddRange(new DataGridViewColumn[] {
            this.C_ID, this.C_PID, this.C_GID, this.C_ExtraideaId, this.C_Img, this.C_LocalState,
            this.C_Page1, this.C_Pic1, this.C_Pic1Url, this.C_Page2, this.C_Pic2, this.C_Pic2Url,
            this.C_Page3, this.C_Pic3, this.C_Pic3Url, this.C_Status, this.C_Pause, this.C_ShadowStatus,
            this.C_PlanName, this.C_GroupName});
            this.myDGV_CommonKeywords.ContextMenuStrip = this.contextMenuCrownidea;
            this.myDGV_CommonKeywords.Dock = DockStyle.Fill;
            this.myDGV_CommonKeywords.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.myDGV_CommonKeywords.GridColor = Color.FromArgb(218, 223, 226);
            this.myDGV_CommonKeywords.Name = "myDGV_CommonKeywords";
            this.myDGV_CommonKeywords.RowHeadersVisible = false;
            this.myDGV_CommonKeywords.RowTemplate.Height = 58;
            this.myDGV_CommonKeywords.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_CommonKeywords.ShowEditingIcon = false;
            this.myDGV_CommonKeywords.TabStop = false;
            this.myDGV_CommonKeywords.VirtualMode = true;
            this.myDGV_CommonKeywords.FilterClicked += new MyDataGirdView.FilterClickedEventHandler(this.myDGV_CommonKeywords_FilterClicked);
            this.myDGV_CommonKeywords.CellFormatting += new DataGridViewCellFormattingEventHandler(this.myDGV_CommonKeywords_CellFormatting);
            this.myDGV_CommonKeywords.CellMouseClick += new DataGridViewCellMouseEventHandler(this.myDGV_CommonKeywords_CellMouseClick);
            this.myDGV_CommonKeywords.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.myDGV_CommonKeywords_CellMouseDoubleClick);
            this.myDGV_CommonKeywords.CellMouseDown += new DataGridViewCellMouseEventHandler(this.myDGV_CommonKeywords_CellMouseDown);
            this.myDGV_CommonKeywords.CellMouseEnter += new DataGridViewCellEventHandler(this.myDGV_CommonKeywords_CellMouseEnter);
            this.myDGV_CommonKeywords.CellValueNeeded += new DataGridViewCellValueEventHandler(this.myDGV_CommonKeywords_CellValueNeeded);
            this.myDGV_CommonKeywords.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.myDGV_CommonKeywords_ColumnHeaderMouseClick);
            this.myDGV_CommonKeywords.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.myDGV_CommonKeywords_EditingControlShowing);
            this.myDGV_CommonKeywords.SelectionChanged += new System.EventHandler(this.myDGV_CommonKeywords_SelectionChanged);
            this.myDGV_CommonKeywords.Paint += new PaintEventHandler(this.myDGV_Paint);
            SetColumn(this.C_ID, "C_ID", "Extraideauuid", "ID", false);
            SetColumn(this.C_PID, "C_PID", "Planuuid", "PID", false);
            SetColumn(this.C_GID, "C_GID", "Groupuuid", "GID", false);
            SetColumn(this.C_ExtraideaId, "C_ExtraideaId", "ExtraideaId", "ExtraideaId", false);
            SetColumn(this.C_Img, "C_Img", "Tag", "", true);
            SetColumn(this.C_LocalState, "C_LocalState", "LocalState", "", true);
            SetColumn(this.C_Page1, "C_Page1", "Page1Name", "页面1", true);
            SetColumn(this.C_Pic1, "C_Pic1", "Page1Pic", "页面1图片", true);
            SetColumn(this.C_Pic1Url, "C_Pic1Url", "Page1PicUrl", "页面1图片链接", true);
            SetColumn(this.C_Page2, "C_Page2", "Page2Name", "页面2", true);
            SetColumn(this.C_Pic2, "C_Pic2", "Page2Pic", "页面2图片", true);
            SetColumn(this.C_Pic2Url, "C_Pic2Url", "Page2PicUrl", "页面2图片链接", true);
            SetColumn(this.C_Page3, "C_Page3", "Page3Name", "页面3", true);
            SetColumn(this.C_Pic3, "C_Pic3", "Page3Pic", "页面3图片", true);
            SetColumn(this.C_Pic3Url, "C_Pic3Url", "Page3PicUrl", "页面3图片链接", true);
            SetColumn(this.C_Status, "C_Status", "Status", "状态", true);
            SetColumn(this.C_Pause, "C_Pause", "Pause", "启用/暂停", true);
            SetColumn(this.C_ShadowStatus, "C_ShadowStatus", "ShadowStatus", "影子状态", true);
            SetColumn(this.C_PlanName, "C_PlanName", "CpcPlanName", "推广计划", true);
            SetColumn(this.C_GroupName, "C_GroupName", "GroupName", "推广组", true);
            this.C_Img.Width = 24;
            this.C_LocalState.Width = 24;
            //
            // contextMenuCrownidea
            //
            this.contextMenuCrownidea.Items.AddRange(new ToolStripItem[] { this.TSMI_All });
            this.contextMenuCrownidea.Name = "contextMenuCrownidea";
            this.TSMI_All.Name = "TSMI_All";
            this.TSMI_All.Text = "全选";
            this.TSMI_All.Click += new System.EventHandler(this.TSMI_All_Click);
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Closing += new ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.myDGV_CommonKeywords);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            //
            // panel_bottom
            //
            this.panel_bottom.BackColor = Color.FromArgb(244, 249, 255);
            this.panel_bottom.Controls.Add(this.bottomCollapsed1);
            this.panel_bottom.Dock = DockStyle.Bottom;
            this.panel_bottom.Name = "panel_bottom";
            this.panel_bottom.Size = new Size(787, 10);
            this.panel_bottom.SizeChanged += new System.EventHandler(this.panel_bottom_SizeChanged);
            this.bottomCollapsed1.ArcWidth = 20;
            this.bottomCollapsed1.BackGroundColor = Color.FromArgb(172, 206, 231);
            this.bottomCollapsed1.Location = new Point(304, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new Size(60, 10);
            this.bottomCollapsed1.State = CollaspedState.ExpandUp;
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            //
            // panel_info
            //
            this.panel_info.BackColor = Color.FromArgb(246, 247, 251);
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Dock = DockStyle.Bottom;
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new Size(787, 156);
            this.myErrorMessagecs_content.Dock = DockStyle.Fill;
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            //
            // panel_edit: 启用/暂停, 状态, 设备, the three pages and their pictures
            //
            this.panel_edit.Controls.AddRange(new Control[] {
            this.label_Start_Pause, this.cbPause, this.lbStatusTip, this.lbStatus, this.lbDeviceTypeTip, this.lbDeviceType,
            this.lbTab1Tip, this.btTab1, this.label1, this.btTab2, this.label5, this.btTab3,
            this.lbPic1Tip, this.lbPic1, this.btAddPic1, this.btDeletePic1, this.lbPic1UrlTip, this.panel3,
            this.label2, this.lbPic2, this.btAddPic2, this.btDeletePic2, this.label3, this.panel2,
            this.label6, this.lbPic3, this.btAddPic3, this.btDeletePic3, this.label7, this.panel4,
            this.label4, this.panel5, this.label_jiange});
            this.panel_edit.Dock = DockStyle.Left;
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Size = new Size(560, 156);
            SetLabel(this.label_Start_Pause, "label_Start_Pause", "启用/暂停：", 10, 8);
            this.cbPause.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPause.Location = new Point(90, 4);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new Size(100, 20);
            this.cbPause.SelectedValueChanged += new System.EventHandler(this.cbPause_SelectedValueChanged);
            this.cbPause.SelectionChangeCommitted += new System.EventHandler(this.cbPause_SelectionChangeCommitted);
            SetLabel(this.lbStatusTip, "lbStatusTip", "状态：", 210, 8);
            SetLabel(this.lbStatus, "lbStatus", "", 260, 8);
            SetLabel(this.lbDeviceTypeTip, "lbDeviceTypeTip", "设备：", 380, 8);
            SetLabel(this.lbDeviceType, "lbDeviceType", "", 430, 8);
            SetLabel(this.lbTab1Tip, "lbTab1Tip", "页面1：", 10, 36);
            SetButton(this.btTab1, "btTab1", "编辑", 60, 32, this.btPageEdit_Click);
            SetLabel(this.label1, "label1", "页面2：", 130, 36);
            SetButton(this.btTab2, "btTab2", "编辑", 180, 32, this.btPageEdit_Click);
            SetLabel(this.label5, "label5", "页面3：", 250, 36);
            SetButton(this.btTab3, "btTab3", "编辑", 300, 32, this.btPageEdit_Click);
            SetPicRow(this.lbPic1Tip, this.lbPic1, this.btAddPic1, this.btDeletePic1, this.lbPic1UrlTip, this.panel3, this.tbPic1Url, this.lbPic1Url, 1, 64);
            SetPicRow(this.label2, this.lbPic2, this.btAddPic2, this.btDeletePic2, this.label3, this.panel2, this.tbPic2Url, this.lbPic2Url, 2, 94);
            SetPicRow(this.label6, this.lbPic3, this.btAddPic3, this.btDeletePic3, this.label7, this.panel4, this.tbPic3Url, this.lbPic3Url, 3, 124);
            SetLabel(this.label4, "label4", "", 0, 0);
            SetLabel(this.label_jiange, "label_jiange", "", 0, 0);
            this.panel5.Controls.AddRange(new Control[] { this.btn_PreSuf, this.btn_Url, this.button_Replace, this.btn_preview });
            this.panel5.Location = new Point(380, 32);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(170, 60);
            SetButton(this.btn_PreSuf, "btn_PreSuf", "前后缀", 0, 0, this.btn_PreSuf_Click);
            SetButton(this.btn_Url, "btn_Url", "网址", 84, 0, this.btn_Url_Click);
            SetButton(this.button_Replace, "button_Replace", "文字替换", 0, 30, this.button_Replace_Click);
            SetButton(this.btn_preview, "btn_preview", "预览", 84, 30, this.btn_preview_Click);
            //
            // MyMobileCrownCommonKeyword
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabSearchListControl1);
            this.Controls.Add(this.groupBox_top);
            this.Controls.Add(this.panel_bottom);
            this.Controls.Add(this.panel_info);
            this.Name = "MyMobileCrownCommonKeyword";
            this.Size = new Size(787, 600);
            this.groupBox_top.ResumeLayout(false);
            this.groupBox_top.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_CommonKeywords)).EndInit();
            this.contextMenuCrownidea.ResumeLayout(false);
            this.panel_bottom.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.panel_edit.PerformLayout();
            this.ResumeLayout(false);
        }

        private static void SetColumn(DataGridViewColumn column, string name, string dataPropertyName, string headerText, bool visible)
        {
            column.Name = name;
            column.DataPropertyName = dataPropertyName;
            column.HeaderText = headerText;
            column.Visible = visible;
            column.SortMode = DataGridViewColumnSortMode.Programmatic;
        }

        private static void SetLabel(Label label, string name, string text, int x, int y)
        {
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
        }

        private static void SetButton(MyButton button, string name, string text, int x, int y, System.EventHandler click)
        {
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(60, 23);
            button.Text = text;
            button.Click += click;
        }

        /// <summary>
        /// One picture row of the edit panel: its buttons are named btAddPicN/btDeletePicN and its picture lbPicN,
        /// which btAddTabPic_Click finds by that suffix; the URL box tbPicNUrl sits in its own panel.
        /// </summary>
        private void SetPicRow(Label tip, Label pic, MyButton add, MyButton delete, Label urlTip, Panel urlPanel, MyTextBox url, Label urlLabel, int n, int y)
        {
            SetLabel(tip, "lbPic" + n + "Tip", "图片" + n + "：", 10, y + 4);
            SetLabel(pic, "lbPic" + n, "", 60, y + 4);
            SetButton(add, "btAddPic" + n, "上传", 120, y, this.btAddTabPic_Click);
            SetButton(delete, "btDeletePic" + n, "删除", 184, y, this.btDeletePic_Click);
            delete.Visible = false;
            SetLabel(urlTip, "lbPic" + n + "UrlTip", "链接：", 250, y + 4);
            urlPanel.Controls.Add(url);
            urlPanel.Controls.Add(urlLabel);
            urlPanel.Location = new Point(290, y);
            urlPanel.Name = "panelPic" + n + "Url";
            urlPanel.Size = new Size(86, 23);
            url.Dock = DockStyle.Fill;
            url.Name = "tbPic" + n + "Url";
            url.Leave += new System.EventHandler(this.tb_Leave);
            url.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            urlLabel.Dock = DockStyle.Right;
            urlLabel.Name = "lbPic" + n + "Url";
            urlLabel.AutoSize = true;
        }

        #endregion

        internal MyButton btShadowDelete;
    }
}
