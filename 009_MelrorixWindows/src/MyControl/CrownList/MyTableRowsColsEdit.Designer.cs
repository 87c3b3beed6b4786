namespace Melrorix.Windows.MyControl.CrownList
{
	public partial class MyTableRowsColsEdit 
	{
		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.tbpRowsColumns = new System.Windows.Forms.TableLayoutPanel();
            this.plRow1Col2 = new System.Windows.Forms.Panel();
            this.lbUrl12 = new System.Windows.Forms.Label();
            this.tbUrl12 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText12 = new System.Windows.Forms.Label();
            this.tbText12 = new Melrorix.MyControl.MyTextBox(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label63 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label60 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.plRow5Col1 = new System.Windows.Forms.Panel();
            this.lbUrl51 = new System.Windows.Forms.Label();
            this.tbUrl51 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText51 = new System.Windows.Forms.Label();
            this.tbText51 = new Melrorix.MyControl.MyTextBox(this.components);
            this.panel22 = new System.Windows.Forms.Panel();
            this.lbUrl62 = new System.Windows.Forms.Label();
            this.tbUrl62 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText62 = new System.Windows.Forms.Label();
            this.tbText62 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow5Col2 = new System.Windows.Forms.Panel();
            this.lbUrl52 = new System.Windows.Forms.Label();
            this.tbUrl52 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText52 = new System.Windows.Forms.Label();
            this.tbText52 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow5Col3 = new System.Windows.Forms.Panel();
            this.lbUrl53 = new System.Windows.Forms.Label();
            this.tbUrl53 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText53 = new System.Windows.Forms.Label();
            this.tbText53 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow5Col4 = new System.Windows.Forms.Panel();
            this.lbUrl54 = new System.Windows.Forms.Label();
            this.tbUrl54 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText54 = new System.Windows.Forms.Label();
            this.tbText54 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow6Col6 = new System.Windows.Forms.Panel();
            this.lbUrl66 = new System.Windows.Forms.Label();
            this.tbUrl66 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText66 = new System.Windows.Forms.Label();
            this.tbText66 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow5Col6 = new System.Windows.Forms.Panel();
            this.lbUrl56 = new System.Windows.Forms.Label();
            this.tbUrl56 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText56 = new System.Windows.Forms.Label();
            this.tbText56 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col6 = new System.Windows.Forms.Panel();
            this.lbUrl46 = new System.Windows.Forms.Label();
            this.tbUrl46 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText46 = new System.Windows.Forms.Label();
            this.tbText46 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col5 = new System.Windows.Forms.Panel();
            this.lbUrl45 = new System.Windows.Forms.Label();
            this.tbUrl45 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText45 = new System.Windows.Forms.Label();
            this.tbText45 = new Melrorix.MyControl.MyTextBox(this.components);
            this.panel10 = new System.Windows.Forms.Panel();
            this.rbTextUrl6 = new System.Windows.Forms.RadioButton();
            this.rbText6 = new System.Windows.Forms.RadioButton();
            this.label27 = new System.Windows.Forms.Label();
            this.panel9 = new System.Windows.Forms.Panel();
            this.rbTextUrl5 = new System.Windows.Forms.RadioButton();
            this.rbText5 = new System.Windows.Forms.RadioButton();
            this.label26 = new System.Windows.Forms.Label();
            this.plRow3Col6 = new System.Windows.Forms.Panel();
            this.lbUrl36 = new System.Windows.Forms.Label();
            this.tbUrl36 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText36 = new System.Windows.Forms.Label();
            this.tbText36 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col6 = new System.Windows.Forms.Panel();
            this.lbUrl26 = new System.Windows.Forms.Label();
            this.tbUrl26 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText26 = new System.Windows.Forms.Label();
            this.tbText26 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow2Col5 = new System.Windows.Forms.Panel();
            this.lbUrl25 = new System.Windows.Forms.Label();
            this.tbUrl25 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText25 = new System.Windows.Forms.Label();
            this.tbText25 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow1Col6 = new System.Windows.Forms.Panel();
            this.lbUrl16 = new System.Windows.Forms.Label();
            this.tbUrl16 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText16 = new System.Windows.Forms.Label();
            this.tbText16 = new Melrorix.MyControl.MyTextBox(this.components);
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
            this.plRow1Col5 = new System.Windows.Forms.Panel();
            this.lbUrl15 = new System.Windows.Forms.Label();
            this.tbUrl15 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText15 = new System.Windows.Forms.Label();
            this.tbText15 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow3Col5 = new System.Windows.Forms.Panel();
            this.lbUrl35 = new System.Windows.Forms.Label();
            this.tbUrl35 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText35 = new System.Windows.Forms.Label();
            this.tbText35 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow5Col5 = new System.Windows.Forms.Panel();
            this.lbUrl55 = new System.Windows.Forms.Label();
            this.tbUrl55 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText55 = new System.Windows.Forms.Label();
            this.tbText55 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow6Col5 = new System.Windows.Forms.Panel();
            this.lbUrl65 = new System.Windows.Forms.Label();
            this.tbUrl65 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText65 = new System.Windows.Forms.Label();
            this.tbText65 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow6Col4 = new System.Windows.Forms.Panel();
            this.lbUrl64 = new System.Windows.Forms.Label();
            this.tbUrl64 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText64 = new System.Windows.Forms.Label();
            this.tbText64 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow6Col3 = new System.Windows.Forms.Panel();
            this.lbUrl63 = new System.Windows.Forms.Label();
            this.tbUrl63 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText63 = new System.Windows.Forms.Label();
            this.tbText63 = new Melrorix.MyControl.MyTextBox(this.components);
            this.plRow4Col0 = new System.Windows.Forms.Panel();
            this.label48 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.plRow6Col1 = new System.Windows.Forms.Panel();
            this.lbUrl61 = new System.Windows.Forms.Label();
            this.tbUrl61 = new Melrorix.MyControl.MyTextBox(this.components);
            this.lbText61 = new System.Windows.Forms.Label();
            this.tbText61 = new Melrorix.MyControl.MyTextBox(this.components);
            this.tbpRowsColumns.SuspendLayout();
            this.plRow1Col2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel24.SuspendLayout();
            this.plRow5Col1.SuspendLayout();
            this.panel22.SuspendLayout();
            this.plRow5Col2.SuspendLayout();
            this.plRow5Col3.SuspendLayout();
            this.plRow5Col4.SuspendLayout();
            this.plRow6Col6.SuspendLayout();
            this.plRow5Col6.SuspendLayout();
            this.plRow4Col6.SuspendLayout();
            this.plRow4Col5.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel9.SuspendLayout();
            this.plRow3Col6.SuspendLayout();
            this.plRow2Col6.SuspendLayout();
            this.plRow2Col5.SuspendLayout();
            this.plRow1Col6.SuspendLayout();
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
            this.plRowCol4.SuspendLayout();
            this.plRow0Col3.SuspendLayout();
            this.plRow0Col2.SuspendLayout();
            this.plRow0Col1.SuspendLayout();
            this.plRow1Col0.SuspendLayout();
            this.plRow1Col1.SuspendLayout();
            this.plRow1Col5.SuspendLayout();
            this.plRow3Col5.SuspendLayout();
            this.plRow5Col5.SuspendLayout();
            this.plRow6Col5.SuspendLayout();
            this.plRow6Col4.SuspendLayout();
            this.plRow6Col3.SuspendLayout();
            this.plRow4Col0.SuspendLayout();
            this.plRow6Col1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbpRowsColumns
            // 
            this.tbpRowsColumns.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tbpRowsColumns.ColumnCount = 7;
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 108F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.Controls.Add(this.plRow1Col2, 2, 1);
            this.tbpRowsColumns.Controls.Add(this.panel1, 0, 4);
            this.tbpRowsColumns.Controls.Add(this.panel24, 0, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col1, 1, 5);
            this.tbpRowsColumns.Controls.Add(this.panel22, 2, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col2, 2, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col3, 3, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col4, 4, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow6Col6, 6, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col6, 6, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col6, 6, 4);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col5, 5, 4);
            this.tbpRowsColumns.Controls.Add(this.panel10, 6, 0);
            this.tbpRowsColumns.Controls.Add(this.panel9, 5, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col6, 6, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col6, 6, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow2Col5, 5, 2);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col6, 6, 1);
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
            this.tbpRowsColumns.Controls.Add(this.plRow0Col0, 0, 0);
            this.tbpRowsColumns.Controls.Add(this.plRowCol4, 4, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col3, 3, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col2, 2, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow0Col1, 1, 0);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col0, 0, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col1, 1, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow1Col5, 5, 1);
            this.tbpRowsColumns.Controls.Add(this.plRow3Col5, 5, 3);
            this.tbpRowsColumns.Controls.Add(this.plRow5Col5, 5, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow6Col5, 5, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow6Col4, 4, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow6Col3, 3, 6);
            this.tbpRowsColumns.Controls.Add(this.plRow4Col0, 0, 5);
            this.tbpRowsColumns.Controls.Add(this.plRow6Col1, 1, 6);
            this.tbpRowsColumns.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbpRowsColumns.Location = new System.Drawing.Point(0, 0);
            this.tbpRowsColumns.Name = "tbpRowsColumns";
            this.tbpRowsColumns.RowCount = 7;
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tbpRowsColumns.Size = new System.Drawing.Size(1404, 573);
            this.tbpRowsColumns.TabIndex = 2;
            // 
            // plRow1Col2
            // 
            this.plRow1Col2.Controls.Add(this.lbUrl12);
            this.plRow1Col2.Controls.Add(this.tbUrl12);
            this.plRow1Col2.Controls.Add(this.lbText12);
            this.plRow1Col2.Controls.Add(this.tbText12);
            this.plRow1Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col2.Location = new System.Drawing.Point(326, 36);
            this.plRow1Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col2.Name = "plRow1Col2";
            this.plRow1Col2.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl12.Enabled = false;
            this.tbUrl12.Format = "";
            this.tbUrl12.FormatOut = null;
            this.tbUrl12.Location = new System.Drawing.Point(2, 40);
            this.tbUrl12.MaxLength = 1024;
            this.tbUrl12.Name = "tbUrl12";
            this.tbUrl12.Size = new System.Drawing.Size(143, 21);
            this.tbUrl12.TabIndex = 4;
            this.tbUrl12.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText12.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label63);
            this.panel1.Controls.Add(this.label64);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 303);
            this.panel1.Margin = new System.Windows.Forms.Padding(1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(106, 86);
            this.panel1.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "访问URL：";
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(63, 20);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(41, 12);
            this.label63.TabIndex = 1;
            this.label63.Text = "文字：";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label64.Location = new System.Drawing.Point(6, 20);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(38, 12);
            this.label64.TabIndex = 0;
            this.label64.Text = "第4行";
            // 
            // panel24
            // 
            this.panel24.Controls.Add(this.label60);
            this.panel24.Controls.Add(this.label61);
            this.panel24.Controls.Add(this.label62);
            this.panel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel24.Location = new System.Drawing.Point(2, 481);
            this.panel24.Margin = new System.Windows.Forms.Padding(1);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(106, 90);
            this.panel24.TabIndex = 42;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(46, 42);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(59, 12);
            this.label60.TabIndex = 2;
            this.label60.Text = "访问URL：";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(63, 20);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(41, 12);
            this.label61.TabIndex = 1;
            this.label61.Text = "文字：";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label62.Location = new System.Drawing.Point(6, 20);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(38, 12);
            this.label62.TabIndex = 0;
            this.label62.Text = "第6行";
            // 
            // plRow5Col1
            // 
            this.plRow5Col1.Controls.Add(this.lbUrl51);
            this.plRow5Col1.Controls.Add(this.tbUrl51);
            this.plRow5Col1.Controls.Add(this.lbText51);
            this.plRow5Col1.Controls.Add(this.tbText51);
            this.plRow5Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col1.Location = new System.Drawing.Point(111, 392);
            this.plRow5Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col1.Name = "plRow5Col1";
            this.plRow5Col1.Size = new System.Drawing.Size(212, 86);
            this.plRow5Col1.TabIndex = 46;
            // 
            // lbUrl51
            // 
            this.lbUrl51.AutoSize = true;
            this.lbUrl51.Location = new System.Drawing.Point(150, 44);
            this.lbUrl51.Name = "lbUrl51";
            this.lbUrl51.Size = new System.Drawing.Size(41, 12);
            this.lbUrl51.TabIndex = 5;
            this.lbUrl51.Text = "0/1017";
            // 
            // tbUrl51
            // 
            this.tbUrl51.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl51.DefaultValue = null;
            this.tbUrl51.Enabled = false;
            this.tbUrl51.Format = "";
            this.tbUrl51.FormatOut = null;
            this.tbUrl51.Location = new System.Drawing.Point(2, 40);
            this.tbUrl51.MaxLength = 1024;
            this.tbUrl51.Name = "tbUrl51";
            this.tbUrl51.Size = new System.Drawing.Size(143, 21);
            this.tbUrl51.TabIndex = 4;
            this.tbUrl51.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText51
            // 
            this.lbText51.AutoSize = true;
            this.lbText51.Location = new System.Drawing.Point(165, 7);
            this.lbText51.Name = "lbText51";
            this.lbText51.Size = new System.Drawing.Size(29, 12);
            this.lbText51.TabIndex = 3;
            this.lbText51.Text = "0/30";
            // 
            // tbText51
            // 
            this.tbText51.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText51.DefaultValue = null;
            this.tbText51.Format = "";
            this.tbText51.FormatOut = null;
            this.tbText51.Location = new System.Drawing.Point(3, 3);
            this.tbText51.MaxLength = 30;
            this.tbText51.Name = "tbText51";
            this.tbText51.Size = new System.Drawing.Size(158, 21);
            this.tbText51.TabIndex = 0;
            this.tbText51.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.lbUrl62);
            this.panel22.Controls.Add(this.tbUrl62);
            this.panel22.Controls.Add(this.lbText62);
            this.panel22.Controls.Add(this.tbText62);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel22.Location = new System.Drawing.Point(326, 481);
            this.panel22.Margin = new System.Windows.Forms.Padding(1);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(212, 90);
            this.panel22.TabIndex = 40;
            // 
            // lbUrl62
            // 
            this.lbUrl62.AutoSize = true;
            this.lbUrl62.Location = new System.Drawing.Point(150, 44);
            this.lbUrl62.Name = "lbUrl62";
            this.lbUrl62.Size = new System.Drawing.Size(41, 12);
            this.lbUrl62.TabIndex = 5;
            this.lbUrl62.Text = "0/1017";
            // 
            // tbUrl62
            // 
            this.tbUrl62.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl62.DefaultValue = null;
            this.tbUrl62.Enabled = false;
            this.tbUrl62.Format = "";
            this.tbUrl62.FormatOut = null;
            this.tbUrl62.Location = new System.Drawing.Point(2, 40);
            this.tbUrl62.MaxLength = 1024;
            this.tbUrl62.Name = "tbUrl62";
            this.tbUrl62.Size = new System.Drawing.Size(143, 21);
            this.tbUrl62.TabIndex = 4;
            this.tbUrl62.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText62
            // 
            this.lbText62.AutoSize = true;
            this.lbText62.Location = new System.Drawing.Point(165, 7);
            this.lbText62.Name = "lbText62";
            this.lbText62.Size = new System.Drawing.Size(29, 12);
            this.lbText62.TabIndex = 3;
            this.lbText62.Text = "0/30";
            // 
            // tbText62
            // 
            this.tbText62.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText62.DefaultValue = null;
            this.tbText62.Format = "";
            this.tbText62.FormatOut = null;
            this.tbText62.Location = new System.Drawing.Point(3, 3);
            this.tbText62.MaxLength = 30;
            this.tbText62.Name = "tbText62";
            this.tbText62.Size = new System.Drawing.Size(158, 21);
            this.tbText62.TabIndex = 0;
            this.tbText62.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow5Col2
            // 
            this.plRow5Col2.Controls.Add(this.lbUrl52);
            this.plRow5Col2.Controls.Add(this.tbUrl52);
            this.plRow5Col2.Controls.Add(this.lbText52);
            this.plRow5Col2.Controls.Add(this.tbText52);
            this.plRow5Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col2.Location = new System.Drawing.Point(326, 392);
            this.plRow5Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col2.Name = "plRow5Col2";
            this.plRow5Col2.Size = new System.Drawing.Size(212, 86);
            this.plRow5Col2.TabIndex = 39;
            // 
            // lbUrl52
            // 
            this.lbUrl52.AutoSize = true;
            this.lbUrl52.Location = new System.Drawing.Point(150, 44);
            this.lbUrl52.Name = "lbUrl52";
            this.lbUrl52.Size = new System.Drawing.Size(41, 12);
            this.lbUrl52.TabIndex = 5;
            this.lbUrl52.Text = "0/1017";
            // 
            // tbUrl52
            // 
            this.tbUrl52.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl52.DefaultValue = null;
            this.tbUrl52.Enabled = false;
            this.tbUrl52.Format = "";
            this.tbUrl52.FormatOut = null;
            this.tbUrl52.Location = new System.Drawing.Point(2, 40);
            this.tbUrl52.MaxLength = 1024;
            this.tbUrl52.Name = "tbUrl52";
            this.tbUrl52.Size = new System.Drawing.Size(143, 21);
            this.tbUrl52.TabIndex = 4;
            this.tbUrl52.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText52
            // 
            this.lbText52.AutoSize = true;
            this.lbText52.Location = new System.Drawing.Point(165, 7);
            this.lbText52.Name = "lbText52";
            this.lbText52.Size = new System.Drawing.Size(29, 12);
            this.lbText52.TabIndex = 3;
            this.lbText52.Text = "0/30";
            // 
            // tbText52
            // 
            this.tbText52.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText52.DefaultValue = null;
            this.tbText52.Format = "";
            this.tbText52.FormatOut = null;
            this.tbText52.Location = new System.Drawing.Point(3, 3);
            this.tbText52.MaxLength = 30;
            this.tbText52.Name = "tbText52";
            this.tbText52.Size = new System.Drawing.Size(158, 21);
            this.tbText52.TabIndex = 0;
            this.tbText52.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow5Col3
            // 
            this.plRow5Col3.Controls.Add(this.lbUrl53);
            this.plRow5Col3.Controls.Add(this.tbUrl53);
            this.plRow5Col3.Controls.Add(this.lbText53);
            this.plRow5Col3.Controls.Add(this.tbText53);
            this.plRow5Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col3.Location = new System.Drawing.Point(541, 392);
            this.plRow5Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col3.Name = "plRow5Col3";
            this.plRow5Col3.Size = new System.Drawing.Size(212, 86);
            this.plRow5Col3.TabIndex = 37;
            // 
            // lbUrl53
            // 
            this.lbUrl53.AutoSize = true;
            this.lbUrl53.Location = new System.Drawing.Point(150, 44);
            this.lbUrl53.Name = "lbUrl53";
            this.lbUrl53.Size = new System.Drawing.Size(41, 12);
            this.lbUrl53.TabIndex = 5;
            this.lbUrl53.Text = "0/1017";
            // 
            // tbUrl53
            // 
            this.tbUrl53.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl53.DefaultValue = null;
            this.tbUrl53.Enabled = false;
            this.tbUrl53.Format = "";
            this.tbUrl53.FormatOut = null;
            this.tbUrl53.Location = new System.Drawing.Point(2, 40);
            this.tbUrl53.MaxLength = 1024;
            this.tbUrl53.Name = "tbUrl53";
            this.tbUrl53.Size = new System.Drawing.Size(143, 21);
            this.tbUrl53.TabIndex = 4;
            this.tbUrl53.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText53
            // 
            this.lbText53.AutoSize = true;
            this.lbText53.Location = new System.Drawing.Point(165, 7);
            this.lbText53.Name = "lbText53";
            this.lbText53.Size = new System.Drawing.Size(29, 12);
            this.lbText53.TabIndex = 3;
            this.lbText53.Text = "0/30";
            // 
            // tbText53
            // 
            this.tbText53.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText53.DefaultValue = null;
            this.tbText53.Format = "";
            this.tbText53.FormatOut = null;
            this.tbText53.Location = new System.Drawing.Point(3, 3);
            this.tbText53.MaxLength = 30;
            this.tbText53.Name = "tbText53";
            this.tbText53.Size = new System.Drawing.Size(158, 21);
            this.tbText53.TabIndex = 0;
            this.tbText53.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow5Col4
            // 
            this.plRow5Col4.Controls.Add(this.lbUrl54);
            this.plRow5Col4.Controls.Add(this.tbUrl54);
            this.plRow5Col4.Controls.Add(this.lbText54);
            this.plRow5Col4.Controls.Add(this.tbText54);
            this.plRow5Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col4.Location = new System.Drawing.Point(756, 392);
            this.plRow5Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col4.Name = "plRow5Col4";
            this.plRow5Col4.Size = new System.Drawing.Size(212, 86);
            this.plRow5Col4.TabIndex = 35;
            // 
            // lbUrl54
            // 
            this.lbUrl54.AutoSize = true;
            this.lbUrl54.Location = new System.Drawing.Point(150, 44);
            this.lbUrl54.Name = "lbUrl54";
            this.lbUrl54.Size = new System.Drawing.Size(41, 12);
            this.lbUrl54.TabIndex = 5;
            this.lbUrl54.Text = "0/1017";
            // 
            // tbUrl54
            // 
            this.tbUrl54.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl54.DefaultValue = null;
            this.tbUrl54.Enabled = false;
            this.tbUrl54.Format = "";
            this.tbUrl54.FormatOut = null;
            this.tbUrl54.Location = new System.Drawing.Point(2, 40);
            this.tbUrl54.MaxLength = 1024;
            this.tbUrl54.Name = "tbUrl54";
            this.tbUrl54.Size = new System.Drawing.Size(143, 21);
            this.tbUrl54.TabIndex = 4;
            this.tbUrl54.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText54
            // 
            this.lbText54.AutoSize = true;
            this.lbText54.Location = new System.Drawing.Point(165, 7);
            this.lbText54.Name = "lbText54";
            this.lbText54.Size = new System.Drawing.Size(29, 12);
            this.lbText54.TabIndex = 3;
            this.lbText54.Text = "0/30";
            // 
            // tbText54
            // 
            this.tbText54.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText54.DefaultValue = null;
            this.tbText54.Format = "";
            this.tbText54.FormatOut = null;
            this.tbText54.Location = new System.Drawing.Point(3, 3);
            this.tbText54.MaxLength = 30;
            this.tbText54.Name = "tbText54";
            this.tbText54.Size = new System.Drawing.Size(158, 21);
            this.tbText54.TabIndex = 0;
            this.tbText54.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow6Col6
            // 
            this.plRow6Col6.Controls.Add(this.lbUrl66);
            this.plRow6Col6.Controls.Add(this.tbUrl66);
            this.plRow6Col6.Controls.Add(this.lbText66);
            this.plRow6Col6.Controls.Add(this.tbText66);
            this.plRow6Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow6Col6.Location = new System.Drawing.Point(1186, 481);
            this.plRow6Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow6Col6.Name = "plRow6Col6";
            this.plRow6Col6.Size = new System.Drawing.Size(216, 90);
            this.plRow6Col6.TabIndex = 32;
            // 
            // lbUrl66
            // 
            this.lbUrl66.AutoSize = true;
            this.lbUrl66.Location = new System.Drawing.Point(150, 44);
            this.lbUrl66.Name = "lbUrl66";
            this.lbUrl66.Size = new System.Drawing.Size(41, 12);
            this.lbUrl66.TabIndex = 5;
            this.lbUrl66.Text = "0/1017";
            // 
            // tbUrl66
            // 
            this.tbUrl66.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl66.DefaultValue = null;
            this.tbUrl66.Enabled = false;
            this.tbUrl66.Format = "";
            this.tbUrl66.FormatOut = null;
            this.tbUrl66.Location = new System.Drawing.Point(2, 40);
            this.tbUrl66.MaxLength = 1024;
            this.tbUrl66.Name = "tbUrl66";
            this.tbUrl66.Size = new System.Drawing.Size(143, 21);
            this.tbUrl66.TabIndex = 4;
            this.tbUrl66.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText66
            // 
            this.lbText66.AutoSize = true;
            this.lbText66.Location = new System.Drawing.Point(165, 7);
            this.lbText66.Name = "lbText66";
            this.lbText66.Size = new System.Drawing.Size(29, 12);
            this.lbText66.TabIndex = 3;
            this.lbText66.Text = "0/30";
            // 
            // tbText66
            // 
            this.tbText66.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText66.DefaultValue = null;
            this.tbText66.Format = "";
            this.tbText66.FormatOut = null;
            this.tbText66.Location = new System.Drawing.Point(3, 3);
            this.tbText66.MaxLength = 30;
            this.tbText66.Name = "tbText66";
            this.tbText66.Size = new System.Drawing.Size(158, 21);
            this.tbText66.TabIndex = 0;
            this.tbText66.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow5Col6
            // 
            this.plRow5Col6.Controls.Add(this.lbUrl56);
            this.plRow5Col6.Controls.Add(this.tbUrl56);
            this.plRow5Col6.Controls.Add(this.lbText56);
            this.plRow5Col6.Controls.Add(this.tbText56);
            this.plRow5Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col6.Location = new System.Drawing.Point(1186, 392);
            this.plRow5Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col6.Name = "plRow5Col6";
            this.plRow5Col6.Size = new System.Drawing.Size(216, 86);
            this.plRow5Col6.TabIndex = 31;
            // 
            // lbUrl56
            // 
            this.lbUrl56.AutoSize = true;
            this.lbUrl56.Location = new System.Drawing.Point(150, 44);
            this.lbUrl56.Name = "lbUrl56";
            this.lbUrl56.Size = new System.Drawing.Size(41, 12);
            this.lbUrl56.TabIndex = 5;
            this.lbUrl56.Text = "0/1017";
            // 
            // tbUrl56
            // 
            this.tbUrl56.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl56.DefaultValue = null;
            this.tbUrl56.Enabled = false;
            this.tbUrl56.Format = "";
            this.tbUrl56.FormatOut = null;
            this.tbUrl56.Location = new System.Drawing.Point(2, 40);
            this.tbUrl56.MaxLength = 1024;
            this.tbUrl56.Name = "tbUrl56";
            this.tbUrl56.Size = new System.Drawing.Size(143, 21);
            this.tbUrl56.TabIndex = 4;
            this.tbUrl56.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText56
            // 
            this.lbText56.AutoSize = true;
            this.lbText56.Location = new System.Drawing.Point(165, 7);
            this.lbText56.Name = "lbText56";
            this.lbText56.Size = new System.Drawing.Size(29, 12);
            this.lbText56.TabIndex = 3;
            this.lbText56.Text = "0/30";
            // 
            // tbText56
            // 
            this.tbText56.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText56.DefaultValue = null;
            this.tbText56.Format = "";
            this.tbText56.FormatOut = null;
            this.tbText56.Location = new System.Drawing.Point(3, 3);
            this.tbText56.MaxLength = 30;
            this.tbText56.Name = "tbText56";
            this.tbText56.Size = new System.Drawing.Size(158, 21);
            this.tbText56.TabIndex = 0;
            this.tbText56.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col6
            // 
            this.plRow4Col6.Controls.Add(this.lbUrl46);
            this.plRow4Col6.Controls.Add(this.tbUrl46);
            this.plRow4Col6.Controls.Add(this.lbText46);
            this.plRow4Col6.Controls.Add(this.tbText46);
            this.plRow4Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col6.Location = new System.Drawing.Point(1186, 303);
            this.plRow4Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col6.Name = "plRow4Col6";
            this.plRow4Col6.Size = new System.Drawing.Size(216, 86);
            this.plRow4Col6.TabIndex = 30;
            // 
            // lbUrl46
            // 
            this.lbUrl46.AutoSize = true;
            this.lbUrl46.Location = new System.Drawing.Point(150, 44);
            this.lbUrl46.Name = "lbUrl46";
            this.lbUrl46.Size = new System.Drawing.Size(41, 12);
            this.lbUrl46.TabIndex = 5;
            this.lbUrl46.Text = "0/1017";
            // 
            // tbUrl46
            // 
            this.tbUrl46.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl46.DefaultValue = null;
            this.tbUrl46.Enabled = false;
            this.tbUrl46.Format = "";
            this.tbUrl46.FormatOut = null;
            this.tbUrl46.Location = new System.Drawing.Point(2, 40);
            this.tbUrl46.MaxLength = 1024;
            this.tbUrl46.Name = "tbUrl46";
            this.tbUrl46.Size = new System.Drawing.Size(143, 21);
            this.tbUrl46.TabIndex = 4;
            this.tbUrl46.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText46
            // 
            this.lbText46.AutoSize = true;
            this.lbText46.Location = new System.Drawing.Point(165, 7);
            this.lbText46.Name = "lbText46";
            this.lbText46.Size = new System.Drawing.Size(29, 12);
            this.lbText46.TabIndex = 3;
            this.lbText46.Text = "0/30";
            // 
            // tbText46
            // 
            this.tbText46.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText46.DefaultValue = null;
            this.tbText46.Format = "";
            this.tbText46.FormatOut = null;
            this.tbText46.Location = new System.Drawing.Point(3, 3);
            this.tbText46.MaxLength = 30;
            this.tbText46.Name = "tbText46";
            this.tbText46.Size = new System.Drawing.Size(158, 21);
            this.tbText46.TabIndex = 0;
            this.tbText46.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col5
            // 
            this.plRow4Col5.Controls.Add(this.lbUrl45);
            this.plRow4Col5.Controls.Add(this.tbUrl45);
            this.plRow4Col5.Controls.Add(this.lbText45);
            this.plRow4Col5.Controls.Add(this.tbText45);
            this.plRow4Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col5.Location = new System.Drawing.Point(971, 303);
            this.plRow4Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col5.Name = "plRow4Col5";
            this.plRow4Col5.Size = new System.Drawing.Size(212, 86);
            this.plRow4Col5.TabIndex = 29;
            // 
            // lbUrl45
            // 
            this.lbUrl45.AutoSize = true;
            this.lbUrl45.Location = new System.Drawing.Point(150, 44);
            this.lbUrl45.Name = "lbUrl45";
            this.lbUrl45.Size = new System.Drawing.Size(41, 12);
            this.lbUrl45.TabIndex = 5;
            this.lbUrl45.Text = "0/1017";
            // 
            // tbUrl45
            // 
            this.tbUrl45.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl45.DefaultValue = null;
            this.tbUrl45.Enabled = false;
            this.tbUrl45.Format = "";
            this.tbUrl45.FormatOut = null;
            this.tbUrl45.Location = new System.Drawing.Point(2, 40);
            this.tbUrl45.MaxLength = 1024;
            this.tbUrl45.Name = "tbUrl45";
            this.tbUrl45.Size = new System.Drawing.Size(143, 21);
            this.tbUrl45.TabIndex = 4;
            this.tbUrl45.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText45
            // 
            this.lbText45.AutoSize = true;
            this.lbText45.Location = new System.Drawing.Point(165, 7);
            this.lbText45.Name = "lbText45";
            this.lbText45.Size = new System.Drawing.Size(29, 12);
            this.lbText45.TabIndex = 3;
            this.lbText45.Text = "0/30";
            // 
            // tbText45
            // 
            this.tbText45.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText45.DefaultValue = null;
            this.tbText45.Format = "";
            this.tbText45.FormatOut = null;
            this.tbText45.Location = new System.Drawing.Point(3, 3);
            this.tbText45.MaxLength = 30;
            this.tbText45.Name = "tbText45";
            this.tbText45.Size = new System.Drawing.Size(158, 21);
            this.tbText45.TabIndex = 0;
            this.tbText45.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // panel10
            // 
            this.panel10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.panel10.Controls.Add(this.rbTextUrl6);
            this.panel10.Controls.Add(this.rbText6);
            this.panel10.Controls.Add(this.label27);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel10.Location = new System.Drawing.Point(1186, 2);
            this.panel10.Margin = new System.Windows.Forms.Padding(1);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(216, 31);
            this.panel10.TabIndex = 7;
            // 
            // rbTextUrl6
            // 
            this.rbTextUrl6.AutoSize = true;
            this.rbTextUrl6.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl6.Name = "rbTextUrl6";
            this.rbTextUrl6.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl6.TabIndex = 2;
            this.rbTextUrl6.Text = "文字带URL";
            this.rbTextUrl6.UseVisualStyleBackColor = true;
            this.rbTextUrl6.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText6
            // 
            this.rbText6.AutoSize = true;
            this.rbText6.Checked = true;
            this.rbText6.Location = new System.Drawing.Point(46, 10);
            this.rbText6.Name = "rbText6";
            this.rbText6.Size = new System.Drawing.Size(59, 16);
            this.rbText6.TabIndex = 1;
            this.rbText6.TabStop = true;
            this.rbText6.Text = "仅文字";
            this.rbText6.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label27.Location = new System.Drawing.Point(4, 12);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(38, 12);
            this.label27.TabIndex = 0;
            this.label27.Text = "第6列";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(238)))), ((int)(((byte)(248)))));
            this.panel9.Controls.Add(this.rbTextUrl5);
            this.panel9.Controls.Add(this.rbText5);
            this.panel9.Controls.Add(this.label26);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(971, 2);
            this.panel9.Margin = new System.Windows.Forms.Padding(1);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(212, 31);
            this.panel9.TabIndex = 6;
            // 
            // rbTextUrl5
            // 
            this.rbTextUrl5.AutoSize = true;
            this.rbTextUrl5.Location = new System.Drawing.Point(101, 10);
            this.rbTextUrl5.Name = "rbTextUrl5";
            this.rbTextUrl5.Size = new System.Drawing.Size(77, 16);
            this.rbTextUrl5.TabIndex = 2;
            this.rbTextUrl5.Text = "文字带URL";
            this.rbTextUrl5.UseVisualStyleBackColor = true;
            this.rbTextUrl5.CheckedChanged += new System.EventHandler(this.rbTextUrl_CheckedChanged);
            // 
            // rbText5
            // 
            this.rbText5.AutoSize = true;
            this.rbText5.Checked = true;
            this.rbText5.Location = new System.Drawing.Point(46, 10);
            this.rbText5.Name = "rbText5";
            this.rbText5.Size = new System.Drawing.Size(59, 16);
            this.rbText5.TabIndex = 1;
            this.rbText5.TabStop = true;
            this.rbText5.Text = "仅文字";
            this.rbText5.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label26.Location = new System.Drawing.Point(4, 12);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(38, 12);
            this.label26.TabIndex = 0;
            this.label26.Text = "第5列";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plRow3Col6
            // 
            this.plRow3Col6.Controls.Add(this.lbUrl36);
            this.plRow3Col6.Controls.Add(this.tbUrl36);
            this.plRow3Col6.Controls.Add(this.lbText36);
            this.plRow3Col6.Controls.Add(this.tbText36);
            this.plRow3Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col6.Location = new System.Drawing.Point(1186, 214);
            this.plRow3Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col6.Name = "plRow3Col6";
            this.plRow3Col6.Size = new System.Drawing.Size(216, 86);
            this.plRow3Col6.TabIndex = 29;
            // 
            // lbUrl36
            // 
            this.lbUrl36.AutoSize = true;
            this.lbUrl36.Location = new System.Drawing.Point(150, 44);
            this.lbUrl36.Name = "lbUrl36";
            this.lbUrl36.Size = new System.Drawing.Size(41, 12);
            this.lbUrl36.TabIndex = 5;
            this.lbUrl36.Text = "0/1017";
            // 
            // tbUrl36
            // 
            this.tbUrl36.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl36.DefaultValue = null;
            this.tbUrl36.Enabled = false;
            this.tbUrl36.Format = "";
            this.tbUrl36.FormatOut = null;
            this.tbUrl36.Location = new System.Drawing.Point(2, 40);
            this.tbUrl36.MaxLength = 1024;
            this.tbUrl36.Name = "tbUrl36";
            this.tbUrl36.Size = new System.Drawing.Size(143, 21);
            this.tbUrl36.TabIndex = 4;
            this.tbUrl36.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText36
            // 
            this.lbText36.AutoSize = true;
            this.lbText36.Location = new System.Drawing.Point(165, 7);
            this.lbText36.Name = "lbText36";
            this.lbText36.Size = new System.Drawing.Size(29, 12);
            this.lbText36.TabIndex = 3;
            this.lbText36.Text = "0/30";
            // 
            // tbText36
            // 
            this.tbText36.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText36.DefaultValue = null;
            this.tbText36.Format = "";
            this.tbText36.FormatOut = null;
            this.tbText36.Location = new System.Drawing.Point(3, 3);
            this.tbText36.MaxLength = 30;
            this.tbText36.Name = "tbText36";
            this.tbText36.Size = new System.Drawing.Size(158, 21);
            this.tbText36.TabIndex = 0;
            this.tbText36.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col6
            // 
            this.plRow2Col6.Controls.Add(this.lbUrl26);
            this.plRow2Col6.Controls.Add(this.tbUrl26);
            this.plRow2Col6.Controls.Add(this.lbText26);
            this.plRow2Col6.Controls.Add(this.tbText26);
            this.plRow2Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col6.Location = new System.Drawing.Point(1186, 125);
            this.plRow2Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col6.Name = "plRow2Col6";
            this.plRow2Col6.Size = new System.Drawing.Size(216, 86);
            this.plRow2Col6.TabIndex = 29;
            // 
            // lbUrl26
            // 
            this.lbUrl26.AutoSize = true;
            this.lbUrl26.Location = new System.Drawing.Point(150, 44);
            this.lbUrl26.Name = "lbUrl26";
            this.lbUrl26.Size = new System.Drawing.Size(41, 12);
            this.lbUrl26.TabIndex = 5;
            this.lbUrl26.Text = "0/1017";
            // 
            // tbUrl26
            // 
            this.tbUrl26.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl26.DefaultValue = null;
            this.tbUrl26.Enabled = false;
            this.tbUrl26.Format = "";
            this.tbUrl26.FormatOut = null;
            this.tbUrl26.Location = new System.Drawing.Point(2, 40);
            this.tbUrl26.MaxLength = 1024;
            this.tbUrl26.Name = "tbUrl26";
            this.tbUrl26.Size = new System.Drawing.Size(143, 21);
            this.tbUrl26.TabIndex = 4;
            this.tbUrl26.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText26
            // 
            this.lbText26.AutoSize = true;
            this.lbText26.Location = new System.Drawing.Point(165, 7);
            this.lbText26.Name = "lbText26";
            this.lbText26.Size = new System.Drawing.Size(29, 12);
            this.lbText26.TabIndex = 3;
            this.lbText26.Text = "0/30";
            // 
            // tbText26
            // 
            this.tbText26.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText26.DefaultValue = null;
            this.tbText26.Format = "";
            this.tbText26.FormatOut = null;
            this.tbText26.Location = new System.Drawing.Point(3, 3);
            this.tbText26.MaxLength = 30;
            this.tbText26.Name = "tbText26";
            this.tbText26.Size = new System.Drawing.Size(158, 21);
            this.tbText26.TabIndex = 0;
            this.tbText26.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col5
            // 
            this.plRow2Col5.Controls.Add(this.lbUrl25);
            this.plRow2Col5.Controls.Add(this.tbUrl25);
            this.plRow2Col5.Controls.Add(this.lbText25);
            this.plRow2Col5.Controls.Add(this.tbText25);
            this.plRow2Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col5.Location = new System.Drawing.Point(971, 125);
            this.plRow2Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col5.Name = "plRow2Col5";
            this.plRow2Col5.Size = new System.Drawing.Size(212, 86);
            this.plRow2Col5.TabIndex = 28;
            // 
            // lbUrl25
            // 
            this.lbUrl25.AutoSize = true;
            this.lbUrl25.Location = new System.Drawing.Point(150, 44);
            this.lbUrl25.Name = "lbUrl25";
            this.lbUrl25.Size = new System.Drawing.Size(41, 12);
            this.lbUrl25.TabIndex = 5;
            this.lbUrl25.Text = "0/1017";
            // 
            // tbUrl25
            // 
            this.tbUrl25.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl25.DefaultValue = null;
            this.tbUrl25.Enabled = false;
            this.tbUrl25.Format = "";
            this.tbUrl25.FormatOut = null;
            this.tbUrl25.Location = new System.Drawing.Point(2, 40);
            this.tbUrl25.MaxLength = 1024;
            this.tbUrl25.Name = "tbUrl25";
            this.tbUrl25.Size = new System.Drawing.Size(143, 21);
            this.tbUrl25.TabIndex = 4;
            this.tbUrl25.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText25
            // 
            this.lbText25.AutoSize = true;
            this.lbText25.Location = new System.Drawing.Point(165, 7);
            this.lbText25.Name = "lbText25";
            this.lbText25.Size = new System.Drawing.Size(29, 12);
            this.lbText25.TabIndex = 3;
            this.lbText25.Text = "0/30";
            // 
            // tbText25
            // 
            this.tbText25.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText25.DefaultValue = null;
            this.tbText25.Format = "";
            this.tbText25.FormatOut = null;
            this.tbText25.Location = new System.Drawing.Point(3, 3);
            this.tbText25.MaxLength = 30;
            this.tbText25.Name = "tbText25";
            this.tbText25.Size = new System.Drawing.Size(158, 21);
            this.tbText25.TabIndex = 0;
            this.tbText25.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow1Col6
            // 
            this.plRow1Col6.Controls.Add(this.lbUrl16);
            this.plRow1Col6.Controls.Add(this.tbUrl16);
            this.plRow1Col6.Controls.Add(this.lbText16);
            this.plRow1Col6.Controls.Add(this.tbText16);
            this.plRow1Col6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col6.Location = new System.Drawing.Point(1186, 36);
            this.plRow1Col6.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col6.Name = "plRow1Col6";
            this.plRow1Col6.Size = new System.Drawing.Size(216, 86);
            this.plRow1Col6.TabIndex = 28;
            // 
            // lbUrl16
            // 
            this.lbUrl16.AutoSize = true;
            this.lbUrl16.Location = new System.Drawing.Point(150, 44);
            this.lbUrl16.Name = "lbUrl16";
            this.lbUrl16.Size = new System.Drawing.Size(41, 12);
            this.lbUrl16.TabIndex = 5;
            this.lbUrl16.Text = "0/1017";
            // 
            // tbUrl16
            // 
            this.tbUrl16.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl16.DefaultValue = null;
            this.tbUrl16.Enabled = false;
            this.tbUrl16.Format = "";
            this.tbUrl16.FormatOut = null;
            this.tbUrl16.Location = new System.Drawing.Point(2, 40);
            this.tbUrl16.MaxLength = 1024;
            this.tbUrl16.Name = "tbUrl16";
            this.tbUrl16.Size = new System.Drawing.Size(143, 21);
            this.tbUrl16.TabIndex = 4;
            this.tbUrl16.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText16
            // 
            this.lbText16.AutoSize = true;
            this.lbText16.Location = new System.Drawing.Point(165, 7);
            this.lbText16.Name = "lbText16";
            this.lbText16.Size = new System.Drawing.Size(29, 12);
            this.lbText16.TabIndex = 3;
            this.lbText16.Text = "0/30";
            // 
            // tbText16
            // 
            this.tbText16.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText16.DefaultValue = null;
            this.tbText16.Format = "";
            this.tbText16.FormatOut = null;
            this.tbText16.Location = new System.Drawing.Point(3, 3);
            this.tbText16.MaxLength = 30;
            this.tbText16.Name = "tbText16";
            this.tbText16.Size = new System.Drawing.Size(158, 21);
            this.tbText16.TabIndex = 0;
            this.tbText16.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col0
            // 
            this.plRow3Col0.Controls.Add(this.label37);
            this.plRow3Col0.Controls.Add(this.label38);
            this.plRow3Col0.Controls.Add(this.label39);
            this.plRow3Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col0.Location = new System.Drawing.Point(2, 214);
            this.plRow3Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col0.Name = "plRow3Col0";
            this.plRow3Col0.Size = new System.Drawing.Size(106, 86);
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
            this.plRow2Col0.Location = new System.Drawing.Point(2, 125);
            this.plRow2Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col0.Name = "plRow2Col0";
            this.plRow2Col0.Size = new System.Drawing.Size(106, 86);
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
            this.plRow4Col4.Location = new System.Drawing.Point(756, 303);
            this.plRow4Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col4.Name = "plRow4Col4";
            this.plRow4Col4.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl44.Enabled = false;
            this.tbUrl44.Format = "";
            this.tbUrl44.FormatOut = null;
            this.tbUrl44.Location = new System.Drawing.Point(2, 40);
            this.tbUrl44.MaxLength = 1024;
            this.tbUrl44.Name = "tbUrl44";
            this.tbUrl44.Size = new System.Drawing.Size(143, 21);
            this.tbUrl44.TabIndex = 4;
            this.tbUrl44.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText44.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col3
            // 
            this.plRow4Col3.Controls.Add(this.lbUrl43);
            this.plRow4Col3.Controls.Add(this.tbUrl43);
            this.plRow4Col3.Controls.Add(this.lbText43);
            this.plRow4Col3.Controls.Add(this.tbText43);
            this.plRow4Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col3.Location = new System.Drawing.Point(541, 303);
            this.plRow4Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col3.Name = "plRow4Col3";
            this.plRow4Col3.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl43.Enabled = false;
            this.tbUrl43.Format = "";
            this.tbUrl43.FormatOut = null;
            this.tbUrl43.Location = new System.Drawing.Point(2, 40);
            this.tbUrl43.MaxLength = 1024;
            this.tbUrl43.Name = "tbUrl43";
            this.tbUrl43.Size = new System.Drawing.Size(143, 21);
            this.tbUrl43.TabIndex = 4;
            this.tbUrl43.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText43.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col2
            // 
            this.plRow4Col2.Controls.Add(this.lbUrl42);
            this.plRow4Col2.Controls.Add(this.tbUrl42);
            this.plRow4Col2.Controls.Add(this.lbText42);
            this.plRow4Col2.Controls.Add(this.tbText42);
            this.plRow4Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col2.Location = new System.Drawing.Point(326, 303);
            this.plRow4Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col2.Name = "plRow4Col2";
            this.plRow4Col2.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl42.Enabled = false;
            this.tbUrl42.Format = "";
            this.tbUrl42.FormatOut = null;
            this.tbUrl42.Location = new System.Drawing.Point(2, 40);
            this.tbUrl42.MaxLength = 1024;
            this.tbUrl42.Name = "tbUrl42";
            this.tbUrl42.Size = new System.Drawing.Size(143, 21);
            this.tbUrl42.TabIndex = 4;
            this.tbUrl42.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText42.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col1
            // 
            this.plRow4Col1.Controls.Add(this.lbUrl41);
            this.plRow4Col1.Controls.Add(this.tbUrl41);
            this.plRow4Col1.Controls.Add(this.lbText41);
            this.plRow4Col1.Controls.Add(this.tbText41);
            this.plRow4Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col1.Location = new System.Drawing.Point(111, 303);
            this.plRow4Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col1.Name = "plRow4Col1";
            this.plRow4Col1.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl41.Enabled = false;
            this.tbUrl41.Format = "";
            this.tbUrl41.FormatOut = null;
            this.tbUrl41.Location = new System.Drawing.Point(2, 40);
            this.tbUrl41.MaxLength = 1024;
            this.tbUrl41.Name = "tbUrl41";
            this.tbUrl41.Size = new System.Drawing.Size(143, 21);
            this.tbUrl41.TabIndex = 4;
            this.tbUrl41.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText41.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col4
            // 
            this.plRow3Col4.Controls.Add(this.lbUrl34);
            this.plRow3Col4.Controls.Add(this.tbUrl34);
            this.plRow3Col4.Controls.Add(this.lbText34);
            this.plRow3Col4.Controls.Add(this.tbText34);
            this.plRow3Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col4.Location = new System.Drawing.Point(756, 214);
            this.plRow3Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col4.Name = "plRow3Col4";
            this.plRow3Col4.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl34.Enabled = false;
            this.tbUrl34.Format = "";
            this.tbUrl34.FormatOut = null;
            this.tbUrl34.Location = new System.Drawing.Point(2, 40);
            this.tbUrl34.MaxLength = 1024;
            this.tbUrl34.Name = "tbUrl34";
            this.tbUrl34.Size = new System.Drawing.Size(143, 21);
            this.tbUrl34.TabIndex = 4;
            this.tbUrl34.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText34.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col3
            // 
            this.plRow3Col3.Controls.Add(this.lbUrl33);
            this.plRow3Col3.Controls.Add(this.tbUrl33);
            this.plRow3Col3.Controls.Add(this.lbText33);
            this.plRow3Col3.Controls.Add(this.tbText33);
            this.plRow3Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col3.Location = new System.Drawing.Point(541, 214);
            this.plRow3Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col3.Name = "plRow3Col3";
            this.plRow3Col3.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl33.Enabled = false;
            this.tbUrl33.Format = "";
            this.tbUrl33.FormatOut = null;
            this.tbUrl33.Location = new System.Drawing.Point(2, 40);
            this.tbUrl33.MaxLength = 1024;
            this.tbUrl33.Name = "tbUrl33";
            this.tbUrl33.Size = new System.Drawing.Size(143, 21);
            this.tbUrl33.TabIndex = 4;
            this.tbUrl33.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText33.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col2
            // 
            this.plRow3Col2.Controls.Add(this.lbUrl32);
            this.plRow3Col2.Controls.Add(this.tbUrl32);
            this.plRow3Col2.Controls.Add(this.lbText32);
            this.plRow3Col2.Controls.Add(this.tbText32);
            this.plRow3Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col2.Location = new System.Drawing.Point(326, 214);
            this.plRow3Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col2.Name = "plRow3Col2";
            this.plRow3Col2.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl32.Enabled = false;
            this.tbUrl32.Format = "";
            this.tbUrl32.FormatOut = null;
            this.tbUrl32.Location = new System.Drawing.Point(2, 40);
            this.tbUrl32.MaxLength = 1024;
            this.tbUrl32.Name = "tbUrl32";
            this.tbUrl32.Size = new System.Drawing.Size(143, 21);
            this.tbUrl32.TabIndex = 4;
            this.tbUrl32.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText32.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col1
            // 
            this.plRow3Col1.Controls.Add(this.lbUrl31);
            this.plRow3Col1.Controls.Add(this.tbUrl31);
            this.plRow3Col1.Controls.Add(this.lbText31);
            this.plRow3Col1.Controls.Add(this.tbText31);
            this.plRow3Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col1.Location = new System.Drawing.Point(111, 214);
            this.plRow3Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col1.Name = "plRow3Col1";
            this.plRow3Col1.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl31.Enabled = false;
            this.tbUrl31.Format = "";
            this.tbUrl31.FormatOut = null;
            this.tbUrl31.Location = new System.Drawing.Point(2, 40);
            this.tbUrl31.MaxLength = 1024;
            this.tbUrl31.Name = "tbUrl31";
            this.tbUrl31.Size = new System.Drawing.Size(143, 21);
            this.tbUrl31.TabIndex = 4;
            this.tbUrl31.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText31.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col4
            // 
            this.plRow2Col4.Controls.Add(this.lbUrl24);
            this.plRow2Col4.Controls.Add(this.tbUrl24);
            this.plRow2Col4.Controls.Add(this.lbText24);
            this.plRow2Col4.Controls.Add(this.tbText24);
            this.plRow2Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col4.Location = new System.Drawing.Point(756, 125);
            this.plRow2Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col4.Name = "plRow2Col4";
            this.plRow2Col4.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl24.Enabled = false;
            this.tbUrl24.Format = "";
            this.tbUrl24.FormatOut = null;
            this.tbUrl24.Location = new System.Drawing.Point(2, 40);
            this.tbUrl24.MaxLength = 1024;
            this.tbUrl24.Name = "tbUrl24";
            this.tbUrl24.Size = new System.Drawing.Size(143, 21);
            this.tbUrl24.TabIndex = 4;
            this.tbUrl24.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText24.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col3
            // 
            this.plRow2Col3.Controls.Add(this.lbUrl23);
            this.plRow2Col3.Controls.Add(this.tbUrl23);
            this.plRow2Col3.Controls.Add(this.lbText23);
            this.plRow2Col3.Controls.Add(this.tbText23);
            this.plRow2Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col3.Location = new System.Drawing.Point(541, 125);
            this.plRow2Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col3.Name = "plRow2Col3";
            this.plRow2Col3.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl23.Enabled = false;
            this.tbUrl23.Format = "";
            this.tbUrl23.FormatOut = null;
            this.tbUrl23.Location = new System.Drawing.Point(2, 40);
            this.tbUrl23.MaxLength = 1024;
            this.tbUrl23.Name = "tbUrl23";
            this.tbUrl23.Size = new System.Drawing.Size(143, 21);
            this.tbUrl23.TabIndex = 4;
            this.tbUrl23.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText23.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col2
            // 
            this.plRow2Col2.Controls.Add(this.lbUrl22);
            this.plRow2Col2.Controls.Add(this.tbUrl22);
            this.plRow2Col2.Controls.Add(this.lbText22);
            this.plRow2Col2.Controls.Add(this.tbText22);
            this.plRow2Col2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col2.Location = new System.Drawing.Point(326, 125);
            this.plRow2Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col2.Name = "plRow2Col2";
            this.plRow2Col2.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl22.Enabled = false;
            this.tbUrl22.Format = "";
            this.tbUrl22.FormatOut = null;
            this.tbUrl22.Location = new System.Drawing.Point(2, 40);
            this.tbUrl22.MaxLength = 1024;
            this.tbUrl22.Name = "tbUrl22";
            this.tbUrl22.Size = new System.Drawing.Size(143, 21);
            this.tbUrl22.TabIndex = 4;
            this.tbUrl22.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText22.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow2Col1
            // 
            this.plRow2Col1.Controls.Add(this.lbUrl21);
            this.plRow2Col1.Controls.Add(this.tbUrl21);
            this.plRow2Col1.Controls.Add(this.lbText21);
            this.plRow2Col1.Controls.Add(this.tbText21);
            this.plRow2Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow2Col1.Location = new System.Drawing.Point(111, 125);
            this.plRow2Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow2Col1.Name = "plRow2Col1";
            this.plRow2Col1.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl21.Enabled = false;
            this.tbUrl21.Format = "";
            this.tbUrl21.FormatOut = null;
            this.tbUrl21.Location = new System.Drawing.Point(2, 40);
            this.tbUrl21.MaxLength = 1024;
            this.tbUrl21.Name = "tbUrl21";
            this.tbUrl21.Size = new System.Drawing.Size(143, 21);
            this.tbUrl21.TabIndex = 4;
            this.tbUrl21.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText21.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow1Col4
            // 
            this.plRow1Col4.Controls.Add(this.lbUrl14);
            this.plRow1Col4.Controls.Add(this.tbUrl14);
            this.plRow1Col4.Controls.Add(this.lbText14);
            this.plRow1Col4.Controls.Add(this.tbText14);
            this.plRow1Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col4.Location = new System.Drawing.Point(756, 36);
            this.plRow1Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col4.Name = "plRow1Col4";
            this.plRow1Col4.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl14.Enabled = false;
            this.tbUrl14.Format = "";
            this.tbUrl14.FormatOut = null;
            this.tbUrl14.Location = new System.Drawing.Point(2, 40);
            this.tbUrl14.MaxLength = 1024;
            this.tbUrl14.Name = "tbUrl14";
            this.tbUrl14.Size = new System.Drawing.Size(143, 21);
            this.tbUrl14.TabIndex = 4;
            this.tbUrl14.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText14.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow1Col3
            // 
            this.plRow1Col3.Controls.Add(this.lbUrl13);
            this.plRow1Col3.Controls.Add(this.tbUrl13);
            this.plRow1Col3.Controls.Add(this.lbText13);
            this.plRow1Col3.Controls.Add(this.tbText13);
            this.plRow1Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col3.Location = new System.Drawing.Point(541, 36);
            this.plRow1Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col3.Name = "plRow1Col3";
            this.plRow1Col3.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl13.Enabled = false;
            this.tbUrl13.Format = "";
            this.tbUrl13.FormatOut = null;
            this.tbUrl13.Location = new System.Drawing.Point(2, 40);
            this.tbUrl13.MaxLength = 1024;
            this.tbUrl13.Name = "tbUrl13";
            this.tbUrl13.Size = new System.Drawing.Size(143, 21);
            this.tbUrl13.TabIndex = 4;
            this.tbUrl13.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText13.TextChanged += new System.EventHandler(this.tbText_TextChanged);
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
            this.plRowCol4.Location = new System.Drawing.Point(756, 2);
            this.plRowCol4.Margin = new System.Windows.Forms.Padding(1);
            this.plRowCol4.Name = "plRowCol4";
            this.plRowCol4.Size = new System.Drawing.Size(212, 31);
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
            this.plRow0Col3.Location = new System.Drawing.Point(541, 2);
            this.plRow0Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col3.Name = "plRow0Col3";
            this.plRow0Col3.Size = new System.Drawing.Size(212, 31);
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
            this.plRow0Col2.Location = new System.Drawing.Point(326, 2);
            this.plRow0Col2.Margin = new System.Windows.Forms.Padding(1);
            this.plRow0Col2.Name = "plRow0Col2";
            this.plRow0Col2.Size = new System.Drawing.Size(212, 31);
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
            this.plRow0Col1.Size = new System.Drawing.Size(212, 31);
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
            this.plRow1Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col0.Location = new System.Drawing.Point(2, 36);
            this.plRow1Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col0.Name = "plRow1Col0";
            this.plRow1Col0.Size = new System.Drawing.Size(106, 86);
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
            this.plRow1Col1.Size = new System.Drawing.Size(212, 86);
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
            this.tbUrl11.Enabled = false;
            this.tbUrl11.Format = "";
            this.tbUrl11.FormatOut = null;
            this.tbUrl11.Location = new System.Drawing.Point(2, 40);
            this.tbUrl11.MaxLength = 1024;
            this.tbUrl11.Name = "tbUrl11";
            this.tbUrl11.Size = new System.Drawing.Size(143, 21);
            this.tbUrl11.TabIndex = 4;
            this.tbUrl11.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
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
            this.tbText11.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow1Col5
            // 
            this.plRow1Col5.Controls.Add(this.lbUrl15);
            this.plRow1Col5.Controls.Add(this.tbUrl15);
            this.plRow1Col5.Controls.Add(this.lbText15);
            this.plRow1Col5.Controls.Add(this.tbText15);
            this.plRow1Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow1Col5.Location = new System.Drawing.Point(971, 36);
            this.plRow1Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow1Col5.Name = "plRow1Col5";
            this.plRow1Col5.Size = new System.Drawing.Size(212, 86);
            this.plRow1Col5.TabIndex = 27;
            // 
            // lbUrl15
            // 
            this.lbUrl15.AutoSize = true;
            this.lbUrl15.Location = new System.Drawing.Point(150, 44);
            this.lbUrl15.Name = "lbUrl15";
            this.lbUrl15.Size = new System.Drawing.Size(41, 12);
            this.lbUrl15.TabIndex = 5;
            this.lbUrl15.Text = "0/1017";
            // 
            // tbUrl15
            // 
            this.tbUrl15.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl15.DefaultValue = null;
            this.tbUrl15.Enabled = false;
            this.tbUrl15.Format = "";
            this.tbUrl15.FormatOut = null;
            this.tbUrl15.Location = new System.Drawing.Point(2, 40);
            this.tbUrl15.MaxLength = 1024;
            this.tbUrl15.Name = "tbUrl15";
            this.tbUrl15.Size = new System.Drawing.Size(143, 21);
            this.tbUrl15.TabIndex = 4;
            this.tbUrl15.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText15
            // 
            this.lbText15.AutoSize = true;
            this.lbText15.Location = new System.Drawing.Point(165, 7);
            this.lbText15.Name = "lbText15";
            this.lbText15.Size = new System.Drawing.Size(29, 12);
            this.lbText15.TabIndex = 3;
            this.lbText15.Text = "0/30";
            // 
            // tbText15
            // 
            this.tbText15.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText15.DefaultValue = null;
            this.tbText15.Format = "";
            this.tbText15.FormatOut = null;
            this.tbText15.Location = new System.Drawing.Point(3, 3);
            this.tbText15.MaxLength = 30;
            this.tbText15.Name = "tbText15";
            this.tbText15.Size = new System.Drawing.Size(158, 21);
            this.tbText15.TabIndex = 0;
            this.tbText15.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow3Col5
            // 
            this.plRow3Col5.Controls.Add(this.lbUrl35);
            this.plRow3Col5.Controls.Add(this.tbUrl35);
            this.plRow3Col5.Controls.Add(this.lbText35);
            this.plRow3Col5.Controls.Add(this.tbText35);
            this.plRow3Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow3Col5.Location = new System.Drawing.Point(971, 214);
            this.plRow3Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow3Col5.Name = "plRow3Col5";
            this.plRow3Col5.Size = new System.Drawing.Size(212, 86);
            this.plRow3Col5.TabIndex = 28;
            // 
            // lbUrl35
            // 
            this.lbUrl35.AutoSize = true;
            this.lbUrl35.Location = new System.Drawing.Point(150, 44);
            this.lbUrl35.Name = "lbUrl35";
            this.lbUrl35.Size = new System.Drawing.Size(41, 12);
            this.lbUrl35.TabIndex = 5;
            this.lbUrl35.Text = "0/1017";
            // 
            // tbUrl35
            // 
            this.tbUrl35.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl35.DefaultValue = null;
            this.tbUrl35.Enabled = false;
            this.tbUrl35.Format = "";
            this.tbUrl35.FormatOut = null;
            this.tbUrl35.Location = new System.Drawing.Point(2, 40);
            this.tbUrl35.MaxLength = 1024;
            this.tbUrl35.Name = "tbUrl35";
            this.tbUrl35.Size = new System.Drawing.Size(143, 21);
            this.tbUrl35.TabIndex = 4;
            this.tbUrl35.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText35
            // 
            this.lbText35.AutoSize = true;
            this.lbText35.Location = new System.Drawing.Point(165, 7);
            this.lbText35.Name = "lbText35";
            this.lbText35.Size = new System.Drawing.Size(29, 12);
            this.lbText35.TabIndex = 3;
            this.lbText35.Text = "0/30";
            // 
            // tbText35
            // 
            this.tbText35.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText35.DefaultValue = null;
            this.tbText35.Format = "";
            this.tbText35.FormatOut = null;
            this.tbText35.Location = new System.Drawing.Point(3, 3);
            this.tbText35.MaxLength = 30;
            this.tbText35.Name = "tbText35";
            this.tbText35.Size = new System.Drawing.Size(158, 21);
            this.tbText35.TabIndex = 0;
            this.tbText35.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow5Col5
            // 
            this.plRow5Col5.Controls.Add(this.lbUrl55);
            this.plRow5Col5.Controls.Add(this.tbUrl55);
            this.plRow5Col5.Controls.Add(this.lbText55);
            this.plRow5Col5.Controls.Add(this.tbText55);
            this.plRow5Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow5Col5.Location = new System.Drawing.Point(971, 392);
            this.plRow5Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow5Col5.Name = "plRow5Col5";
            this.plRow5Col5.Size = new System.Drawing.Size(212, 86);
            this.plRow5Col5.TabIndex = 33;
            // 
            // lbUrl55
            // 
            this.lbUrl55.AutoSize = true;
            this.lbUrl55.Location = new System.Drawing.Point(150, 44);
            this.lbUrl55.Name = "lbUrl55";
            this.lbUrl55.Size = new System.Drawing.Size(41, 12);
            this.lbUrl55.TabIndex = 5;
            this.lbUrl55.Text = "0/1017";
            // 
            // tbUrl55
            // 
            this.tbUrl55.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl55.DefaultValue = null;
            this.tbUrl55.Enabled = false;
            this.tbUrl55.Format = "";
            this.tbUrl55.FormatOut = null;
            this.tbUrl55.Location = new System.Drawing.Point(2, 40);
            this.tbUrl55.MaxLength = 1024;
            this.tbUrl55.Name = "tbUrl55";
            this.tbUrl55.Size = new System.Drawing.Size(143, 21);
            this.tbUrl55.TabIndex = 4;
            this.tbUrl55.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText55
            // 
            this.lbText55.AutoSize = true;
            this.lbText55.Location = new System.Drawing.Point(165, 7);
            this.lbText55.Name = "lbText55";
            this.lbText55.Size = new System.Drawing.Size(29, 12);
            this.lbText55.TabIndex = 3;
            this.lbText55.Text = "0/30";
            // 
            // tbText55
            // 
            this.tbText55.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText55.DefaultValue = null;
            this.tbText55.Format = "";
            this.tbText55.FormatOut = null;
            this.tbText55.Location = new System.Drawing.Point(3, 3);
            this.tbText55.MaxLength = 30;
            this.tbText55.Name = "tbText55";
            this.tbText55.Size = new System.Drawing.Size(158, 21);
            this.tbText55.TabIndex = 0;
            this.tbText55.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow6Col5
            // 
            this.plRow6Col5.Controls.Add(this.lbUrl65);
            this.plRow6Col5.Controls.Add(this.tbUrl65);
            this.plRow6Col5.Controls.Add(this.lbText65);
            this.plRow6Col5.Controls.Add(this.tbText65);
            this.plRow6Col5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow6Col5.Location = new System.Drawing.Point(971, 481);
            this.plRow6Col5.Margin = new System.Windows.Forms.Padding(1);
            this.plRow6Col5.Name = "plRow6Col5";
            this.plRow6Col5.Size = new System.Drawing.Size(212, 90);
            this.plRow6Col5.TabIndex = 34;
            // 
            // lbUrl65
            // 
            this.lbUrl65.AutoSize = true;
            this.lbUrl65.Location = new System.Drawing.Point(150, 44);
            this.lbUrl65.Name = "lbUrl65";
            this.lbUrl65.Size = new System.Drawing.Size(41, 12);
            this.lbUrl65.TabIndex = 5;
            this.lbUrl65.Text = "0/1017";
            // 
            // tbUrl65
            // 
            this.tbUrl65.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl65.DefaultValue = null;
            this.tbUrl65.Enabled = false;
            this.tbUrl65.Format = "";
            this.tbUrl65.FormatOut = null;
            this.tbUrl65.Location = new System.Drawing.Point(2, 40);
            this.tbUrl65.MaxLength = 1024;
            this.tbUrl65.Name = "tbUrl65";
            this.tbUrl65.Size = new System.Drawing.Size(143, 21);
            this.tbUrl65.TabIndex = 4;
            this.tbUrl65.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText65
            // 
            this.lbText65.AutoSize = true;
            this.lbText65.Location = new System.Drawing.Point(165, 7);
            this.lbText65.Name = "lbText65";
            this.lbText65.Size = new System.Drawing.Size(29, 12);
            this.lbText65.TabIndex = 3;
            this.lbText65.Text = "0/30";
            // 
            // tbText65
            // 
            this.tbText65.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText65.DefaultValue = null;
            this.tbText65.Format = "";
            this.tbText65.FormatOut = null;
            this.tbText65.Location = new System.Drawing.Point(3, 3);
            this.tbText65.MaxLength = 30;
            this.tbText65.Name = "tbText65";
            this.tbText65.Size = new System.Drawing.Size(158, 21);
            this.tbText65.TabIndex = 0;
            this.tbText65.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow6Col4
            // 
            this.plRow6Col4.Controls.Add(this.lbUrl64);
            this.plRow6Col4.Controls.Add(this.tbUrl64);
            this.plRow6Col4.Controls.Add(this.lbText64);
            this.plRow6Col4.Controls.Add(this.tbText64);
            this.plRow6Col4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow6Col4.Location = new System.Drawing.Point(756, 481);
            this.plRow6Col4.Margin = new System.Windows.Forms.Padding(1);
            this.plRow6Col4.Name = "plRow6Col4";
            this.plRow6Col4.Size = new System.Drawing.Size(212, 90);
            this.plRow6Col4.TabIndex = 36;
            // 
            // lbUrl64
            // 
            this.lbUrl64.AutoSize = true;
            this.lbUrl64.Location = new System.Drawing.Point(150, 44);
            this.lbUrl64.Name = "lbUrl64";
            this.lbUrl64.Size = new System.Drawing.Size(41, 12);
            this.lbUrl64.TabIndex = 5;
            this.lbUrl64.Text = "0/1017";
            // 
            // tbUrl64
            // 
            this.tbUrl64.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl64.DefaultValue = null;
            this.tbUrl64.Enabled = false;
            this.tbUrl64.Format = "";
            this.tbUrl64.FormatOut = null;
            this.tbUrl64.Location = new System.Drawing.Point(2, 40);
            this.tbUrl64.MaxLength = 1024;
            this.tbUrl64.Name = "tbUrl64";
            this.tbUrl64.Size = new System.Drawing.Size(143, 21);
            this.tbUrl64.TabIndex = 4;
            this.tbUrl64.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText64
            // 
            this.lbText64.AutoSize = true;
            this.lbText64.Location = new System.Drawing.Point(165, 7);
            this.lbText64.Name = "lbText64";
            this.lbText64.Size = new System.Drawing.Size(29, 12);
            this.lbText64.TabIndex = 3;
            this.lbText64.Text = "0/30";
            // 
            // tbText64
            // 
            this.tbText64.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText64.DefaultValue = null;
            this.tbText64.Format = "";
            this.tbText64.FormatOut = null;
            this.tbText64.Location = new System.Drawing.Point(3, 3);
            this.tbText64.MaxLength = 30;
            this.tbText64.Name = "tbText64";
            this.tbText64.Size = new System.Drawing.Size(158, 21);
            this.tbText64.TabIndex = 0;
            this.tbText64.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow6Col3
            // 
            this.plRow6Col3.Controls.Add(this.lbUrl63);
            this.plRow6Col3.Controls.Add(this.tbUrl63);
            this.plRow6Col3.Controls.Add(this.lbText63);
            this.plRow6Col3.Controls.Add(this.tbText63);
            this.plRow6Col3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow6Col3.Location = new System.Drawing.Point(541, 481);
            this.plRow6Col3.Margin = new System.Windows.Forms.Padding(1);
            this.plRow6Col3.Name = "plRow6Col3";
            this.plRow6Col3.Size = new System.Drawing.Size(212, 90);
            this.plRow6Col3.TabIndex = 38;
            // 
            // lbUrl63
            // 
            this.lbUrl63.AutoSize = true;
            this.lbUrl63.Location = new System.Drawing.Point(150, 44);
            this.lbUrl63.Name = "lbUrl63";
            this.lbUrl63.Size = new System.Drawing.Size(41, 12);
            this.lbUrl63.TabIndex = 5;
            this.lbUrl63.Text = "0/1017";
            // 
            // tbUrl63
            // 
            this.tbUrl63.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl63.DefaultValue = null;
            this.tbUrl63.Enabled = false;
            this.tbUrl63.Format = "";
            this.tbUrl63.FormatOut = null;
            this.tbUrl63.Location = new System.Drawing.Point(2, 40);
            this.tbUrl63.MaxLength = 1024;
            this.tbUrl63.Name = "tbUrl63";
            this.tbUrl63.Size = new System.Drawing.Size(143, 21);
            this.tbUrl63.TabIndex = 4;
            this.tbUrl63.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText63
            // 
            this.lbText63.AutoSize = true;
            this.lbText63.Location = new System.Drawing.Point(165, 7);
            this.lbText63.Name = "lbText63";
            this.lbText63.Size = new System.Drawing.Size(29, 12);
            this.lbText63.TabIndex = 3;
            this.lbText63.Text = "0/30";
            // 
            // tbText63
            // 
            this.tbText63.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText63.DefaultValue = null;
            this.tbText63.Format = "";
            this.tbText63.FormatOut = null;
            this.tbText63.Location = new System.Drawing.Point(3, 3);
            this.tbText63.MaxLength = 30;
            this.tbText63.Name = "tbText63";
            this.tbText63.Size = new System.Drawing.Size(158, 21);
            this.tbText63.TabIndex = 0;
            this.tbText63.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // plRow4Col0
            // 
            this.plRow4Col0.Controls.Add(this.label48);
            this.plRow4Col0.Controls.Add(this.label49);
            this.plRow4Col0.Controls.Add(this.label50);
            this.plRow4Col0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow4Col0.Location = new System.Drawing.Point(2, 392);
            this.plRow4Col0.Margin = new System.Windows.Forms.Padding(1);
            this.plRow4Col0.Name = "plRow4Col0";
            this.plRow4Col0.Size = new System.Drawing.Size(106, 86);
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
            this.label50.Text = "第5行";
            // 
            // plRow6Col1
            // 
            this.plRow6Col1.Controls.Add(this.lbUrl61);
            this.plRow6Col1.Controls.Add(this.tbUrl61);
            this.plRow6Col1.Controls.Add(this.lbText61);
            this.plRow6Col1.Controls.Add(this.tbText61);
            this.plRow6Col1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRow6Col1.Location = new System.Drawing.Point(111, 481);
            this.plRow6Col1.Margin = new System.Windows.Forms.Padding(1);
            this.plRow6Col1.Name = "plRow6Col1";
            this.plRow6Col1.Size = new System.Drawing.Size(212, 90);
            this.plRow6Col1.TabIndex = 45;
            // 
            // lbUrl61
            // 
            this.lbUrl61.AutoSize = true;
            this.lbUrl61.Location = new System.Drawing.Point(150, 44);
            this.lbUrl61.Name = "lbUrl61";
            this.lbUrl61.Size = new System.Drawing.Size(41, 12);
            this.lbUrl61.TabIndex = 5;
            this.lbUrl61.Text = "0/1017";
            // 
            // tbUrl61
            // 
            this.tbUrl61.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbUrl61.DefaultValue = null;
            this.tbUrl61.Enabled = false;
            this.tbUrl61.Format = "";
            this.tbUrl61.FormatOut = null;
            this.tbUrl61.Location = new System.Drawing.Point(2, 40);
            this.tbUrl61.MaxLength = 1024;
            this.tbUrl61.Name = "tbUrl61";
            this.tbUrl61.Size = new System.Drawing.Size(143, 21);
            this.tbUrl61.TabIndex = 4;
            this.tbUrl61.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // lbText61
            // 
            this.lbText61.AutoSize = true;
            this.lbText61.Location = new System.Drawing.Point(165, 7);
            this.lbText61.Name = "lbText61";
            this.lbText61.Size = new System.Drawing.Size(29, 12);
            this.lbText61.TabIndex = 3;
            this.lbText61.Text = "0/30";
            // 
            // tbText61
            // 
            this.tbText61.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.tbText61.DefaultValue = null;
            this.tbText61.Format = "";
            this.tbText61.FormatOut = null;
            this.tbText61.Location = new System.Drawing.Point(3, 3);
            this.tbText61.MaxLength = 30;
            this.tbText61.Name = "tbText61";
            this.tbText61.Size = new System.Drawing.Size(158, 21);
            this.tbText61.TabIndex = 0;
            this.tbText61.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // MyTableRowsColsEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbpRowsColumns);
            this.Name = "MyTableRowsColsEdit";
            this.Size = new System.Drawing.Size(1404, 579);
            this.Load += new System.EventHandler(this.MyTableRowsColsEdit_Load);
            this.tbpRowsColumns.ResumeLayout(false);
            this.plRow1Col2.ResumeLayout(false);
            this.plRow1Col2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.plRow5Col1.ResumeLayout(false);
            this.plRow5Col1.PerformLayout();
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.plRow5Col2.ResumeLayout(false);
            this.plRow5Col2.PerformLayout();
            this.plRow5Col3.ResumeLayout(false);
            this.plRow5Col3.PerformLayout();
            this.plRow5Col4.ResumeLayout(false);
            this.plRow5Col4.PerformLayout();
            this.plRow6Col6.ResumeLayout(false);
            this.plRow6Col6.PerformLayout();
            this.plRow5Col6.ResumeLayout(false);
            this.plRow5Col6.PerformLayout();
            this.plRow4Col6.ResumeLayout(false);
            this.plRow4Col6.PerformLayout();
            this.plRow4Col5.ResumeLayout(false);
            this.plRow4Col5.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.plRow3Col6.ResumeLayout(false);
            this.plRow3Col6.PerformLayout();
            this.plRow2Col6.ResumeLayout(false);
            this.plRow2Col6.PerformLayout();
            this.plRow2Col5.ResumeLayout(false);
            this.plRow2Col5.PerformLayout();
            this.plRow1Col6.ResumeLayout(false);
            this.plRow1Col6.PerformLayout();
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
            this.plRow1Col5.ResumeLayout(false);
            this.plRow1Col5.PerformLayout();
            this.plRow3Col5.ResumeLayout(false);
            this.plRow3Col5.PerformLayout();
            this.plRow5Col5.ResumeLayout(false);
            this.plRow5Col5.PerformLayout();
            this.plRow6Col5.ResumeLayout(false);
            this.plRow6Col5.PerformLayout();
            this.plRow6Col4.ResumeLayout(false);
            this.plRow6Col4.PerformLayout();
            this.plRow6Col3.ResumeLayout(false);
            this.plRow6Col3.PerformLayout();
            this.plRow4Col0.ResumeLayout(false);
            this.plRow4Col0.PerformLayout();
            this.plRow6Col1.ResumeLayout(false);
            this.plRow6Col1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
