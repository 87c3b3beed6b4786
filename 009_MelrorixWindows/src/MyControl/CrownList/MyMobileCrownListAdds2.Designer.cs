namespace Melrorix.Windows.MyControl.CrownList
{
    partial class MyMobileCrownListAdds2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.plStep = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plShow = new System.Windows.Forms.Panel();
            this.panel_warning = new System.Windows.Forms.Panel();
            this.label55 = new System.Windows.Forms.Label();
            this.label_Warning = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label51 = new System.Windows.Forms.Label();
            this.tbpRowsColumns = new System.Windows.Forms.TableLayoutPanel();
            this.plRow4Col0 = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.plRow3Col0 = new System.Windows.Forms.Panel();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.plRow2Col0 = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.plRow4Col4 = new System.Windows.Forms.Panel();
            this.lbUrl44 = new System.Windows.Forms.Label();
            this.tbUrl44 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText44 = new System.Windows.Forms.Label();
            this.tbText44 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col3 = new System.Windows.Forms.Panel();
            this.lbUrl43 = new System.Windows.Forms.Label();
            this.tbUrl43 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText43 = new System.Windows.Forms.Label();
            this.tbText43 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col2 = new System.Windows.Forms.Panel();
            this.lbUrl42 = new System.Windows.Forms.Label();
            this.tbUrl42 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText42 = new System.Windows.Forms.Label();
            this.tbText42 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col1 = new System.Windows.Forms.Panel();
            this.lbUrl41 = new System.Windows.Forms.Label();
            this.tbUrl41 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText41 = new System.Windows.Forms.Label();
            this.tbText41 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow3Col4 = new System.Windows.Forms.Panel();
            this.lbUrl34 = new System.Windows.Forms.Label();
            this.tbUrl34 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText34 = new System.Windows.Forms.Label();
            this.tbText34 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow3Col3 = new System.Windows.Forms.Panel();
            this.lbUrl33 = new System.Windows.Forms.Label();
            this.tbUrl33 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText33 = new System.Windows.Forms.Label();
            this.tbText33 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow3Col2 = new System.Windows.Forms.Panel();
            this.lbUrl32 = new System.Windows.Forms.Label();
            this.tbUrl32 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText32 = new System.Windows.Forms.Label();
            this.tbText32 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow3Col1 = new System.Windows.Forms.Panel();
            this.lbUrl31 = new System.Windows.Forms.Label();
            this.tbUrl31 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText31 = new System.Windows.Forms.Label();
            this.tbText31 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col4 = new System.Windows.Forms.Panel();
            this.lbUrl24 = new System.Windows.Forms.Label();
            this.tbUrl24 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText24 = new System.Windows.Forms.Label();
            this.tbText24 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col3 = new System.Windows.Forms.Panel();
            this.lbUrl23 = new System.Windows.Forms.Label();
            this.tbUrl23 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText23 = new System.Windows.Forms.Label();
            this.tbText23 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col2 = new System.Windows.Forms.Panel();
            this.lbUrl22 = new System.Windows.Forms.Label();
            this.tbUrl22 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText22 = new System.Windows.Forms.Label();
            this.tbText22 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col1 = new System.Windows.Forms.Panel();
            this.lbUrl21 = new System.Windows.Forms.Label();
            this.tbUrl21 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText21 = new System.Windows.Forms.Label();
            this.tbText21 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow1Col4 = new System.Windows.Forms.Panel();
            this.lbUrl14 = new System.Windows.Forms.Label();
            this.tbUrl14 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText14 = new System.Windows.Forms.Label();
            this.tbText14 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow1Col3 = new System.Windows.Forms.Panel();
            this.lbUrl13 = new System.Windows.Forms.Label();
            this.tbUrl13 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText13 = new System.Windows.Forms.Label();
            this.tbText13 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow1Col2 = new System.Windows.Forms.Panel();
            this.lbUrl12 = new System.Windows.Forms.Label();
            this.tbUrl12 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText12 = new System.Windows.Forms.Label();
            this.tbText12 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow0Col0 = new System.Windows.Forms.Panel();
            this.plRowCol4 = new System.Windows.Forms.Panel();
            this.rbTextUrl4 = new System.Windows.Forms.RadioButton();
            this.rbText4 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.plRow0Col3 = new System.Windows.Forms.Panel();
            this.rbTextUrl3 = new System.Windows.Forms.RadioButton();
            this.rbText3 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.plRow0Col2 = new System.Windows.Forms.Panel();
            this.rbTextUrl2 = new System.Windows.Forms.RadioButton();
            this.rbText2 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.plRow0Col1 = new System.Windows.Forms.Panel();
            this.rbTextUrl1 = new System.Windows.Forms.RadioButton();
            this.rbText1 = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.plRow1Col0 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.plRow1Col1 = new System.Windows.Forms.Panel();
            this.lbUrl11 = new System.Windows.Forms.Label();
            this.tbUrl11 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText11 = new System.Windows.Forms.Label();
            this.tbText11 = new Melrorix.MyControl.MyTextBox(this.components);
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.cbCol = new Melrorix.MyControl.MyComboBox();
            this.cbRow = new Melrorix.MyControl.MyComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btClear = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.btPriv = new Melrorix.MyControl.MyButton();
            this.plStep.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plShow.SuspendLayout();
            this.panel_warning.SuspendLayout();
            this.tbpRowsColumns.SuspendLayout();
            this.plRow4Col0.SuspendLayout();
            this.plRow3Col0.SuspendLayout();
            this.plRow2Col0.SuspendLayout();
            this.plRow4Col4.SuspendLayout();
            this.plRow4Col3.SuspendLayout();
            this.plRow4Col2.SuspendLayout();
            this.plRow4Col1.SuspendLayout();
            this.plRow3Col4.SuspendLayout();
            this.plRow3Col3.SuspendLayout();
            this.plRow3Col2.SuspendLayout();
            this.plRow3Col1.SuspendLayout();
            this.plRow2Col4.SuspendLayout();
            this.plRow2Col3.SuspendLayout();
            this.plRow2Col2.SuspendLayout();
            this.plRow2Col1.SuspendLayout();
            this.plRow1Col4.SuspendLayout();
            this.plRow1Col3.SuspendLayout();
            this.plRow1Col2.SuspendLayout();
            this.plRowCol4.SuspendLayout();
            this.plRow0Col3.SuspendLayout();
            this.plRow0Col2.SuspendLayout();
            this.plRow0Col1.SuspendLayout();
            this.plRow1Col0.SuspendLayout();
            this.plRow1Col1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(4, 34);
            this.plStep.Margin = new System.Windows.Forms.Padding(0);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(930, 34);
            this.plStep.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::Melrorix.Windows.Properties.Resources.first_page;
            this.label1.Location = new System.Drawing.Point(140, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写皇冠列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label_first.Location = new System.Drawing.Point(3, 2);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTip
            // 
            this.lbTip.AutoSize = true;
            this.lbTip.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbTip.ForeColor = System.Drawing.Color.Red;
            this.lbTip.Location = new System.Drawing.Point(2, 78);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(581, 12);
            this.lbTip.TabIndex = 38;
            this.lbTip.Text = "填写要求：（1）每一行的文字总字节数在20-40个之间；（2）表格的总列数是3，文字可带URL的最大列数是2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plShow);
            this.panel1.Controls.Add(this.tbpRowsColumns);
            this.panel1.Location = new System.Drawing.Point(4, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(923, 489);
            this.panel1.TabIndex = 39;
            // 
            // plShow
            // 
            this.plShow.Controls.Add(this.panel_warning);
            this.plShow.Controls.Add(this.webBrowser1);
            this.plShow.Controls.Add(this.label51);
            this.plShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plShow.Location = new System.Drawing.Point(0, 331);
            this.plShow.Margin = new System.Windows.Forms.Padding(0);
            this.plShow.Name = "plShow";
            this.plShow.Size = new System.Drawing.Size(923, 158);
            this.plShow.TabIndex = 2;
            // 
            // panel_warning
            // 
            this.panel_warning.BackColor = System.Drawing.Color.FromArgb(255, 204, 204);
            this.panel_warning.Controls.Add(this.label55);
            this.panel_warning.Controls.Add(this.label_Warning);
            this.panel_warning.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_warning.Location = new System.Drawing.Point(522, 0);
            this.panel_warning.Name = "panel_warning";
            this.panel_warning.Size = new System.Drawing.Size(401, 158);
            this.panel_warning.TabIndex = 36;
            this.panel_warning.Visible = false;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.Location = new System.Drawing.Point(11, 25);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(44, 12);
            this.label55.TabIndex = 33;
            this.label55.Text = "错误：";
            // 
            // label_Warning
            // 
            this.label_Warning.ForeColor = System.Drawing.Color.Black;
            this.label_Warning.Location = new System.Drawing.Point(11, 49);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(29, 12);
            this.label_Warning.TabIndex = 25;
            this.label_Warning.Text = "1234";
            this.label_Warning.TextChanged += new System.EventHandler(this.label_Warning_TextChanged);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(8, 23);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(514, 138);
            this.webBrowser1.TabIndex = 1;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label51.Location = new System.Drawing.Point(6, 7);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(90, 12);
            this.label51.TabIndex = 0;
            this.label51.Text = "列表样式预览:";
            // 
            // tbpRowsColumns
            // 
            this.tbpRowsColumns.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tbpRowsColumns.ColumnCount = 5;
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.Controls.Add(this.plRow4Col0, 0, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col0, 0, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col0, 0, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col4, 4, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col3, 3, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col2, 2, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col1, 1, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col4, 4, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col3, 3, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col2, 2, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col1, 1, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col4, 4, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col3, 3, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col2, 2, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col1, 1, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col4, 4, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col3, 3, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col2, 2, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col0, 0, 0);
            this.tbpRowsColumns.Controls.Add(this.plRowCol4, 4, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col3, 3, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col2, 2, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col1, 1, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col0, 0, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col1, 1, 1);
            this.tbpRowsColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbpRowsColumns.Location = new System.Drawing.Point(0, 0);
            this.tbpRowsColumns.Name = "tbpRowsColumns";
            this.tbpRowsColumns.RowCount = 5;
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbpRowsColumns.Size = new System.Drawing.Size(923, 331);
            this.tbpRowsColumns.TabIndex = 1;
            // 
            // plRow4Col0
            // 
            this.plRow4Col0.Controls.Add(this.label48);
            this.plRow4Col0.Controls.Add(this.label49);
            this.plRow4Col0.Controls.Add(this.label50);
            this.plRow4Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col0.Location = new System.Drawing.Point(2, 258);
            this.plRow4Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col0.Name = "plRow4Col0";
            this.plRow4Col0.Size = new System.Drawing.Size(106, 71);
            this.plRow4Col0.TabIndex = 41;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(46, 42);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(59, 12);
            this.label48.TabIndex = 2;
            this.label48.Text = "访问URL：";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(63, 20);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(41, 12);
            this.label49.TabIndex = 1;
            this.label49.Text = "文字：";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label50.Location = new System.Drawing.Point(6, 20);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(38, 12);
            this.label50.TabIndex = 0;
            this.label50.Text = "第4行";
            // 
            // plRow3Col0
            // 
            this.plRow3Col0.Controls.Add(this.label37);
            this.plRow3Col0.Controls.Add(this.label38);
            this.plRow3Col0.Controls.Add(this.label39);
            this.plRow3Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col0.Location = new System.Drawing.Point(2, 184);
            this.plRow3Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col0.Name = "plRow3Col0";
            this.plRow3Col0.Size = new System.Drawing.Size(106, 71);
            this.plRow3Col0.TabIndex = 40;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(46, 42);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(59, 12);
            this.label37.TabIndex = 2;
            this.label37.Text = "访问URL：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(63, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(41, 12);
            this.label38.TabIndex = 1;
            this.label38.Text = "文字：";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label39.Location = new System.Drawing.Point(6, 20);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(38, 12);
            this.label39.TabIndex = 0;
            this.label39.Text = "第3行";
            // 
            // plRow2Col0
            // 
            this.plRow2Col0.Controls.Add(this.label22);
            this.plRow2Col0.Controls.Add(this.label23);
            this.plRow2Col0.Controls.Add(this.label24);
            this.plRow2Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col0.Location = new System.Drawing.Point(2, 110);
            this.plRow2Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col0.Name = "plRow2Col0";
            this.plRow2Col0.Size = new System.Drawing.Size(106, 71);
            this.plRow2Col0.TabIndex = 39;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(46, 42);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(59, 12);
            this.label22.TabIndex = 2;
            this.label22.Text = "访问URL：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(63, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 1;
            this.label23.Text = "文字：";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label24.Location = new System.Drawing.Point(6, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(38, 12);
            this.label24.TabIndex = 0;
            this.label24.Text = "第2行";
            // 
            // plRow4Col4
            // 
            this.plRow4Col4.Controls.Add(this.lbUrl44);
            this.plRow4Col4.Controls.Add(this.tbUrl44);
            this.plRow4Col4.Controls.Add(this.lbText44);
            this.plRow4Col4.Controls.Add(this.tbText44);
            this.plRow4Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col4.Location = new System.Drawing.Point(720, 258);
            this.plRow4Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col4.Name = "plRow4Col4";
            this.plRow4Col4.Size = new System.Drawing.Size(201, 71);
            this.plRow4Col4.TabIndex = 38;
            // 
            // lbUrl44
            // 
            this.lbUrl44.AutoSize = true;
            this.lbUrl44.Location = new System.Drawing.Point(150, 44);
            this.lbUrl44.Name = "lbUrl44";
            this.lbUrl44.Size = new System.Drawing.Size(41, 12);
            this.lbUrl44.TabIndex = 5;
            this.lbUrl44.Text = "0/1017";
            // 
            // tbUrl44
            // 
            this.tbUrl44.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl44.DefaultValue = null;
            this.tbUrl44.Format = "";
            this.tbUrl44.FormatOut = null;
            this.tbUrl44.Location = new System.Drawing.Point(2, 40);
            this.tbUrl44.MaxLength = 1024;
            this.tbUrl44.Name = "tbUrl44";
            this.tbUrl44.Size = new System.Drawing.Size(143, 21);
            this.tbUrl44.TabIndex = 4;
            this.tbUrl44.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText44
            // 
            this.lbText44.AutoSize = true;
            this.lbText44.Location = new System.Drawing.Point(165, 7);
            this.lbText44.Name = "lbText44";
            this.lbText44.Size = new System.Drawing.Size(29, 12);
            this.lbText44.TabIndex = 3;
            this.lbText44.Text = "0/30";
            // 
            // tbText44
            // 
            this.tbText44.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText44.DefaultValue = null;
            this.tbText44.Format = "";
            this.tbText44.FormatOut = null;
            this.tbText44.Location = new System.Drawing.Point(3, 3);
            this.tbText44.MaxLength = 30;
            this.tbText44.Name = "tbText44";
            this.tbText44.Size = new System.Drawing.Size(158, 21);
            this.tbText44.TabIndex = 0;
            this.tbText44.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow4Col3
            // 
            this.plRow4Col3.Controls.Add(this.lbUrl43);
            this.plRow4Col3.Controls.Add(this.tbUrl43);
            this.plRow4Col3.Controls.Add(this.lbText43);
            this.plRow4Col3.Controls.Add(this.tbText43);
            this.plRow4Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col3.Location = new System.Drawing.Point(517, 258);
            this.plRow4Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col3.Name = "plRow4Col3";
            this.plRow4Col3.Size = new System.Drawing.Size(200, 71);
            this.plRow4Col3.TabIndex = 37;
            // 
            // lbUrl43
            // 
            this.lbUrl43.AutoSize = true;
            this.lbUrl43.Location = new System.Drawing.Point(150, 44);
            this.lbUrl43.Name = "lbUrl43";
            this.lbUrl43.Size = new System.Drawing.Size(41, 12);
            this.lbUrl43.TabIndex = 5;
            this.lbUrl43.Text = "0/1017";
            // 
            // tbUrl43
            // 
            this.tbUrl43.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl43.DefaultValue = null;
            this.tbUrl43.Format = "";
            this.tbUrl43.FormatOut = null;
            this.tbUrl43.Location = new System.Drawing.Point(2, 40);
            this.tbUrl43.MaxLength = 1024;
            this.tbUrl43.Name = "tbUrl43";
            this.tbUrl43.Size = new System.Drawing.Size(143, 21);
            this.tbUrl43.TabIndex = 4;
            this.tbUrl43.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText43
            // 
            this.lbText43.AutoSize = true;
            this.lbText43.Location = new System.Drawing.Point(165, 7);
            this.lbText43.Name = "lbText43";
            this.lbText43.Size = new System.Drawing.Size(29, 12);
            this.lbText43.TabIndex = 3;
            this.lbText43.Text = "0/30";
            // 
            // tbText43
            // 
            this.tbText43.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText43.DefaultValue = null;
            this.tbText43.Format = "";
            this.tbText43.FormatOut = null;
            this.tbText43.Location = new System.Drawing.Point(3, 3);
            this.tbText43.MaxLength = 30;
            this.tbText43.Name = "tbText43";
            this.tbText43.Size = new System.Drawing.Size(158, 21);
            this.tbText43.TabIndex = 0;
            this.tbText43.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow4Col2
            // 
            this.plRow4Col2.Controls.Add(this.lbUrl42);
            this.plRow4Col2.Controls.Add(this.tbUrl42);
            this.plRow4Col2.Controls.Add(this.lbText42);
            this.plRow4Col2.Controls.Add(this.tbText42);
            this.plRow4Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col2.Location = new System.Drawing.Point(314, 258);
            this.plRow4Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col2.Name = "plRow4Col2";
            this.plRow4Col2.Size = new System.Drawing.Size(200, 71);
            this.plRow4Col2.TabIndex = 36;
            // 
            // lbUrl42
            // 
            this.lbUrl42.AutoSize = true;
            this.lbUrl42.Location = new System.Drawing.Point(150, 44);
            this.lbUrl42.Name = "lbUrl42";
            this.lbUrl42.Size = new System.Drawing.Size(41, 12);
            this.lbUrl42.TabIndex = 5;
            this.lbUrl42.Text = "0/1017";
            // 
            // tbUrl42
            // 
            this.tbUrl42.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl42.DefaultValue = null;
            this.tbUrl42.Format = "";
            this.tbUrl42.FormatOut = null;
            this.tbUrl42.Location = new System.Drawing.Point(2, 40);
            this.tbUrl42.MaxLength = 1024;
            this.tbUrl42.Name = "tbUrl42";
            this.tbUrl42.Size = new System.Drawing.Size(143, 21);
            this.tbUrl42.TabIndex = 4;
            this.tbUrl42.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText42
            // 
            this.lbText42.AutoSize = true;
            this.lbText42.Location = new System.Drawing.Point(165, 7);
            this.lbText42.Name = "lbText42";
            this.lbText42.Size = new System.Drawing.Size(29, 12);
            this.lbText42.TabIndex = 3;
            this.lbText42.Text = "0/30";
            // 
            // tbText42
            // 
            this.tbText42.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText42.DefaultValue = null;
            this.tbText42.Format = "";
            this.tbText42.FormatOut = null;
            this.tbText42.Location = new System.Drawing.Point(3, 3);
            this.tbText42.MaxLength = 30;
            this.tbText42.Name = "tbText42";
            this.tbText42.Size = new System.Drawing.Size(158, 21);
            this.tbText42.TabIndex = 0;
            this.tbText42.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow4Col1
            // 
            this.plRow4Col1.Controls.Add(this.lbUrl41);
            this.plRow4Col1.Controls.Add(this.tbUrl41);
            this.plRow4Col1.Controls.Add(this.lbText41);
            this.plRow4Col1.Controls.Add(this.tbText41);
            this.plRow4Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col1.Location = new System.Drawing.Point(111, 258);
            this.plRow4Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col1.Name = "plRow4Col1";
            this.plRow4Col1.Size = new System.Drawing.Size(200, 71);
            this.plRow4Col1.TabIndex = 35;
            // 
            // lbUrl41
            // 
            this.lbUrl41.AutoSize = true;
            this.lbUrl41.Location = new System.Drawing.Point(150, 44);
            this.lbUrl41.Name = "lbUrl41";
            this.lbUrl41.Size = new System.Drawing.Size(41, 12);
            this.lbUrl41.TabIndex = 5;
            this.lbUrl41.Text = "0/1017";
            // 
            // tbUrl41
            // 
            this.tbUrl41.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl41.DefaultValue = null;
            this.tbUrl41.Format = "";
            this.tbUrl41.FormatOut = null;
            this.tbUrl41.Location = new System.Drawing.Point(2, 40);
            this.tbUrl41.MaxLength = 1024;
            this.tbUrl41.Name = "tbUrl41";
            this.tbUrl41.Size = new System.Drawing.Size(143, 21);
            this.tbUrl41.TabIndex = 4;
            this.tbUrl41.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText41
            // 
            this.lbText41.AutoSize = true;
            this.lbText41.Location = new System.Drawing.Point(165, 7);
            this.lbText41.Name = "lbText41";
            this.lbText41.Size = new System.Drawing.Size(29, 12);
            this.lbText41.TabIndex = 3;
            this.lbText41.Text = "0/30";
            // 
            // tbText41
            // 
            this.tbText41.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText41.DefaultValue = null;
            this.tbText41.Format = "";
            this.tbText41.FormatOut = null;
            this.tbText41.Location = new System.Drawing.Point(3, 3);
            this.tbText41.MaxLength = 30;
            this.tbText41.Name = "tbText41";
            this.tbText41.Size = new System.Drawing.Size(158, 21);
            this.tbText41.TabIndex = 0;
            this.tbText41.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow3Col4
            // 
            this.plRow3Col4.Controls.Add(this.lbUrl34);
            this.plRow3Col4.Controls.Add(this.tbUrl34);
            this.plRow3Col4.Controls.Add(this.lbText34);
            this.plRow3Col4.Controls.Add(this.tbText34);
            this.plRow3Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col4.Location = new System.Drawing.Point(720, 184);
            this.plRow3Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col4.Name = "plRow3Col4";
            this.plRow3Col4.Size = new System.Drawing.Size(201, 71);
            this.plRow3Col4.TabIndex = 34;
            // 
            // lbUrl34
            // 
            this.lbUrl34.AutoSize = true;
            this.lbUrl34.Location = new System.Drawing.Point(150, 44);
            this.lbUrl34.Name = "lbUrl34";
            this.lbUrl34.Size = new System.Drawing.Size(41, 12);
            this.lbUrl34.TabIndex = 5;
            this.lbUrl34.Text = "0/1017";
            // 
            // tbUrl34
            // 
            this.tbUrl34.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl34.DefaultValue = null;
            this.tbUrl34.Format = "";
            this.tbUrl34.FormatOut = null;
            this.tbUrl34.Location = new System.Drawing.Point(2, 40);
            this.tbUrl34.MaxLength = 1024;
            this.tbUrl34.Name = "tbUrl34";
            this.tbUrl34.Size = new System.Drawing.Size(143, 21);
            this.tbUrl34.TabIndex = 4;
            this.tbUrl34.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText34
            // 
            this.lbText34.AutoSize = true;
            this.lbText34.Location = new System.Drawing.Point(165, 7);
            this.lbText34.Name = "lbText34";
            this.lbText34.Size = new System.Drawing.Size(29, 12);
            this.lbText34.TabIndex = 3;
            this.lbText34.Text = "0/30";
            // 
            // tbText34
            // 
            this.tbText34.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText34.DefaultValue = null;
            this.tbText34.Format = "";
            this.tbText34.FormatOut = null;
            this.tbText34.Location = new System.Drawing.Point(3, 3);
            this.tbText34.MaxLength = 30;
            this.tbText34.Name = "tbText34";
            this.tbText34.Size = new System.Drawing.Size(158, 21);
            this.tbText34.TabIndex = 0;
            this.tbText34.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow3Col3
            // 
            this.plRow3Col3.Controls.Add(this.lbUrl33);
            this.plRow3Col3.Controls.Add(this.tbUrl33);
            this.plRow3Col3.Controls.Add(this.lbText33);
            this.plRow3Col3.Controls.Add(this.tbText33);
            this.plRow3Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col3.Location = new System.Drawing.Point(517, 184);
            this.plRow3Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col3.Name = "plRow3Col3";
            this.plRow3Col3.Size = new System.Drawing.Size(200, 71);
            this.plRow3Col3.TabIndex = 33;
            // 
            // lbUrl33
            // 
            this.lbUrl33.AutoSize = true;
            this.lbUrl33.Location = new System.Drawing.Point(150, 44);
            this.lbUrl33.Name = "lbUrl33";
            this.lbUrl33.Size = new System.Drawing.Size(41, 12);
            this.lbUrl33.TabIndex = 5;
            this.lbUrl33.Text = "0/1017";
            // 
            // tbUrl33
            // 
            this.tbUrl33.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl33.DefaultValue = null;
            this.tbUrl33.Format = "";
            this.tbUrl33.FormatOut = null;
            this.tbUrl33.Location = new System.Drawing.Point(2, 40);
            this.tbUrl33.MaxLength = 1024;
            this.tbUrl33.Name = "tbUrl33";
            this.tbUrl33.Size = new System.Drawing.Size(143, 21);
            this.tbUrl33.TabIndex = 4;
            this.tbUrl33.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText33
            // 
            this.lbText33.AutoSize = true;
            this.lbText33.Location = new System.Drawing.Point(165, 7);
            this.lbText33.Name = "lbText33";
            this.lbText33.Size = new System.Drawing.Size(29, 12);
            this.lbText33.TabIndex = 3;
            this.lbText33.Text = "0/30";
            // 
            // tbText33
            // 
            this.tbText33.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText33.DefaultValue = null;
            this.tbText33.Format = "";
            this.tbText33.FormatOut = null;
            this.tbText33.Location = new System.Drawing.Point(3, 3);
            this.tbText33.MaxLength = 30;
            this.tbText33.Name = "tbText33";
            this.tbText33.Size = new System.Drawing.Size(158, 21);
            this.tbText33.TabIndex = 0;
            this.tbText33.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow3Col2
            // 
            this.plRow3Col2.Controls.Add(this.lbUrl32);
            this.plRow3Col2.Controls.Add(this.tbUrl32);
            this.plRow3Col2.Controls.Add(this.lbText32);
            this.plRow3Col2.Controls.Add(this.tbText32);
            this.plRow3Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col2.Location = new System.Drawing.Point(314, 184);
            this.plRow3Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col2.Name = "plRow3Col2";
            this.plRow3Col2.Size = new System.Drawing.Size(200, 71);
            this.plRow3Col2.TabIndex = 32;
            // 
            // lbUrl32
            // 
            this.lbUrl32.AutoSize = true;
            this.lbUrl32.Location = new System.Drawing.Point(150, 44);
            this.lbUrl32.Name = "lbUrl32";
            this.lbUrl32.Size = new System.Drawing.Size(41, 12);
            this.lbUrl32.TabIndex = 5;
            this.lbUrl32.Text = "0/1017";
            // 
            // tbUrl32
            // 
            this.tbUrl32.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl32.DefaultValue = null;
            this.tbUrl32.Format = "";
            this.tbUrl32.FormatOut = null;
            this.tbUrl32.Location = new System.Drawing.Point(2, 40);
            this.tbUrl32.MaxLength = 1024;
            this.tbUrl32.Name = "tbUrl32";
            this.tbUrl32.Size = new System.Drawing.Size(143, 21);
            this.tbUrl32.TabIndex = 4;
            this.tbUrl32.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText32
            // 
            this.lbText32.AutoSize = true;
            this.lbText32.Location = new System.Drawing.Point(165, 7);
            this.lbText32.Name = "lbText32";
            this.lbText32.Size = new System.Drawing.Size(29, 12);
            this.lbText32.TabIndex = 3;
            this.lbText32.Text = "0/30";
            // 
            // tbText32
            // 
            this.tbText32.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText32.DefaultValue = null;
            this.tbText32.Format = "";
            this.tbText32.FormatOut = null;
            this.tbText32.Location = new System.Drawing.Point(3, 3);
            this.tbText32.MaxLength = 30;
            this.tbText32.Name = "tbText32";
            this.tbText32.Size = new System.Drawing.Size(158, 21);
            this.tbText32.TabIndex = 0;
            this.tbText32.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow3Col1
            // 
            this.plRow3Col1.Controls.Add(this.lbUrl31);
            this.plRow3Col1.Controls.Add(this.tbUrl31);
            this.plRow3Col1.Controls.Add(this.lbText31);
            this.plRow3Col1.Controls.Add(this.tbText31);
            this.plRow3Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col1.Location = new System.Drawing.Point(111, 184);
            this.plRow3Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col1.Name = "plRow3Col1";
            this.plRow3Col1.Size = new System.Drawing.Size(200, 71);
            this.plRow3Col1.TabIndex = 31;
            // 
            // lbUrl31
            // 
            this.lbUrl31.AutoSize = true;
            this.lbUrl31.Location = new System.Drawing.Point(150, 44);
            this.lbUrl31.Name = "lbUrl31";
            this.lbUrl31.Size = new System.Drawing.Size(41, 12);
            this.lbUrl31.TabIndex = 5;
            this.lbUrl31.Text = "0/1017";
            // 
            // tbUrl31
            // 
            this.tbUrl31.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl31.DefaultValue = null;
            this.tbUrl31.Format = "";
            this.tbUrl31.FormatOut = null;
            this.tbUrl31.Location = new System.Drawing.Point(2, 40);
            this.tbUrl31.MaxLength = 1024;
            this.tbUrl31.Name = "tbUrl31";
            this.tbUrl31.Size = new System.Drawing.Size(143, 21);
            this.tbUrl31.TabIndex = 4;
            this.tbUrl31.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText31
            // 
            this.lbText31.AutoSize = true;
            this.lbText31.Location = new System.Drawing.Point(165, 7);
            this.lbText31.Name = "lbText31";
            this.lbText31.Size = new System.Drawing.Size(29, 12);
            this.lbText31.TabIndex = 3;
            this.lbText31.Text = "0/30";
            // 
            // tbText31
            // 
            this.tbText31.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText31.DefaultValue = null;
            this.tbText31.Format = "";
            this.tbText31.FormatOut = null;
            this.tbText31.Location = new System.Drawing.Point(3, 3);
            this.tbText31.MaxLength = 30;
            this.tbText31.Name = "tbText31";
            this.tbText31.Size = new System.Drawing.Size(158, 21);
            this.tbText31.TabIndex = 0;
            this.tbText31.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow2Col4
            // 
            this.plRow2Col4.Controls.Add(this.lbUrl24);
            this.plRow2Col4.Controls.Add(this.tbUrl24);
            this.plRow2Col4.Controls.Add(this.lbText24);
            this.plRow2Col4.Controls.Add(this.tbText24);
            this.plRow2Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col4.Location = new System.Drawing.Point(720, 110);
            this.plRow2Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col4.Name = "plRow2Col4";
            this.plRow2Col4.Size = new System.Drawing.Size(201, 71);
            this.plRow2Col4.TabIndex = 30;
            // 
            // lbUrl24
            // 
            this.lbUrl24.AutoSize = true;
            this.lbUrl24.Location = new System.Drawing.Point(150, 44);
            this.lbUrl24.Name = "lbUrl24";
            this.lbUrl24.Size = new System.Drawing.Size(41, 12);
            this.lbUrl24.TabIndex = 5;
            this.lbUrl24.Text = "0/1017";
            // 
            // tbUrl24
            // 
            this.tbUrl24.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl24.DefaultValue = null;
            this.tbUrl24.Format = "";
            this.tbUrl24.FormatOut = null;
            this.tbUrl24.Location = new System.Drawing.Point(2, 40);
            this.tbUrl24.MaxLength = 1024;
            this.tbUrl24.Name = "tbUrl24";
            this.tbUrl24.Size = new System.Drawing.Size(143, 21);
            this.tbUrl24.TabIndex = 4;
            this.tbUrl24.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText24
            // 
            this.lbText24.AutoSize = true;
            this.lbText24.Location = new System.Drawing.Point(165, 7);
            this.lbText24.Name = "lbText24";
            this.lbText24.Size = new System.Drawing.Size(29, 12);
            this.lbText24.TabIndex = 3;
            this.lbText24.Text = "0/30";
            // 
            // tbText24
            // 
            this.tbText24.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText24.DefaultValue = null;
            this.tbText24.Format = "";
            this.tbText24.FormatOut = null;
            this.tbText24.Location = new System.Drawing.Point(3, 3);
            this.tbText24.MaxLength = 30;
            this.tbText24.Name = "tbText24";
            this.tbText24.Size = new System.Drawing.Size(158, 21);
            this.tbText24.TabIndex = 0;
            this.tbText24.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow2Col3
            // 
            this.plRow2Col3.Controls.Add(this.lbUrl23);
            this.plRow2Col3.Controls.Add(this.tbUrl23);
            this.plRow2Col3.Controls.Add(this.lbText23);
            this.plRow2Col3.Controls.Add(this.tbText23);
            this.plRow2Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col3.Location = new System.Drawing.Point(517, 110);
            this.plRow2Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col3.Name = "plRow2Col3";
            this.plRow2Col3.Size = new System.Drawing.Size(200, 71);
            this.plRow2Col3.TabIndex = 29;
            // 
            // lbUrl23
            // 
            this.lbUrl23.AutoSize = true;
            this.lbUrl23.Location = new System.Drawing.Point(150, 44);
            this.lbUrl23.Name = "lbUrl23";
            this.lbUrl23.Size = new System.Drawing.Size(41, 12);
            this.lbUrl23.TabIndex = 5;
            this.lbUrl23.Text = "0/1017";
            // 
            // tbUrl23
            // 
            this.tbUrl23.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl23.DefaultValue = null;
            this.tbUrl23.Format = "";
            this.tbUrl23.FormatOut = null;
            this.tbUrl23.Location = new System.Drawing.Point(2, 40);
            this.tbUrl23.MaxLength = 1024;
            this.tbUrl23.Name = "tbUrl23";
            this.tbUrl23.Size = new System.Drawing.Size(143, 21);
            this.tbUrl23.TabIndex = 4;
            this.tbUrl23.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText23
            // 
            this.lbText23.AutoSize = true;
            this.lbText23.Location = new System.Drawing.Point(165, 7);
            this.lbText23.Name = "lbText23";
            this.lbText23.Size = new System.Drawing.Size(29, 12);
            this.lbText23.TabIndex = 3;
            this.lbText23.Text = "0/30";
            // 
            // tbText23
            // 
            this.tbText23.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText23.DefaultValue = null;
            this.tbText23.Format = "";
            this.tbText23.FormatOut = null;
            this.tbText23.Location = new System.Drawing.Point(3, 3);
            this.tbText23.MaxLength = 30;
            this.tbText23.Name = "tbText23";
            this.tbText23.Size = new System.Drawing.Size(158, 21);
            this.tbText23.TabIndex = 0;
            this.tbText23.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow2Col2
            // 
            this.plRow2Col2.Controls.Add(this.lbUrl22);
            this.plRow2Col2.Controls.Add(this.tbUrl22);
            this.plRow2Col2.Controls.Add(this.lbText22);
            this.plRow2Col2.Controls.Add(this.tbText22);
            this.plRow2Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col2.Location = new System.Drawing.Point(314, 110);
            this.plRow2Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col2.Name = "plRow2Col2";
            this.plRow2Col2.Size = new System.Drawing.Size(200, 71);
            this.plRow2Col2.TabIndex = 28;
            // 
            // lbUrl22
            // 
            this.lbUrl22.AutoSize = true;
            this.lbUrl22.Location = new System.Drawing.Point(150, 44);
            this.lbUrl22.Name = "lbUrl22";
            this.lbUrl22.Size = new System.Drawing.Size(41, 12);
            this.lbUrl22.TabIndex = 5;
            this.lbUrl22.Text = "0/1017";
            // 
            // tbUrl22
            // 
            this.tbUrl22.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl22.DefaultValue = null;
            this.tbUrl22.Format = "";
            this.tbUrl22.FormatOut = null;
            this.tbUrl22.Location = new System.Drawing.Point(2, 40);
            this.tbUrl22.MaxLength = 1024;
            this.tbUrl22.Name = "tbUrl22";
            this.tbUrl22.Size = new System.Drawing.Size(143, 21);
            this.tbUrl22.TabIndex = 4;
            this.tbUrl22.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText22
            // 
            this.lbText22.AutoSize = true;
            this.lbText22.Location = new System.Drawing.Point(165, 9);
            this.lbText22.Name = "lbText22";
            this.lbText22.Size = new System.Drawing.Size(29, 12);
            this.lbText22.TabIndex = 3;
            this.lbText22.Text = "0/30";
            // 
            // tbText22
            // 
            this.tbText22.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText22.DefaultValue = null;
            this.tbText22.Format = "";
            this.tbText22.FormatOut = null;
            this.tbText22.Location = new System.Drawing.Point(3, 5);
            this.tbText22.MaxLength = 30;
            this.tbText22.Name = "tbText22";
            this.tbText22.Size = new System.Drawing.Size(158, 21);
            this.tbText22.TabIndex = 0;
            this.tbText22.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow2Col1
            // 
            this.plRow2Col1.Controls.Add(this.lbUrl21);
            this.plRow2Col1.Controls.Add(this.tbUrl21);
            this.plRow2Col1.Controls.Add(this.lbText21);
            this.plRow2Col1.Controls.Add(this.tbText21);
            this.plRow2Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col1.Location = new System.Drawing.Point(111, 110);
            this.plRow2Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col1.Name = "plRow2Col1";
            this.plRow2Col1.Size = new System.Drawing.Size(200, 71);
            this.plRow2Col1.TabIndex = 27;
            // 
            // lbUrl21
            // 
            this.lbUrl21.AutoSize = true;
            this.lbUrl21.Location = new System.Drawing.Point(150, 44);
            this.lbUrl21.Name = "lbUrl21";
            this.lbUrl21.Size = new System.Drawing.Size(41, 12);
            this.lbUrl21.TabIndex = 5;
            this.lbUrl21.Text = "0/1017";
            // 
            // tbUrl21
            // 
            this.tbUrl21.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl21.DefaultValue = null;
            this.tbUrl21.Format = "";
            this.tbUrl21.FormatOut = null;
            this.tbUrl21.Location = new System.Drawing.Point(2, 40);
            this.tbUrl21.MaxLength = 1024;
            this.tbUrl21.Name = "tbUrl21";
            this.tbUrl21.Size = new System.Drawing.Size(143, 21);
            this.tbUrl21.TabIndex = 4;
            this.tbUrl21.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText21
            // 
            this.lbText21.AutoSize = true;
            this.lbText21.Location = new System.Drawing.Point(165, 7);
            this.lbText21.Name = "lbText21";
            this.lbText21.Size = new System.Drawing.Size(29, 12);
            this.lbText21.TabIndex = 3;
            this.lbText21.Text = "0/30";
            // 
            // tbText21
            // 
            this.tbText21.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText21.DefaultValue = null;
            this.tbText21.Format = "";
            this.tbText21.FormatOut = null;
            this.tbText21.Location = new System.Drawing.Point(3, 3);
            this.tbText21.MaxLength = 30;
            this.tbText21.Name = "tbText21";
            this.tbText21.Size = new System.Drawing.Size(158, 21);
            this.tbText21.TabIndex = 0;
            this.tbText21.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow1Col4
            // 
            this.plRow1Col4.Controls.Add(this.lbUrl14);
            this.plRow1Col4.Controls.Add(this.tbUrl14);
            this.plRow1Col4.Controls.Add(this.lbText14);
            this.plRow1Col4.Controls.Add(this.tbText14);
            this.plRow1Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col4.Location = new System.Drawing.Point(720, 36);
            this.plRow1Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col4.Name = "plRow1Col4";
            this.plRow1Col4.Size = new System.Drawing.Size(201, 71);
            this.plRow1Col4.TabIndex = 26;
            // 
            // lbUrl14
            // 
            this.lbUrl14.AutoSize = true;
            this.lbUrl14.Location = new System.Drawing.Point(150, 44);
            this.lbUrl14.Name = "lbUrl14";
            this.lbUrl14.Size = new System.Drawing.Size(41, 12);
            this.lbUrl14.TabIndex = 5;
            this.lbUrl14.Text = "0/1017";
            // 
            // tbUrl14
            // 
            this.tbUrl14.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl14.DefaultValue = null;
            this.tbUrl14.Format = "";
            this.tbUrl14.FormatOut = null;
            this.tbUrl14.Location = new System.Drawing.Point(2, 40);
            this.tbUrl14.MaxLength = 1024;
            this.tbUrl14.Name = "tbUrl14";
            this.tbUrl14.Size = new System.Drawing.Size(143, 21);
            this.tbUrl14.TabIndex = 4;
            this.tbUrl14.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText14
            // 
            this.lbText14.AutoSize = true;
            this.lbText14.Location = new System.Drawing.Point(165, 7);
            this.lbText14.Name = "lbText14";
            this.lbText14.Size = new System.Drawing.Size(29, 12);
            this.lbText14.TabIndex = 3;
            this.lbText14.Text = "0/30";
            // 
            // tbText14
            // 
            this.tbText14.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText14.DefaultValue = null;
            this.tbText14.Format = "";
            this.tbText14.FormatOut = null;
            this.tbText14.Location = new System.Drawing.Point(3, 3);
            this.tbText14.MaxLength = 30;
            this.tbText14.Name = "tbText14";
            this.tbText14.Size = new System.Drawing.Size(158, 21);
            this.tbText14.TabIndex = 0;
            this.tbText14.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow1Col3
            // 
            this.plRow1Col3.Controls.Add(this.lbUrl13);
            this.plRow1Col3.Controls.Add(this.tbUrl13);
            this.plRow1Col3.Controls.Add(this.lbText13);
            this.plRow1Col3.Controls.Add(this.tbText13);
            this.plRow1Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col3.Location = new System.Drawing.Point(517, 36);
            this.plRow1Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col3.Name = "plRow1Col3";
            this.plRow1Col3.Size = new System.Drawing.Size(200, 71);
            this.plRow1Col3.TabIndex = 25;
            // 
            // lbUrl13
            // 
            this.lbUrl13.AutoSize = true;
            this.lbUrl13.Location = new System.Drawing.Point(150, 44);
            this.lbUrl13.Name = "lbUrl13";
            this.lbUrl13.Size = new System.Drawing.Size(41, 12);
            this.lbUrl13.TabIndex = 5;
            this.lbUrl13.Text = "0/1017";
            // 
            // tbUrl13
            // 
            this.tbUrl13.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl13.DefaultValue = null;
            this.tbUrl13.Format = "";
            this.tbUrl13.FormatOut = null;
            this.tbUrl13.Location = new System.Drawing.Point(2, 40);
            this.tbUrl13.MaxLength = 1024;
            this.tbUrl13.Name = "tbUrl13";
            this.tbUrl13.Size = new System.Drawing.Size(143, 21);
            this.tbUrl13.TabIndex = 4;
            this.tbUrl13.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText13
            // 
            this.lbText13.AutoSize = true;
            this.lbText13.Location = new System.Drawing.Point(165, 7);
            this.lbText13.Name = "lbText13";
            this.lbText13.Size = new System.Drawing.Size(29, 12);
            this.lbText13.TabIndex = 3;
            this.lbText13.Text = "0/30";
            // 
            // tbText13
            // 
            this.tbText13.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText13.DefaultValue = null;
            this.tbText13.Format = "";
            this.tbText13.FormatOut = null;
            this.tbText13.Location = new System.Drawing.Point(3, 3);
            this.tbText13.MaxLength = 30;
            this.tbText13.Name = "tbText13";
            this.tbText13.Size = new System.Drawing.Size(158, 21);
            this.tbText13.TabIndex = 0;
            this.tbText13.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow1Col2
            // 
            this.plRow1Col2.Controls.Add(this.lbUrl12);
            this.plRow1Col2.Controls.Add(this.tbUrl12);
            this.plRow1Col2.Controls.Add(this.lbText12);
            this.plRow1Col2.Controls.Add(this.tbText12);
            this.plRow1Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col2.Location = new System.Drawing.Point(314, 36);
            this.plRow1Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col2.Name = "plRow1Col2";
            this.plRow1Col2.Size = new System.Drawing.Size(200, 71);
            this.plRow1Col2.TabIndex = 24;
            // 
            // lbUrl12
            // 
            this.lbUrl12.AutoSize = true;
            this.lbUrl12.Location = new System.Drawing.Point(150, 44);
            this.lbUrl12.Name = "lbUrl12";
            this.lbUrl12.Size = new System.Drawing.Size(41, 12);
            this.lbUrl12.TabIndex = 5;
            this.lbUrl12.Text = "0/1017";
            // 
            // tbUrl12
            // 
            this.tbUrl12.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl12.DefaultValue = null;
            this.tbUrl12.Format = "";
            this.tbUrl12.FormatOut = null;
            this.tbUrl12.Location = new System.Drawing.Point(2, 40);
            this.tbUrl12.MaxLength = 1024;
            this.tbUrl12.Name = "tbUrl12";
            this.tbUrl12.Size = new System.Drawing.Size(143, 21);
            this.tbUrl12.TabIndex = 4;
            this.tbUrl12.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText12
            // 
            this.lbText12.AutoSize = true;
            this.lbText12.Location = new System.Drawing.Point(165, 7);
            this.lbText12.Name = "lbText12";
            this.lbText12.Size = new System.Drawing.Size(29, 12);
            this.lbText12.TabIndex = 3;
            this.lbText12.Text = "0/30";
            // 
            // tbText12
            // 
            this.tbText12.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText12.DefaultValue = null;
            this.tbText12.Format = "";
            this.tbText12.FormatOut = null;
            this.tbText12.Location = new System.Drawing.Point(3, 3);
            this.tbText12.MaxLength = 30;
            this.tbText12.Name = "tbText12";
            this.tbText12.Size = new System.Drawing.Size(158, 21);
            this.tbText12.TabIndex = 0;
            this.tbText12.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // plRow0Col0
            // 
            this.plRow0Col0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.plRow0Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow0Col0.Location = new System.Drawing.Point(2, 2);
            this.plRow0Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col0.Name = "plRow0Col0";
            this.plRow0Col0.Size = new System.Drawing.Size(106, 31);
            this.plRow0Col0.TabIndex = 6;
            // 
            // plRowCol4
            // 
            this.plRowCol4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.plRowCol4.Controls.Add(this.rbTextUrl4);
            this.plRowCol4.Controls.Add(this.rbText4);
            this.plRowCol4.Controls.Add(this.label5);
            this.plRowCol4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRowCol4.Location = new System.Drawing.Point(720, 2);
            this.plRowCol4.Margin = new System.Windows.Forms.Padding(1);
            this.plRowCol4.Name = "plRowCol4";
            this.plRowCol4.Size = new System.Drawing.Size(201, 31);
            this.plRowCol4.TabIndex = 5;
            // 
            // rbTextUrl4
            // 
            this.rbTextUrl4.AutoSize = true;
            this.rbTextUrl4.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl4.Name = "rbTextUrl4";
            this.rbTextUrl4.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl4.TabIndex = 2;
            this.rbTextUrl4.Text = "文字带URL";
            this.rbTextUrl4.UseVisualStyleBackColor = true;
            this.rbTextUrl4.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText4
            // 
            this.rbText4.AutoSize = true;
            this.rbText4.Checked = true;
            this.rbText4.Location = new System.Drawing.Point(46, 10);
            this.rbText4.Name = "rbText4";
            this.rbText4.Size = new System.Drawing.Size(59, 16);
            this.rbText4.TabIndex = 1;
            this.rbText4.TabStop = true;
            this.rbText4.Text = "仅文字";
            this.rbText4.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(4, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(38, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "第4列";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plRow0Col3
            // 
            this.plRow0Col3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.plRow0Col3.Controls.Add(this.rbTextUrl3);
            this.plRow0Col3.Controls.Add(this.rbText3);
            this.plRow0Col3.Controls.Add(this.label4);
            this.plRow0Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow0Col3.Location = new System.Drawing.Point(517, 2);
            this.plRow0Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col3.Name = "plRow0Col3";
            this.plRow0Col3.Size = new System.Drawing.Size(200, 31);
            this.plRow0Col3.TabIndex = 4;
            // 
            // rbTextUrl3
            // 
            this.rbTextUrl3.AutoSize = true;
            this.rbTextUrl3.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl3.Name = "rbTextUrl3";
            this.rbTextUrl3.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl3.TabIndex = 2;
            this.rbTextUrl3.Text = "文字带URL";
            this.rbTextUrl3.UseVisualStyleBackColor = true;
            this.rbTextUrl3.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText3
            // 
            this.rbText3.AutoSize = true;
            this.rbText3.Checked = true;
            this.rbText3.Location = new System.Drawing.Point(46, 10);
            this.rbText3.Name = "rbText3";
            this.rbText3.Size = new System.Drawing.Size(59, 16);
            this.rbText3.TabIndex = 1;
            this.rbText3.TabStop = true;
            this.rbText3.Text = "仅文字";
            this.rbText3.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(4, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "第3列";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plRow0Col2
            // 
            this.plRow0Col2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.plRow0Col2.Controls.Add(this.rbTextUrl2);
            this.plRow0Col2.Controls.Add(this.rbText2);
            this.plRow0Col2.Controls.Add(this.label3);
            this.plRow0Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow0Col2.Location = new System.Drawing.Point(314, 2);
            this.plRow0Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col2.Name = "plRow0Col2";
            this.plRow0Col2.Size = new System.Drawing.Size(200, 31);
            this.plRow0Col2.TabIndex = 3;
            // 
            // rbTextUrl2
            // 
            this.rbTextUrl2.AutoSize = true;
            this.rbTextUrl2.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl2.Name = "rbTextUrl2";
            this.rbTextUrl2.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl2.TabIndex = 2;
            this.rbTextUrl2.Text = "文字带URL";
            this.rbTextUrl2.UseVisualStyleBackColor = true;
            this.rbTextUrl2.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText2
            // 
            this.rbText2.AutoSize = true;
            this.rbText2.Checked = true;
            this.rbText2.Location = new System.Drawing.Point(46, 10);
            this.rbText2.Name = "rbText2";
            this.rbText2.Size = new System.Drawing.Size(59, 16);
            this.rbText2.TabIndex = 1;
            this.rbText2.TabStop = true;
            this.rbText2.Text = "仅文字";
            this.rbText2.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(4, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "第2列";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plRow0Col1
            // 
            this.plRow0Col1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.plRow0Col1.Controls.Add(this.rbTextUrl1);
            this.plRow0Col1.Controls.Add(this.rbText1);
            this.plRow0Col1.Controls.Add(this.label2);
            this.plRow0Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow0Col1.Location = new System.Drawing.Point(111, 2);
            this.plRow0Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col1.Name = "plRow0Col1";
            this.plRow0Col1.Size = new System.Drawing.Size(200, 31);
            this.plRow0Col1.TabIndex = 2;
            // 
            // rbTextUrl1
            // 
            this.rbTextUrl1.AutoSize = true;
            this.rbTextUrl1.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl1.Name = "rbTextUrl1";
            this.rbTextUrl1.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl1.TabIndex = 2;
            this.rbTextUrl1.Text = "文字带URL";
            this.rbTextUrl1.UseVisualStyleBackColor = true;
            this.rbTextUrl1.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText1
            // 
            this.rbText1.AutoSize = true;
            this.rbText1.Checked = true;
            this.rbText1.Location = new System.Drawing.Point(46, 10);
            this.rbText1.Name = "rbText1";
            this.rbText1.Size = new System.Drawing.Size(59, 16);
            this.rbText1.TabIndex = 1;
            this.rbText1.TabStop = true;
            this.rbText1.Text = "仅文字";
            this.rbText1.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(4, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "第1列";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plRow1Col0
            // 
            this.plRow1Col0.Controls.Add(this.label8);
            this.plRow1Col0.Controls.Add(this.label7);
            this.plRow1Col0.Controls.Add(this.label6);
            this.plRow1Col0.Location = new System.Drawing.Point(2, 36);
            this.plRow1Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col0.Name = "plRow1Col0";
            this.plRow1Col0.Size = new System.Drawing.Size(106, 71);
            this.plRow1Col0.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(46, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "访问URL：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(63, 20);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "文字：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label6.Location = new System.Drawing.Point(6, 20);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "第1行";
            // 
            // plRow1Col1
            // 
            this.plRow1Col1.Controls.Add(this.lbUrl11);
            this.plRow1Col1.Controls.Add(this.tbUrl11);
            this.plRow1Col1.Controls.Add(this.lbText11);
            this.plRow1Col1.Controls.Add(this.tbText11);
            this.plRow1Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col1.Location = new System.Drawing.Point(111, 36);
            this.plRow1Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col1.Name = "plRow1Col1";
            this.plRow1Col1.Size = new System.Drawing.Size(200, 71);
            this.plRow1Col1.TabIndex = 23;
            // 
            // lbUrl11
            // 
            this.lbUrl11.AutoSize = true;
            this.lbUrl11.Location = new System.Drawing.Point(150, 44);
            this.lbUrl11.Name = "lbUrl11";
            this.lbUrl11.Size = new System.Drawing.Size(41, 12);
            this.lbUrl11.TabIndex = 5;
            this.lbUrl11.Text = "0/1017";
            // 
            // tbUrl11
            // 
            this.tbUrl11.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl11.DefaultValue = null;
            this.tbUrl11.Format = "";
            this.tbUrl11.FormatOut = null;
            this.tbUrl11.Location = new System.Drawing.Point(2, 40);
            this.tbUrl11.MaxLength = 1024;
            this.tbUrl11.Name = "tbUrl11";
            this.tbUrl11.Size = new System.Drawing.Size(143, 21);
            this.tbUrl11.TabIndex = 4;
            this.tbUrl11.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // lbText11
            // 
            this.lbText11.AutoSize = true;
            this.lbText11.Location = new System.Drawing.Point(165, 7);
            this.lbText11.Name = "lbText11";
            this.lbText11.Size = new System.Drawing.Size(29, 12);
            this.lbText11.TabIndex = 3;
            this.lbText11.Text = "0/30";
            // 
            // tbText11
            // 
            this.tbText11.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText11.DefaultValue = null;
            this.tbText11.Format = "";
            this.tbText11.FormatOut = null;
            this.tbText11.Location = new System.Drawing.Point(3, 3);
            this.tbText11.MaxLength = 30;
            this.tbText11.Name = "tbText11";
            this.tbText11.Size = new System.Drawing.Size(158, 21);
            this.tbText11.TabIndex = 0;
            this.tbText11.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label52.Location = new System.Drawing.Point(5, 94);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(129, 12);
            this.label52.TabIndex = 40;
            this.label52.Text = "请选择表格的行列数:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 113);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(41, 12);
            this.label53.TabIndex = 41;
            this.label53.Text = "列数：";
            // 
            // cbCol
            // 
            this.cbCol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbCol.DropDownHeight = 20;
            this.cbCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCol.ForeColor = System.Drawing.Color.Black;
            this.cbCol.FormattingEnabled = true;
            this.cbCol.IntegralHeight = false;
            this.cbCol.ItemHeight = 16;
            this.cbCol.Location = new System.Drawing.Point(44, 109);
            this.cbCol.Name = "cbCol";
            this.cbCol.Size = new System.Drawing.Size(40, 22);
            this.cbCol.TabIndex = 43;
            this.cbCol.SelectedIndexChanged += new System.EventHandler(this.cbCol_SelectedIndexChanged);
            // 
            // cbRow
            // 
            this.cbRow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbRow.DropDownHeight = 20;
            this.cbRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRow.ForeColor = System.Drawing.Color.Black;
            this.cbRow.FormattingEnabled = true;
            this.cbRow.IntegralHeight = false;
            this.cbRow.ItemHeight = 16;
            this.cbRow.Location = new System.Drawing.Point(133, 110);
            this.cbRow.Name = "cbRow";
            this.cbRow.Size = new System.Drawing.Size(40, 22);
            this.cbRow.TabIndex = 45;
            this.cbRow.SelectedIndexChanged += new System.EventHandler(this.cbRow_SelectedIndexChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(94, 114);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 44;
            this.label54.Text = "行数：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.btOK);
            this.panel2.Controls.Add(this.btClear);
            this.panel2.Controls.Add(this.btCancel);
            this.panel2.Controls.Add(this.btPriv);
            this.panel2.Location = new System.Drawing.Point(4, 635);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(923, 58);
            this.panel2.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label9.Location = new System.Drawing.Point(5, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(197, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "预览效果可能与最终展现效果有不同";
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(263, 25);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 3;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btClear
            // 
            this.btClear.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClear.Location = new System.Drawing.Point(576, 25);
            this.btClear.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClear.TabIndex = 2;
            this.btClear.Text = "完全清空";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(424, 23);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btPriv
            // 
            this.btPriv.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btPriv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPriv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPriv.Location = new System.Drawing.Point(92, 25);
            this.btPriv.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPriv.Name = "btPriv";
            this.btPriv.Size = new System.Drawing.Size(75, 23);
            this.btPriv.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPriv.TabIndex = 0;
            this.btPriv.Text = "上一步";
            this.btPriv.UseVisualStyleBackColor = true;
            this.btPriv.Click += new System.EventHandler(this.btPriv_Click);
            // 
            // MyMobileCrownListAdds2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 713);
            this.CloseButton = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbRow);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.cbCol);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.plStep);
            this.HeaderText = "添加皇冠列表";
            this.Name = "MyCrownListAdds2";
            this.Text = "添加皇冠列表";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyCrownListAdds2_FormClosed);
            this.Load += new System.EventHandler(this.MyCrownListAdds2_Load);
            this.Shown += new System.EventHandler(this.MyCrownListAdds2_Shown);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.lbTip, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label52, 0);
            this.Controls.SetChildIndex(this.label53, 0);
            this.Controls.SetChildIndex(this.cbCol, 0);
            this.Controls.SetChildIndex(this.label54, 0);
            this.Controls.SetChildIndex(this.cbRow, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.plStep.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.plShow.ResumeLayout(false);
            this.plShow.PerformLayout();
            this.panel_warning.ResumeLayout(false);
            this.panel_warning.PerformLayout();
            this.tbpRowsColumns.ResumeLayout(false);
            this.plRow4Col0.ResumeLayout(false);
            this.plRow4Col0.PerformLayout();
            this.plRow3Col0.ResumeLayout(false);
            this.plRow3Col0.PerformLayout();
            this.plRow2Col0.ResumeLayout(false);
            this.plRow2Col0.PerformLayout();
            this.plRow4Col4.ResumeLayout(false);
            this.plRow4Col4.PerformLayout();
            this.plRow4Col3.ResumeLayout(false);
            this.plRow4Col3.PerformLayout();
            this.plRow4Col2.ResumeLayout(false);
            this.plRow4Col2.PerformLayout();
            this.plRow4Col1.ResumeLayout(false);
            this.plRow4Col1.PerformLayout();
            this.plRow3Col4.ResumeLayout(false);
            this.plRow3Col4.PerformLayout();
            this.plRow3Col3.ResumeLayout(false);
            this.plRow3Col3.PerformLayout();
            this.plRow3Col2.ResumeLayout(false);
            this.plRow3Col2.PerformLayout();
            this.plRow3Col1.ResumeLayout(false);
            this.plRow3Col1.PerformLayout();
            this.plRow2Col4.ResumeLayout(false);
            this.plRow2Col4.PerformLayout();
            this.plRow2Col3.ResumeLayout(false);
            this.plRow2Col3.PerformLayout();
            this.plRow2Col2.ResumeLayout(false);
            this.plRow2Col2.PerformLayout();
            this.plRow2Col1.ResumeLayout(false);
            this.plRow2Col1.PerformLayout();
            this.plRow1Col4.ResumeLayout(false);
            this.plRow1Col4.PerformLayout();
            this.plRow1Col3.ResumeLayout(false);
            this.plRow1Col3.PerformLayout();
            this.plRow1Col2.ResumeLayout(false);
            this.plRow1Col2.PerformLayout();
            this.plRowCol4.ResumeLayout(false);
            this.plRowCol4.PerformLayout();
            this.plRow0Col3.ResumeLayout(false);
            this.plRow0Col3.PerformLayout();
            this.plRow0Col2.ResumeLayout(false);
            this.plRow0Col2.PerformLayout();
            this.plRow0Col1.ResumeLayout(false);
            this.plRow0Col1.PerformLayout();
            this.plRow1Col0.ResumeLayout(false);
            this.plRow1Col0.PerformLayout();
            this.plRow1Col1.ResumeLayout(false);
            this.plRow1Col1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel plStep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Label lbTip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tbpRowsColumns;
        private System.Windows.Forms.Panel plRow0Col1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbText1;
        private System.Windows.Forms.Panel plRowCol4;
        private System.Windows.Forms.RadioButton rbTextUrl4;
        private System.Windows.Forms.RadioButton rbText4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel plRow0Col3;
        private System.Windows.Forms.RadioButton rbTextUrl3;
        private System.Windows.Forms.RadioButton rbText3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel plRow0Col2;
        private System.Windows.Forms.RadioButton rbTextUrl2;
        private System.Windows.Forms.RadioButton rbText2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbTextUrl1;
        private System.Windows.Forms.Panel plRow0Col0;
        private System.Windows.Forms.Panel plRow1Col0;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel plRow1Col1;
        private System.Windows.Forms.Panel plRow4Col4;
        private System.Windows.Forms.Label lbUrl44;
        private Melrorix.MyControl.MyTextBox tbUrl44;
        private System.Windows.Forms.Label lbText44;
        private Melrorix.MyControl.MyTextBox tbText44;
        private System.Windows.Forms.Panel plRow4Col3;
        private System.Windows.Forms.Label lbUrl43;
        private Melrorix.MyControl.MyTextBox tbUrl43;
        private System.Windows.Forms.Label lbText43;
        private Melrorix.MyControl.MyTextBox tbText43;
        private System.Windows.Forms.Panel plRow4Col2;
        private System.Windows.Forms.Label lbUrl42;
        private Melrorix.MyControl.MyTextBox tbUrl42;
        private System.Windows.Forms.Label lbText42;
        private Melrorix.MyControl.MyTextBox tbText42;
        private System.Windows.Forms.Panel plRow4Col1;
        private System.Windows.Forms.Label lbUrl41;
        private Melrorix.MyControl.MyTextBox tbUrl41;
        private System.Windows.Forms.Label lbText41;
        private Melrorix.MyControl.MyTextBox tbText41;
        private System.Windows.Forms.Panel plRow3Col4;
        private System.Windows.Forms.Label lbUrl34;
        private Melrorix.MyControl.MyTextBox tbUrl34;
        private System.Windows.Forms.Label lbText34;
        private Melrorix.MyControl.MyTextBox tbText34;
        private System.Windows.Forms.Panel plRow3Col3;
        private System.Windows.Forms.Label lbUrl33;
        private Melrorix.MyControl.MyTextBox tbUrl33;
        private System.Windows.Forms.Label lbText33;
        private Melrorix.MyControl.MyTextBox tbText33;
        private System.Windows.Forms.Panel plRow3Col2;
        private System.Windows.Forms.Label lbUrl32;
        private Melrorix.MyControl.MyTextBox tbUrl32;
        private System.Windows.Forms.Label lbText32;
        private Melrorix.MyControl.MyTextBox tbText32;
        private System.Windows.Forms.Panel plRow3Col1;
        private System.Windows.Forms.Label lbUrl31;
        private Melrorix.MyControl.MyTextBox tbUrl31;
        private System.Windows.Forms.Label lbText31;
        private Melrorix.MyControl.MyTextBox tbText31;
        private System.Windows.Forms.Panel plRow2Col4;
        private System.Windows.Forms.Label lbUrl24;
        private Melrorix.MyControl.MyTextBox tbUrl24;
        private System.Windows.Forms.Label lbText24;
        private Melrorix.MyControl.MyTextBox tbText24;
        private System.Windows.Forms.Panel plRow2Col3;
        private System.Windows.Forms.Label lbUrl23;
        private Melrorix.MyControl.MyTextBox tbUrl23;
        private System.Windows.Forms.Label lbText23;
        private Melrorix.MyControl.MyTextBox tbText23;
        private System.Windows.Forms.Panel plRow2Col2;
        private System.Windows.Forms.Label lbUrl22;
        private Melrorix.MyControl.MyTextBox tbUrl22;
        private System.Windows.Forms.Label lbText22;
        private Melrorix.MyControl.MyTextBox tbText22;
        private System.Windows.Forms.Panel plRow2Col1;
        private System.Windows.Forms.Label lbUrl21;
        private Melrorix.MyControl.MyTextBox tbUrl21;
        private System.Windows.Forms.Label lbText21;
        private Melrorix.MyControl.MyTextBox tbText21;
        private System.Windows.Forms.Panel plRow1Col4;
        private System.Windows.Forms.Label lbUrl14;
        private Melrorix.MyControl.MyTextBox tbUrl14;
        private System.Windows.Forms.Label lbText14;
        private Melrorix.MyControl.MyTextBox tbText14;
        private System.Windows.Forms.Panel plRow1Col3;
        private System.Windows.Forms.Label lbUrl13;
        private Melrorix.MyControl.MyTextBox tbUrl13;
        private System.Windows.Forms.Label lbText13;
        private Melrorix.MyControl.MyTextBox tbText13;
        private System.Windows.Forms.Panel plRow1Col2;
        private System.Windows.Forms.Label lbUrl12;
        private Melrorix.MyControl.MyTextBox tbUrl12;
        private System.Windows.Forms.Label lbText12;
        private Melrorix.MyControl.MyTextBox tbText12;
        private System.Windows.Forms.Label lbUrl11;
        private Melrorix.MyControl.MyTextBox tbUrl11;
        private System.Windows.Forms.Label lbText11;
        private Melrorix.MyControl.MyTextBox tbText11;
        private System.Windows.Forms.Panel plRow4Col0;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Panel plRow3Col0;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel plRow2Col0;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel plShow;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private Melrorix.MyControl.MyComboBox cbCol;
        private Melrorix.MyControl.MyComboBox cbRow;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btClear;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btPriv;
        private System.Windows.Forms.Panel panel_warning;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Label label9;
    }
}
