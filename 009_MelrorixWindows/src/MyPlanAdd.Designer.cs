namespace Melrorix.Windows
{
    partial class MyPlanAdd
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mybutton_add = new Melrorix.MyControl.MyButton();
            this.textBox_budget = new Melrorix.MyControl.MyTextBox(this.components);
            this.button_negativeWords = new System.Windows.Forms.LinkLabel();
            this.button_schedule = new System.Windows.Forms.LinkLabel();
            this.button_regions = new System.Windows.Forms.LinkLabel();
            this.textBox_cpcPlanName = new Melrorix.MyControl.MyTextBox(this.components);
            this.Lbl_Area_List = new System.Windows.Forms.Label();
            this.Lbl_Negative_Keyword = new System.Windows.Forms.Label();
            this.Lbl_Period_List = new System.Windows.Forms.Label();
            this.Lbl_PerDayBudget = new System.Windows.Forms.Label();
            this.Lbl_PlanName = new System.Windows.Forms.Label();
            this.label_IsJoinUnion = new System.Windows.Forms.Label();
            this.label_name_lenght = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton_Yes = new System.Windows.Forms.RadioButton();
            this.radioButton_No = new System.Windows.Forms.RadioButton();
            this.myButton_save = new Melrorix.MyControl.MyButton();
            this.myButton_cantel = new Melrorix.MyControl.MyButton();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox_NoLimited = new System.Windows.Forms.CheckBox();
            this.Lbl_Period_List2 = new System.Windows.Forms.Label();
            this.Lbl_Area_List2 = new System.Windows.Forms.Label();
            this.Lbl_Negative_Keyword2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Warning = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown4Portion = new System.Windows.Forms.NumericUpDown();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4Portion)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(386, 34);
            this.dialogHeader1.Title = "添加推广计划";
            // 
            // mybutton_add
            // 
            this.mybutton_add.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.mybutton_add.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.mybutton_add.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mybutton_add.Location = new System.Drawing.Point(179, 354);
            this.mybutton_add.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.mybutton_add.Name = "mybutton_add";
            this.mybutton_add.Size = new System.Drawing.Size(86, 30);
            this.mybutton_add.State = Melrorix.MyControl.MyButtonState.Normal;
            this.mybutton_add.TabIndex = 31;
            this.mybutton_add.Text = "保存推广计划";
            this.mybutton_add.UseVisualStyleBackColor = true;
            this.mybutton_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // textBox_budget
            // 
            this.textBox_budget.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_budget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_budget.DefaultValue = null;
            this.textBox_budget.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_budget.Format = "^(?:(?:\\d{0,7})|(?:10000000))$";
            this.textBox_budget.FormatOut = null;
            this.textBox_budget.Location = new System.Drawing.Point(21, 120);
            this.textBox_budget.Name = "textBox_budget";
            this.textBox_budget.Size = new System.Drawing.Size(101, 21);
            this.textBox_budget.TabIndex = 46;
            this.textBox_budget.ValidataFormat = Melrorix.MyControl.MyTextBox.ValidataType.Regex;
            this.textBox_budget.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_budget_KeyPress);
            this.textBox_budget.Leave += new System.EventHandler(this.textBox_budget_Leave);
            // 
            // button_negativeWords
            // 
            this.button_negativeWords.BackColor = System.Drawing.Color.Transparent;
            this.button_negativeWords.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_negativeWords.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_negativeWords.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_negativeWords.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_negativeWords.Location = new System.Drawing.Point(231, 212);
            this.button_negativeWords.Margin = new System.Windows.Forms.Padding(0);
            this.button_negativeWords.Name = "button_negativeWords";
            this.button_negativeWords.Size = new System.Drawing.Size(29, 18);
            this.button_negativeWords.TabIndex = 44;
            this.button_negativeWords.TabStop = true;
            this.button_negativeWords.Text = "修改";
            this.button_negativeWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_negativeWords.VisitedLinkColor = System.Drawing.Color.Blue;
            this.button_negativeWords.Click += new System.EventHandler(this.button_negativeWords_Click);
            // 
            // button_schedule
            // 
            this.button_schedule.BackColor = System.Drawing.Color.Transparent;
            this.button_schedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_schedule.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_schedule.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_schedule.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_schedule.Location = new System.Drawing.Point(231, 184);
            this.button_schedule.Margin = new System.Windows.Forms.Padding(0);
            this.button_schedule.Name = "button_schedule";
            this.button_schedule.Size = new System.Drawing.Size(29, 18);
            this.button_schedule.TabIndex = 41;
            this.button_schedule.TabStop = true;
            this.button_schedule.Text = "修改";
            this.button_schedule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_schedule.VisitedLinkColor = System.Drawing.Color.Blue;
            this.button_schedule.Click += new System.EventHandler(this.button_schedule_Click);
            // 
            // button_regions
            // 
            this.button_regions.BackColor = System.Drawing.Color.Transparent;
            this.button_regions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_regions.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.button_regions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(106)))), ((int)(((byte)(174)))));
            this.button_regions.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button_regions.Location = new System.Drawing.Point(231, 156);
            this.button_regions.Margin = new System.Windows.Forms.Padding(0);
            this.button_regions.Name = "button_regions";
            this.button_regions.Size = new System.Drawing.Size(29, 18);
            this.button_regions.TabIndex = 40;
            this.button_regions.TabStop = true;
            this.button_regions.Text = "修改";
            this.button_regions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_regions.VisitedLinkColor = System.Drawing.Color.Blue;
            this.button_regions.Click += new System.EventHandler(this.button_regions_Click);
            // 
            // textBox_cpcPlanName
            // 
            this.textBox_cpcPlanName.BackColorEnter = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(255)))));
            this.textBox_cpcPlanName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_cpcPlanName.DefaultValue = null;
            this.textBox_cpcPlanName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox_cpcPlanName.Format = "";
            this.textBox_cpcPlanName.FormatOut = null;
            this.textBox_cpcPlanName.Location = new System.Drawing.Point(22, 71);
            this.textBox_cpcPlanName.MaxLength = 36;
            this.textBox_cpcPlanName.Name = "textBox_cpcPlanName";
            this.textBox_cpcPlanName.Size = new System.Drawing.Size(237, 21);
            this.textBox_cpcPlanName.TabIndex = 26;
            this.textBox_cpcPlanName.TextChanged += new System.EventHandler(this.textBox_cpcPlanName_TextChanged);
            this.textBox_cpcPlanName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_cpcPlanName_KeyPress);
            this.textBox_cpcPlanName.Leave += new System.EventHandler(this.textBox_cpcPlanName_Leave);
            // 
            // Lbl_Area_List
            // 
            this.Lbl_Area_List.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Area_List.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Area_List.Location = new System.Drawing.Point(3, 156);
            this.Lbl_Area_List.Name = "Lbl_Area_List";
            this.Lbl_Area_List.Size = new System.Drawing.Size(103, 18);
            this.Lbl_Area_List.TabIndex = 24;
            this.Lbl_Area_List.Text = "投放地区列表:";
            this.Lbl_Area_List.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lbl_Negative_Keyword
            // 
            this.Lbl_Negative_Keyword.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Negative_Keyword.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Negative_Keyword.Location = new System.Drawing.Point(3, 212);
            this.Lbl_Negative_Keyword.Name = "Lbl_Negative_Keyword";
            this.Lbl_Negative_Keyword.Size = new System.Drawing.Size(103, 18);
            this.Lbl_Negative_Keyword.TabIndex = 23;
            this.Lbl_Negative_Keyword.Text = "否定关键词数量:";
            this.Lbl_Negative_Keyword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lbl_Period_List
            // 
            this.Lbl_Period_List.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Period_List.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Period_List.Location = new System.Drawing.Point(3, 184);
            this.Lbl_Period_List.Name = "Lbl_Period_List";
            this.Lbl_Period_List.Size = new System.Drawing.Size(103, 18);
            this.Lbl_Period_List.TabIndex = 19;
            this.Lbl_Period_List.Text = "投放时段列表:";
            this.Lbl_Period_List.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Lbl_PerDayBudget
            // 
            this.Lbl_PerDayBudget.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_PerDayBudget.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_PerDayBudget.Location = new System.Drawing.Point(22, 103);
            this.Lbl_PerDayBudget.Name = "Lbl_PerDayBudget";
            this.Lbl_PerDayBudget.Size = new System.Drawing.Size(335, 12);
            this.Lbl_PerDayBudget.TabIndex = 18;
            this.Lbl_PerDayBudget.Text = "每日预算设置（*）：";
            // 
            // Lbl_PlanName
            // 
            this.Lbl_PlanName.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_PlanName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_PlanName.Location = new System.Drawing.Point(21, 53);
            this.Lbl_PlanName.Name = "Lbl_PlanName";
            this.Lbl_PlanName.Size = new System.Drawing.Size(336, 12);
            this.Lbl_PlanName.TabIndex = 0;
            this.Lbl_PlanName.Text = "新建推广计划名称（*）：";
            // 
            // label_IsJoinUnion
            // 
            this.label_IsJoinUnion.BackColor = System.Drawing.Color.Transparent;
            this.label_IsJoinUnion.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_IsJoinUnion.Location = new System.Drawing.Point(3, 251);
            this.label_IsJoinUnion.Name = "label_IsJoinUnion";
            this.label_IsJoinUnion.Size = new System.Drawing.Size(103, 12);
            this.label_IsJoinUnion.TabIndex = 23;
            this.label_IsJoinUnion.Text = "是否内容关联:";
            this.label_IsJoinUnion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_name_lenght
            // 
            this.label_name_lenght.BackColor = System.Drawing.Color.Transparent;
            this.label_name_lenght.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label_name_lenght.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.label_name_lenght.Location = new System.Drawing.Point(264, 75);
            this.label_name_lenght.Name = "label_name_lenght";
            this.label_name_lenght.Size = new System.Drawing.Size(116, 12);
            this.label_name_lenght.TabIndex = 47;
            this.label_name_lenght.Text = "还可以输入36字节";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Controls.Add(this.radioButton_Yes);
            this.flowLayoutPanel1.Controls.Add(this.radioButton_No);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(114, 246);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(135, 29);
            this.flowLayoutPanel1.TabIndex = 48;
            // 
            // radioButton_Yes
            // 
            this.radioButton_Yes.AutoSize = true;
            this.radioButton_Yes.Checked = true;
            this.radioButton_Yes.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioButton_Yes.Location = new System.Drawing.Point(3, 3);
            this.radioButton_Yes.Margin = new System.Windows.Forms.Padding(3, 3, 9, 3);
            this.radioButton_Yes.Name = "radioButton_Yes";
            this.radioButton_Yes.Size = new System.Drawing.Size(35, 16);
            this.radioButton_Yes.TabIndex = 0;
            this.radioButton_Yes.TabStop = true;
            this.radioButton_Yes.Text = "是";
            this.radioButton_Yes.UseVisualStyleBackColor = true;
            // 
            // radioButton_No
            // 
            this.radioButton_No.AutoSize = true;
            this.radioButton_No.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.radioButton_No.Location = new System.Drawing.Point(50, 3);
            this.radioButton_No.Name = "radioButton_No";
            this.radioButton_No.Size = new System.Drawing.Size(35, 16);
            this.radioButton_No.TabIndex = 1;
            this.radioButton_No.Text = "否";
            this.radioButton_No.UseVisualStyleBackColor = true;
            // 
            // myButton_save
            // 
            this.myButton_save.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.myButton_save.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton_save.Location = new System.Drawing.Point(34, 354);
            this.myButton_save.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton_save.Name = "myButton_save";
            this.myButton_save.Size = new System.Drawing.Size(133, 30);
            this.myButton_save.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton_save.TabIndex = 31;
            this.myButton_save.Text = "保存并继续添加推广组";
            this.myButton_save.UseVisualStyleBackColor = true;
            this.myButton_save.Click += new System.EventHandler(this.myButton_save_Click);
            // 
            // myButton_cantel
            // 
            this.myButton_cantel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.myButton_cantel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.myButton_cantel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myButton_cantel.Location = new System.Drawing.Point(278, 354);
            this.myButton_cantel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.myButton_cantel.Name = "myButton_cantel";
            this.myButton_cantel.Size = new System.Drawing.Size(73, 30);
            this.myButton_cantel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.myButton_cantel.TabIndex = 31;
            this.myButton_cantel.Text = "取消";
            this.myButton_cantel.UseVisualStyleBackColor = true;
            this.myButton_cantel.Click += new System.EventHandler(this.myButton_cantel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label2.Location = new System.Drawing.Point(127, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 49;
            this.label2.Text = "元";
            // 
            // checkBox_NoLimited
            // 
            this.checkBox_NoLimited.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NoLimited.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.checkBox_NoLimited.Location = new System.Drawing.Point(183, 123);
            this.checkBox_NoLimited.Name = "checkBox_NoLimited";
            this.checkBox_NoLimited.Size = new System.Drawing.Size(84, 16);
            this.checkBox_NoLimited.TabIndex = 50;
            this.checkBox_NoLimited.Text = "不限定额度";
            this.checkBox_NoLimited.UseVisualStyleBackColor = false;
            this.checkBox_NoLimited.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Lbl_Period_List2
            // 
            this.Lbl_Period_List2.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Period_List2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Period_List2.Location = new System.Drawing.Point(106, 184);
            this.Lbl_Period_List2.Name = "Lbl_Period_List2";
            this.Lbl_Period_List2.Size = new System.Drawing.Size(112, 18);
            this.Lbl_Period_List2.TabIndex = 51;
            this.Lbl_Period_List2.Text = "未设置";
            this.Lbl_Period_List2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Area_List2
            // 
            this.Lbl_Area_List2.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Area_List2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Area_List2.Location = new System.Drawing.Point(106, 156);
            this.Lbl_Area_List2.Name = "Lbl_Area_List2";
            this.Lbl_Area_List2.Size = new System.Drawing.Size(112, 18);
            this.Lbl_Area_List2.TabIndex = 51;
            this.Lbl_Area_List2.Text = "使用账户投放地区";
            this.Lbl_Area_List2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Lbl_Negative_Keyword2
            // 
            this.Lbl_Negative_Keyword2.BackColor = System.Drawing.Color.Transparent;
            this.Lbl_Negative_Keyword2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_Negative_Keyword2.Location = new System.Drawing.Point(106, 212);
            this.Lbl_Negative_Keyword2.Name = "Lbl_Negative_Keyword2";
            this.Lbl_Negative_Keyword2.Size = new System.Drawing.Size(112, 18);
            this.Lbl_Negative_Keyword2.TabIndex = 51;
            this.Lbl_Negative_Keyword2.Text = "未设置";
            this.Lbl_Negative_Keyword2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label1.Location = new System.Drawing.Point(3, 337);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(366, 1);
            this.label1.TabIndex = 52;
            this.label1.Text = "label1";
            // 
            // label_Warning
            // 
            this.label_Warning.BackColor = System.Drawing.Color.White;
            this.label_Warning.ForeColor = System.Drawing.Color.Red;
            this.label_Warning.Location = new System.Drawing.Point(22, 387);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(329, 29);
            this.label_Warning.TabIndex = 53;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label3.Location = new System.Drawing.Point(12, 278);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(132, 19);
            this.label3.TabIndex = 54;
            this.label3.Text = "设置移动设备出价:";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.label4.Location = new System.Drawing.Point(22, 305);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(177, 20);
            this.label4.TabIndex = 55;
            this.label4.Text = "移动设备出价 = 计算机出价 *";
            // 
            // numericUpDown4Portion
            // 
            this.numericUpDown4Portion.DecimalPlaces = 2;
            this.numericUpDown4Portion.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numericUpDown4Portion.Location = new System.Drawing.Point(194, 303);
            this.numericUpDown4Portion.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            131072});
            this.numericUpDown4Portion.Name = "numericUpDown4Portion";
            this.numericUpDown4Portion.Size = new System.Drawing.Size(91, 21);
            this.numericUpDown4Portion.TabIndex = 56;
            this.numericUpDown4Portion.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.numericUpDown4Portion.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Mouse_Up);
            // 
            // MyPlanAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(386, 435);
            this.CloseButton = true;
            this.Controls.Add(this.numericUpDown4Portion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_Warning);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Lbl_Negative_Keyword2);
            this.Controls.Add(this.Lbl_Area_List2);
            this.Controls.Add(this.Lbl_Period_List2);
            this.Controls.Add(this.checkBox_NoLimited);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.label_name_lenght);
            this.Controls.Add(this.textBox_budget);
            this.Controls.Add(this.button_negativeWords);
            this.Controls.Add(this.myButton_save);
            this.Controls.Add(this.myButton_cantel);
            this.Controls.Add(this.mybutton_add);
            this.Controls.Add(this.button_schedule);
            this.Controls.Add(this.button_regions);
            this.Controls.Add(this.textBox_cpcPlanName);
            this.Controls.Add(this.Lbl_PlanName);
            this.Controls.Add(this.Lbl_Area_List);
            this.Controls.Add(this.Lbl_PerDayBudget);
            this.Controls.Add(this.Lbl_Period_List);
            this.Controls.Add(this.label_IsJoinUnion);
            this.Controls.Add(this.Lbl_Negative_Keyword);
            this.HeaderText = "添加推广计划";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(386, 456);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(386, 356);
            this.Name = "MyPlanAdd";
            this.ShowInTaskbar = false;
            this.Text = "添加推广计划";
            this.Load += new System.EventHandler(this.MyPlanAdd_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Mouse_Up);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.Lbl_Negative_Keyword, 0);
            this.Controls.SetChildIndex(this.label_IsJoinUnion, 0);
            this.Controls.SetChildIndex(this.Lbl_Period_List, 0);
            this.Controls.SetChildIndex(this.Lbl_PerDayBudget, 0);
            this.Controls.SetChildIndex(this.Lbl_Area_List, 0);
            this.Controls.SetChildIndex(this.Lbl_PlanName, 0);
            this.Controls.SetChildIndex(this.textBox_cpcPlanName, 0);
            this.Controls.SetChildIndex(this.button_regions, 0);
            this.Controls.SetChildIndex(this.button_schedule, 0);
            this.Controls.SetChildIndex(this.mybutton_add, 0);
            this.Controls.SetChildIndex(this.myButton_cantel, 0);
            this.Controls.SetChildIndex(this.myButton_save, 0);
            this.Controls.SetChildIndex(this.button_negativeWords, 0);
            this.Controls.SetChildIndex(this.textBox_budget, 0);
            this.Controls.SetChildIndex(this.label_name_lenght, 0);
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.checkBox_NoLimited, 0);
            this.Controls.SetChildIndex(this.Lbl_Period_List2, 0);
            this.Controls.SetChildIndex(this.Lbl_Area_List2, 0);
            this.Controls.SetChildIndex(this.Lbl_Negative_Keyword2, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label_Warning, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.Controls.SetChildIndex(this.numericUpDown4Portion, 0);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4Portion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Melrorix.MyControl.MyButton mybutton_add;
        private Melrorix.MyControl.MyTextBox textBox_budget;
        private System.Windows.Forms.LinkLabel button_negativeWords;
        private System.Windows.Forms.LinkLabel button_schedule;
        private System.Windows.Forms.LinkLabel button_regions;
        private Melrorix.MyControl.MyTextBox textBox_cpcPlanName;
        private System.Windows.Forms.Label Lbl_Area_List;
        private System.Windows.Forms.Label Lbl_Negative_Keyword;
        private System.Windows.Forms.Label Lbl_Period_List;
        private System.Windows.Forms.Label Lbl_PerDayBudget;
        private System.Windows.Forms.Label Lbl_PlanName;
        private System.Windows.Forms.Label label_IsJoinUnion;
        private System.Windows.Forms.Label label_name_lenght;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButton_Yes;
        private System.Windows.Forms.RadioButton radioButton_No;
        private Melrorix.MyControl.MyButton myButton_save;
        private Melrorix.MyControl.MyButton myButton_cantel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox_NoLimited;
        private System.Windows.Forms.Label Lbl_Period_List2;
        private System.Windows.Forms.Label Lbl_Area_List2;
        private System.Windows.Forms.Label Lbl_Negative_Keyword2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericUpDown4Portion;
    }
}
