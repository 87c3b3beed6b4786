using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Shell
{
    /// <summary>
    /// The main window on a test database with two accounts (added the way MyUserLogin adds them),
    /// driven through the account tree and the search bar. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class ShellTests
    {
        private static void RunSta(Action action)
        {
            UiThread.Run(action);
        }

        /// <summary>
        /// The account and its plan, group and keywords, added as MyUserLogin adds them; the seeded user is
        /// returned for the users list that the test hands the main window.
        /// </summary>
        private static MUser Seed(long accountId, string name, string plan, string group, params string[] keywords)
        {
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            var user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = accountId.ToString() },
                new MAccount { AccountID = accountId, AccountName = name, Budget = 100 }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(accountId);
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = plan, Accountuuid = user.Useruuid, CpcPlanName = plan, AccountID = accountId } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = group, Planuuid = plan, GroupName = group } }, null);
            int id = 1;
            BKeyWord.Insert(key, keywords.Select(k => new MKeyWord { KeyWorduuid = id++, Planuuid = plan, Groupuuid = group, Cpc = k }).ToList(), null);
            return user;
        }

        /// <summary>
        /// Clicks a button of the main window's tab bar, as the user does.
        /// </summary>
        private static void ClickTab(string name)
        {
            Control button = MyApplication.C_TabBar.Controls.Find(name, true).Single();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void TreeSelectsGroupAndSearchBarFiltersItsKeywords()
        {
            string dir = Path.Combine(Path.GetTempPath(), "shell012_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            RunSta(() =>
            {
                // What the program's start has in place: the Setting.xml shipped beside the exe and the users list.
                var config = RENNOTIA.Common.Setting.ReadConfig();
                if (config == null || config.VersionCode == null)
                {
                    RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { VersionCode = "1.0.0.0", SystemSetting = new RENNOTIA.Common.SystemSetting { Language = "zh_CHS", CloseType = RENNOTIA.Common.Setting.radio_Close } });
                }
                MyApplication.EditModel = new Melrorix.Windows.MyClass.MyEdit();
                var users = new List<MUser>
                {
                    Seed(8001201, "shell01", "春季计划", "品牌词", "鲜花速递", "蛋糕预订"),
                    Seed(8001202, "shell02", "夏季计划", "通用词", "空调")
                };
                // As Program.Main does, a UI exception is logged and the window goes on (MainForm_Load's
                // user32 window-style calls fail under Mono).
                ThreadExceptionEventHandler onError = (s, e) => RENNOTIA.Log.MyLog.Windows.Print.Error(e.Exception);
                Application.ThreadException += onError;
                var form = new MyMainForm(new string[0]);
                // The users list, set as the splash's MyClass.Common.LoadingUsers sets it.
                BUser.CurrentUsers = users;
                BUser.CurrentUser = users[0];
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(BAccount.GetDBKey(8001201), 8001201);
                form.Show();
                // The start's loading (MyMainForm.DoLoading) runs on the form's worker.
                var worker = (System.ComponentModel.BackgroundWorker)typeof(MyMainForm).GetField("worker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                WaitFor(() => !worker.IsBusy);

                var tree = MyApplication.C_Account.treeView_plan;
                Assert.Equal(new[] { "shell01", "shell02" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text.Split('(')[0]));
                var account = tree.Nodes.Cast<MyTreeNode>().First(n => n.Text.StartsWith("shell01"));
                account.Expand();
                var plan = (MyTreeNode)account.Nodes[0];
                plan.Expand();
                var group = (MyTreeNode)plan.Nodes[0];
                Assert.Equal("品牌词(2)", group.Text);

                // Selecting the group runs MyMainForm.C_Account_OnSelectNode, which moves off the account tab.
                tree.SelectedNode = group;
                Application.DoEvents();
                Assert.Equal("品牌词", BGroup.CurrentGroup.GroupName);
                Assert.Equal(TabItem.group, form.SelectedIndex);

                // The keyword tab, clicked as the user does, lists the group's keywords.
                var keywords = MyApplication.C_KeyWord.myDGV_keywords;
                ClickTab("tabKeyword");
                WaitFor(() => keywords.RowCount == 2);

                // The search button raises AfterSearchTextChanged and OnSearchIndexChanged into MyMainForm,
                // which reloads the keyword tab with the search text.
                MyApplication.C_Search.SearchText = "鲜花";
                MyApplication.C_Search.Controls.Find("button_Search", true).OfType<Button>().Single().PerformClick();
                Assert.Equal("鲜花", form.SearchText);
                WaitFor(() => keywords.RowCount == 1);
                Assert.Equal(new List<int> { 1 }, BKeyWord.UuidIndexList);

                // The account tab shows the current account's budget.
                tree.SelectedNode = account;
                ClickTab("tabAccount");
                WaitFor(() => MyApplication.C_Tab_Account.Controls.Find("tbBudget", true).Single().Text == "100");
                form.Dispose();
                Application.ThreadException -= onError;
            });
        }

        [Fact]
        public void SearchTextReachesTheKeywordQueryAsAParameter()
        {
            string dir = Path.Combine(Path.GetTempPath(), "shell012_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Seed(8001203, "shell03", "春季计划", "品牌词", "rock'n roll", "rock");
            DBKey key = BAccount.GetDBKey(8001203);
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            var search = new Melrorix.Windows.MyControl.MySearch { SearchText = "k'n" };

            string sql = search.Sqlwhere(EMAdvanceSearchType.Keyword, key, out System.Data.SQLite.SQLiteParameter[] parameters);
            Assert.DoesNotContain("k'n", sql);
            BKeyWord.GetBindingDataIndex(key, sql, parameters);
            Assert.Equal(new List<int> { 1 }, BKeyWord.UuidIndexList);
        }
    }
}
