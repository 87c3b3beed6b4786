/*
 * Provides the first step of adding ideas in bulk: the user picks a target plan and group, or
 * chooses that each line names them itself, then types or pastes idea lines, and the host reads
 * the results through the public properties. On load it fills the plan combo for the current
 * account and preselects the current plan, and a plan change refills the group combo. Every text
 * change raises NextEvent with whether the input is non-empty and within the line limit, then
 * refreshes the counter. Ideas turns each non-blank line into ♥-separated fields; in combo mode it
 * prefixes two empty fields to fill the first two field positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 创意添加
    /// </summary>
    public partial class MyIdeaAdds1 : UserControl
    {
        private PlanPresenter _planPresenter;
        private GroupPresenter _groupPresenter;
        /// <summary>
        /// 指示窗口
        /// </summary>
        public event DeleNextEvent NextEvent;
        /// <summary>
        /// Set only in the Load handler and reused by the plan-change handler to query groups;
        /// stays null if no user was logged in at load.
        /// </summary>
        private DBKey aDbkey;//通用的DB Key

        /// <summary>
        /// 最大创意数量
        /// </summary>
        private int maxIdeasCount = 5000;

        public MyIdeaAdds1()
        {
            // LanguageUpdate runs after InitializeComponent so the localized texts replace the
            // designer's default texts.
            InitializeComponent();
            _planPresenter = new PlanPresenter();
            _groupPresenter = new GroupPresenter();
            LanguageUpdate();
        }
        /// <summary>
        /// 是否是添加到推广推广组 （true:是，false:否）
        /// </summary>
        public bool Promotion
        {
            get { return RB_PromotionPlan.Checked; }
        }
        /// <summary>
        /// 是否替换所创推广组原创意 （true:是，false:否）
        /// </summary>
        public bool ReplaceAll
        {
            get { return Chk_IdeaContent.Checked; }
        }
        /// <summary>
        /// 推广计划
        /// </summary>
        public MPlan PlanInfo
        {
            get
            {
                // Index 0 is the placeholder inserted in the Load handler, so it counts as no
                // plan; in the line-names mode this returns null whatever the combo shows.
                if (RB_PromotionPlan.Checked && comboBox_plan.SelectedIndex > 0)
                {
                    return comboBox_plan.SelectedItem as MPlan;
                }
                return null;
            }
        }
        /// <summary>
        /// 推广组
        /// </summary>
        public MGroup GroupInfo
        {
            get
            {
                // Same placeholder rule as PlanInfo: the group entry at index 0 (GroupID 0) is
                // never returned.
                if (RB_PromotionPlan.Checked && comboBox_groups.SelectedIndex > 0)
                {
                    return comboBox_groups.SelectedItem as MGroup;
                }
                return null;
            }
        }

        /// <summary>
        /// 选中的推广计划uuid（未选推广计划时为空）
        /// </summary>
        public List<string> Planuuids
        {
            // Returns a fresh list holding zero or one uuid, so callers can iterate without a null
            // check.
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
        /// <summary>
        /// 创意文本框信息
        /// </summary>
        public string[] Ideas
        {
            get
            {
                List<string> list = new List<string>();
                // A line containing any tab is split on tabs only, so commas inside Excel cells
                // survive; otherwise both full-width and ASCII commas separate fields. Example in
                // combo mode: "Title,Desc1" becomes "♥♥Title♥Desc1".
                if (!string.IsNullOrEmpty(textBox_content.Text.Trim()))
                {
                    string[] strAllKey = textBox_content.Lines;
                    foreach (string key in strAllKey)
                    {
                        // Blank and whitespace-only lines are dropped here, although AddLineNum
                        // still counts them.
                        if (string.IsNullOrEmpty(key.Trim())) continue;
                        //判断是否选中计划推广组
                        if (RB_PromotionPlan.Checked)
                        {
                            //判断是否是EXCEL的复制数据
                            if (key.Contains("\t"))
                            {
                                list.Add((key.Replace("\t", "♥")).Insert(0, "♥♥"));
                            }
                            else
                            {
                                list.Add((key.Replace("，", "♥").Replace(",", "♥")).Insert(0, "♥♥"));
                            }
                        }
                        else
                        {
                            if (key.Contains("\t"))
                            {
                                list.Add(key.Replace("\t", "♥"));
                            }
                            else
                            {
                                list.Add(key.Replace("，", "♥").Replace(",", "♥"));
                            }
                        }
                    }
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// 添加的创意行数
        /// </summary>
        public int AddLineNum
        {
            get
            {
                // Counts raw lines, blank ones included, so "a", "", "b" counts as 3 against the
                // limit even though Ideas yields only 2 entries.
                if (!string.IsNullOrEmpty(textBox_content.Text))
                {
                    return textBox_content.Lines.Length;
                }
                return 0;
            }
        }
        private void LanguageUpdate()
        {
            label_first.Text = Language.AppLanguage.MyIdeaAdds1_Label_InputContent;
            label_second.Text = Language.AppLanguage.MyIdeaAdds1_Label_CheckData;
            Lbl_IdeaTarget.Text = Language.AppLanguage.MyIdeaAdds1_Label_IdeaTarget;
            Lbl_IdeaInfo.Text = Language.AppLanguage.MyIdeaAdds1_Label_IdeaInfo;
            Lbl_PromotionGroup.Text = Language.AppLanguage.MyIdeaAdds1_Label_PromotionGroup;
            Lbl_Format.Text = Language.AppLanguage.MyIdeaAdds1_Label_Format;
            label_Des.Text = Language.AppLanguage.MyIdeaAdds1_Label_Des;
            label_Example.Text = Language.AppLanguage.MyIdeaAdds1_Label_Example;
            RB_PromotionPlan.Text = Language.AppLanguage.MyIdeaAdds1_RadioButton_PromotionPlan;
            Rb_Contain_Plan_Group.Text = Language.AppLanguage.MyIdeaAdds1_RadioButton_Contain_Plan_Group;
            Chk_IdeaContent.Text = Language.AppLanguage.MyIdeaAdds1_Checkbox_IdeaContent;
        }

        private void MyKeyWordAdds1_Load(object sender, EventArgs e)
        {
            // Without a logged-in user nothing is loaded and aDbkey stays null.
            if (BUser.CurrentUser == null) return;
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
            MAccount account = BAccount.GetAccountByAccountId(aDbkey, BUser.CurrentUser.AccountID);
            List<MPlan> list = BPlan.GetPlanByAccountuuid(aDbkey, account.Accountuuid);
            //添加选择项
            MPlan plan = new MPlan();
            // The placeholder has an empty Planuuid, which keeps it out of the current-plan match
            // below and out of PlanInfo via the index test.
            plan.CpcPlanName = Language.AppErrors.MyGroupAdds2_SelPlan_Ver;
            plan.Planuuid = string.Empty;
            list.Insert(0, plan);

            _planPresenter.ShowPlan(list).ShowDropDownView(comboBox_plan);

            //定位到当前计划
            if (BPlan.CurrentPlan != null)
            {
                if (list.Exists(mplan => !string.IsNullOrEmpty(mplan.Planuuid) && mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid)))
                {
                    // The index is looked up in the same list that was bound, so list position
                    // equals combo position, placeholder at 0 included.
                    comboBox_plan.SelectedIndex = list.FindIndex(mplan => !string.IsNullOrEmpty(mplan.Planuuid) && mplan.Planuuid.Equals(BPlan.CurrentPlan.Planuuid));
                }
            }

            // Shows the initial count and limit even before the user types.
            UpdateIdeasCount();
        }

        private void comboBox_plan_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Only aDbkey set in the Load handler is used here, so the group query depends on Load
            // having run for a logged-in user.
            if (BUser.CurrentUser == null) return;
            string planuuid = comboBox_plan.SelectedValue.ToString();
            List<MGroup> list = BGroup.GetGroupByPlanuuid(aDbkey, planuuid);
            //添加选择项
            MGroup group = new MGroup();
            group.GroupName = Language.AppErrors.MyGroupAdds2_SelGroup_Ver;
            group.GroupID = 0;
            // The group placeholder goes at index 0, matching the SelectedIndex > 0 test in
            // GroupInfo.
            list.Insert(0, group);
            _groupPresenter.ShowGroup(list).ShowDropDownView(comboBox_groups);

            //定位到当前推广组
            if (BGroup.CurrentGroup != null)
            {
                // The current group is selected only if it belongs to the plan just chosen;
                // otherwise the combo keeps whatever selection binding gave it.
                if (list.Exists(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) && mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid)))
                {
                    comboBox_groups.SelectedIndex = list.FindIndex(mgroup => !string.IsNullOrEmpty(mgroup.Groupuuid) && mgroup.Groupuuid.Equals(BGroup.CurrentGroup.Groupuuid));
                }
            }

        }

        private void textBox_content_TextChanged(object sender, EventArgs e)
        {
            if (NextEvent != null)
            {
                // Next is allowed only for non-empty text of at most maxIdeasCount lines; 5001
                // lines gives false. The counter is refreshed only when a handler is attached.
                NextEventArgs ns = new NextEventArgs(((textBox_content.Text.Length > 0) && AddLineNum <= maxIdeasCount));
                ns.Text = textBox_content.Text;
                NextEvent(this, ns);
                UpdateIdeasCount();
            }
        }

        private void Rb_Contain_Plan_Group_CheckedChanged(object sender, EventArgs e)
        {
            // In the line-names mode both combos are disabled and the format and example texts
            // switch to the variants with plan and group fields.
            if (Rb_Contain_Plan_Group.Checked)
            {
                comboBox_plan.Enabled = false;
                comboBox_groups.Enabled = false;
                Lbl_Format.Text = Language.AppLanguage.MyIdeaAdds1_Label_Format1;
                label_Example.Text = Language.AppLanguage.MyIdeaAdds1_Label_Example1;
            }
            else
            {
                comboBox_plan.Enabled = true;
                comboBox_groups.Enabled = true;
                Lbl_Format.Text = Language.AppLanguage.MyIdeaAdds1_Label_Format;
                label_Example.Text = Language.AppLanguage.MyIdeaAdds1_Label_Example;
            }
        }

        private void textBox_content_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+A selects all text in the box that raised the event.
            if (e.Control == true && e.KeyCode == Keys.A)
            {
                TextBox tb = sender as TextBox;
                tb.SelectAll();
            }
        }

        private void UpdateIdeasCount()
        {
            // Example: 5001 lines shows "5001/5000" in red; 5000 or fewer shows dark green.
            lbCurCount.Text = string.Format("{0}/{1}", AddLineNum, maxIdeasCount);
            lbCurCount.ForeColor = AddLineNum <= maxIdeasCount ? Color.DarkGreen : Color.Red;

            lbMaxCountTip.Text = string.Format("（每次最多添加{0}条）", maxIdeasCount);
        }

    }
}
