/*
 * Collects keywords to delete, one per line, in one of two modes chosen by radio buttons. In plan
 * mode every line is a bare keyword and the plan and group come from two drop-downs. In the other
 * mode each line carries a plan name, a group name and a keyword, separated by a comma, a
 * full-width comma or a tab. Loading fills the plan drop-down with a placeholder first, and each
 * plan selection refills the group drop-down the same way. KeyWords turns the text into
 * ModelKeywordChecking records and resolves names to uuids through BPlan and BGroup under the
 * current account's key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.Present;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.MyControl;
using Melrorix.Language;
using Melrorix.Windows.Properties;
using RENNOTIA.Log;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// Keeps no keyword state of its own; every read of KeyWords parses the text box again and
    /// queries BPlan and BGroup again.
    /// </summary>
    public class MyKeyWordDeletes1 : UserControl
    {
        /// <summary>
        /// Raised on every text change; the args carry true when the box holds at least one
        /// character.
        /// </summary>
        public event DeleNextEvent NextEvent;
        /// <summary>
        /// Account-scoped key passed to every BPlan and BGroup lookup; the constructor builds it
        /// once from the user signed in at that moment.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// Presenters that bind the plan and group lists to the two drop-downs.
        /// </summary>
        private PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;

        private System.ComponentModel.IContainer components = null;
        private Panel panel2;
        private Label Lbl_GroupTraget;
        private Panel panel1;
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
        private Label label_message2;
        private Label label_message1;
        public MyBaseTextBox textBox_content;

        public MyKeyWordDeletes1()
        {
            InitializeComponent();
            _planPresenter = new PlanPresenter();
            _groupPresenter = new GroupPresenter();
            // Replaces the designer text with localized strings; the hint messages chosen are the
            // plan-mode set, matching the designer's default check on RB_PromotionPlan.
            LanguageUpdate();
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public bool Promotion
        {
            // True in plan mode, where KeyWords takes the plan and group from the drop-downs
            // rather than from each line.
            get { return RB_PromotionPlan.Checked; }
        }

        public List<ModelKeywordChecking> KeyWords
        {
            get
            {
                // Empty or whitespace-only text yields an empty list without any lookup.
                List<ModelKeywordChecking> result = new List<ModelKeywordChecking>();
                if (!String.IsNullOrEmpty(textBox_content.Text.Trim()))
                {
                    string[] lines = (textBox_content.Lines);

                    // The first pass gathers distinct plan and group names so each is looked up
                    // once in bulk; in plan mode nothing is gathered, and both lookups get empty
                    // name arrays.
                    HashSet<string> planNames = new HashSet<string>();
                    HashSet<string> strGroupNames = new HashSet<string>();

                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i].Trim();
                        if (!string.IsNullOrEmpty(line) && !RB_PromotionPlan.Checked)
                        {
                            // Splits the untrimmed line, so a field keeps its surrounding spaces;
                            // for example "Plan A, G1" gives the group name " G1".
                            string[] keywords = lines[i].Split(new char[] { ',', '，', '\t' });
                            if (keywords.Length > 0)
                            {
                                planNames.Add(keywords[0]);
                            }
                            if (keywords.Length > 1)
                            {
                                strGroupNames.Add(keywords[1]);
                            }
                        }
                    }

                    //计划名称与uuid对应
                    Dictionary<string, MPlan> mPlanDics = BPlan.GetPlansByNames(aDbkey, new List<string>(planNames).ToArray());
                    List<string> planUuids = new List<string>();
                    foreach (string key in mPlanDics.Keys)
                    {
                        planUuids.Add(mPlanDics[key].Planuuid);
                    }
                    // Passes the resolved plan uuids along with the group names; the result maps
                    // each group name to a list, which the second pass narrows to one plan.
                    Dictionary<string, List<MGroup>> StrGroupList = BGroup.GetGroupsByNames(aDbkey, new List<string>(strGroupNames).ToArray(), planUuids.ToArray());
                    for (int i = 0; i < lines.Length; i++)
                    {
                        string line = lines[i].Trim();
                        if (!string.IsNullOrEmpty(line))
                        {
                            ModelKeywordChecking keyword = new ModelKeywordChecking();
                            if (RB_PromotionPlan.Checked)
                            {
                                //推广计划模式下，就推广组设置的值全部相同
                                keyword.Keyword = line;
                                keyword.PlanUuid = MyTools.MyToString(comboBox_plan.SelectedValue);
                                keyword.PlanName = comboBox_plan.Text;

                                keyword.GroupUuid = MyTools.MyToString(comboBox_groups.SelectedValue);
                                keyword.GroupName = comboBox_groups.Text;
                            }
                            else
                            {
                                // Fields map by position: first plan, second group, third keyword.
                                // Extra fields are ignored and missing ones leave their property
                                // unset. For example "PlanA,Group1,flowers" gives PlanName PlanA,
                                // GroupName Group1 and Keyword flowers.
                                string[] TempKeywords = lines[i].Split(new char[] { ',', '，', '\t' });
                                if (TempKeywords.Length > 0)
                                {
                                    keyword.PlanName = TempKeywords[0];
                                }
                                if (TempKeywords.Length > 1)
                                {
                                    keyword.GroupName = TempKeywords[1];
                                }
                                if (TempKeywords.Length > 2)
                                {
                                    keyword.Keyword = TempKeywords[2];
                                }

                                // An unknown plan name leaves PlanUuid and GroupUuid unset, and
                                // the record is still added to the result.
                                if (mPlanDics.ContainsKey(keyword.PlanName))
                                {
                                    keyword.PlanUuid = mPlanDics[keyword.PlanName].Planuuid;

                                    if (keyword.GroupName != null && StrGroupList.ContainsKey(keyword.GroupName))
                                    {
                                        List<MGroup> keywordList = StrGroupList[keyword.GroupName];

                                        if (keywordList != null && keywordList.Count > 0)
                                        {
                                            // Picks the group of that name that belongs to this
                                            // line's plan, so a group with the same name in
                                            // another plan is never matched.
                                            MGroup mGroup = keywordList.Find(g => g.Planuuid == keyword.PlanUuid);
                                            if (mGroup != null)
                                            {
                                                keyword.GroupUuid = mGroup.Groupuuid;
                                            }
                                        }
                                    }
                                }
                            }

                            result.Add(keyword);
                        }
                    }
                }

                return result;
            }
        }

        public bool IsAvailable
        {
            get
            {
                // Index 0 holds the placeholder inserted when the list is filled, and -1 means no
                // selection, so both count as unavailable.
                if (comboBox_plan.SelectedIndex <= 0)
                {
                    return false;
                }
                else if (comboBox_groups.SelectedIndex <= 0)
                {
                    return false;
                }
                return true;
            }
        }

        private void LanguageUpdate()
        {
            label_first.Text = AppLanguage.MyKeyWordDeletes1_Label_first;
            label_second.Text = AppLanguage.MyKeyWordDeletes1_Label_second;

            Lbl_PromotionGroup.Text = AppLanguage.MyKeyWordDeletes1_Label_PromotionGroup;

            // These three hints are the plan-mode set; RB_PromotionPlan_CheckedChanged restores
            // them and Rb_Contain_Plan_Group_CheckedChanged swaps in the other set.
            label_message1.Text = AppLanguage.MyKeyWordDeletes1_Label_Message1_1;
            label_message2.Text = AppLanguage.MyKeyWordDeletes1_Label_Format1;
            label_Example.Text = AppLanguage.MyKeyWordDeletes1_Label_Example1;

            RB_PromotionPlan.Text = AppLanguage.MyKeyWordDeletes1_RadioButton_PromotionPlan;
        }

        private void MyKeyWordAdds1_Load(object sender, EventArgs e)
        {
            // Without a signed-in user the plan drop-down stays empty.
            if (BUser.CurrentUser == null)
            {
                return;
            }
            List<MPlan> mplanList = BPlan.GetPlanByAccountuuid(aDbkey, BUser.CurrentUser.Useruuid);
            MPlan mplan = new MPlan();
            mplan.CpcPlanName = "请选择一个推广计划";
            mplan.CpcPlanId = 0;
            mplan.Planuuid = string.Empty;
            // The placeholder goes at index 0 with an empty Planuuid, which IsAvailable treats as
            // no choice.
            mplanList.Insert(0, mplan);

            _planPresenter.ShowPlan(mplanList).ShowDropDownView(comboBox_plan);

            if (BPlan.CurrentPlan != null)
            {
                // Preselects the current plan only if it is in the list. The empty-uuid test skips
                // the placeholder, and changing SelectedIndex raises the handler that fills the
                // groups.
                if (mplanList.Exists(mplan1 => !string.IsNullOrEmpty(mplan1.Planuuid) ? mplan1.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false))
                    comboBox_plan.SelectedIndex = mplanList.FindIndex(mplan1 => !string.IsNullOrEmpty(mplan1.Planuuid) ? mplan1.Planuuid.Equals(BPlan.CurrentPlan.Planuuid) : false);
            }
        }

        private void comboBox_plan_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            // Each plan change rebuilds the group list from scratch for the chosen plan.
            string planuuid = comboBox_plan.SelectedValue.ToString();
            List<MGroup> mgrllist = BGroup.GetGroupByPlanuuid(aDbkey, planuuid);
            MGroup mClass = new MGroup();
            mClass.GroupName = "请选择一个推广组";
            mClass.GroupID = 0;
            mClass.Groupuuid = string.Empty;
            // Uses the same placeholder scheme as the plans: index 0 with an empty Groupuuid.
            mgrllist.Insert(0, mClass);
            _groupPresenter.ShowGroup(mgrllist).ShowDropDownView(comboBox_groups);
            // Restores the current group only when it appears in the newly chosen plan's list.
            if (BGroup.CurrentGroup != null)
            {
                if (mgrllist.Exists(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false))
                    comboBox_groups.SelectedIndex = mgrllist.FindIndex(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) ? mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid) : false);
            }
        }

        private void textBox_content_TextChanged(object sender, EventArgs e)
        {
            if (NextEvent != null)
            {
                // Any character, whitespace included, counts as content here, even though KeyWords
                // skips blank lines.
                NextEventArgs args = new NextEventArgs(textBox_content.Text.Length > 0);
                NextEvent(this, args);
            }
        }

        private void RB_PromotionPlan_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires when a button is unchecked, so only the newly checked
            // button applies its hints and enables or disables the drop-downs.
            if (RB_PromotionPlan.Checked)
            {
                label_message1.Text = AppLanguage.MyKeyWordDeletes1_Label_Message1_1;
                label_message2.Text = AppLanguage.MyKeyWordDeletes1_Label_Format1;
                label_Example.Text = AppLanguage.MyKeyWordDeletes1_Label_Example1;
                comboBox_plan.Enabled = true;
                comboBox_groups.Enabled = true;
            }
        }

        private void Rb_Contain_Plan_Group_CheckedChanged(object sender, EventArgs e)
        {
            // Per-line mode ignores the drop-downs, so they are disabled while it is selected.
            if (Rb_Contain_Plan_Group.Checked)
            {
                label_message1.Text = AppLanguage.MyKeyWordDeletes1_Label_Message1_2;
                label_message2.Text = AppLanguage.MyKeyWordDeletes1_Label_Format2;
                label_Example.Text = AppLanguage.MyKeyWordDeletes1_Label_Example2;
                comboBox_plan.Enabled = false;
                comboBox_groups.Enabled = false;
            }
        }

        private void textBox_content_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects the whole multi-line text; other Ctrl combinations pass through
            // untouched.
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.A:
                        TextBox textBox = sender as TextBox;
                        textBox.SelectAll();
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on explicit disposal, before the base class
            // releases the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: the hint labels dock to the top of panel4 above the
        /// multi-line text box, and the handlers for text, keys, radio buttons, plan selection and
        /// Load are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.textBox_content = new MyBaseTextBox();
            this.label_Example = new Label();
            this.label_message2 = new Label();
            this.label_message1 = new Label();
            this.panel3 = new Panel();
            this.Lbl_PromotionGroup = new Label();
            this.Rb_Contain_Plan_Group = new RadioButton();
            this.RB_PromotionPlan = new RadioButton();
            this.comboBox_groups = new MyComboBox();
            this.comboBox_plan = new MyComboBox();
            this.Lbl_PromotionGroupTarget = new Label();
            this.Lbl_GroupTraget = new Label();
            this.panel1 = new Panel();
            this.label_second = new Label();
            this.label_first = new Label();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.Lbl_GroupTraget);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(560, 393);
            this.panel2.TabIndex = 14;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.textBox_content);
            this.panel4.Controls.Add(this.label_Example);
            this.panel4.Controls.Add(this.label_message2);
            this.panel4.Controls.Add(this.label_message1);
            this.panel4.Location = new Point(30, 100);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(485, 278);
            this.panel4.TabIndex = 30;
            // 
            // textBox_content
            // 
            this.textBox_content.AcceptsTab = true;
            this.textBox_content.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.textBox_content.Location = new Point(0, 82);
            this.textBox_content.Multiline = true;
            this.textBox_content.Name = "textBox_content";
            this.textBox_content.Size = new Size(485, 193);
            this.textBox_content.TabIndex = 33;
            this.textBox_content.TextChanged += new EventHandler(this.textBox_content_TextChanged);
            this.textBox_content.KeyDown += new KeyEventHandler(this.textBox_content_KeyDown);
            // 
            // label_Example
            // 
            this.label_Example.Dock = DockStyle.Top;
            this.label_Example.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_Example.ForeColor = Color.Gray;
            this.label_Example.Location = new Point(0, 60);
            this.label_Example.Name = "label_Example";
            this.label_Example.Size = new Size(485, 22);
            this.label_Example.TabIndex = 32;
            this.label_Example.Text = "例如:鲜花";
            this.label_Example.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_message2
            // 
            this.label_message2.Dock = DockStyle.Top;
            this.label_message2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_message2.ForeColor = Color.Gray;
            this.label_message2.Location = new Point(0, 36);
            this.label_message2.Name = "label_message2";
            this.label_message2.Size = new Size(485, 24);
            this.label_message2.TabIndex = 31;
            this.label_message2.Text = "格式：关键词（必填）";
            this.label_message2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label_message1
            // 
            this.label_message1.AutoSize = true;
            this.label_message1.Dock = DockStyle.Top;
            this.label_message1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label_message1.ForeColor = Color.Gray;
            this.label_message1.Location = new Point(0, 0);
            this.label_message1.Name = "label_message1";
            this.label_message1.Size = new Size(485, 36);
            this.label_message1.TabIndex = 30;
            this.label_message1.Text = "请按照以下格式每行输入一个关键词信息，各字段用Tab键或英文逗号隔开，也可从Excel复\r\n\r\n制并粘贴。";
            this.label_message1.TextAlign = ContentAlignment.MiddleLeft;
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
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(560, 79);
            this.panel3.TabIndex = 28;
            // 
            // Lbl_PromotionGroup
            // 
            this.Lbl_PromotionGroup.Location = new Point(280, 36);
            this.Lbl_PromotionGroup.Name = "Lbl_PromotionGroup";
            this.Lbl_PromotionGroup.Size = new Size(53, 12);
            this.Lbl_PromotionGroup.TabIndex = 22;
            this.Lbl_PromotionGroup.Text = "推广组：";
            this.Lbl_PromotionGroup.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Rb_Contain_Plan_Group
            // 
            this.Rb_Contain_Plan_Group.Location = new Point(30, 55);
            this.Rb_Contain_Plan_Group.Name = "Rb_Contain_Plan_Group";
            this.Rb_Contain_Plan_Group.Size = new Size(359, 16);
            this.Rb_Contain_Plan_Group.TabIndex = 20;
            this.Rb_Contain_Plan_Group.Text = "输入信息包含推广计划名称（第一项）、推广组名称（第二项）";
            this.Rb_Contain_Plan_Group.UseVisualStyleBackColor = true;
            this.Rb_Contain_Plan_Group.CheckedChanged += new EventHandler(this.Rb_Contain_Plan_Group_CheckedChanged);
            // 
            // RB_PromotionPlan
            // 
            this.RB_PromotionPlan.Checked = true;
            this.RB_PromotionPlan.Location = new Point(30, 31);
            this.RB_PromotionPlan.Name = "RB_PromotionPlan";
            this.RB_PromotionPlan.Size = new Size(83, 16);
            this.RB_PromotionPlan.TabIndex = 21;
            this.RB_PromotionPlan.TabStop = true;
            this.RB_PromotionPlan.Text = "推广计划：";
            this.RB_PromotionPlan.TextAlign = ContentAlignment.MiddleRight;
            this.RB_PromotionPlan.UseVisualStyleBackColor = true;
            this.RB_PromotionPlan.CheckedChanged += new EventHandler(this.RB_PromotionPlan_CheckedChanged);
            // 
            // comboBox_groups
            // 
            this.comboBox_groups.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_groups.FlatStyle = FlatStyle.Flat;
            this.comboBox_groups.FormattingEnabled = true;
            this.comboBox_groups.Location = new Point(336, 32);
            this.comboBox_groups.Name = "comboBox_groups";
            this.comboBox_groups.Size = new Size(156, 20);
            this.comboBox_groups.TabIndex = 18;
            // 
            // comboBox_plan
            // 
            this.comboBox_plan.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_plan.FlatStyle = FlatStyle.Flat;
            this.comboBox_plan.FormattingEnabled = true;
            this.comboBox_plan.Location = new Point(116, 32);
            this.comboBox_plan.Name = "comboBox_plan";
            this.comboBox_plan.Size = new Size(154, 20);
            this.comboBox_plan.TabIndex = 19;
            this.comboBox_plan.SelectedIndexChanged += new EventHandler(this.comboBox_plan_SelectedIndexChanged_1);
            // 
            // Lbl_PromotionGroupTarget
            // 
            this.Lbl_PromotionGroupTarget.Font = new Font("宋体", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.Lbl_PromotionGroupTarget.Location = new Point(12, 8);
            this.Lbl_PromotionGroupTarget.Name = "Lbl_PromotionGroupTarget";
            this.Lbl_PromotionGroupTarget.Size = new Size(87, 15);
            this.Lbl_PromotionGroupTarget.TabIndex = 17;
            this.Lbl_PromotionGroupTarget.Text = "关键词目标";
            // 
            // Lbl_GroupTraget
            // 
            this.Lbl_GroupTraget.Font = new Font("宋体", 15F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.Lbl_GroupTraget.Location = new Point(12, 81);
            this.Lbl_GroupTraget.Name = "Lbl_GroupTraget";
            this.Lbl_GroupTraget.Size = new Size(87, 15);
            this.Lbl_GroupTraget.TabIndex = 9;
            this.Lbl_GroupTraget.Text = "关键词信息";
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.label_second);
            this.panel1.Controls.Add(this.label_first);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(560, 47);
            this.panel1.TabIndex = 13;
            // 
            // label_second
            // 
            this.label_second.BackColor = SystemColors.Control;
            this.label_second.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label_second.ForeColor = Color.White;
            this.label_second.Image = Resources.Second_page2;
            this.label_second.Location = new Point(132, 10);
            this.label_second.Name = "label_second";
            this.label_second.Size = new Size(112, 29);
            this.label_second.TabIndex = 6;
            this.label_second.Text = "验证数据";
            this.label_second.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = Color.Transparent;
            this.label_first.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.label_first.ForeColor = Color.White;
            this.label_first.Image = Resources.first_page;
            this.label_first.Location = new Point(10, 10);
            this.label_first.Name = "label_first";
            this.label_first.Size = new Size(112, 29);
            this.label_first.TabIndex = 5;
            this.label_first.Text = "输入内容";
            this.label_first.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "格式：关键词（必填），匹配方式，出价，访问URL，启用/暂停";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 482;
            // 
            // MyKeyWordDeletes1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MyKeyWordDeletes1";
            this.Size = new Size(560, 440);
            this.Load += new EventHandler(this.MyKeyWordAdds1_Load);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
