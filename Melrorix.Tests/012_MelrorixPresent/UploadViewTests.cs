using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Present;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Present
{
    public class UploadViewTests
    {
        [Fact]
        public void UploadReportListsCountsAndErrorsAndExportsTheErrorsAsCsv()
        {
            var view = new UploadView();
            var dgv = new DataGridView { AllowUserToAddRows = false };
            dgv.Columns.Add("C_Message", "消息");
            view.ShowInitItem(ref dgv, "账户A");
            view.ShowListItemCount(ref dgv, 1, 0, 2, 0, 3, 4, 5, 6, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0);
            view.ShowErrorDetail(ref dgv, "关键词", "鲜花,速递", "出价过低");
            view.ShowErrorDetailByRow(ref dgv, new Dictionary<string, string> { { "objId", "12P" }, { "cpcPlanId", "12" }, { "cpcPlanName", "计划\"一\"" }, { "errorCode", "901" } });

            Assert.Equal("正在发布账户：账户A", dgv.Rows[0].Cells[0].Value);
            Assert.Equal("推广计划：3成功，1失败", dgv.Rows[1].Cells[0].Value);
            Assert.Equal("关键词：5成功，2失败", dgv.Rows[3].Cells[0].Value);
            Assert.Equal(Color.Red, dgv.Rows[15].DefaultCellStyle.ForeColor);

            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
            try
            {
                view.DataGidViewToFile(ref dgv, file);
                string[] lines = File.ReadAllLines(file, Encoding.UTF8);
                Assert.Equal(new[]
                {
                    "类型,名称,结果,错误码,错误原因",
                    "关键词,\"鲜花,速递\",校验不通过,出价过低",
                    "ID,12,名称,,\"计划\"\"一\"\"\",校验不通过,901",
                }, lines);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The account tree refreshed after one of its accounts can no longer be loaded (deleted after its node was made):
        /// that node stays as it was, and the next account's node still takes its new name.
        /// </summary>
        [Fact]
        public void AccountRefreshSkipsANodeWhoseAccountIsGone()
        {
            string dir = Path.Combine(Path.GetTempPath(), "present012_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            var users = new List<MUser>();
            foreach (long id in new long[] { 8001202, 8001201 })
            {
                new RENNOTIA.DalSqlite.DAccount().Insert(new DBKey { Type = DBType.Account, Key = id.ToString() }, new List<MAccount> { new MAccount { AccountID = id, Accountuuid = "a" + id, AccountName = "user" + id } }, null);
                users.Add(new MUser { AccountID = id });
            }
            var tree = new TreeView();
            var view = new AccountView(users);
            view.AddToTree(tree);
            BAccount.Delete(new DBKey { Type = DBType.Account, Key = "8001202" });
            DBKey kept = new DBKey { Type = DBType.Account, Key = "8001201" };
            MAccount renamed = BAccount.GetAccountByAccountId(kept, 8001201);
            renamed.AccountName = "改名账户";
            BAccount.Update(kept, new List<MAccount> { renamed }, null);

            view.RefreshNode(tree);

            Assert.Equal("user8001202", ((MyTreeNode)tree.Nodes["User_8001202"]).MyText);
            Assert.Equal("改名账户", ((MyTreeNode)tree.Nodes["User_8001201"]).MyText);
        }

        [Fact]
        public void StepsAfterTheFirstDisablePreviousAndEnableNext()
        {
            var view = new UploadView();
            Form form = new Form();
            Button pre = new Button { Enabled = true }, next = new Button { Enabled = false };
            view.ShowStep(ref form, ref pre, ref next, UploadStep.SelectAccount);
            Assert.True(pre.Enabled);
            Assert.False(next.Enabled);

            view.ShowStep(ref form, ref pre, ref next, UploadStep.SelectPlan);
            Assert.False(pre.Enabled);
            Assert.True(next.Enabled);
            Assert.Equal("第一步：选择账号", form.Text);
        }

        /// <summary>
        /// The plan tab's view as the presenter sees it: the selected plans it edits.
        /// </summary>
        private class PlanEditView : Melrorix.Present.ViewInterface.IPlanUpdateView
        {
            public List<MPlan> PlansToUpdate { get; set; }
            public void AttachPresenter(PlanPresenter planPresenter) { }
        }

        /// <summary>
        /// Plans 春季计划 (p1) and 夏季计划 (p2), online and unchanged, in a fresh account database; then the given edit
        /// made through the plan presenter, as the plan tab hands it over.
        /// </summary>
        private static DBKey EditPlans(Action<MPlan> p1Before, PlanUpdateValue edit)
        {
            string dir = Path.Combine(Path.GetTempPath(), "present012_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            var key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
            var plans = new List<MPlan>();
            foreach (string name in new[] { "春季计划", "夏季计划" })
            {
                plans.Add(new MPlan { Planuuid = "p" + (plans.Count + 1), Accountuuid = "a1", AccountID = 1, CpcPlanId = 11 + plans.Count, CpcPlanName = name, CpcPlanNameBackup = name, Budget = 100, BudgetBackup = 100,
                    MobilePriceRate = 1, MobilePriceRateBackUp = 1, NegativeWords = new string[0], NegativeWordsBackup = new string[0] });
            }
            p1Before(plans[0]);
            BPlan.Insert(key, plans);
            var view = new PlanEditView();
            var presenter = new PlanPresenter(view, key);
            presenter.OnUpdateProgressChanged += (sender, e) => { };
            edit.SelectedPlans = BPlan.GetPlanByUuids(key, edit.SelectedPlans.Select(p => p.Planuuid).ToList());
            view.PlansToUpdate = edit.SelectedPlans.ToList();
            presenter.UpdateByField(edit);
            return key;
        }

        [Fact]
        public void NegativeWordsGivenToAPlanThatHadNone_MarkItUpdated()
        {
            DBKey key = EditPlans(p => { }, new PlanUpdateValue { Type = PlanUpdateValue.EType.NegativeWords, NegativeWords = new[] { "免费" },
                SelectedPlans = new List<MPlan> { new MPlan { Planuuid = "p1" } } });

            MPlan plan = BPlan.GetPlanByID(key, "p1");
            Assert.Equal(ColumnState.ManuallyUpdate, plan.NegativeWordsTag);
            Assert.Equal(OnlineType.Updating, plan.Tag);
        }

        [Fact]
        public void BatchNegativeWordsRestoringAPlansWords_KeepItsOtherChangeUpdating()
        {
            // p1 had its budget raised and its negative word 免费 removed; the batch edit of both plans adds 免费 back.
            DBKey key = EditPlans(p =>
            {
                p.Budget = 200;
                p.BudgetTag = ColumnState.ManuallyUpdate;
                p.NegativeWordsBackup = new[] { "免费" };
                p.NegativeWordsTag = ColumnState.ManuallyUpdate;
                p.Tag = OnlineType.Updating;
            }, new PlanUpdateValue { Type = PlanUpdateValue.EType.NegativeWords, NegativeWords = new[] { "免费" },
                SelectedPlans = new List<MPlan> { new MPlan { Planuuid = "p1" }, new MPlan { Planuuid = "p2" } } });

            MPlan plan = BPlan.GetPlanByID(key, "p1");
            Assert.Equal(ColumnState.Default, plan.NegativeWordsTag);
            Assert.Equal(200, plan.Budget);
            Assert.Equal(OnlineType.Updating, plan.Tag);
        }
    }
}
