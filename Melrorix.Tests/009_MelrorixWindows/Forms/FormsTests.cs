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
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.SaveSetting;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// The plan grid and the prefix dialog of the main window, on a test database of one account
    /// (added the way MyUserLogin adds it), with the P4P host on the local test server. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class FormsTests
    {
        private static MUser user;

        private static DBKey Seed(long accountId, params string[] keywords)
        {
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            string dir = Path.Combine(Path.GetTempPath(), "forms011_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = accountId.ToString() },
                new MAccount { AccountID = accountId, AccountName = "user01", Budget = 100 }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(accountId);
            BPlan.Insert(key, new List<MPlan>
            {
                new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = accountId, CpcPlanName = "春季计划", Budget = 100 },
                new MPlan { Planuuid = "p2", CpcPlanId = 12, Accountuuid = user.Useruuid, AccountID = accountId, CpcPlanName = "夏季计划", Budget = 50 }
            });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" } }, null);
            // Downloaded keywords: their ids come from the account's id generator, as the download's do.
            BKeyWord.Insert(key, keywords.Select((k, i) => new MKeyWord { CpcId = 31 + i, CpcPlanId = 11, GroupID = 21, Planuuid = "p1", Groupuuid = "g1", Cpc = k }).ToList(), null);
            return key;
        }

        /// <summary>
        /// The current account as the account tree sets it, and the main window state the tabs read.
        /// MyMainForm is not constructed (its constructor runs the whole start); its search fields stay empty.
        /// </summary>
        private static void SelectAccount(DBKey key)
        {
            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, user.AccountID);
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            GC.SuppressFinalize(main);
            main.SearchCondition = "全部物料";
            main.SearchText = string.Empty;
            MyApplication.C_MainForm = main;
            MyApplication.C_Search = new MySearch();
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void PlanGridShowsThePlansOfTheAccount()
        {
            UiThread.Run(() =>
            {
                SelectAccount(Seed(8000011));
                var form = new Form();
                MyPlan tab = new MyPlan { Dock = DockStyle.Fill };
                MyApplication.C_Plan = tab;
                form.Controls.Add(tab);
                form.Show();
                tab.Loading();
                WaitFor(() => tab.myDGV_plans.RowCount == 2 && !Application.OpenForms.OfType<ShowValueProgress>().Any());
                var names = Enumerable.Range(0, 2).Select(i => tab.myDGV_plans.Rows[i].Cells["C_CpcPlanName"].Value as string).ToList();
                Assert.Equal(new[] { "夏季计划", "春季计划" }.OrderBy(n => n), names.OrderBy(n => n));
                // The grid goes first: on Mono disposing it changes the selection, which fills the edit boxes.
                tab.myDGV_plans.Dispose();
                form.Dispose();
                MyApplication.C_Plan = null;
            });
        }

        [Fact]
        public void PreSuffixCopiesTheSelectedKeywordsWithThePrefix()
        {
            UiThread.Run(() =>
            {
                DBKey key = Seed(8000012, "鲜花速递", "蛋糕预订", "空调");
                SelectAccount(key);
                var form = new Form();
                MyApplication.C_KeyWord = new MyKeyWord();
                MyApplication.C_Account = new MyAccount();
                form.Controls.Add(MyApplication.C_KeyWord);
                form.Show();
                List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
                List<string> selected = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Where(k => k.Cpc != "空调").Select(k => k.KeyWorduuid.ToString()).ToList();

                var confirm = new System.Windows.Forms.Timer { Interval = 50 };
                confirm.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog open in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        // The dialog keeps the answer of the button clicked (closing it otherwise answers Cancel).
                        open.Controls.Find("OK", true).OfType<Button>().First().PerformClick();
                    }
                };
                confirm.Start();
                // The last settings of the dialog: prefix "新", copying the keywords first.
                var dialog = new MyPreSuffix(selected, new MAddFix { MaterialType = AdvancedEditMaterialType.Keyword, AddText = "新", IsPrefix = true, IsCopyFirst = true });
                dialog.Show();
                Field<Button>(dialog, "button_Add").PerformClick();
                WaitFor(() => BKeyWord.GetListAll(key).Count == 5);
                confirm.Dispose();
                List<string> words = BKeyWord.GetListAll(key).Select(k => k.Cpc).OrderBy(c => c).ToList();
                Assert.Equal(new[] { "新蛋糕预订", "新鲜花速递", "空调", "蛋糕预订", "鲜花速递" }.OrderBy(c => c), words);
                form.Hide();
            });
        }
    }
}
