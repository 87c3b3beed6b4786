namespace Melrorix.Windows.MyControl
{
	public partial class MyKeyWord : System.Windows.Forms.UserControl, Melrorix.Present.ViewInterface.IKeywordListView, Melrorix.StartUp.Interfaces.IMyKeyWord
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Melrorix.Windows.MyControl.MyKeyWord));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.label_MatchMethod = new System.Windows.Forms.Label();
			this.label_cpcQuality = new System.Windows.Forms.Label();
			this.panel_info = new System.Windows.Forms.Panel();
			this.myErrorMessagecs_content = new Melrorix.Windows.MyControl.MyErrorMessagecs();
			this.panel_edit = new System.Windows.Forms.Panel();
			this.lb_MobileUrlRedirect = new System.Windows.Forms.Label();
			this.lb_DefaultUrlRedirect = new System.Windows.Forms.Label();
			this.lbl_AppPackage = new System.Windows.Forms.Label();
			this.textBox_appPackage = new Melrorix.MyControl.MyTextBox(this.components);
			this.lbl_AppUrl = new System.Windows.Forms.Label();
			this.textBox_appInvokeUrl = new Melrorix.MyControl.MyTextBox(this.components);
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
			this.comboBox_matchType = new System.Windows.Forms.ComboBox();
			this.textBox_cpc = new Melrorix.MyControl.MyTextBox(this.components);
			this.comboBox_pause = new System.Windows.Forms.ComboBox();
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
			this.C_AppInvokeUrl = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
			this.C_AppPackage = new Melrorix.MyControl.MyDataGridViewTextAndImageColumn();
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
			this.lbCount = new System.Windows.Forms.Label();
			this.groupBox_top = new System.Windows.Forms.Panel();
			this.btExport = new Melrorix.MyControl.MyButton();
			this.btPopualize = new Melrorix.MyControl.MyButton();
			this.myButton1 = new Melrorix.MyControl.MyButton();
			this.button_restore = new Melrorix.MyControl.MyButton();
			this.button_adds = new Melrorix.MyControl.MyButton();
			this.button_delete = new Melrorix.MyControl.MyButtonWithMenu();
			this.button_add = new Melrorix.MyControl.MyButton();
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
			this.tabSearchListControl1 = new Melrorix.Windows.TabSearchListControl();
			this.panel_info.SuspendLayout();
			this.panel_edit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbCpcQuality).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbCpcMBQuality).BeginInit();
			this.contextMenuKeyword.SuspendLayout();
			this.panel_content.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.myDGV_keywords).BeginInit();
			this.panel_bottom.SuspendLayout();
			this.groupBox_top.SuspendLayout();
			base.SuspendLayout();
			//
			// label_MatchMethod
			//
			this.label_MatchMethod.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label_MatchMethod.AutoSize = true;
			this.label_MatchMethod.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_MatchMethod.Location = new System.Drawing.Point(586, 72);
			this.label_MatchMethod.Name = "label_MatchMethod";
			this.label_MatchMethod.Size = new System.Drawing.Size(65, 12);
			this.label_MatchMethod.TabIndex = 14;
			this.label_MatchMethod.Text = "匹配方式：";
			this.label_MatchMethod.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// label_cpcQuality
			//
			this.label_cpcQuality.AutoSize = true;
			this.label_cpcQuality.Location = new System.Drawing.Point(301, 6);
			this.label_cpcQuality.Name = "label_cpcQuality";
			this.label_cpcQuality.Size = new System.Drawing.Size(41, 12);
			this.label_cpcQuality.TabIndex = 3;
			this.label_cpcQuality.Text = "质量度";
			this.label_cpcQuality.Visible = false;
			//
			// panel_info
			//
			this.panel_info.BackColor = System.Drawing.Color.FromArgb(244, 249, 255);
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
			this.panel_edit.BackColor = System.Drawing.Color.White;
			this.panel_edit.Controls.Add(this.lb_MobileUrlRedirect);
			this.panel_edit.Controls.Add(this.lb_DefaultUrlRedirect);
			this.panel_edit.Controls.Add(this.lbl_AppPackage);
			this.panel_edit.Controls.Add(this.textBox_appPackage);
			this.panel_edit.Controls.Add(this.lbl_AppUrl);
			this.panel_edit.Controls.Add(this.textBox_appInvokeUrl);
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
			// lb_MobileUrlRedirect
			//
			this.lb_MobileUrlRedirect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lb_MobileUrlRedirect.Image = ((System.Drawing.Image)(resources.GetObject("lb_MobileUrlRedirect.Image")));
			this.lb_MobileUrlRedirect.Location = new System.Drawing.Point(506, 87);
			this.lb_MobileUrlRedirect.Name = "lb_MobileUrlRedirect";
			this.lb_MobileUrlRedirect.Size = new System.Drawing.Size(14, 14);
			this.lb_MobileUrlRedirect.TabIndex = 35;
			this.lb_MobileUrlRedirect.Click += new System.EventHandler(this.lb_MobileUrlRedirect_Click);
			//
			// lb_DefaultUrlRedirect
			//
			this.lb_DefaultUrlRedirect.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lb_DefaultUrlRedirect.Image = ((System.Drawing.Image)(resources.GetObject("lb_DefaultUrlRedirect.Image")));
			this.lb_DefaultUrlRedirect.Location = new System.Drawing.Point(506, 60);
			this.lb_DefaultUrlRedirect.Name = "lb_DefaultUrlRedirect";
			this.lb_DefaultUrlRedirect.Size = new System.Drawing.Size(14, 14);
			this.lb_DefaultUrlRedirect.TabIndex = 35;
			this.lb_DefaultUrlRedirect.Click += new System.EventHandler(this.lb_DefaultUrlRedirect_Click);
			//
			// lbl_AppPackage
			//
			this.lbl_AppPackage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lbl_AppPackage.AutoSize = true;
			this.lbl_AppPackage.Location = new System.Drawing.Point(277, 150);
			this.lbl_AppPackage.Name = "lbl_AppPackage";
			this.lbl_AppPackage.Size = new System.Drawing.Size(65, 12);
			this.lbl_AppPackage.TabIndex = 37;
			this.lbl_AppPackage.Text = "APP 包名：";
			this.lbl_AppPackage.Visible = false;
			//
			// textBox_appPackage
			//
			this.textBox_appPackage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.textBox_appPackage.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_appPackage.DefaultValue = null;
			this.textBox_appPackage.Format = "";
			this.textBox_appPackage.FormatOut = null;
			this.textBox_appPackage.Location = new System.Drawing.Point(344, 147);
			this.textBox_appPackage.Name = "textBox_appPackage";
			this.textBox_appPackage.Size = new System.Drawing.Size(155, 21);
			this.textBox_appPackage.TabIndex = 38;
			this.textBox_appPackage.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.字符串;
			this.textBox_appPackage.Visible = false;
			this.textBox_appPackage.TextChanged += new System.EventHandler(this.textBox_Url_TextChanged);
			this.textBox_appPackage.Enter += new System.EventHandler(this.textBox_Enter);
			this.textBox_appPackage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox_appPackage.Leave += new System.EventHandler(this.TextBox_Leave);
			//
			// lbl_AppUrl
			//
			this.lbl_AppUrl.AutoSize = true;
			this.lbl_AppUrl.Location = new System.Drawing.Point(44, 150);
			this.lbl_AppUrl.Name = "lbl_AppUrl";
			this.lbl_AppUrl.Size = new System.Drawing.Size(59, 12);
			this.lbl_AppUrl.TabIndex = 35;
			this.lbl_AppUrl.Text = "APP URL：";
			this.lbl_AppUrl.Visible = false;
			//
			// textBox_appInvokeUrl
			//
			this.textBox_appInvokeUrl.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_appInvokeUrl.DefaultValue = null;
			this.textBox_appInvokeUrl.Format = "";
			this.textBox_appInvokeUrl.FormatOut = null;
			this.textBox_appInvokeUrl.Location = new System.Drawing.Point(109, 147);
			this.textBox_appInvokeUrl.Name = "textBox_appInvokeUrl";
			this.textBox_appInvokeUrl.Size = new System.Drawing.Size(147, 21);
			this.textBox_appInvokeUrl.TabIndex = 36;
			this.textBox_appInvokeUrl.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.字符串;
			this.textBox_appInvokeUrl.Visible = false;
			this.textBox_appInvokeUrl.TextChanged += new System.EventHandler(this.textBox_Url_TextChanged);
			this.textBox_appInvokeUrl.Enter += new System.EventHandler(this.textBox_Enter);
			this.textBox_appInvokeUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox_appInvokeUrl.Leave += new System.EventHandler(this.TextBox_Leave);
			//
			// lbl_colorTag
			//
			this.lbl_colorTag.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lbl_colorTag.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.lbl_colorTag.Location = new System.Drawing.Point(674, 8);
			this.lbl_colorTag.Name = "lbl_colorTag";
			this.lbl_colorTag.Size = new System.Drawing.Size(71, 15);
			this.lbl_colorTag.TabIndex = 34;
			this.lbl_colorTag.Text = "各异";
			this.lbl_colorTag.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbl_colorTag.Click += new System.EventHandler(this.lbl_colorTag_Click);
			this.lbl_colorTag.MouseLeave += new System.EventHandler(this.lbl_colorTag_MouseLeave);
			this.lbl_colorTag.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lbl_colorTag_MouseMove);
			//
			// label_Color
			//
			this.label_Color.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label_Color.AutoSize = true;
			this.label_Color.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_Color.Location = new System.Drawing.Point(611, 10);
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
			this.label_KeywordMobileQuality.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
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
			this.label_CpcMBQuality.Location = new System.Drawing.Point(477, 6);
			this.label_CpcMBQuality.Name = "label_CpcMBQuality";
			this.label_CpcMBQuality.Size = new System.Drawing.Size(65, 12);
			this.label_CpcMBQuality.TabIndex = 29;
			this.label_CpcMBQuality.Text = "移动质量度";
			this.label_CpcMBQuality.Visible = false;
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label1.Location = new System.Drawing.Point(23, 87);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(83, 12);
			this.label1.TabIndex = 27;
			this.label1.Text = "移动访问URL：";
			//
			// textBox_MobileVisitUrl
			//
			this.textBox_MobileVisitUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_MobileVisitUrl.BackColor = System.Drawing.Color.White;
			this.textBox_MobileVisitUrl.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_MobileVisitUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_MobileVisitUrl.DefaultValue = null;
			this.textBox_MobileVisitUrl.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.textBox_MobileVisitUrl.Format = "";
			this.textBox_MobileVisitUrl.FormatOut = null;
			this.textBox_MobileVisitUrl.Location = new System.Drawing.Point(110, 83);
			this.textBox_MobileVisitUrl.Name = "textBox_MobileVisitUrl";
			this.textBox_MobileVisitUrl.Size = new System.Drawing.Size(389, 21);
			this.textBox_MobileVisitUrl.TabIndex = 28;
			this.textBox_MobileVisitUrl.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.字符串;
			this.textBox_MobileVisitUrl.TextChanged += new System.EventHandler(this.textBox_Url_TextChanged);
			this.textBox_MobileVisitUrl.Enter += new System.EventHandler(this.textBox_Enter);
			this.textBox_MobileVisitUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox_MobileVisitUrl.Leave += new System.EventHandler(this.TextBox_Leave);
			//
			// checkBox_groupprice
			//
			this.checkBox_groupprice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.checkBox_groupprice.AutoSize = true;
			this.checkBox_groupprice.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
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
			this.label_PlanStatus.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_PlanStatus.Location = new System.Drawing.Point(30, 5);
			this.label_PlanStatus.Name = "label_PlanStatus";
			this.label_PlanStatus.Size = new System.Drawing.Size(77, 12);
			this.label_PlanStatus.TabIndex = 5;
			this.label_PlanStatus.Text = "关键词状态：";
			//
			// btn_Url
			//
			this.btn_Url.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btn_Url.BackColor = System.Drawing.Color.Transparent;
			this.btn_Url.BackGroundColor = System.Drawing.Color.White;
			this.btn_Url.BorderColor = System.Drawing.Color.White;
			this.btn_Url.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Url.FlatAppearance.BorderSize = 0;
			this.btn_Url.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Url.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btn_Url.Location = new System.Drawing.Point(681, 125);
			this.btn_Url.Margin = new System.Windows.Forms.Padding(0);
			this.btn_Url.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.label_Keyword.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_Keyword.Location = new System.Drawing.Point(30, 32);
			this.label_Keyword.Name = "label_Keyword";
			this.label_Keyword.Size = new System.Drawing.Size(77, 12);
			this.label_Keyword.TabIndex = 7;
			this.label_Keyword.Text = "关键词名称：";
			//
			// btn_Price
			//
			this.btn_Price.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btn_Price.BackColor = System.Drawing.Color.Transparent;
			this.btn_Price.BackGroundColor = System.Drawing.Color.White;
			this.btn_Price.BorderColor = System.Drawing.Color.White;
			this.btn_Price.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_Price.FlatAppearance.BorderSize = 0;
			this.btn_Price.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Price.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btn_Price.Location = new System.Drawing.Point(586, 125);
			this.btn_Price.Margin = new System.Windows.Forms.Padding(0);
			this.btn_Price.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.label_TargetUrl.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_TargetUrl.Location = new System.Drawing.Point(23, 60);
			this.label_TargetUrl.Name = "label_TargetUrl";
			this.label_TargetUrl.Size = new System.Drawing.Size(83, 12);
			this.label_TargetUrl.TabIndex = 7;
			this.label_TargetUrl.Text = "默认访问URL：";
			//
			// btn_PreSuf
			//
			this.btn_PreSuf.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btn_PreSuf.BackColor = System.Drawing.Color.Transparent;
			this.btn_PreSuf.BackGroundColor = System.Drawing.Color.White;
			this.btn_PreSuf.BorderColor = System.Drawing.Color.White;
			this.btn_PreSuf.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_PreSuf.FlatAppearance.BorderSize = 0;
			this.btn_PreSuf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_PreSuf.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btn_PreSuf.Location = new System.Drawing.Point(680, 96);
			this.btn_PreSuf.Margin = new System.Windows.Forms.Padding(0);
			this.btn_PreSuf.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.button_Replace.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button_Replace.BackColor = System.Drawing.Color.Transparent;
			this.button_Replace.BackGroundColor = System.Drawing.Color.White;
			this.button_Replace.BorderColor = System.Drawing.Color.White;
			this.button_Replace.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_Replace.FlatAppearance.BorderSize = 0;
			this.button_Replace.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_Replace.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.button_Replace.Location = new System.Drawing.Point(586, 96);
			this.button_Replace.Margin = new System.Windows.Forms.Padding(0);
			this.button_Replace.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.label_KeywordBid.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_KeywordBid.Location = new System.Drawing.Point(64, 120);
			this.label_KeywordBid.Name = "label_KeywordBid";
			this.label_KeywordBid.Size = new System.Drawing.Size(41, 12);
			this.label_KeywordBid.TabIndex = 3;
			this.label_KeywordBid.Text = "出价：";
			//
			// label_jiange
			//
			this.label_jiange.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label_jiange.BackColor = System.Drawing.Color.FromArgb(202, 223, 238);
			this.label_jiange.Location = new System.Drawing.Point(565, 30);
			this.label_jiange.Name = "label_jiange";
			this.label_jiange.Size = new System.Drawing.Size(1, 103);
			this.label_jiange.TabIndex = 24;
			//
			// label_KeywordQuality
			//
			this.label_KeywordQuality.AutoSize = true;
			this.label_KeywordQuality.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_KeywordQuality.Location = new System.Drawing.Point(210, 5);
			this.label_KeywordQuality.Name = "label_KeywordQuality";
			this.label_KeywordQuality.Size = new System.Drawing.Size(89, 12);
			this.label_KeywordQuality.TabIndex = 3;
			this.label_KeywordQuality.Text = "计算机质量度：";
			this.label_KeywordQuality.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// textBox_destinationUrl
			//
			this.textBox_destinationUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_destinationUrl.BackColor = System.Drawing.Color.White;
			this.textBox_destinationUrl.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_destinationUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_destinationUrl.DefaultValue = null;
			this.textBox_destinationUrl.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.textBox_destinationUrl.Format = "";
			this.textBox_destinationUrl.FormatOut = null;
			this.textBox_destinationUrl.Location = new System.Drawing.Point(110, 56);
			this.textBox_destinationUrl.Name = "textBox_destinationUrl";
			this.textBox_destinationUrl.Size = new System.Drawing.Size(390, 21);
			this.textBox_destinationUrl.TabIndex = 18;
			this.textBox_destinationUrl.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.字符串;
			this.textBox_destinationUrl.TextChanged += new System.EventHandler(this.textBox_Url_TextChanged);
			this.textBox_destinationUrl.Enter += new System.EventHandler(this.textBox_Enter);
			this.textBox_destinationUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox_destinationUrl.Leave += new System.EventHandler(this.TextBox_Leave);
			//
			// comboBox_matchType
			//
			this.comboBox_matchType.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.comboBox_matchType.DisplayMember = "Text";
			this.comboBox_matchType.DropDownHeight = 120;
			this.comboBox_matchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_matchType.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_matchType.ForeColor = System.Drawing.Color.Black;
			this.comboBox_matchType.IntegralHeight = false;
			this.comboBox_matchType.ItemHeight = 17;
			this.comboBox_matchType.Location = new System.Drawing.Point(657, 66);
			this.comboBox_matchType.Name = "comboBox_matchType";
			this.comboBox_matchType.Size = new System.Drawing.Size(120, 25);
			this.comboBox_matchType.TabIndex = 16;
			this.comboBox_matchType.ValueMember = "Value";
			this.comboBox_matchType.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
			//
			// textBox_cpc
			//
			this.textBox_cpc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_cpc.BackColor = System.Drawing.Color.White;
			this.textBox_cpc.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_cpc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_cpc.DefaultValue = null;
			this.textBox_cpc.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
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
			this.comboBox_pause.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.comboBox_pause.DisplayMember = "Text";
			this.comboBox_pause.DropDownHeight = 60;
			this.comboBox_pause.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_pause.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.comboBox_pause.ForeColor = System.Drawing.Color.Black;
			this.comboBox_pause.IntegralHeight = false;
			this.comboBox_pause.ItemHeight = 17;
			this.comboBox_pause.Location = new System.Drawing.Point(657, 33);
			this.comboBox_pause.Name = "comboBox_pause";
			this.comboBox_pause.Size = new System.Drawing.Size(120, 25);
			this.comboBox_pause.TabIndex = 17;
			this.comboBox_pause.ValueMember = "Value";
			this.comboBox_pause.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
			//
			// textBox_price
			//
			this.textBox_price.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_price.BackColor = System.Drawing.Color.White;
			this.textBox_price.BackColorEnter = System.Drawing.Color.FromArgb(180, 220, 255);
			this.textBox_price.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.textBox_price.DefaultValue = null;
			this.textBox_price.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.textBox_price.Format = "";
			this.textBox_price.FormatOut = null;
			this.textBox_price.Location = new System.Drawing.Point(110, 116);
			this.textBox_price.Name = "textBox_price";
			this.textBox_price.Size = new System.Drawing.Size(303, 21);
			this.textBox_price.TabIndex = 12;
			this.textBox_price.Enter += new System.EventHandler(this.textBox_Enter);
			this.textBox_price.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyDown);
			this.textBox_price.Leave += new System.EventHandler(this.TextBox_Leave);
			//
			// label_Start_Pause
			//
			this.label_Start_Pause.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.label_Start_Pause.AutoSize = true;
			this.label_Start_Pause.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.label_Start_Pause.Location = new System.Drawing.Point(580, 39);
			this.label_Start_Pause.Name = "label_Start_Pause";
			this.label_Start_Pause.Size = new System.Drawing.Size(71, 12);
			this.label_Start_Pause.TabIndex = 15;
			this.label_Start_Pause.Text = "启用/暂停：";
			this.label_Start_Pause.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// contextMenuKeyword
			//
			this.contextMenuKeyword.ImageScalingSize = new System.Drawing.Size(20, 20);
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
			dataGridViewCellStyle.BackColor = System.Drawing.Color.FromArgb(247, 247, 247);
			this.myDGV_keywords.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle;
			this.myDGV_keywords.BackgroundColor = System.Drawing.Color.White;
			this.myDGV_keywords.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.myDGV_keywords.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.myDGV_keywords.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.myDGV_keywords.ColumnHeadersHeight = 30;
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
            this.C_AppInvokeUrl,
            this.C_AppPackage,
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
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.myDGV_keywords.DefaultCellStyle = dataGridViewCellStyle3;
			this.myDGV_keywords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myDGV_keywords.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.myDGV_keywords.GridColor = System.Drawing.Color.White;
			this.myDGV_keywords.Location = new System.Drawing.Point(0, 0);
			this.myDGV_keywords.Name = "myDGV_keywords";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.myDGV_keywords.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.myDGV_keywords.RowHeadersVisible = false;
			this.myDGV_keywords.RowHeadersWidth = 51;
			this.myDGV_keywords.RowTemplate.Height = 30;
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
			this.myDGV_keywords.KeyUp += new System.Windows.Forms.KeyEventHandler(this.myDGV_keywords_KeyUp);
			this.myDGV_keywords.MouseUp += new System.Windows.Forms.MouseEventHandler(this.myDGV_keywords_MouseUp);
			//
			// C_ID
			//
			this.C_ID.DataPropertyName = "Keyworduuid";
			this.C_ID.Frozen = true;
			this.C_ID.HeaderText = "ID";
			this.C_ID.MinimumWidth = 6;
			this.C_ID.Name = "C_ID";
			this.C_ID.ReadOnly = true;
			this.C_ID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_ID.Visible = false;
			this.C_ID.Width = 125;
			//
			// C_Label
			//
			this.C_Label.DataPropertyName = "LabelValue";
			this.C_Label.Frozen = true;
			this.C_Label.HeaderText = "Label";
			this.C_Label.MinimumWidth = 6;
			this.C_Label.Name = "C_Label";
			this.C_Label.ReadOnly = true;
			this.C_Label.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_Label.Visible = false;
			this.C_Label.Width = 125;
			//
			// C_PID
			//
			this.C_PID.DataPropertyName = "Planuuid";
			this.C_PID.Frozen = true;
			this.C_PID.HeaderText = "PID";
			this.C_PID.MinimumWidth = 6;
			this.C_PID.Name = "C_PID";
			this.C_PID.ReadOnly = true;
			this.C_PID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_PID.Visible = false;
			this.C_PID.Width = 125;
			//
			// C_GID
			//
			this.C_GID.DataPropertyName = "Groupuuid";
			this.C_GID.Frozen = true;
			this.C_GID.HeaderText = "GID";
			this.C_GID.MinimumWidth = 6;
			this.C_GID.Name = "C_GID";
			this.C_GID.ReadOnly = true;
			this.C_GID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_GID.Visible = false;
			this.C_GID.Width = 125;
			//
			// C_CpcId
			//
			this.C_CpcId.DataPropertyName = "CpcId";
			this.C_CpcId.Frozen = true;
			this.C_CpcId.HeaderText = "CpcId";
			this.C_CpcId.MinimumWidth = 6;
			this.C_CpcId.Name = "C_CpcId";
			this.C_CpcId.ReadOnly = true;
			this.C_CpcId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_CpcId.Visible = false;
			this.C_CpcId.Width = 125;
			//
			// C_Img
			//
			this.C_Img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.C_Img.DataPropertyName = "Tag";
			this.C_Img.Frozen = true;
			this.C_Img.HeaderText = "";
			this.C_Img.Image = ((System.Drawing.Image)(resources.GetObject("C_Img.Image")));
			this.C_Img.MinimumWidth = 6;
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
			this.C_LocalState.Image = ((System.Drawing.Image)(resources.GetObject("C_LocalState.Image")));
			this.C_LocalState.MinimumWidth = 6;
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
			this.C_Cpc.Image = ((System.Drawing.Image)(resources.GetObject("C_Cpc.Image")));
			this.C_Cpc.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_Cpc.MinimumWidth = 6;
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
			this.C_CpcLength.MinimumWidth = 6;
			this.C_CpcLength.Name = "C_CpcLength";
			this.C_CpcLength.ReadOnly = true;
			this.C_CpcLength.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_CpcLength.Width = 125;
			//
			// C_Status
			//
			this.C_Status.DataPropertyName = "Status";
			this.C_Status.HeaderText = "关键词状态";
			this.C_Status.Image = ((System.Drawing.Image)(resources.GetObject("C_Status.Image")));
			this.C_Status.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_Status.MinimumWidth = 6;
			this.C_Status.Name = "C_Status";
			this.C_Status.ReadOnly = true;
			this.C_Status.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_Status.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_Status.Width = 125;
			//
			// C_IsShow
			//
			this.C_IsShow.DataPropertyName = "IsShow";
			this.C_IsShow.HeaderText = "能否展现";
			this.C_IsShow.Image = ((System.Drawing.Image)(resources.GetObject("C_IsShow.Image")));
			this.C_IsShow.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_IsShow.MinimumWidth = 6;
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
			this.C_Pause.Image = ((System.Drawing.Image)(resources.GetObject("C_Pause.Image")));
			this.C_Pause.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_Pause.MinimumWidth = 6;
			this.C_Pause.Name = "C_Pause";
			this.C_Pause.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_Pause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_Pause.Width = 85;
			//
			// C_Color
			//
			this.C_Color.DataPropertyName = "Color";
			this.C_Color.HeaderText = "标记";
			this.C_Color.Image = ((System.Drawing.Image)(resources.GetObject("C_Color.Image")));
			this.C_Color.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_Color.MinimumWidth = 6;
			this.C_Color.Name = "C_Color";
			this.C_Color.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_Color.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_Color.Width = 125;
			//
			// C_Price
			//
			this.C_Price.DataPropertyName = "Price";
			this.C_Price.HeaderText = "出价";
			this.C_Price.Image = ((System.Drawing.Image)(resources.GetObject("C_Price.Image")));
			this.C_Price.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_Price.MinimumWidth = 6;
			this.C_Price.Name = "C_Price";
			this.C_Price.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_Price.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_Price.Width = 80;
			//
			// C_CpcQuality
			//
			this.C_CpcQuality.DataPropertyName = "CpcQuality";
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.NullValue = null;
			this.C_CpcQuality.DefaultCellStyle = dataGridViewCellStyle5;
			this.C_CpcQuality.HeaderText = "计算机质量度";
			this.C_CpcQuality.MinimumWidth = 6;
			this.C_CpcQuality.Name = "C_CpcQuality";
			this.C_CpcQuality.ReadOnly = true;
			this.C_CpcQuality.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_CpcQuality.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_CpcQuality.Width = 105;
			//
			// C_CpcMobileQuality
			//
			this.C_CpcMobileQuality.DataPropertyName = "CpcMobileQuality";
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.NullValue = null;
			this.C_CpcMobileQuality.DefaultCellStyle = dataGridViewCellStyle6;
			this.C_CpcMobileQuality.HeaderText = "移动质量度";
			this.C_CpcMobileQuality.MinimumWidth = 6;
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
			this.C_MatchType.Image = ((System.Drawing.Image)(resources.GetObject("C_MatchType.Image")));
			this.C_MatchType.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_MatchType.MinimumWidth = 6;
			this.C_MatchType.Name = "C_MatchType";
			this.C_MatchType.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_MatchType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_MatchType.Width = 120;
			//
			// C_destinationUrl
			//
			this.C_destinationUrl.DataPropertyName = "VisitUrl";
			this.C_destinationUrl.HeaderText = "默认访问URL";
			this.C_destinationUrl.Image = ((System.Drawing.Image)(resources.GetObject("C_destinationUrl.Image")));
			this.C_destinationUrl.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_destinationUrl.MinimumWidth = 6;
			this.C_destinationUrl.Name = "C_destinationUrl";
			this.C_destinationUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_destinationUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_destinationUrl.Width = 150;
			//
			// C_MobileVisitUrl
			//
			this.C_MobileVisitUrl.DataPropertyName = "MobileVisitUrl";
			this.C_MobileVisitUrl.HeaderText = "移动访问url";
			this.C_MobileVisitUrl.Image = ((System.Drawing.Image)(resources.GetObject("C_MobileVisitUrl.Image")));
			this.C_MobileVisitUrl.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_MobileVisitUrl.MinimumWidth = 6;
			this.C_MobileVisitUrl.Name = "C_MobileVisitUrl";
			this.C_MobileVisitUrl.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_MobileVisitUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_MobileVisitUrl.Width = 150;
			//
			// C_AppInvokeUrl
			//
			this.C_AppInvokeUrl.DataPropertyName = "AppInvokeUrl";
			this.C_AppInvokeUrl.HeaderText = "APP URL";
			this.C_AppInvokeUrl.Image = ((System.Drawing.Image)(resources.GetObject("C_AppInvokeUrl.Image")));
			this.C_AppInvokeUrl.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_AppInvokeUrl.MinimumWidth = 6;
			this.C_AppInvokeUrl.Name = "C_AppInvokeUrl";
			this.C_AppInvokeUrl.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_AppInvokeUrl.Width = 150;
			//
			// C_AppPackage
			//
			this.C_AppPackage.DataPropertyName = "AppPackage";
			this.C_AppPackage.HeaderText = "APP 包名";
			this.C_AppPackage.Image = ((System.Drawing.Image)(resources.GetObject("C_AppPackage.Image")));
			this.C_AppPackage.ImageLocation = new System.Drawing.Point(0, 0);
			this.C_AppPackage.MinimumWidth = 6;
			this.C_AppPackage.Name = "C_AppPackage";
			this.C_AppPackage.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_AppPackage.Width = 150;
			//
			// C_GroupName
			//
			this.C_GroupName.DataPropertyName = "GroupName";
			this.C_GroupName.HeaderText = "推广组名称";
			this.C_GroupName.MinimumWidth = 6;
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
			this.C_GroupStatus.MinimumWidth = 6;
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
			this.C_PlanName.MinimumWidth = 6;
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
			this.C_RCost.MinimumWidth = 6;
			this.C_RCost.Name = "C_RCost";
			this.C_RCost.ReadOnly = true;
			this.C_RCost.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RCost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RCost.Width = 125;
			//
			// C_RCpc
			//
			this.C_RCpc.DataPropertyName = "RCpc";
			this.C_RCpc.HeaderText = "点击均价";
			this.C_RCpc.MinimumWidth = 6;
			this.C_RCpc.Name = "C_RCpc";
			this.C_RCpc.ReadOnly = true;
			this.C_RCpc.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RCpc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RCpc.Width = 125;
			//
			// C_RClick
			//
			this.C_RClick.DataPropertyName = "RClick";
			this.C_RClick.HeaderText = "点击数";
			this.C_RClick.MinimumWidth = 6;
			this.C_RClick.Name = "C_RClick";
			this.C_RClick.ReadOnly = true;
			this.C_RClick.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RClick.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RClick.Width = 125;
			//
			// C_RImpression
			//
			this.C_RImpression.DataPropertyName = "RImpression";
			this.C_RImpression.HeaderText = "展示数";
			this.C_RImpression.MinimumWidth = 6;
			this.C_RImpression.Name = "C_RImpression";
			this.C_RImpression.ReadOnly = true;
			this.C_RImpression.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RImpression.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RImpression.Width = 125;
			//
			// C_RCtr
			//
			this.C_RCtr.DataPropertyName = "RCtr";
			this.C_RCtr.HeaderText = "点击率";
			this.C_RCtr.MinimumWidth = 6;
			this.C_RCtr.Name = "C_RCtr";
			this.C_RCtr.ReadOnly = true;
			this.C_RCtr.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RCtr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RCtr.Width = 125;
			//
			// C_RAvgRank
			//
			this.C_RAvgRank.DataPropertyName = "RAvgRank";
			this.C_RAvgRank.HeaderText = "平均排名";
			this.C_RAvgRank.MinimumWidth = 6;
			this.C_RAvgRank.Name = "C_RAvgRank";
			this.C_RAvgRank.ReadOnly = true;
			this.C_RAvgRank.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_RAvgRank.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_RAvgRank.Visible = false;
			this.C_RAvgRank.Width = 125;
			//
			// C_RTs
			//
			this.C_RTs.DataPropertyName = "RTs";
			this.C_RTs.HeaderText = "转化次数";
			this.C_RTs.MinimumWidth = 6;
			this.C_RTs.Name = "C_RTs";
			this.C_RTs.ReadOnly = true;
			this.C_RTs.Visible = false;
			this.C_RTs.Width = 125;
			//
			// C_IsGroupPrice
			//
			this.C_IsGroupPrice.DataPropertyName = "IsGroupPrice";
			this.C_IsGroupPrice.HeaderText = "组出价";
			this.C_IsGroupPrice.MinimumWidth = 6;
			this.C_IsGroupPrice.Name = "C_IsGroupPrice";
			this.C_IsGroupPrice.ReadOnly = true;
			this.C_IsGroupPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_IsGroupPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_IsGroupPrice.Visible = false;
			this.C_IsGroupPrice.Width = 125;
			//
			// C_MaxPrice
			//
			this.C_MaxPrice.DataPropertyName = "MaxPrice";
			this.C_MaxPrice.HeaderText = "MaxPrice";
			this.C_MaxPrice.MinimumWidth = 6;
			this.C_MaxPrice.Name = "C_MaxPrice";
			this.C_MaxPrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.C_MaxPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_MaxPrice.Visible = false;
			this.C_MaxPrice.Width = 125;
			//
			// C_ClickValue
			//
			this.C_ClickValue.DataPropertyName = "ClickValue";
			this.C_ClickValue.HeaderText = "转化";
			this.C_ClickValue.MinimumWidth = 6;
			this.C_ClickValue.Name = "C_ClickValue";
			this.C_ClickValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.C_ClickValue.Width = 125;
			//
			// panel_bottom
			//
			this.panel_bottom.BackColor = System.Drawing.Color.White;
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
			this.bottomCollapsed1.ArrowColor = System.Drawing.Color.FromArgb(31, 33, 35);
			this.bottomCollapsed1.BackGroundColor = System.Drawing.Color.FromArgb(233, 238, 240);
			this.bottomCollapsed1.BorderColor = System.Drawing.Color.FromArgb(233, 238, 240);
			this.bottomCollapsed1.Location = new System.Drawing.Point(344, 0);
			this.bottomCollapsed1.Name = "bottomCollapsed1";
			this.bottomCollapsed1.Size = new System.Drawing.Size(50, 10);
			this.bottomCollapsed1.State = Melrorix.MyControl.MyControl.CollaspedState.Down;
			this.bottomCollapsed1.TabIndex = 19;
			this.bottomCollapsed1.Text = "bottomCollapsed1";
			this.bottomCollapsed1.Click += new System.EventHandler(this.button_zoom_Click);
			//
			// contextMenuStrip1
			//
			this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
			this.contextMenuStrip1.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.contextMenuStrip1_Closing);
			//
			// lbCount
			//
			this.lbCount.Dock = System.Windows.Forms.DockStyle.Right;
			this.lbCount.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.lbCount.Location = new System.Drawing.Point(656, 0);
			this.lbCount.Name = "lbCount";
			this.lbCount.Size = new System.Drawing.Size(101, 25);
			this.lbCount.TabIndex = 10;
			this.lbCount.Text = "0/0";
			this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			// groupBox_top
			//
			this.groupBox_top.BackColor = System.Drawing.Color.White;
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
			this.btExport.BackGroundColor = System.Drawing.Color.White;
			this.btExport.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
			this.btExport.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btExport.Dock = System.Windows.Forms.DockStyle.Left;
			this.btExport.FlatAppearance.BorderSize = 0;
			this.btExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btExport.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btExport.Image = ((System.Drawing.Image)(resources.GetObject("btExport.Image")));
			this.btExport.Location = new System.Drawing.Point(478, 0);
			this.btExport.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.btPopualize.BackGroundColor = System.Drawing.Color.White;
			this.btPopualize.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
			this.btPopualize.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btPopualize.Dock = System.Windows.Forms.DockStyle.Left;
			this.btPopualize.FlatAppearance.BorderSize = 0;
			this.btPopualize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPopualize.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.btPopualize.Image = ((System.Drawing.Image)(resources.GetObject("btPopualize.Image")));
			this.btPopualize.Location = new System.Drawing.Point(388, 0);
			this.btPopualize.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.myButton1.TabIndex = 7;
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
			this.button_restore.Location = new System.Drawing.Point(319, 0);
			this.button_restore.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.button_adds.BackGroundColor = System.Drawing.Color.White;
			this.button_adds.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
			this.button_adds.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_adds.Dock = System.Windows.Forms.DockStyle.Left;
			this.button_adds.FlatAppearance.BorderSize = 0;
			this.button_adds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_adds.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.button_adds.Image = ((System.Drawing.Image)(resources.GetObject("button_adds.Image")));
			this.button_adds.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button_adds.Location = new System.Drawing.Point(179, 0);
			this.button_adds.Margin = new System.Windows.Forms.Padding(0);
			this.button_adds.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.button_delete.BackGroundColor = System.Drawing.Color.White;
			this.button_delete.BorderColor = System.Drawing.Color.FromArgb(219, 223, 226);
			this.button_delete.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_delete.Dock = System.Windows.Forms.DockStyle.Left;
			this.button_delete.FlatAppearance.BorderSize = 0;
			this.button_delete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button_delete.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
			this.button_delete.Image = ((System.Drawing.Image)(resources.GetObject("button_delete.Image")));
			this.button_delete.Location = new System.Drawing.Point(89, 0);
			this.button_delete.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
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
			this.button_add.TabIndex = 3;
			this.button_add.Text = " 添加";
			this.button_add.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.button_add.UseVisualStyleBackColor = true;
			this.button_add.Click += new System.EventHandler(this.button_add_Click);
			//
			// dataGridViewTextBoxColumn1
			//
			this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
			this.dataGridViewTextBoxColumn1.Frozen = true;
			this.dataGridViewTextBoxColumn1.HeaderText = "KeyID";
			this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Visible = false;
			this.dataGridViewTextBoxColumn1.Width = 125;
			//
			// dataGridViewTextBoxColumn2
			//
			this.dataGridViewTextBoxColumn2.DataPropertyName = "Label";
			this.dataGridViewTextBoxColumn2.Frozen = true;
			this.dataGridViewTextBoxColumn2.HeaderText = "Label";
			this.dataGridViewTextBoxColumn2.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
			this.dataGridViewTextBoxColumn2.ReadOnly = true;
			this.dataGridViewTextBoxColumn2.Visible = false;
			this.dataGridViewTextBoxColumn2.Width = 125;
			//
			// dataGridViewTextBoxColumn3
			//
			this.dataGridViewTextBoxColumn3.DataPropertyName = "cpcId";
			this.dataGridViewTextBoxColumn3.Frozen = true;
			this.dataGridViewTextBoxColumn3.HeaderText = "关键词ID";
			this.dataGridViewTextBoxColumn3.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
			this.dataGridViewTextBoxColumn3.ReadOnly = true;
			this.dataGridViewTextBoxColumn3.Visible = false;
			this.dataGridViewTextBoxColumn3.Width = 125;
			//
			// dataGridViewTextBoxColumn4
			//
			this.dataGridViewTextBoxColumn4.DataPropertyName = "cpcGrpId";
			this.dataGridViewTextBoxColumn4.HeaderText = "广告组ID";
			this.dataGridViewTextBoxColumn4.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
			this.dataGridViewTextBoxColumn4.ReadOnly = true;
			this.dataGridViewTextBoxColumn4.Visible = false;
			this.dataGridViewTextBoxColumn4.Width = 125;
			//
			// dataGridViewTextBoxColumn5
			//
			this.dataGridViewTextBoxColumn5.DataPropertyName = "cpc";
			this.dataGridViewTextBoxColumn5.Frozen = true;
			this.dataGridViewTextBoxColumn5.HeaderText = "关键词";
			this.dataGridViewTextBoxColumn5.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
			this.dataGridViewTextBoxColumn5.ReadOnly = true;
			this.dataGridViewTextBoxColumn5.Visible = false;
			this.dataGridViewTextBoxColumn5.Width = 125;
			//
			// dataGridViewTextBoxColumn6
			//
			this.dataGridViewTextBoxColumn6.DataPropertyName = "StatusToString";
			this.dataGridViewTextBoxColumn6.Frozen = true;
			this.dataGridViewTextBoxColumn6.HeaderText = "状态";
			this.dataGridViewTextBoxColumn6.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
			this.dataGridViewTextBoxColumn6.ReadOnly = true;
			this.dataGridViewTextBoxColumn6.Visible = false;
			this.dataGridViewTextBoxColumn6.Width = 125;
			//
			// dataGridViewImageColumn2
			//
			this.dataGridViewImageColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewImageColumn2.DataPropertyName = "LocalState";
			this.dataGridViewImageColumn2.HeaderText = "";
			this.dataGridViewImageColumn2.MinimumWidth = 6;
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
			this.dataGridViewTextBoxColumn7.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
			this.dataGridViewTextBoxColumn7.ReadOnly = true;
			this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn7.Width = 125;
			//
			// dataGridViewTextBoxColumn8
			//
			this.dataGridViewTextBoxColumn8.DataPropertyName = "price";
			this.dataGridViewTextBoxColumn8.Frozen = true;
			this.dataGridViewTextBoxColumn8.HeaderText = "关键词出价";
			this.dataGridViewTextBoxColumn8.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
			this.dataGridViewTextBoxColumn8.ReadOnly = true;
			this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn8.Width = 125;
			//
			// dataGridViewDropDownColumn1
			//
			this.dataGridViewDropDownColumn1.DataPropertyName = "PauseStr";
			this.dataGridViewDropDownColumn1.HeaderText = "是否暂停";
			this.dataGridViewDropDownColumn1.MinimumWidth = 6;
			this.dataGridViewDropDownColumn1.Name = "dataGridViewDropDownColumn1";
			this.dataGridViewDropDownColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewDropDownColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewDropDownColumn1.Width = 125;
			//
			// dataGridViewTextBoxColumn9
			//
			this.dataGridViewTextBoxColumn9.DataPropertyName = "CpcQuality";
			this.dataGridViewTextBoxColumn9.Frozen = true;
			this.dataGridViewTextBoxColumn9.HeaderText = "质量度";
			this.dataGridViewTextBoxColumn9.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
			this.dataGridViewTextBoxColumn9.ReadOnly = true;
			this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn9.Width = 125;
			//
			// dataGridViewTextBoxColumn10
			//
			this.dataGridViewTextBoxColumn10.DataPropertyName = "matchTypeToString";
			this.dataGridViewTextBoxColumn10.Frozen = true;
			this.dataGridViewTextBoxColumn10.HeaderText = "匹配方式";
			this.dataGridViewTextBoxColumn10.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
			this.dataGridViewTextBoxColumn10.ReadOnly = true;
			this.dataGridViewTextBoxColumn10.Width = 125;
			//
			// dataGridViewDropDownColumn2
			//
			this.dataGridViewDropDownColumn2.DataPropertyName = "MatchTypeToString";
			this.dataGridViewDropDownColumn2.HeaderText = "匹配方式";
			this.dataGridViewDropDownColumn2.MinimumWidth = 6;
			this.dataGridViewDropDownColumn2.Name = "dataGridViewDropDownColumn2";
			this.dataGridViewDropDownColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewDropDownColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewDropDownColumn2.Width = 125;
			//
			// dataGridViewTextBoxColumn11
			//
			this.dataGridViewTextBoxColumn11.DataPropertyName = "destinationUrl";
			this.dataGridViewTextBoxColumn11.Frozen = true;
			this.dataGridViewTextBoxColumn11.HeaderText = "目标URL";
			this.dataGridViewTextBoxColumn11.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
			this.dataGridViewTextBoxColumn11.ReadOnly = true;
			this.dataGridViewTextBoxColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn11.Width = 125;
			//
			// dataGridViewTextBoxColumn12
			//
			this.dataGridViewTextBoxColumn12.DataPropertyName = "GroupName";
			this.dataGridViewTextBoxColumn12.Frozen = true;
			this.dataGridViewTextBoxColumn12.HeaderText = "推广组";
			this.dataGridViewTextBoxColumn12.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
			this.dataGridViewTextBoxColumn12.ReadOnly = true;
			this.dataGridViewTextBoxColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTextBoxColumn12.Width = 125;
			//
			// dataGridViewTextBoxColumn13
			//
			this.dataGridViewTextBoxColumn13.DataPropertyName = "GroupStatus";
			this.dataGridViewTextBoxColumn13.Frozen = true;
			this.dataGridViewTextBoxColumn13.HeaderText = "推广组状态";
			this.dataGridViewTextBoxColumn13.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
			this.dataGridViewTextBoxColumn13.ReadOnly = true;
			this.dataGridViewTextBoxColumn13.Width = 125;
			//
			// dataGridViewTextBoxColumn14
			//
			this.dataGridViewTextBoxColumn14.DataPropertyName = "PID";
			this.dataGridViewTextBoxColumn14.HeaderText = "PID";
			this.dataGridViewTextBoxColumn14.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
			this.dataGridViewTextBoxColumn14.ReadOnly = true;
			this.dataGridViewTextBoxColumn14.Visible = false;
			this.dataGridViewTextBoxColumn14.Width = 125;
			//
			// dataGridViewTextBoxColumn15
			//
			this.dataGridViewTextBoxColumn15.DataPropertyName = "GID";
			this.dataGridViewTextBoxColumn15.HeaderText = "GID";
			this.dataGridViewTextBoxColumn15.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
			this.dataGridViewTextBoxColumn15.ReadOnly = true;
			this.dataGridViewTextBoxColumn15.Visible = false;
			this.dataGridViewTextBoxColumn15.Width = 125;
			//
			// dataGridViewTextBoxColumn16
			//
			this.dataGridViewTextBoxColumn16.DataPropertyName = "RClick";
			this.dataGridViewTextBoxColumn16.HeaderText = "点击数";
			this.dataGridViewTextBoxColumn16.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
			this.dataGridViewTextBoxColumn16.ReadOnly = true;
			this.dataGridViewTextBoxColumn16.Visible = false;
			this.dataGridViewTextBoxColumn16.Width = 125;
			//
			// dataGridViewTextBoxColumn17
			//
			this.dataGridViewTextBoxColumn17.DataPropertyName = "RImpression";
			this.dataGridViewTextBoxColumn17.HeaderText = "展示数";
			this.dataGridViewTextBoxColumn17.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
			this.dataGridViewTextBoxColumn17.ReadOnly = true;
			this.dataGridViewTextBoxColumn17.Visible = false;
			this.dataGridViewTextBoxColumn17.Width = 125;
			//
			// dataGridViewTextBoxColumn18
			//
			this.dataGridViewTextBoxColumn18.DataPropertyName = "RCtr";
			this.dataGridViewTextBoxColumn18.HeaderText = "点击率";
			this.dataGridViewTextBoxColumn18.MinimumWidth = 6;
			this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
			this.dataGridViewTextBoxColumn18.ReadOnly = true;
			this.dataGridViewTextBoxColumn18.Visible = false;
			this.dataGridViewTextBoxColumn18.Width = 125;
			//
			// dataGridViewCheckBoxColumn1
			//
			this.dataGridViewCheckBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.dataGridViewCheckBoxColumn1.Frozen = true;
			this.dataGridViewCheckBoxColumn1.HeaderText = "";
			this.dataGridViewCheckBoxColumn1.MinimumWidth = 6;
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
			this.dataGridViewImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn1.Image")));
			this.dataGridViewImageColumn1.MinimumWidth = 6;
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
			this.dataGridViewImageColumn3.Image = ((System.Drawing.Image)(resources.GetObject("dataGridViewImageColumn3.Image")));
			this.dataGridViewImageColumn3.MinimumWidth = 6;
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
			this.myDataGridViewTextAndImageColumn1.Image = ((System.Drawing.Image)(resources.GetObject("myDataGridViewTextAndImageColumn1.Image")));
			this.myDataGridViewTextAndImageColumn1.ImageLocation = new System.Drawing.Point(0, 0);
			this.myDataGridViewTextAndImageColumn1.MinimumWidth = 6;
			this.myDataGridViewTextAndImageColumn1.Name = "myDataGridViewTextAndImageColumn1";
			this.myDataGridViewTextAndImageColumn1.ReadOnly = true;
			this.myDataGridViewTextAndImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.myDataGridViewTextAndImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.myDataGridViewTextAndImageColumn1.Width = 125;
			//
			// tabSearchListControl1
			//
			this.tabSearchListControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tabSearchListControl1.BackColor = System.Drawing.Color.FromArgb(217, 231, 242);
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
			this.panel_info.ResumeLayout(false);
			this.panel_edit.ResumeLayout(false);
			this.panel_edit.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbCpcQuality)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbCpcMBQuality)).EndInit();
			this.contextMenuKeyword.ResumeLayout(false);
			this.panel_content.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.myDGV_keywords)).EndInit();
			this.panel_bottom.ResumeLayout(false);
			this.groupBox_top.ResumeLayout(false);
			this.groupBox_top.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
