using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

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

        private static void Seed(long accountId, string name, string plan, string group, params string[] keywords)
        {
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            var user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = accountId.ToString() },
                new MAccount { AccountID = accountId, AccountName = name, Budget = 100 }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(accountId);
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = plan, Accountuuid = user.Useruuid, CpcPlanName = plan, AccountID = accountId } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = group, Planuuid = plan, GroupName = group } }, null);
            int id = 1;
            BKeyWord.Insert(key, keywords.Select(k => new MKeyWord { KeyWorduuid = id++, Planuuid = plan, Groupuuid = group, Cpc = k }).ToList(), null);
        }

        [Fact(Skip = "MyMainForm's constructor asks the native token library x64\\RENNOTIA.Security.dll (MySecurity.GenerateTokens), which is not in the tree and gets no stand-in")]
        public void TreeSelectsGroupAndSearchBarFiltersItsKeywords()
        {
            string dir = Path.Combine(Path.GetTempPath(), "shell012_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            RunSta(() =>
            {
                Seed(8000001, "user01", "春季计划", "品牌词", "鲜花速递", "蛋糕预订");
                Seed(8000002, "user02", "夏季计划", "通用词", "空调");
                var form = new MyMainForm(new string[0]);
                form.Show();
                MyApplication.C_Account.LoadingMain();
                Application.DoEvents();

                var tree = MyApplication.C_Account.treeView_plan;
                Assert.Equal(new[] { "user01", "user02" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text.Split('(')[0]));
                var account = tree.Nodes.Cast<MyTreeNode>().First(n => n.Text.StartsWith("user01"));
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

                // The search button raises AfterSearchTextChanged and OnSearchIndexChanged into MyMainForm.
                MyApplication.C_Search.SearchText = "鲜花";
                MyApplication.C_Search.Controls.Find("button_Search", true).OfType<Button>().Single().PerformClick();
                Application.DoEvents();
                Assert.Equal("鲜花", form.SearchText);
                DBKey key = BAccount.GetDBKey();
                BKeyWord.GetBindingDataIndex(key, MyApplication.C_Search.Sqlwhere(EMAdvanceSearchType.Keyword, key));
                Assert.Single(BKeyWord.UuidIndexList);
                form.Dispose();
            });
        }
    }
}
