using System.Windows.Forms;

namespace Melrorix.Windows.MyControl
{
    public partial class MyMobileSuperCrownidea
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 移动超级皇冠创意列表：下方编辑区、操作栏、虚拟模式表格（单元格值来自 CellValueNeeded）
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.bottomCollapsed1 = new Melrorix.MyControl.MyControl.BottomCollapsed();
            this.panel_info = new System.Windows.Forms.Panel();
            this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
            this.panel_edit = new System.Windows.Forms.Panel();
            this.groupBox_operation = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myDGV_mobileSuperCrownidea = new Melrorix.MyControl.MyDataGirdView();
            this.tabSearchListControl1 = new Melrorix.Windows.TabSearchListControl();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_Img = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_LocalState = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Style = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_TextSubchains = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_PicUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Activity1Text = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Activity1Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Activity1PicUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Activity2Text = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Activity2Pic = new System.Windows.Forms.DataGridViewImageColumn();
            this.C_Activity2PicUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Status = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_Pause = new Melrorix.MyControl.MyDataGridViewImageDropDownColumn();
            this.C_ShadowStatus = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.C_CpcPlanName = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
            this.lb_status = new System.Windows.Forms.Label();
            this.lbStatus = new System.Windows.Forms.Label();
            this.lb_style = new System.Windows.Forms.Label();
            this.lbStyle = new System.Windows.Forms.Label();
            this.label_Start_Pause = new System.Windows.Forms.Label();
            this.cbPause = new Melrorix.MyControl.MyComboBox();
            this.lbPicTitle = new System.Windows.Forms.Label();
            this.lbPic = new System.Windows.Forms.Label();
            this.btUpdatePic = new Melrorix.MyControl.MyButton();
            this.btDeletePic = new Melrorix.MyControl.MyButton();
            this.lbPicVisitUrl = new System.Windows.Forms.Label();
            this.tbPicVisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbActivity1Title = new System.Windows.Forms.Label();
            this.tbActivity1Description = new Melrorix.MyControl.MyTextBox(this.components);
            this.btEditActivity1Des = new Melrorix.MyControl.MyButton();
            this.tbActivity1VisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbActivity1Pic = new System.Windows.Forms.Label();
            this.btUpdateActivity1Pic = new Melrorix.MyControl.MyButton();
            this.btDeleteActivity1Pic = new Melrorix.MyControl.MyButton();
            this.lbActivity2Title = new System.Windows.Forms.Label();
            this.tbActivity2Description = new Melrorix.MyControl.MyTextBox(this.components);
            this.btEditActivity2Des = new Melrorix.MyControl.MyButton();
            this.tbActivity2VisitUrl = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbActivity2Pic = new System.Windows.Forms.Label();
            this.btUpdateActivity2Pic = new Melrorix.MyControl.MyButton();
            this.btDeleteActivity2Pic = new Melrorix.MyControl.MyButton();
            this.btEditNormalStyleSubchains = new Melrorix.MyControl.MyButton();
            this.btEditStrongStyleSubchains = new Melrorix.MyControl.MyButton();
            this.btReplace = new Melrorix.MyControl.MyButton();
            this.btPreSuf = new Melrorix.MyControl.MyButton();
            this.btUrl = new Melrorix.MyControl.MyButton();
            this.btMobileSupercrownPreview = new Melrorix.MyControl.MyButton();
            this.btFilter = new Melrorix.MyControl.MyButton();
            this.btAdd = new Melrorix.MyControl.MyButton();
            this.btDel = new Melrorix.MyControl.MyButton();
            this.btRestore = new Melrorix.MyControl.MyButton();
            this.lbCount = new System.Windows.Forms.Label();
            this.myButton1 = new Melrorix.MyControl.MyButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuCrownidea = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMI_All = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_mobileSuperCrownidea)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel_info.SuspendLayout();
            this.panel_edit.SuspendLayout();
            this.groupBox_operation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.contextMenuCrownidea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.panel2.Controls.Add(this.bottomCollapsed1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(787, 10);
            this.panel2.SizeChanged += new System.EventHandler(this.panel2_SizeChanged);
            this.bottomCollapsed1.Location = new System.Drawing.Point(363, 0);
            this.bottomCollapsed1.Name = "bottomCollapsed1";
            this.bottomCollapsed1.Size = new System.Drawing.Size(60, 10);
            this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
            // 
            // panel_info
            // 
            this.panel_info.Controls.Add(this.panel_edit);
            this.panel_info.Controls.Add(this.myErrorMessagecs_content);
            this.panel_info.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_info.Name = "panel_info";
            this.panel_info.Size = new System.Drawing.Size(787, 240);
            this.myErrorMessagecs_content.Dock = System.Windows.Forms.DockStyle.Top;
            this.myErrorMessagecs_content.Name = "myErrorMessagecs_content";
            this.myErrorMessagecs_content.Size = new System.Drawing.Size(787, 0);
            // 
            // panel_edit
            // 
            this.panel_edit.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.panel_edit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_edit.Enabled = false;
            this.panel_edit.Name = "panel_edit";
            this.panel_edit.Controls.Add(this.lb_status);
            this.lb_status.Location = new System.Drawing.Point(10, 8);
            this.lb_status.Name = "lb_status";
            this.lb_status.Size = new System.Drawing.Size(70, 20);
            this.lb_status.Text = "状态:";
            this.panel_edit.Controls.Add(this.lbStatus);
            this.lbStatus.Location = new System.Drawing.Point(85, 8);
            this.lbStatus.Name = "lbStatus";
            this.lbStatus.Size = new System.Drawing.Size(120, 20);
            this.panel_edit.Controls.Add(this.lb_style);
            this.lb_style.Location = new System.Drawing.Point(215, 8);
            this.lb_style.Name = "lb_style";
            this.lb_style.Size = new System.Drawing.Size(50, 20);
            this.lb_style.Text = "样式:";
            this.panel_edit.Controls.Add(this.lbStyle);
            this.lbStyle.Location = new System.Drawing.Point(270, 8);
            this.lbStyle.Name = "lbStyle";
            this.lbStyle.Size = new System.Drawing.Size(120, 20);
            this.panel_edit.Controls.Add(this.label_Start_Pause);
            this.label_Start_Pause.Location = new System.Drawing.Point(10, 36);
            this.label_Start_Pause.Name = "label_Start_Pause";
            this.label_Start_Pause.Size = new System.Drawing.Size(70, 20);
            this.label_Start_Pause.Text = "启用/暂停:";
            this.panel_edit.Controls.Add(this.cbPause);
            this.cbPause.Location = new System.Drawing.Point(85, 33);
            this.cbPause.Name = "cbPause";
            this.cbPause.Size = new System.Drawing.Size(120, 22);
            this.panel_edit.Controls.Add(this.lbPicTitle);
            this.lbPicTitle.Location = new System.Drawing.Point(10, 64);
            this.lbPicTitle.Name = "lbPicTitle";
            this.lbPicTitle.Size = new System.Drawing.Size(70, 20);
            this.lbPicTitle.Text = "图片:";
            this.panel_edit.Controls.Add(this.lbPic);
            this.lbPic.Location = new System.Drawing.Point(85, 64);
            this.lbPic.Name = "lbPic";
            this.lbPic.Size = new System.Drawing.Size(60, 60);
            this.lbPic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lbPic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbPic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel_edit.Controls.Add(this.btUpdatePic);
            this.btUpdatePic.Location = new System.Drawing.Point(150, 64);
            this.btUpdatePic.Name = "btUpdatePic";
            this.btUpdatePic.Size = new System.Drawing.Size(50, 23);
            this.btUpdatePic.Text = "更新";
            this.btUpdatePic.Click += new System.EventHandler(this.btUpdatePic_Click);
            this.panel_edit.Controls.Add(this.btDeletePic);
            this.btDeletePic.Location = new System.Drawing.Point(150, 94);
            this.btDeletePic.Name = "btDeletePic";
            this.btDeletePic.Size = new System.Drawing.Size(50, 23);
            this.btDeletePic.Text = "删除";
            this.btDeletePic.Click += new System.EventHandler(this.btDeletePic_Click);
            this.panel_edit.Controls.Add(this.lbPicVisitUrl);
            this.lbPicVisitUrl.Location = new System.Drawing.Point(215, 64);
            this.lbPicVisitUrl.Name = "lbPicVisitUrl";
            this.lbPicVisitUrl.Size = new System.Drawing.Size(70, 20);
            this.lbPicVisitUrl.Text = "图片链接:";
            this.panel_edit.Controls.Add(this.tbPicVisitUrl);
            this.tbPicVisitUrl.Location = new System.Drawing.Point(290, 61);
            this.tbPicVisitUrl.Name = "tbPicVisitUrl";
            this.tbPicVisitUrl.Size = new System.Drawing.Size(260, 21);
            this.tbPicVisitUrl.MaxLength = 1024;
            this.tbPicVisitUrl.Tag = RENNOTIA.Model.Common.MobilecrownideaUpdateValue.EType.MainPicUrl;
            this.tbPicVisitUrl.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            this.tbPicVisitUrl.Leave += new System.EventHandler(this.tb_Leave);
            this.panel_edit.Controls.Add(this.lbActivity1Title);
            this.lbActivity1Title.Location = new System.Drawing.Point(10, 132);
            this.lbActivity1Title.Name = "lbActivity1Title";
            this.lbActivity1Title.Size = new System.Drawing.Size(70, 20);
            this.lbActivity1Title.Text = "活动1:";
            this.panel_edit.Controls.Add(this.tbActivity1Description);
            this.tbActivity1Description.Location = new System.Drawing.Point(85, 129);
            this.tbActivity1Description.Name = "tbActivity1Description";
            this.tbActivity1Description.Size = new System.Drawing.Size(180, 21);
            this.tbActivity1Description.MaxLength = 20;
            this.tbActivity1Description.Tag = RENNOTIA.Model.Common.MobilecrownideaUpdateValue.EType.Activity1DesName;
            this.tbActivity1Description.TextChanged += new System.EventHandler(this.tbDes_Textchanged);
            this.tbActivity1Description.Leave += new System.EventHandler(this.tb_Leave);
            this.panel_edit.Controls.Add(this.btEditActivity1Des);
            this.btEditActivity1Des.Location = new System.Drawing.Point(270, 128);
            this.btEditActivity1Des.Name = "btEditActivity1Des";
            this.btEditActivity1Des.Size = new System.Drawing.Size(50, 23);
            this.btEditActivity1Des.Text = "编辑";
            this.btEditActivity1Des.Click += new System.EventHandler(this.btActivity_Click);
            this.panel_edit.Controls.Add(this.tbActivity1VisitUrl);
            this.tbActivity1VisitUrl.Location = new System.Drawing.Point(330, 129);
            this.tbActivity1VisitUrl.Name = "tbActivity1VisitUrl";
            this.tbActivity1VisitUrl.Size = new System.Drawing.Size(220, 21);
            this.tbActivity1VisitUrl.MaxLength = 1024;
            this.tbActivity1VisitUrl.Tag = RENNOTIA.Model.Common.MobilecrownideaUpdateValue.EType.Activity1DesUrl;
            this.tbActivity1VisitUrl.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            this.tbActivity1VisitUrl.Leave += new System.EventHandler(this.tb_Leave);
            this.panel_edit.Controls.Add(this.lbActivity1Pic);
            this.lbActivity1Pic.Location = new System.Drawing.Point(85, 129);
            this.lbActivity1Pic.Name = "lbActivity1Pic";
            this.lbActivity1Pic.Size = new System.Drawing.Size(60, 45);
            this.lbActivity1Pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lbActivity1Pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbActivity1Pic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel_edit.Controls.Add(this.btUpdateActivity1Pic);
            this.btUpdateActivity1Pic.Location = new System.Drawing.Point(150, 129);
            this.btUpdateActivity1Pic.Name = "btUpdateActivity1Pic";
            this.btUpdateActivity1Pic.Size = new System.Drawing.Size(50, 23);
            this.btUpdateActivity1Pic.Text = "更新";
            this.btUpdateActivity1Pic.Click += new System.EventHandler(this.btUpdatePic_Click);
            this.panel_edit.Controls.Add(this.btDeleteActivity1Pic);
            this.btDeleteActivity1Pic.Location = new System.Drawing.Point(150, 155);
            this.btDeleteActivity1Pic.Name = "btDeleteActivity1Pic";
            this.btDeleteActivity1Pic.Size = new System.Drawing.Size(50, 23);
            this.btDeleteActivity1Pic.Text = "删除";
            this.btDeleteActivity1Pic.Click += new System.EventHandler(this.btDeletePic_Click);
            this.panel_edit.Controls.Add(this.lbActivity2Title);
            this.lbActivity2Title.Location = new System.Drawing.Point(10, 184);
            this.lbActivity2Title.Name = "lbActivity2Title";
            this.lbActivity2Title.Size = new System.Drawing.Size(70, 20);
            this.lbActivity2Title.Text = "活动2:";
            this.panel_edit.Controls.Add(this.tbActivity2Description);
            this.tbActivity2Description.Location = new System.Drawing.Point(85, 181);
            this.tbActivity2Description.Name = "tbActivity2Description";
            this.tbActivity2Description.Size = new System.Drawing.Size(180, 21);
            this.tbActivity2Description.MaxLength = 20;
            this.tbActivity2Description.Tag = RENNOTIA.Model.Common.MobilecrownideaUpdateValue.EType.Activity2DesName;
            this.tbActivity2Description.TextChanged += new System.EventHandler(this.tbDes_Textchanged);
            this.tbActivity2Description.Leave += new System.EventHandler(this.tb_Leave);
            this.panel_edit.Controls.Add(this.btEditActivity2Des);
            this.btEditActivity2Des.Location = new System.Drawing.Point(270, 180);
            this.btEditActivity2Des.Name = "btEditActivity2Des";
            this.btEditActivity2Des.Size = new System.Drawing.Size(50, 23);
            this.btEditActivity2Des.Text = "编辑";
            this.btEditActivity2Des.Click += new System.EventHandler(this.btActivity_Click);
            this.panel_edit.Controls.Add(this.tbActivity2VisitUrl);
            this.tbActivity2VisitUrl.Location = new System.Drawing.Point(330, 181);
            this.tbActivity2VisitUrl.Name = "tbActivity2VisitUrl";
            this.tbActivity2VisitUrl.Size = new System.Drawing.Size(220, 21);
            this.tbActivity2VisitUrl.MaxLength = 1024;
            this.tbActivity2VisitUrl.Tag = RENNOTIA.Model.Common.MobilecrownideaUpdateValue.EType.Activity2DesUrl;
            this.tbActivity2VisitUrl.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            this.tbActivity2VisitUrl.Leave += new System.EventHandler(this.tb_Leave);
            this.panel_edit.Controls.Add(this.lbActivity2Pic);
            this.lbActivity2Pic.Location = new System.Drawing.Point(85, 181);
            this.lbActivity2Pic.Name = "lbActivity2Pic";
            this.lbActivity2Pic.Size = new System.Drawing.Size(60, 45);
            this.lbActivity2Pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.lbActivity2Pic.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbActivity2Pic.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.panel_edit.Controls.Add(this.btUpdateActivity2Pic);
            this.btUpdateActivity2Pic.Location = new System.Drawing.Point(150, 181);
            this.btUpdateActivity2Pic.Name = "btUpdateActivity2Pic";
            this.btUpdateActivity2Pic.Size = new System.Drawing.Size(50, 23);
            this.btUpdateActivity2Pic.Text = "更新";
            this.btUpdateActivity2Pic.Click += new System.EventHandler(this.btUpdatePic_Click);
            this.panel_edit.Controls.Add(this.btDeleteActivity2Pic);
            this.btDeleteActivity2Pic.Location = new System.Drawing.Point(150, 207);
            this.btDeleteActivity2Pic.Name = "btDeleteActivity2Pic";
            this.btDeleteActivity2Pic.Size = new System.Drawing.Size(50, 23);
            this.btDeleteActivity2Pic.Text = "删除";
            this.btDeleteActivity2Pic.Click += new System.EventHandler(this.btDeletePic_Click);
            this.panel_edit.Controls.Add(this.btEditNormalStyleSubchains);
            this.btEditNormalStyleSubchains.Location = new System.Drawing.Point(570, 8);
            this.btEditNormalStyleSubchains.Name = "btEditNormalStyleSubchains";
            this.btEditNormalStyleSubchains.Size = new System.Drawing.Size(80, 23);
            this.btEditNormalStyleSubchains.Text = "编辑子链";
            this.btEditNormalStyleSubchains.Click += new System.EventHandler(this.btEditNormalStyleSubchains_Click);
            this.panel_edit.Controls.Add(this.btEditStrongStyleSubchains);
            this.btEditStrongStyleSubchains.Location = new System.Drawing.Point(570, 8);
            this.btEditStrongStyleSubchains.Name = "btEditStrongStyleSubchains";
            this.btEditStrongStyleSubchains.Size = new System.Drawing.Size(80, 23);
            this.btEditStrongStyleSubchains.Text = "编辑子链";
            this.btEditStrongStyleSubchains.Click += new System.EventHandler(this.btEditStrongStyleSubchains_Click);
            this.panel_edit.Controls.Add(this.btReplace);
            this.btReplace.Location = new System.Drawing.Point(570, 36);
            this.btReplace.Name = "btReplace";
            this.btReplace.Size = new System.Drawing.Size(80, 23);
            this.btReplace.Text = "文字替换";
            this.btReplace.Click += new System.EventHandler(this.btReplace_Click);
            this.panel_edit.Controls.Add(this.btPreSuf);
            this.btPreSuf.Location = new System.Drawing.Point(570, 64);
            this.btPreSuf.Name = "btPreSuf";
            this.btPreSuf.Size = new System.Drawing.Size(80, 23);
            this.btPreSuf.Text = "前后缀";
            this.btPreSuf.Click += new System.EventHandler(this.btPreSuf_Click);
            this.panel_edit.Controls.Add(this.btUrl);
            this.btUrl.Location = new System.Drawing.Point(570, 92);
            this.btUrl.Name = "btUrl";
            this.btUrl.Size = new System.Drawing.Size(80, 23);
            this.btUrl.Text = "高级URL";
            this.btUrl.Click += new System.EventHandler(this.btUrl_Click);
            this.panel_edit.Controls.Add(this.btMobileSupercrownPreview);
            this.btMobileSupercrownPreview.Location = new System.Drawing.Point(570, 120);
            this.btMobileSupercrownPreview.Name = "btMobileSupercrownPreview";
            this.btMobileSupercrownPreview.Size = new System.Drawing.Size(80, 23);
            this.btMobileSupercrownPreview.Text = "预览";
            this.btMobileSupercrownPreview.Click += new System.EventHandler(this.btMobileSupercrownPreview_Click);
            this.cbPause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPause.SelectionChangeCommitted += new System.EventHandler(this.cbPause_SelectionChangeCommitted);
            // 
            // groupBox_operation
            // 
            this.groupBox_operation.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
            this.groupBox_operation.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_operation.Name = "groupBox_operation";
            this.groupBox_operation.Size = new System.Drawing.Size(787, 31);
            this.groupBox_operation.Controls.Add(this.btFilter);
            this.btFilter.Location = new System.Drawing.Point(4, 4);
            this.btFilter.Name = "btFilter";
            this.btFilter.Size = new System.Drawing.Size(70, 23);
            this.btFilter.Text = "筛选";
            this.btFilter.Click += new System.EventHandler(this.btFilter_Click);
            this.groupBox_operation.Controls.Add(this.btDel);
            this.btDel.Location = new System.Drawing.Point(78, 4);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(60, 23);
            this.btDel.Text = "删除";
            this.btDel.Click += new System.EventHandler(this.btDel_Click);
            this.groupBox_operation.Controls.Add(this.btRestore);
            this.btRestore.Location = new System.Drawing.Point(142, 4);
            this.btRestore.Name = "btRestore";
            this.btRestore.Size = new System.Drawing.Size(60, 23);
            this.btRestore.Text = "恢复";
            this.btRestore.Click += new System.EventHandler(this.btRestore_Click);
            this.groupBox_operation.Controls.Add(this.btAdd);
            this.btAdd.Location = new System.Drawing.Point(206, 4);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(60, 23);
            this.btAdd.Text = "添加";
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            this.groupBox_operation.Controls.Add(this.lbCount);
            this.lbCount.Location = new System.Drawing.Point(274, 8);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(80, 20);
            this.lbCount.Text = "0/0";
            this.groupBox_operation.Controls.Add(this.myButton1);
            this.myButton1.Location = new System.Drawing.Point(700, 4);
            this.myButton1.Name = "myButton1";
            this.myButton1.Size = new System.Drawing.Size(70, 23);
            this.myButton1.Text = "列设置";
            this.myButton1.Click += new System.EventHandler(this.myButton1_Click);
            this.myButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            // 
            // tabSearchListControl1
            // 
            this.tabSearchListControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabSearchListControl1.Name = "tabSearchListControl1";
            this.tabSearchListControl1.Size = new System.Drawing.Size(787, 30);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myDGV_mobileSuperCrownidea);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            // 
            // myDGV_mobileSuperCrownidea
            // 
            this.myDGV_mobileSuperCrownidea.AllowUserToAddRows = false;
            this.myDGV_mobileSuperCrownidea.AllowUserToDeleteRows = false;
            this.myDGV_mobileSuperCrownidea.AllowUserToOrderColumns = true;
            this.myDGV_mobileSuperCrownidea.AllowUserToResizeRows = false;
            this.myDGV_mobileSuperCrownidea.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_mobileSuperCrownidea.CausesValidation = false;
            this.myDGV_mobileSuperCrownidea.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_mobileSuperCrownidea.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_ID,
            this.C_Img,
            this.C_LocalState,
            this.C_Style,
            this.C_TextSubchains,
            this.C_Pic,
            this.C_PicUrl,
            this.C_Activity1Text,
            this.C_Activity1Pic,
            this.C_Activity1PicUrl,
            this.C_Activity2Text,
            this.C_Activity2Pic,
            this.C_Activity2PicUrl,
            this.C_Status,
            this.C_Pause,
            this.C_ShadowStatus,
            this.C_GroupName,
            this.C_CpcPlanName});
            this.myDGV_mobileSuperCrownidea.ContextMenuStrip = this.contextMenuCrownidea;
            this.myDGV_mobileSuperCrownidea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_mobileSuperCrownidea.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_mobileSuperCrownidea.GridColor = System.Drawing.Color.FromArgb(218, 223, 226);
            this.myDGV_mobileSuperCrownidea.Name = "myDGV_mobileSuperCrownidea";
            this.myDGV_mobileSuperCrownidea.RowHeadersVisible = false;
            this.myDGV_mobileSuperCrownidea.RowTemplate.Height = 56;
            this.myDGV_mobileSuperCrownidea.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_mobileSuperCrownidea.ShowEditingIcon = false;
            this.myDGV_mobileSuperCrownidea.TabStop = false;
            this.myDGV_mobileSuperCrownidea.VirtualMode = true;
            this.myDGV_mobileSuperCrownidea.FilterClicked += new Melrorix.MyControl.MyDataGirdView.FilterClickedEventHandler(this.myDGV_mobileSuperCrownidea_FilterClicked);
            this.myDGV_mobileSuperCrownidea.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.myDGV_mobileSuperCrownidea_CellFormatting);
            this.myDGV_mobileSuperCrownidea.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_mobileSuperCrownidea_CellMouseClick);
            this.myDGV_mobileSuperCrownidea.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_mobileSuperCrownidea_CellMouseDoubleClick);
            this.myDGV_mobileSuperCrownidea.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_mobileSuperCrownidea_CellMouseDown);
            this.myDGV_mobileSuperCrownidea.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.myDGV_mobileSuperCrownidea_CellMouseEnter);
            this.myDGV_mobileSuperCrownidea.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.myDGV_mobileSuperCrownidea_CellValueNeeded);
            this.myDGV_mobileSuperCrownidea.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_mobileSuperCrownidea_ColumnHeaderMouseClick);
            this.myDGV_mobileSuperCrownidea.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.myDGV_mobileSuperCrownidea_EditingControlShowing);
            this.myDGV_mobileSuperCrownidea.SelectionChanged += new System.EventHandler(this.myDGV_mobileSuperCrownidea_SelectionChanged);
            this.myDGV_mobileSuperCrownidea.Paint += new System.Windows.Forms.PaintEventHandler(this.myDGV_mobileSuperCrownidea_Paint);
            this.C_ID.DataPropertyName = "Extraideauuid";
            this.C_ID.HeaderText = "ID";
            this.C_ID.Name = "C_ID";
            this.C_ID.Width = 42;
            this.C_ID.Visible = false;
            this.C_ID.ReadOnly = true;
            this.C_Img.DataPropertyName = "Tag";
            this.C_Img.HeaderText = "";
            this.C_Img.Name = "C_Img";
            this.C_Img.Width = 26;
            this.C_Img.ReadOnly = true;
            this.C_Img.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_LocalState.DataPropertyName = "LocalState";
            this.C_LocalState.HeaderText = "";
            this.C_LocalState.Name = "C_LocalState";
            this.C_LocalState.Width = 26;
            this.C_LocalState.ReadOnly = true;
            this.C_LocalState.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Style.DataPropertyName = "MobileStyle";
            this.C_Style.HeaderText = "样式";
            this.C_Style.Name = "C_Style";
            this.C_Style.Width = 80;
            this.C_Style.ReadOnly = true;
            this.C_Style.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_TextSubchains.DataPropertyName = "TextSubchains";
            this.C_TextSubchains.HeaderText = "文字子链";
            this.C_TextSubchains.Name = "C_TextSubchains";
            this.C_TextSubchains.Width = 150;
            this.C_TextSubchains.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_TextSubchains.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pic.DataPropertyName = "Pic";
            this.C_Pic.HeaderText = "图片";
            this.C_Pic.Name = "C_Pic";
            this.C_Pic.Width = 35;
            this.C_Pic.ReadOnly = true;
            this.C_Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_PicUrl.DataPropertyName = "PicUrl";
            this.C_PicUrl.HeaderText = "图片跳转链接";
            this.C_PicUrl.Name = "C_PicUrl";
            this.C_PicUrl.Width = 150;
            this.C_PicUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_PicUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Activity1Text.DataPropertyName = "Activity1Text";
            this.C_Activity1Text.HeaderText = "活动1";
            this.C_Activity1Text.Name = "C_Activity1Text";
            this.C_Activity1Text.Width = 150;
            this.C_Activity1Text.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Activity1Text.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Activity1Pic.DataPropertyName = "MobileActivity1Pic";
            this.C_Activity1Pic.HeaderText = "活动1图片";
            this.C_Activity1Pic.Name = "C_Activity1Pic";
            this.C_Activity1Pic.Width = 60;
            this.C_Activity1Pic.ReadOnly = true;
            this.C_Activity1Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Activity1PicUrl.DataPropertyName = "MobileActivity1PicUrl";
            this.C_Activity1PicUrl.HeaderText = "活动1图片跳转链接";
            this.C_Activity1PicUrl.Name = "C_Activity1PicUrl";
            this.C_Activity1PicUrl.Width = 150;
            this.C_Activity1PicUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Activity1PicUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Activity2Text.DataPropertyName = "Activity2Text";
            this.C_Activity2Text.HeaderText = "活动2";
            this.C_Activity2Text.Name = "C_Activity2Text";
            this.C_Activity2Text.Width = 150;
            this.C_Activity2Text.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Activity2Text.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Activity2Pic.DataPropertyName = "MobileActivity2Pic";
            this.C_Activity2Pic.HeaderText = "活动2图片";
            this.C_Activity2Pic.Name = "C_Activity2Pic";
            this.C_Activity2Pic.Width = 60;
            this.C_Activity2Pic.ReadOnly = true;
            this.C_Activity2Pic.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
            this.C_Activity2PicUrl.DataPropertyName = "MobileActivity2PicUrl";
            this.C_Activity2PicUrl.HeaderText = "活动2图片跳转链接";
            this.C_Activity2PicUrl.Name = "C_Activity2PicUrl";
            this.C_Activity2PicUrl.Width = 150;
            this.C_Activity2PicUrl.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Activity2PicUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Status.DataPropertyName = "Status";
            this.C_Status.HeaderText = "状态";
            this.C_Status.Name = "C_Status";
            this.C_Status.Width = 85;
            this.C_Status.ReadOnly = true;
            this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Pause.DataPropertyName = "Pause";
            this.C_Pause.HeaderText = "启用/暂停";
            this.C_Pause.Name = "C_Pause";
            this.C_Pause.Width = 85;
            this.C_Pause.Image = global::Melrorix.Windows.Properties.Resources.editable;
            this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_ShadowStatus.DataPropertyName = "ShadowStatus";
            this.C_ShadowStatus.HeaderText = "修改后状态";
            this.C_ShadowStatus.Name = "C_ShadowStatus";
            this.C_ShadowStatus.Width = 85;
            this.C_ShadowStatus.ReadOnly = true;
            this.C_ShadowStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.DataPropertyName = "GroupName";
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.Width = 100;
            this.C_GroupName.ReadOnly = true;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_CpcPlanName.DataPropertyName = "CpcPlanName";
            this.C_CpcPlanName.HeaderText = "推广计划";
            this.C_CpcPlanName.Name = "C_CpcPlanName";
            this.C_CpcPlanName.Width = 100;
            this.C_CpcPlanName.ReadOnly = true;
            this.C_CpcPlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
            // 
            // contextMenuCrownidea
            // 
            this.contextMenuCrownidea.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.TSMI_All });
            this.contextMenuCrownidea.Name = "contextMenuCrownidea";
            this.TSMI_All.Name = "TSMI_All";
            this.TSMI_All.Text = "全选";
            this.TSMI_All.Click += new System.EventHandler(this.TSMI_All_Click);
            // 
            // MyMobileSuperCrownidea
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabSearchListControl1);
            this.Controls.Add(this.groupBox_operation);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel_info);
            this.Name = "MyMobileSuperCrownidea";
            this.Size = new System.Drawing.Size(787, 700);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_mobileSuperCrownidea)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel_info.ResumeLayout(false);
            this.panel_edit.ResumeLayout(false);
            this.groupBox_operation.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.contextMenuCrownidea.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyControl.BottomCollapsed bottomCollapsed1;
        private System.Windows.Forms.Panel panel_info;
        private Melrorix.Windows.MyControl.MyErrorMessagecs myErrorMessagecs_content;
        private System.Windows.Forms.Panel panel_edit;
        private System.Windows.Forms.Panel groupBox_operation;
        private System.Windows.Forms.Panel panel1;
        public Melrorix.MyControl.MyDataGirdView myDGV_mobileSuperCrownidea;
        private Melrorix.Windows.TabSearchListControl tabSearchListControl1;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private System.Windows.Forms.DataGridViewImageColumn C_Img;
        private System.Windows.Forms.DataGridViewImageColumn C_LocalState;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Style;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_TextSubchains;
        private System.Windows.Forms.DataGridViewImageColumn C_Pic;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_PicUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Activity1Text;
        private System.Windows.Forms.DataGridViewImageColumn C_Activity1Pic;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Activity1PicUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Activity2Text;
        private System.Windows.Forms.DataGridViewImageColumn C_Activity2Pic;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Activity2PicUrl;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_Status;
        private Melrorix.MyControl.MyDataGridViewImageDropDownColumn C_Pause;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_ShadowStatus;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_GroupName;
        private Melrorix.MyControl.MyDataGridViewTextAndImageColumn C_CpcPlanName;
        private System.Windows.Forms.Label lb_status;
        private System.Windows.Forms.Label lbStatus;
        private System.Windows.Forms.Label lb_style;
        private System.Windows.Forms.Label lbStyle;
        private System.Windows.Forms.Label label_Start_Pause;
        private Melrorix.MyControl.MyComboBox cbPause;
        private System.Windows.Forms.Label lbPicTitle;
        private System.Windows.Forms.Label lbPic;
        private Melrorix.MyControl.MyButton btUpdatePic;
        private Melrorix.MyControl.MyButton btDeletePic;
        private System.Windows.Forms.Label lbPicVisitUrl;
        private Melrorix.MyControl.MyTextBox tbPicVisitUrl;
        private System.Windows.Forms.Label lbActivity1Title;
        private Melrorix.MyControl.MyTextBox tbActivity1Description;
        private Melrorix.MyControl.MyButton btEditActivity1Des;
        private Melrorix.MyControl.MyTextBox tbActivity1VisitUrl;
        private System.Windows.Forms.Label lbActivity1Pic;
        private Melrorix.MyControl.MyButton btUpdateActivity1Pic;
        private Melrorix.MyControl.MyButton btDeleteActivity1Pic;
        private System.Windows.Forms.Label lbActivity2Title;
        private Melrorix.MyControl.MyTextBox tbActivity2Description;
        private Melrorix.MyControl.MyButton btEditActivity2Des;
        private Melrorix.MyControl.MyTextBox tbActivity2VisitUrl;
        private System.Windows.Forms.Label lbActivity2Pic;
        private Melrorix.MyControl.MyButton btUpdateActivity2Pic;
        private Melrorix.MyControl.MyButton btDeleteActivity2Pic;
        private Melrorix.MyControl.MyButton btEditNormalStyleSubchains;
        private Melrorix.MyControl.MyButton btEditStrongStyleSubchains;
        private Melrorix.MyControl.MyButton btReplace;
        private Melrorix.MyControl.MyButton btPreSuf;
        private Melrorix.MyControl.MyButton btUrl;
        private Melrorix.MyControl.MyButton btMobileSupercrownPreview;
        public Melrorix.MyControl.MyButton btFilter;
        private Melrorix.MyControl.MyButton btAdd;
        public Melrorix.MyControl.MyButton btDel;
        public Melrorix.MyControl.MyButton btRestore;
        private System.Windows.Forms.Label lbCount;
        private Melrorix.MyControl.MyButton myButton1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        public System.Windows.Forms.ContextMenuStrip contextMenuCrownidea;
        public System.Windows.Forms.ToolStripMenuItem TSMI_All;
    }
}
