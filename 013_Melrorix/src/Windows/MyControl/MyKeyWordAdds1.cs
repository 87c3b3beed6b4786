/*
 * A WinForms user control where the user picks a target plan and group, or chooses to put plan and
 * group names in each line, then types or pastes keyword lines. The Load handler queries the
 * current account's plans into a combo box and builds the shared aDbkey. Changing the plan reloads
 * the group combo through aDbkey, so Load must run first. Each text edit raises NextEvent with a
 * flag saying whether input may proceed and refreshes the line counter. KeyWords then turns the
 * lines into ♥-delimited records for the caller.
 */
using Melrorix.Windows.Properties;
using Melrorix.Windows.MyClass;
using Melrorix.MyControl;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Language;

namespace Melrorix.Windows.MyControl
{
    public partial class MyKeyWordAdds1 : UserControl
    {
        #region 变量
        /// <summary>
        /// Upper bound on raw line count: above it, NextEvent reports false and the counter turns
        /// red.
        /// </summary>
        private const int maxKeywordsCount = 10000;
        private PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;
        /// <summary>
        /// Set only in Load when a user is logged in; the plan combo handler passes it to the group
        /// query.
        /// </summary>
        private DBKey aDbkey;
        #endregion

        #region 事件
        public event DeleNextEvent NextEvent;

        #endregion

        #region 构造器
        public MyKeyWordAdds1()
        {
            InitializeComponent();
            _planPresenter = new PlanPresenter();
            _groupPresenter = new GroupPresenter();
            LanguageUpdate();
        }
        #endregion

        #region 属性
        public bool Promotion
        {
            get { return RB_PromotionPlan.Checked; }
        }

        public bool ReplaceAll
        {
            get { return Chk_idea.Checked; }
        }

        public bool ChkIdeaHide
        {
            set { Chk_idea.Visible = value; }
        }

        public MPlan PlanInfo
        {
            get
            {
                // Index 0 is the placeholder row inserted in Load, so only an index above 0 is a
                // real plan; in the other radio mode this is always null.
                if (RB_PromotionPlan.Checked == true && comboBox_plan.SelectedIndex > 0)
                {
                    return (MPlan)comboBox_plan.SelectedItem;
                }
                return null;
            }
        }

        public MGroup GroupInfo
        {
            get
            {
                if (RB_PromotionPlan.Checked == true && comboBox_groups.SelectedIndex > 0)
                {
                    return (MGroup)comboBox_groups.SelectedItem;
                }
                return null;
            }
        }

        /// <summary>
        /// 选中的推广计划uuid（未选推广计划时为空）
        /// </summary>
        public List<string> Planuuids
        {
            // Holds at most one uuid and never returns null, so callers can iterate without
            // checks.
            get { return PlanInfo == null ? new List<string>() : new List<string> { PlanInfo.Planuuid }; }
        }

        /// <summary>
        /// 选中的推广组uuid（未选推广组时为空）
        /// </summary>
        public List<string> Groupuuids
        {
            get { return GroupInfo == null ? new List<string>() : new List<string> { GroupInfo.Groupuuid }; }
        }

        /// <summary>
        /// 导入的CSV文件（未导入文件时为空）
        /// </summary>
        public string CsvFileName { get; set; }

        public string[] KeyWords
        {
            get
            {
                // With the plan radio checked, "鲜花,广泛匹配,1.2" becomes "♥♥鲜花♥广泛匹配♥1.2": the two
                // leading empty fields take the plan and group slots, so field positions match the
                // other mode, where "计划,组,鲜花" becomes "计划♥组♥鲜花".
                List<string> kwlist = new List<string>();
                // Whitespace-only text yields an empty array, and blank lines inside the text are
                // skipped.
                if (!string.IsNullOrEmpty(textBox_content.Text.Trim()))
                {
                    string[] lines = textBox_content.Lines;
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(lines[i].Trim()))
                        {
                            if (RB_PromotionPlan.Checked == true)
                            {
                                // A line containing a tab, as pasted from Excel, is split on tabs
                                // only, so its commas stay part of the field values.
                                if (lines[i].Contains("\t"))
                                {
                                    kwlist.Add(lines[i].Replace("\t", "♥").Insert(0, "♥♥"));
                                }
                                else
                                {
                                    // Both full-width and ASCII commas count as separators when no
                                    // tab is present.
                                    kwlist.Add(lines[i].Replace("，", "♥").Replace(",", "♥").Insert(0, "♥♥"));
                                }
                            }
                            else
                            {
                                if (lines[i].Contains("\t"))
                                {
                                    kwlist.Add(lines[i].Replace("\t", "♥"));
                                }
                                else
                                {
                                    kwlist.Add(lines[i].Replace("，", "♥").Replace(",", "♥"));
                                }
                            }
                        }
                    }
                }
                return kwlist.ToArray();
            }
        }

        public int AddLineNum
        {
            get
            {
                // Counts every line, blank ones included, so "a\r\n\r\nb" gives 3 here while
                // KeyWords yields 2 entries; the limit check uses this count.
                if (!string.IsNullOrEmpty(textBox_content.Text))
                {
                    return textBox_content.Lines.Length;
                }
                return 0;
            }
        }
        #endregion

        #region 方法
        //读取语言配置
        private void LanguageUpdate()
        {
            label_first.Text = AppLanguage.MyKeyWordAdds1_Label_first;
            label_second.Text = AppLanguage.MyKeyWordAdds1_Label_second;
            Lbl_PromotionGroup.Text = AppLanguage.MyKeyWordAdds1_Label_PromotionGroup;
            RB_PromotionPlan.Text = AppLanguage.MyKeyWordAdds1_RadioButton_PromotionPlan;
            Chk_idea.Text = AppLanguage.MyKeyWordAdds2_Checkbox_Idea;

        }
        #endregion

        #region 事件
        private void MyKeyWordAdds1_Load(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            // Without a current user, Load returns above and aDbkey stays null.
            aDbkey = new DBKey() { Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString() };
            MAccount aMAccount = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            List<MPlan> aList = BPlan.GetPlanByAccountuuid(aDbkey, aMAccount.Accountuuid);
            // The placeholder has an empty Planuuid, which keeps it from matching the current-plan
            // search below.
            aList.Insert(0, new MPlan() { CpcPlanName = "请选择一个推广计划", CpcPlanId = 0, Planuuid = string.Empty });
            //绑定计划列表
            _planPresenter.ShowPlan(aList)
                             .ShowDropDownView(comboBox_plan);
            //选择当前已打开的计划
            if (BPlan.CurrentPlan != null)
            {
                // The empty-uuid guard keeps the placeholder from matching; when the open plan is
                // not in the list, the default selection stays.
                if (aList.Exists(mplan => !string.IsNullOrEmpty(mplan.Planuuid) ? mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false))
                {
                    comboBox_plan.SelectedIndex = aList.FindIndex(mplan => !string.IsNullOrEmpty(mplan.Planuuid) ? mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false);
                }
            }

            // Shows the counter at its starting value before any text is typed.
            UpdateKeywordsCount();
        }

        private void comboBox_plan_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            string planuuid = comboBox_plan.SelectedValue.ToString();
            // Groups are fetched again on every plan change, so the group list always belongs to
            // the selected plan.
            List<MGroup> aList = BGroup.GetGroupByPlanuuid(aDbkey, planuuid);
            // Same placeholder scheme as the plan list: index 0 with an empty uuid, which
            // GroupInfo treats as no choice.
            aList.Insert(0, new MGroup() { GroupName = "请选择一个推广组", GroupID = 0, Groupuuid = string.Empty });
            _groupPresenter.ShowGroup(aList)
                                     .ShowDropDownView(comboBox_groups);
            //选择当前已打开的组
            if (BGroup.CurrentGroup != null)
            {
                // Reselects the currently open group only if it belongs to the newly loaded plan.
                if (aList.Exists(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false))
                {
                    comboBox_groups.SelectedIndex = aList.FindIndex(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false);
                }
            }
        }

        private void textBox_content_TextChanged(object sender, EventArgs e)
        {
            if (NextEvent != null)
            {
                // The flag is true only for non-empty text with at most 10000 lines; both it and
                // the counter refresh happen only while a handler is subscribed.
                NextEventArgs args = new NextEventArgs(textBox_content.Text.Length > 0 && AddLineNum <= maxKeywordsCount);
                NextEvent(this, args);
                UpdateKeywordsCount();
            }
        }

        #region 文本基本提示
        /// <summary>
        /// Hint texts swapped by the radio toggle; the plan-containing format adds plan and group
        /// as two leading required fields.
        /// </summary>
        private const string TIPS_FORMAT_PLAN = "格式:推广计划(必填),推广组(必填),关键词(必填),匹配方式,出价,默认访问URL,\r\n移动访问URL,启用/暂停";
        private const string TIPS_EXAMPLE_PLAN = @"例如:推广计划,推广组,鲜花,广泛匹配,1.2,www.melrorix.com,m.melrorix.com,启用";
        private const string TIPS_FORMAT_WITHOUTPLAN = @"格式:关键词(必填),匹配方式,出价,默认访问URL,移动访问URL,启用/暂停";
        private const string TIPS_EXAMPLE_WITHOUTPLAN = @"例如:鲜花,广泛匹配,1.2,www.melrorix.com,m.melrorix.com,启用";

        private void Rb_Contain_Plan_Group_CheckedChanged(object sender, EventArgs e)
        {
            if (Rb_Contain_Plan_Group.Checked)
            {
                // The combos are disabled here because plan and group then come from each input
                // line, and PlanInfo and GroupInfo return null in this mode.
                comboBox_plan.Enabled = false;
                comboBox_groups.Enabled = false;
                label_Formate.Text = TIPS_FORMAT_PLAN;
                label_Example.Text = TIPS_EXAMPLE_PLAN;
            }
            else
            {
                comboBox_plan.Enabled = true;
                comboBox_groups.Enabled = true;
                label_Formate.Text = TIPS_FORMAT_WITHOUTPLAN;
                label_Example.Text = TIPS_EXAMPLE_WITHOUTPLAN;
            }
        }
        #endregion

        private void textBox_content_KeyDown(object sender, KeyEventArgs e)
        {
            // Gives the multiline box a Ctrl+A shortcut that selects all text.
            if (e.Control && e.KeyCode == Keys.A)
            {
                TextBox box = sender as TextBox;
                box.SelectAll();
            }
        }

        private void UpdateKeywordsCount()
        {
            // For example, 10001 lines show "10001/10000" in red, and 10000 lines show it in dark
            // green.
            lbMaxCount.Text = string.Format("{0}/{1}", AddLineNum, maxKeywordsCount);
            lbMaxCount.ForeColor = AddLineNum <= maxKeywordsCount ? System.Drawing.Color.DarkGreen : System.Drawing.Color.Red;
            lbMaxCountTip.Text = string.Format("（每次最多添加{0}条）", maxKeywordsCount);
        }
        #endregion

        #region 组件
        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        public MyBaseTextBox textBox_content;
        private Label Lbl_GroupTraget;
        private Panel panel1;
        public CheckBox Chk_idea;
        private Label label_second;
        private Label label_first;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Panel panel3;
        private Label Lbl_PromotionGroup;
        private RadioButton Rb_Contain_Plan_Group;
        private RadioButton RB_PromotionPlan;
        private MyComboBox comboBox_groups;
        private MyComboBox comboBox_plan;
        private Label Lbl_PromotionGroupTarget;
        private Panel panel4;
        private Label label_Example;
        private Label label_Formate;
        private Label label1;
        private Label lbMaxCount;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label lbMaxCountTip;

        /// <summary>
        /// Disposes the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// RB_PromotionPlan starts checked, so the initial hint labels show the format without plan
        /// fields. AcceptsTab lets Tab insert tab separators, and MaxLength 0 removes the length
        /// cap so the line limit is the only bound.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.lbMaxCount = new Label();
            this.lbMaxCountTip = new Label();
            this.panel4 = new Panel();
            this.textBox_content = new MyBaseTextBox();
            this.label_Example = new Label();
            this.label_Formate = new Label();
            this.label1 = new Label();
            this.panel3 = new Panel();
            this.Lbl_PromotionGroup = new Label();
            this.Rb_Contain_Plan_Group = new RadioButton();
            this.RB_PromotionPlan = new RadioButton();
            this.comboBox_groups = new MyComboBox();
            this.comboBox_plan = new MyComboBox();
            this.Lbl_PromotionGroupTarget = new Label();
            this.Chk_idea = new CheckBox();
            this.Lbl_GroupTraget = new Label();
            this.panel1 = new Panel();
            this.label_second = new Label();
            this.label_first = new Label();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.flowLayoutPanel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.Chk_idea);
            this.panel2.Controls.Add(this.Lbl_GroupTraget);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(560, 393);
            this.panel2.TabIndex = 14;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.lbMaxCount);
            this.flowLayoutPanel1.Controls.Add(this.lbMaxCountTip);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(337, 369);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(202, 17);
            this.flowLayoutPanel1.TabIndex = 34;
            // 
            // lbMaxCount
            // 
            this.lbMaxCount.AutoSize = true;
            this.lbMaxCount.ForeColor = System.Drawing.Color.Green;
            this.lbMaxCount.Location = new System.Drawing.Point(3, 0);
            this.lbMaxCount.Name = "lbMaxCount";
            this.lbMaxCount.Size = new System.Drawing.Size(23, 12);
            this.lbMaxCount.TabIndex = 31;
            this.lbMaxCount.Text = "0/0";
            // 
            // lbMaxCountTip
            // 
            this.lbMaxCountTip.AutoSize = true;
            this.lbMaxCountTip.Location = new System.Drawing.Point(32, 0);
            this.lbMaxCountTip.Name = "lbMaxCountTip";
            this.lbMaxCountTip.Size = new System.Drawing.Size(125, 12);
            this.lbMaxCountTip.TabIndex = 34;
            this.lbMaxCountTip.Text = "（每次最多添加{}条）";
            // 
            // panel4
            // 
            this.panel4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel4.Controls.Add(this.textBox_content);
            this.panel4.Controls.Add(this.label_Example);
            this.panel4.Controls.Add(this.label_Formate);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Location = new System.Drawing.Point(15, 106);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(511, 252);
            this.panel4.TabIndex = 30;
            // 
            // textBox_content
            // 
            this.textBox_content.AcceptsTab = true;
            this.textBox_content.Dock = DockStyle.Fill;
            this.textBox_content.Location = new System.Drawing.Point(0, 90);
            this.textBox_content.MaxLength = 0;
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.ScrollBars = ScrollBars.Both;
            this.textBox_content.Size = new System.Drawing.Size(511, 162);
            this.textBox_content.TabIndex = 14;
            this.textBox_content.WordWrap = false;
            this.textBox_content.TextChanged += new EventHandler(this.textBox_content_TextChanged);
            this.textBox_content.KeyDown += new KeyEventHandler(this.textBox_content_KeyDown);
            // 
            // label_Example
            // 
            this.label_Example.Dock = DockStyle.Top;
            this.label_Example.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Example.ForeColor = System.Drawing.Color.Gray;
            this.label_Example.Location = new System.Drawing.Point(0, 58);
            this.label_Example.Name = "label_Example";
            this.label_Example.Padding = new Padding(0, 4, 0, 4);
            this.label_Example.Size = new System.Drawing.Size(511, 32);
            this.label_Example.TabIndex = 32;
            this.label_Example.Text = "\"例如:鲜花,广泛匹配,1.2,www.melrorix.com,m.melrorix.com,启用\"";
            this.label_Example.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Formate
            // 
            this.label_Formate.Dock = DockStyle.Top;
            this.label_Formate.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Formate.ForeColor = System.Drawing.Color.Gray;
            this.label_Formate.Location = new System.Drawing.Point(0, 21);
            this.label_Formate.Name = "label_Formate";
            this.label_Formate.Padding = new Padding(0, 4, 0, 4);
            this.label_Formate.Size = new System.Drawing.Size(511, 37);
            this.label_Formate.TabIndex = 31;
            this.label_Formate.Text = "\"格式:关键词(必填),匹配方式,出价,默认访问URL,移动访问URL,启用/暂停\"";
            this.label_Formate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(0, 0, 0, 4);
            this.label1.Size = new System.Drawing.Size(511, 21);
            this.label1.TabIndex = 30;
            this.label1.Text = "请按以下格式每行输入一个关键词，各字段用Tab键或英文逗号隔开，也可从Excel复制并粘贴。";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.Lbl_PromotionGroup);
            this.panel3.Controls.Add(this.Rb_Contain_Plan_Group);
            this.panel3.Controls.Add(this.RB_PromotionPlan);
            this.panel3.Controls.Add(this.comboBox_groups);
            this.panel3.Controls.Add(this.comboBox_plan);
            this.panel3.Controls.Add(this.Lbl_PromotionGroupTarget);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(560, 79);
            this.panel3.TabIndex = 28;
            // 
            // Lbl_PromotionGroup
            // 
            this.Lbl_PromotionGroup.Location = new System.Drawing.Point(280, 36);
            this.Lbl_PromotionGroup.Name = "Lbl_PromotionGroup";
            this.Lbl_PromotionGroup.Size = new System.Drawing.Size(53, 12);
            this.Lbl_PromotionGroup.TabIndex = 22;
            this.Lbl_PromotionGroup.Text = "推广组：";
            this.Lbl_PromotionGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Rb_Contain_Plan_Group
            // 
            this.Rb_Contain_Plan_Group.Location = new System.Drawing.Point(30, 55);
            this.Rb_Contain_Plan_Group.Name = "Rb_Contain_Plan_Group";
            this.Rb_Contain_Plan_Group.Size = new System.Drawing.Size(359, 16);
            this.Rb_Contain_Plan_Group.TabIndex = 20;
            this.Rb_Contain_Plan_Group.Text = "输入信息包含推广计划名称（第一项）、推广组名称（第二项）";
            this.Rb_Contain_Plan_Group.UseVisualStyleBackColor = true;
            this.Rb_Contain_Plan_Group.CheckedChanged += new EventHandler(this.Rb_Contain_Plan_Group_CheckedChanged);
            // 
            // RB_PromotionPlan
            // 
            this.RB_PromotionPlan.Checked = true;
            this.RB_PromotionPlan.Location = new System.Drawing.Point(30, 31);
            this.RB_PromotionPlan.Name = "RB_PromotionPlan";
            this.RB_PromotionPlan.Size = new System.Drawing.Size(83, 16);
            this.RB_PromotionPlan.TabIndex = 21;
            this.RB_PromotionPlan.TabStop = true;
            this.RB_PromotionPlan.Text = "推广计划：";
            this.RB_PromotionPlan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RB_PromotionPlan.UseVisualStyleBackColor = true;
            // 
            // comboBox_groups
            // 
            this.comboBox_groups.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBox_groups.DropDownHeight = 20;
            this.comboBox_groups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_groups.FlatStyle = FlatStyle.Flat;
            this.comboBox_groups.ForeColor = System.Drawing.Color.Black;
            this.comboBox_groups.FormattingEnabled = true;
            this.comboBox_groups.IntegralHeight = false;
            this.comboBox_groups.ItemHeight = 16;
            this.comboBox_groups.Location = new System.Drawing.Point(336, 32);
            this.comboBox_groups.Name = "comboBox_groups";
            this.comboBox_groups.Size = new System.Drawing.Size(156, 22);
            this.comboBox_groups.TabIndex = 18;
            // 
            // comboBox_plan
            // 
            this.comboBox_plan.DrawMode = DrawMode.OwnerDrawVariable;
            this.comboBox_plan.DropDownHeight = 20;
            this.comboBox_plan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_plan.FlatStyle = FlatStyle.Flat;
            this.comboBox_plan.ForeColor = System.Drawing.Color.Black;
            this.comboBox_plan.FormattingEnabled = true;
            this.comboBox_plan.IntegralHeight = false;
            this.comboBox_plan.ItemHeight = 16;
            this.comboBox_plan.Location = new System.Drawing.Point(116, 32);
            this.comboBox_plan.Name = "comboBox_plan";
            this.comboBox_plan.Size = new System.Drawing.Size(154, 22);
            this.comboBox_plan.TabIndex = 19;
            this.comboBox_plan.SelectedIndexChanged += new EventHandler(this.comboBox_plan_SelectedIndexChanged_1);
            // 
            // Lbl_PromotionGroupTarget
            // 
            this.Lbl_PromotionGroupTarget.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_PromotionGroupTarget.Location = new System.Drawing.Point(12, 8);
            this.Lbl_PromotionGroupTarget.Name = "Lbl_PromotionGroupTarget";
            this.Lbl_PromotionGroupTarget.Size = new System.Drawing.Size(87, 15);
            this.Lbl_PromotionGroupTarget.TabIndex = 17;
            this.Lbl_PromotionGroupTarget.Text = "关键词目标";
            // 
            // Chk_idea
            // 
            this.Chk_idea.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.Chk_idea.Location = new System.Drawing.Point(14, 369);
            this.Chk_idea.Name = "Chk_idea";
            this.Chk_idea.Size = new System.Drawing.Size(252, 16);
            this.Chk_idea.TabIndex = 17;
            this.Chk_idea.Text = "用这些关键词替换目标推广组内所有关键词";
            this.Chk_idea.UseVisualStyleBackColor = true;
            // 
            // Lbl_GroupTraget
            // 
            this.Lbl_GroupTraget.Font = new System.Drawing.Font("SimSun", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.Lbl_GroupTraget.Location = new System.Drawing.Point(12, 81);
            this.Lbl_GroupTraget.Name = "Lbl_GroupTraget";
            this.Lbl_GroupTraget.Size = new System.Drawing.Size(87, 15);
            this.Lbl_GroupTraget.TabIndex = 9;
            this.Lbl_GroupTraget.Text = "关键词信息";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label_second);
            this.panel1.Controls.Add(this.label_first);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 47);
            this.panel1.TabIndex = 13;
            // 
            // label_second
            // 
            this.label_second.BackColor = System.Drawing.SystemColors.Control;
            this.label_second.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_second.ForeColor = System.Drawing.Color.White;
            this.label_second.Image = Resources.Second_page2;
            this.label_second.Location = new System.Drawing.Point(132, 10);
            this.label_second.Name = "label_second";
            this.label_second.Size = new System.Drawing.Size(112, 29);
            this.label_second.TabIndex = 6;
            this.label_second.Text = "验证数据";
            this.label_second.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = Resources.first_page;
            this.label_first.Location = new System.Drawing.Point(10, 10);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(112, 29);
            this.label_first.TabIndex = 5;
            this.label_first.Text = "输入内容";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "格式：关键词（必填），匹配方式，出价，访问URL，启用/暂停";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 482;
            // 
            // MyKeyWordAdds1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MyKeyWordAdds1";
            this.Size = new System.Drawing.Size(560, 440);
            this.Load += new EventHandler(this.MyKeyWordAdds1_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
