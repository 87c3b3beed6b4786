using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;

namespace Melrorix.Windows.MyControl.NegativeWords
{
    /// <summary>
    /// 否定关键词高级编辑: adds negative (and exact negative) words to the checked plans of the
    /// current account and removes the words listed for removal. Words already present are not
    /// added twice (compared without case).
    /// </summary>
    public partial class MyPlanNegativeWordAdvanceEdit : MyDialogForm
    {
        private readonly DBKey aDbKey = BAccount.GetDBKey();

        /// <param name="checkAll">all plans start checked</param>
        public MyPlanNegativeWordAdvanceEdit(bool checkAll)
        {
            InitializeComponent();
            foreach (MPlan plan in BPlan.GetListAll(aDbKey))
            {
                clbPlans.Items.Add(new MyItem { Text = plan.CpcPlanName, Value = plan.Planuuid }, checkAll);
            }
        }

        private static string[] Words(string[] lines)
        {
            return lines.Select(l => MyTools.ReplaceSpace(l.Trim())).Where(l => l.Length > 0).ToArray();
        }

        /// <summary> (words ∪ adds) − removes, without repeats; null when nothing is left. </summary>
        private static string[] Merge(string[] words, string[] adds, string[] removes)
        {
            string[] merged = (words ?? new string[0]).Concat(adds)
                .Where(w => !removes.Contains(w, StringComparer.OrdinalIgnoreCase))
                .Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            return merged.Length == 0 ? null : merged;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            List<string> planuuids = clbPlans.CheckedItems.Cast<MyItem>().Select(i => i.Value.ToString()).ToList();
            if (planuuids.Count == 0)
            {
                lbError.Text = "请选择推广计划";
                return;
            }
            string[] removes = Words(textBox_remove.Lines);
            List<MPlan> plans = BPlan.GetPlanByUuids(aDbKey, planuuids);
            foreach (MPlan plan in plans)
            {
                plan.NegativeWords = Merge(plan.NegativeWords, Words(textBox_negativeWords.Lines), removes);
                plan.ExactNegativeWords = Merge(plan.ExactNegativeWords, Words(textBox_exactNegativeWords.Lines), removes);
                plan.NegativeWordsTag = MyTools.NegsArrayCompare(plan.NegativeWordsBackup, plan.NegativeWords) ? ColumnState.Normal : ColumnState.Modify;
                plan.ExactNegativeWordsTag = MyTools.NegsArrayCompare(plan.ExactNegativeWordsBackup, plan.ExactNegativeWords) ? ColumnState.Normal : ColumnState.Modify;
                PlanValue.GetTag(plan);
                plan.LocalState = PlanValue.Validate(plan);
            }
            BPlan.Update(aDbKey, plans);
            MyApplication.C_Account.NodesPlanUpdate(aDbKey, BAccount.CurrentAccount.Accountuuid, planuuids);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
