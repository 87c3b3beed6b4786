namespace Melrorix.Windows.MyControl.SearchTermsReport
{
    partial class GenerateSearchTermReport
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

        #region 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cbDeviceType = new Melrorix.MyControl.MyComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbKeywordsRange = new Melrorix.MyControl.MyComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btGenerateReport = new Melrorix.MyControl.MyButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.btClose = new Melrorix.MyControl.MyButton();
            this.btExportRepot = new Melrorix.MyControl.MyButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pKeywordsArea = new System.Windows.Forms.Panel();
            this.pKeywordSelectPlan = new System.Windows.Forms.Panel();
            this.cbMatchType = new Melrorix.MyControl.MyComboBox();
            this.cbKeywordGroup = new Melrorix.MyControl.MyComboBox();
            this.cbKeywordsPlan = new Melrorix.MyControl.MyComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btSaveKeywords = new Melrorix.MyControl.MyButton();
            this.btCancelKeywords = new Melrorix.MyControl.MyButton();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lbSelectedKeywordCount = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tbKeywords = new Melrorix.MyControl.MyBaseTextBox();
            this.btSaveToAccount = new Melrorix.MyControl.MyButton();
            this.pNegativeWordsArea = new System.Windows.Forms.Panel();
            this.pNegativeWordsSelectPlan = new System.Windows.Forms.Panel();
            this.cbNegateveWordsType = new Melrorix.MyControl.MyComboBox();
            this.cbNegativeWordsPlan = new Melrorix.MyControl.MyComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btSaveNegativeWords = new Melrorix.MyControl.MyButton();
            this.btCancelNegativeWords = new Melrorix.MyControl.MyButton();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lbSelectedNegativeWordCount = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.tbNegativeWords = new Melrorix.MyControl.MyBaseTextBox();
            this.btSetToAccount = new Melrorix.MyControl.MyButton();
            this.pReportTip = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.pReportContent = new System.Windows.Forms.Panel();
            this.tlpReportDataShow = new System.Windows.Forms.TableLayoutPanel();
            this.myDGV_Report = new Melrorix.MyControl.MyDataGirdView();
            this.C_Keyword = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_SearchTerm = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_Cost = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_Click = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_AveragePrice = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_PlanName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.C_ExtraideaId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.C_GroupName = new Melrorix.MyControl.MyDataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.btAll = new System.Windows.Forms.LinkLabel();
            this.btNotAdd = new System.Windows.Forms.LinkLabel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.btAddToNegativeWords = new Melrorix.MyControl.MyButton();
            this.btAddToKeywords = new Melrorix.MyControl.MyButton();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cbDateRange = new SearchTermDropDown();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.pKeywordsArea.SuspendLayout();
            this.pKeywordSelectPlan.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel9.SuspendLayout();
            this.pNegativeWordsArea.SuspendLayout();
            this.pNegativeWordsSelectPlan.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel10.SuspendLayout();
            this.pReportTip.SuspendLayout();
            this.pReportContent.SuspendLayout();
            this.tlpReportDataShow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Report)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 34);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(900, 70);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cbDeviceType);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(307, 1);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(143, 68);
            this.panel3.TabIndex = 2;
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbDeviceType.DropDownHeight = 20;
            this.cbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDeviceType.ForeColor = System.Drawing.Color.Black;
            this.cbDeviceType.FormattingEnabled = true;
            this.cbDeviceType.IntegralHeight = false;
            this.cbDeviceType.ItemHeight = 16;
            this.cbDeviceType.Location = new System.Drawing.Point(10, 30);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Size = new System.Drawing.Size(125, 22);
            this.cbDeviceType.TabIndex = 1;
            this.cbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbDeviceType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "设备类型：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbDateRange);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(145, 1);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(161, 68);
            this.panel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "时间范围：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbKeywordsRange);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(143, 68);
            this.panel1.TabIndex = 0;
            // 
            // cbKeywordsRange
            // 
            this.cbKeywordsRange.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbKeywordsRange.DropDownHeight = 212;
            this.cbKeywordsRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeywordsRange.ForeColor = System.Drawing.Color.Black;
            this.cbKeywordsRange.FormattingEnabled = true;
            this.cbKeywordsRange.IntegralHeight = false;
            this.cbKeywordsRange.ItemHeight = 16;
            this.cbKeywordsRange.Location = new System.Drawing.Point(10, 30);
            this.cbKeywordsRange.Name = "cbKeywordsRange";
            this.cbKeywordsRange.Size = new System.Drawing.Size(125, 22);
            this.cbKeywordsRange.TabIndex = 1;
            this.cbKeywordsRange.DropDown += new System.EventHandler(this.cbKeywordsRange_DropDown);
            this.cbKeywordsRange.SelectedIndexChanged += new System.EventHandler(this.cbKeywordsRange_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "查询范围：";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btGenerateReport);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(451, 1);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(448, 68);
            this.panel4.TabIndex = 3;
            // 
            // btGenerateReport
            // 
            this.btGenerateReport.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btGenerateReport.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btGenerateReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btGenerateReport.Location = new System.Drawing.Point(19, 23);
            this.btGenerateReport.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btGenerateReport.Name = "btGenerateReport";
            this.btGenerateReport.Size = new System.Drawing.Size(75, 23);
            this.btGenerateReport.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btGenerateReport.TabIndex = 0;
            this.btGenerateReport.Text = "生成报告";
            this.btGenerateReport.UseVisualStyleBackColor = true;
            this.btGenerateReport.Click += new System.EventHandler(this.btGenerateReport_Click);
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.btClose);
            this.panel8.Controls.Add(this.btExportRepot);
            this.panel8.Location = new System.Drawing.Point(1, 585);
            this.panel8.Margin = new System.Windows.Forms.Padding(0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(898, 50);
            this.panel8.TabIndex = 5;
            // 
            // btClose
            // 
            this.btClose.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btClose.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Location = new System.Drawing.Point(795, 16);
            this.btClose.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClose.TabIndex = 1;
            this.btClose.Text = "关闭";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btExportRepot
            // 
            this.btExportRepot.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btExportRepot.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btExportRepot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btExportRepot.Location = new System.Drawing.Point(250, 16);
            this.btExportRepot.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btExportRepot.Name = "btExportRepot";
            this.btExportRepot.Size = new System.Drawing.Size(75, 23);
            this.btExportRepot.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btExportRepot.TabIndex = 0;
            this.btExportRepot.Text = "导出文件";
            this.btExportRepot.UseVisualStyleBackColor = true;
            this.btExportRepot.Click += new System.EventHandler(this.btExportReport_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.pKeywordsArea, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pNegativeWordsArea, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(211, 480);
            this.tableLayoutPanel2.TabIndex = 4;
            // 
            // pKeywordsArea
            // 
            this.pKeywordsArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pKeywordsArea.Controls.Add(this.pKeywordSelectPlan);
            this.pKeywordsArea.Controls.Add(this.tableLayoutPanel3);
            this.pKeywordsArea.Location = new System.Drawing.Point(5, 5);
            this.pKeywordsArea.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.pKeywordsArea.Name = "pKeywordsArea";
            this.pKeywordsArea.Size = new System.Drawing.Size(200, 230);
            this.pKeywordsArea.TabIndex = 2;
            // 
            // pKeywordSelectPlan
            // 
            this.pKeywordSelectPlan.BackColor = System.Drawing.Color.White;
            this.pKeywordSelectPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pKeywordSelectPlan.Controls.Add(this.cbMatchType);
            this.pKeywordSelectPlan.Controls.Add(this.cbKeywordGroup);
            this.pKeywordSelectPlan.Controls.Add(this.cbKeywordsPlan);
            this.pKeywordSelectPlan.Controls.Add(this.label7);
            this.pKeywordSelectPlan.Controls.Add(this.btSaveKeywords);
            this.pKeywordSelectPlan.Controls.Add(this.btCancelKeywords);
            this.pKeywordSelectPlan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pKeywordSelectPlan.Location = new System.Drawing.Point(0, 108);
            this.pKeywordSelectPlan.Margin = new System.Windows.Forms.Padding(0);
            this.pKeywordSelectPlan.Name = "pKeywordSelectPlan";
            this.pKeywordSelectPlan.Size = new System.Drawing.Size(198, 120);
            this.pKeywordSelectPlan.TabIndex = 22;
            this.pKeywordSelectPlan.Visible = false;
            // 
            // cbMatchType
            // 
            this.cbMatchType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbMatchType.DropDownHeight = 20;
            this.cbMatchType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMatchType.ForeColor = System.Drawing.Color.Black;
            this.cbMatchType.FormattingEnabled = true;
            this.cbMatchType.IntegralHeight = false;
            this.cbMatchType.ItemHeight = 16;
            this.cbMatchType.Location = new System.Drawing.Point(18, 66);
            this.cbMatchType.Name = "cbMatchType";
            this.cbMatchType.Size = new System.Drawing.Size(167, 22);
            this.cbMatchType.TabIndex = 7;
            // 
            // cbKeywordGroup
            // 
            this.cbKeywordGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbKeywordGroup.DropDownHeight = 20;
            this.cbKeywordGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeywordGroup.ForeColor = System.Drawing.Color.Black;
            this.cbKeywordGroup.FormattingEnabled = true;
            this.cbKeywordGroup.IntegralHeight = false;
            this.cbKeywordGroup.ItemHeight = 16;
            this.cbKeywordGroup.Location = new System.Drawing.Point(18, 43);
            this.cbKeywordGroup.Name = "cbKeywordGroup";
            this.cbKeywordGroup.Size = new System.Drawing.Size(167, 22);
            this.cbKeywordGroup.TabIndex = 6;
            // 
            // cbKeywordsPlan
            // 
            this.cbKeywordsPlan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbKeywordsPlan.DropDownHeight = 20;
            this.cbKeywordsPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeywordsPlan.ForeColor = System.Drawing.Color.Black;
            this.cbKeywordsPlan.FormattingEnabled = true;
            this.cbKeywordsPlan.IntegralHeight = false;
            this.cbKeywordsPlan.ItemHeight = 16;
            this.cbKeywordsPlan.Location = new System.Drawing.Point(18, 20);
            this.cbKeywordsPlan.Name = "cbKeywordsPlan";
            this.cbKeywordsPlan.Size = new System.Drawing.Size(167, 22);
            this.cbKeywordsPlan.TabIndex = 5;
            this.cbKeywordsPlan.SelectedIndexChanged += new System.EventHandler(this.cbKeywordsPlan_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "保存至账户";
            // 
            // btSaveKeywords
            // 
            this.btSaveKeywords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btSaveKeywords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btSaveKeywords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSaveKeywords.Location = new System.Drawing.Point(39, 92);
            this.btSaveKeywords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btSaveKeywords.Name = "btSaveKeywords";
            this.btSaveKeywords.Size = new System.Drawing.Size(50, 20);
            this.btSaveKeywords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSaveKeywords.TabIndex = 3;
            this.btSaveKeywords.Text = "保存";
            this.btSaveKeywords.UseVisualStyleBackColor = true;
            this.btSaveKeywords.Click += new System.EventHandler(this.btSaveKeywords_Click);
            // 
            // btCancelKeywords
            // 
            this.btCancelKeywords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btCancelKeywords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCancelKeywords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancelKeywords.Location = new System.Drawing.Point(113, 92);
            this.btCancelKeywords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCancelKeywords.Name = "btCancelKeywords";
            this.btCancelKeywords.Size = new System.Drawing.Size(50, 20);
            this.btCancelKeywords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancelKeywords.TabIndex = 2;
            this.btCancelKeywords.Text = "取消";
            this.btCancelKeywords.UseVisualStyleBackColor = true;
            this.btCancelKeywords.Click += new System.EventHandler(this.btCancelKeywords_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lbSelectedKeywordCount, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel9, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.btSaveToAccount, 0, 2);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(198, 228);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // lbSelectedKeywordCount
            // 
            this.lbSelectedKeywordCount.AutoSize = true;
            this.lbSelectedKeywordCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.lbSelectedKeywordCount.Location = new System.Drawing.Point(10, 5);
            this.lbSelectedKeywordCount.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.lbSelectedKeywordCount.Name = "lbSelectedKeywordCount";
            this.lbSelectedKeywordCount.Size = new System.Drawing.Size(133, 12);
            this.lbSelectedKeywordCount.TabIndex = 24;
            this.lbSelectedKeywordCount.Text = "已选关键词({0}/{1})";
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.tbKeywords);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(3, 28);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(192, 167);
            this.panel9.TabIndex = 25;
            // 
            // tbKeywords
            // 
            this.tbKeywords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbKeywords.Location = new System.Drawing.Point(0, 0);
            this.tbKeywords.Margin = new System.Windows.Forms.Padding(0);
            this.tbKeywords.Multiline = true;
            this.tbKeywords.Name = "tbKeywords";
            this.tbKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbKeywords.Size = new System.Drawing.Size(192, 167);
            this.tbKeywords.TabIndex = 20;
            this.tbKeywords.WordWrap = false;
            this.tbKeywords.MaxLength = 0;
            this.tbKeywords.TextChanged += new System.EventHandler(this.tbKeywords_TextChanged);
            // 
            // btSaveToAccount
            // 
            this.btSaveToAccount.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btSaveToAccount.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btSaveToAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSaveToAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btSaveToAccount.Location = new System.Drawing.Point(3, 201);
            this.btSaveToAccount.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btSaveToAccount.Name = "btSaveToAccount";
            this.btSaveToAccount.Size = new System.Drawing.Size(192, 24);
            this.btSaveToAccount.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSaveToAccount.TabIndex = 26;
            this.btSaveToAccount.Text = "保存至账户";
            this.btSaveToAccount.UseVisualStyleBackColor = true;
            this.btSaveToAccount.Click += new System.EventHandler(this.btSaveToAccount_Click);
            // 
            // pNegativeWordsArea
            // 
            this.pNegativeWordsArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNegativeWordsArea.Controls.Add(this.pNegativeWordsSelectPlan);
            this.pNegativeWordsArea.Controls.Add(this.tableLayoutPanel4);
            this.pNegativeWordsArea.Location = new System.Drawing.Point(5, 245);
            this.pNegativeWordsArea.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.pNegativeWordsArea.Name = "pNegativeWordsArea";
            this.pNegativeWordsArea.Size = new System.Drawing.Size(201, 230);
            this.pNegativeWordsArea.TabIndex = 3;
            // 
            // pNegativeWordsSelectPlan
            // 
            this.pNegativeWordsSelectPlan.BackColor = System.Drawing.Color.White;
            this.pNegativeWordsSelectPlan.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pNegativeWordsSelectPlan.Controls.Add(this.cbNegateveWordsType);
            this.pNegativeWordsSelectPlan.Controls.Add(this.cbNegativeWordsPlan);
            this.pNegativeWordsSelectPlan.Controls.Add(this.label8);
            this.pNegativeWordsSelectPlan.Controls.Add(this.btSaveNegativeWords);
            this.pNegativeWordsSelectPlan.Controls.Add(this.btCancelNegativeWords);
            this.pNegativeWordsSelectPlan.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pNegativeWordsSelectPlan.Location = new System.Drawing.Point(0, 129);
            this.pNegativeWordsSelectPlan.Margin = new System.Windows.Forms.Padding(0);
            this.pNegativeWordsSelectPlan.Name = "pNegativeWordsSelectPlan";
            this.pNegativeWordsSelectPlan.Size = new System.Drawing.Size(199, 99);
            this.pNegativeWordsSelectPlan.TabIndex = 22;
            this.pNegativeWordsSelectPlan.Visible = false;
            // 
            // cbNegateveWordsType
            // 
            this.cbNegateveWordsType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbNegateveWordsType.DropDownHeight = 20;
            this.cbNegateveWordsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNegateveWordsType.ForeColor = System.Drawing.Color.Black;
            this.cbNegateveWordsType.FormattingEnabled = true;
            this.cbNegateveWordsType.IntegralHeight = false;
            this.cbNegateveWordsType.ItemHeight = 16;
            this.cbNegateveWordsType.Location = new System.Drawing.Point(18, 43);
            this.cbNegateveWordsType.Name = "cbNegateveWordsType";
            this.cbNegateveWordsType.Size = new System.Drawing.Size(167, 22);
            this.cbNegateveWordsType.TabIndex = 10;
            // 
            // cbNegativeWordsPlan
            // 
            this.cbNegativeWordsPlan.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbNegativeWordsPlan.DropDownHeight = 20;
            this.cbNegativeWordsPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNegativeWordsPlan.ForeColor = System.Drawing.Color.Black;
            this.cbNegativeWordsPlan.FormattingEnabled = true;
            this.cbNegativeWordsPlan.IntegralHeight = false;
            this.cbNegativeWordsPlan.ItemHeight = 16;
            this.cbNegativeWordsPlan.Location = new System.Drawing.Point(18, 20);
            this.cbNegativeWordsPlan.Name = "cbNegativeWordsPlan";
            this.cbNegativeWordsPlan.Size = new System.Drawing.Size(167, 22);
            this.cbNegativeWordsPlan.TabIndex = 9;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 8;
            this.label8.Text = "设置至账户";
            // 
            // btSaveNegativeWords
            // 
            this.btSaveNegativeWords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btSaveNegativeWords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btSaveNegativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSaveNegativeWords.Location = new System.Drawing.Point(39, 70);
            this.btSaveNegativeWords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btSaveNegativeWords.Name = "btSaveNegativeWords";
            this.btSaveNegativeWords.Size = new System.Drawing.Size(50, 20);
            this.btSaveNegativeWords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSaveNegativeWords.TabIndex = 3;
            this.btSaveNegativeWords.Text = "保存";
            this.btSaveNegativeWords.UseVisualStyleBackColor = true;
            this.btSaveNegativeWords.Click += new System.EventHandler(this.btSaveNegativeWords_Click);
            // 
            // btCancelNegativeWords
            // 
            this.btCancelNegativeWords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btCancelNegativeWords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btCancelNegativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancelNegativeWords.Location = new System.Drawing.Point(113, 70);
            this.btCancelNegativeWords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btCancelNegativeWords.Name = "btCancelNegativeWords";
            this.btCancelNegativeWords.Size = new System.Drawing.Size(50, 20);
            this.btCancelNegativeWords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancelNegativeWords.TabIndex = 2;
            this.btCancelNegativeWords.Text = "取消";
            this.btCancelNegativeWords.UseVisualStyleBackColor = true;
            this.btCancelNegativeWords.Click += new System.EventHandler(this.btCancelNegativeWords_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.lbSelectedNegativeWordCount, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel10, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.btSetToAccount, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(199, 228);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // lbSelectedNegativeWordCount
            // 
            this.lbSelectedNegativeWordCount.AutoSize = true;
            this.lbSelectedNegativeWordCount.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold);
            this.lbSelectedNegativeWordCount.Location = new System.Drawing.Point(10, 5);
            this.lbSelectedNegativeWordCount.Margin = new System.Windows.Forms.Padding(10, 5, 0, 0);
            this.lbSelectedNegativeWordCount.Name = "lbSelectedNegativeWordCount";
            this.lbSelectedNegativeWordCount.Size = new System.Drawing.Size(133, 12);
            this.lbSelectedNegativeWordCount.TabIndex = 24;
            this.lbSelectedNegativeWordCount.Text = "已选否定词({0}/{1})";
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.tbNegativeWords);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(3, 28);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(193, 167);
            this.panel10.TabIndex = 25;
            // 
            // tbNegativeWords
            // 
            this.tbNegativeWords.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbNegativeWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbNegativeWords.Location = new System.Drawing.Point(0, 0);
            this.tbNegativeWords.Multiline = true;
            this.tbNegativeWords.Name = "tbNegativeWords";
            this.tbNegativeWords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbNegativeWords.Size = new System.Drawing.Size(193, 167);
            this.tbNegativeWords.TabIndex = 20;
            this.tbNegativeWords.WordWrap = false;
            this.tbNegativeWords.MaxLength = 0;
            this.tbNegativeWords.TextChanged += new System.EventHandler(this.tbNegativeWords_TextChanged);
            // 
            // btSetToAccount
            // 
            this.btSetToAccount.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btSetToAccount.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btSetToAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSetToAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btSetToAccount.Location = new System.Drawing.Point(3, 201);
            this.btSetToAccount.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btSetToAccount.Name = "btSetToAccount";
            this.btSetToAccount.Size = new System.Drawing.Size(193, 24);
            this.btSetToAccount.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btSetToAccount.TabIndex = 26;
            this.btSetToAccount.Text = "设置至账户";
            this.btSetToAccount.UseVisualStyleBackColor = true;
            this.btSetToAccount.Click += new System.EventHandler(this.btSetToAccount_Click);
            // 
            // pReportTip
            // 
            this.pReportTip.Controls.Add(this.label6);
            this.pReportTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pReportTip.Location = new System.Drawing.Point(211, 0);
            this.pReportTip.Margin = new System.Windows.Forms.Padding(0);
            this.pReportTip.Name = "pReportTip";
            this.pReportTip.Size = new System.Drawing.Size(687, 480);
            this.pReportTip.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(211, 226);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(257, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "请在上方选好报告对象及范围后，再生成报告。";
            // 
            // pReportContent
            // 
            this.pReportContent.Controls.Add(this.tlpReportDataShow);
            this.pReportContent.Location = new System.Drawing.Point(211, 0);
            this.pReportContent.Margin = new System.Windows.Forms.Padding(0);
            this.pReportContent.Name = "pReportContent";
            this.pReportContent.Size = new System.Drawing.Size(682, 480);
            this.pReportContent.TabIndex = 6;
            // 
            // tlpReportDataShow
            // 
            this.tlpReportDataShow.ColumnCount = 1;
            this.tlpReportDataShow.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpReportDataShow.Controls.Add(this.myDGV_Report, 0, 2);
            this.tlpReportDataShow.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tlpReportDataShow.Controls.Add(this.panel11, 0, 1);
            this.tlpReportDataShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpReportDataShow.Location = new System.Drawing.Point(0, 0);
            this.tlpReportDataShow.Margin = new System.Windows.Forms.Padding(0);
            this.tlpReportDataShow.Name = "tlpReportDataShow";
            this.tlpReportDataShow.RowCount = 3;
            this.tlpReportDataShow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tlpReportDataShow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpReportDataShow.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpReportDataShow.Size = new System.Drawing.Size(682, 480);
            this.tlpReportDataShow.TabIndex = 7;
            // 
            // myDGV_Report
            // 
            this.myDGV_Report.AllowUserToAddRows = false;
            this.myDGV_Report.AllowUserToDeleteRows = false;
            this.myDGV_Report.AllowUserToOrderColumns = true;
            this.myDGV_Report.AllowUserToResizeRows = false;
            this.myDGV_Report.BackgroundColor = System.Drawing.Color.White;
            this.myDGV_Report.CausesValidation = false;
            this.myDGV_Report.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.myDGV_Report.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.C_Keyword,
            this.C_SearchTerm,
            this.C_Cost,
            this.C_Click,
            this.C_AveragePrice,
            this.C_ID,
            this.C_PlanName,
            this.C_ExtraideaId,
            this.C_GroupName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(170, 218, 255);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.myDGV_Report.DefaultCellStyle = dataGridViewCellStyle1;
            this.myDGV_Report.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myDGV_Report.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.myDGV_Report.GridColor = System.Drawing.Color.FromArgb(218, 223, 226);
            this.myDGV_Report.Location = new System.Drawing.Point(0, 35);
            this.myDGV_Report.Margin = new System.Windows.Forms.Padding(0);
            this.myDGV_Report.Name = "myDGV_Report";
            this.myDGV_Report.RowHeadersVisible = false;
            this.myDGV_Report.RowTemplate.Height = 23;
            this.myDGV_Report.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.myDGV_Report.ShowEditingIcon = false;
            this.myDGV_Report.Size = new System.Drawing.Size(682, 445);
            this.myDGV_Report.TabIndex = 6;
            this.myDGV_Report.TabStop = false;
            this.myDGV_Report.VirtualMode = true;
            this.myDGV_Report.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.myDGV_Report_ColumnHeaderMouseClick);
            // 
            // C_Keyword
            // 
            this.C_Keyword.DataPropertyName = "KeywordName";
            this.C_Keyword.HeaderText = "关键词";
            this.C_Keyword.Name = "C_Keyword";
            this.C_Keyword.ReadOnly = true;
            this.C_Keyword.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Keyword.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_SearchTerm
            // 
            this.C_SearchTerm.DataPropertyName = "SearchKey";
            this.C_SearchTerm.HeaderText = "搜索词";
            this.C_SearchTerm.Name = "C_SearchTerm";
            this.C_SearchTerm.ReadOnly = true;
            this.C_SearchTerm.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_SearchTerm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // C_Cost
            // 
            this.C_Cost.DataPropertyName = "RCost";
            this.C_Cost.HeaderText = "消耗";
            this.C_Cost.Name = "C_Cost";
            this.C_Cost.ReadOnly = true;
            this.C_Cost.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Cost.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Cost.Width = 80;
            // 
            // C_Click
            // 
            this.C_Click.DataPropertyName = "RClick";
            this.C_Click.HeaderText = "点击数";
            this.C_Click.Name = "C_Click";
            this.C_Click.ReadOnly = true;
            this.C_Click.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_Click.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_Click.Width = 80;
            // 
            // C_AveragePrice
            // 
            this.C_AveragePrice.DataPropertyName = "RCpc";
            this.C_AveragePrice.HeaderText = "点击均价";
            this.C_AveragePrice.Name = "C_AveragePrice";
            this.C_AveragePrice.ReadOnly = true;
            this.C_AveragePrice.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_AveragePrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_AveragePrice.Width = 80;
            // 
            // C_ID
            // 
            this.C_ID.DataPropertyName = "PlanID";
            this.C_ID.HeaderText = "PlanID";
            this.C_ID.Name = "C_ID";
            this.C_ID.ReadOnly = true;
            this.C_ID.Visible = false;
            // 
            // C_PlanName
            // 
            this.C_PlanName.DataPropertyName = "PlanName";
            this.C_PlanName.HeaderText = "推广计划";
            this.C_PlanName.Name = "C_PlanName";
            this.C_PlanName.ReadOnly = true;
            this.C_PlanName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_PlanName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_PlanName.Width = 110;
            // 
            // C_ExtraideaId
            // 
            this.C_ExtraideaId.DataPropertyName = "GroupID";
            this.C_ExtraideaId.HeaderText = "GroupID";
            this.C_ExtraideaId.Name = "C_ExtraideaId";
            this.C_ExtraideaId.ReadOnly = true;
            this.C_ExtraideaId.Visible = false;
            // 
            // C_GroupName
            // 
            this.C_GroupName.DataPropertyName = "GroupName";
            this.C_GroupName.HeaderText = "推广组";
            this.C_GroupName.Name = "C_GroupName";
            this.C_GroupName.ReadOnly = true;
            this.C_GroupName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.C_GroupName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.C_GroupName.Width = 110;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.label5);
            this.flowLayoutPanel1.Controls.Add(this.btAll);
            this.flowLayoutPanel1.Controls.Add(this.btNotAdd);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(682, 5);
            this.flowLayoutPanel1.TabIndex = 0;
            this.flowLayoutPanel1.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 5);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "搜索词：";
            // 
            // btAll
            // 
            this.btAll.AutoSize = true;
            this.btAll.Location = new System.Drawing.Point(62, 5);
            this.btAll.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.btAll.Name = "btAll";
            this.btAll.Size = new System.Drawing.Size(29, 12);
            this.btAll.TabIndex = 1;
            this.btAll.TabStop = true;
            this.btAll.Text = "全部";
            this.btAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btAll_LinkClicked);
            // 
            // btNotAdd
            // 
            this.btNotAdd.AutoSize = true;
            this.btNotAdd.Location = new System.Drawing.Point(97, 5);
            this.btNotAdd.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.btNotAdd.Name = "btNotAdd";
            this.btNotAdd.Size = new System.Drawing.Size(41, 12);
            this.btNotAdd.TabIndex = 2;
            this.btNotAdd.TabStop = true;
            this.btNotAdd.Text = "未添加";
            this.btNotAdd.Click += new System.EventHandler(this.btNotAdd_Click);
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.btAddToNegativeWords);
            this.panel11.Controls.Add(this.btAddToKeywords);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(0, 5);
            this.panel11.Margin = new System.Windows.Forms.Padding(0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(682, 30);
            this.panel11.TabIndex = 1;
            // 
            // btAddToNegativeWords
            // 
            this.btAddToNegativeWords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btAddToNegativeWords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btAddToNegativeWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddToNegativeWords.Location = new System.Drawing.Point(129, 4);
            this.btAddToNegativeWords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btAddToNegativeWords.Name = "btAddToNegativeWords";
            this.btAddToNegativeWords.Size = new System.Drawing.Size(110, 23);
            this.btAddToNegativeWords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddToNegativeWords.TabIndex = 3;
            this.btAddToNegativeWords.Text = "添加为否定关键词";
            this.btAddToNegativeWords.UseVisualStyleBackColor = true;
            this.btAddToNegativeWords.Click += new System.EventHandler(this.btAddToNegativeWords_Click);
            // 
            // btAddToKeywords
            // 
            this.btAddToKeywords.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btAddToKeywords.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btAddToKeywords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btAddToKeywords.Location = new System.Drawing.Point(16, 4);
            this.btAddToKeywords.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btAddToKeywords.Name = "btAddToKeywords";
            this.btAddToKeywords.Size = new System.Drawing.Size(90, 23);
            this.btAddToKeywords.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btAddToKeywords.TabIndex = 1;
            this.btAddToKeywords.Text = "添加为关键词";
            this.btAddToKeywords.UseVisualStyleBackColor = true;
            this.btAddToKeywords.Click += new System.EventHandler(this.btAddToKeywords_Click);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.pReportContent);
            this.panel7.Controls.Add(this.pReportTip);
            this.panel7.Controls.Add(this.tableLayoutPanel2);
            this.panel7.Location = new System.Drawing.Point(1, 104);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(898, 480);
            this.panel7.TabIndex = 4;
            // 
            // cbDateRange
            // 
            this.cbDateRange.Location = new System.Drawing.Point(10, 30);
            this.cbDateRange.Name = "cbDateRange";
            this.cbDateRange.Size = new System.Drawing.Size(145, 22);
            this.cbDateRange.TabIndex = 1;
            // 
            // GenerateSearchTermReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 645);
            this.CloseButton = true;
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.tableLayoutPanel1);
            this.HeaderText = "搜索词报告";
            this.Name = "GenerateSearchTermReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "搜索词报告";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenerateSearchTermReport_FormClosing);
            this.Load += new System.EventHandler(this.GenerateSearchTermReport_Load);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panel7, 0);
            this.Controls.SetChildIndex(this.panel8, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.pKeywordsArea.ResumeLayout(false);
            this.pKeywordSelectPlan.ResumeLayout(false);
            this.pKeywordSelectPlan.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.pNegativeWordsArea.ResumeLayout(false);
            this.pNegativeWordsSelectPlan.ResumeLayout(false);
            this.pNegativeWordsSelectPlan.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.pReportTip.ResumeLayout(false);
            this.pReportTip.PerformLayout();
            this.pReportContent.ResumeLayout(false);
            this.tlpReportDataShow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myDGV_Report)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private Melrorix.MyControl.MyComboBox cbKeywordsRange;
        private System.Windows.Forms.Panel panel3;
        private Melrorix.MyControl.MyComboBox cbDeviceType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private Melrorix.MyControl.MyButton btGenerateReport;
        private System.Windows.Forms.Panel panel8;
        private Melrorix.MyControl.MyButton btClose;
        private Melrorix.MyControl.MyButton btExportRepot;
        private SearchTermDropDown cbDateRange;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel pKeywordsArea;
        private System.Windows.Forms.Panel pKeywordSelectPlan;
        private Melrorix.MyControl.MyComboBox cbMatchType;
        private Melrorix.MyControl.MyComboBox cbKeywordGroup;
        private Melrorix.MyControl.MyComboBox cbKeywordsPlan;
        private System.Windows.Forms.Label label7;
        private Melrorix.MyControl.MyButton btSaveKeywords;
        private Melrorix.MyControl.MyButton btCancelKeywords;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lbSelectedKeywordCount;
        private System.Windows.Forms.Panel panel9;
        public Melrorix.MyControl.MyBaseTextBox tbKeywords;
        private Melrorix.MyControl.MyButton btSaveToAccount;
        private System.Windows.Forms.Panel pNegativeWordsArea;
        private System.Windows.Forms.Panel pNegativeWordsSelectPlan;
        private Melrorix.MyControl.MyComboBox cbNegateveWordsType;
        private Melrorix.MyControl.MyComboBox cbNegativeWordsPlan;
        private System.Windows.Forms.Label label8;
        private Melrorix.MyControl.MyButton btSaveNegativeWords;
        private Melrorix.MyControl.MyButton btCancelNegativeWords;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lbSelectedNegativeWordCount;
        private System.Windows.Forms.Panel panel10;
        public Melrorix.MyControl.MyBaseTextBox tbNegativeWords;
        private Melrorix.MyControl.MyButton btSetToAccount;
        private System.Windows.Forms.Panel pReportTip;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pReportContent;
        private System.Windows.Forms.TableLayoutPanel tlpReportDataShow;
        public Melrorix.MyControl.MyDataGirdView myDGV_Report;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.LinkLabel btAll;
        private System.Windows.Forms.LinkLabel btNotAdd;
        private System.Windows.Forms.Panel panel11;
        private Melrorix.MyControl.MyButton btAddToNegativeWords;
        private Melrorix.MyControl.MyButton btAddToKeywords;
        private System.Windows.Forms.Panel panel7;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_Keyword;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_SearchTerm;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_Cost;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_Click;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_AveragePrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ID;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_PlanName;
        private System.Windows.Forms.DataGridViewTextBoxColumn C_ExtraideaId;
        private Melrorix.MyControl.MyDataGridViewTextBoxColumn C_GroupName;
    }
}
