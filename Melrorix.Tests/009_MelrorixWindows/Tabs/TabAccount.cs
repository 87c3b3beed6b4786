using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The test account the tab tests open their tabs on.
    /// </summary>
    internal static class TabAccount
    {
        /// <summary>
        /// One account with plan 春季计划 (p1, id 11) and group 品牌词 (g1, id 21) in a data folder of its own, current as after
        /// login.
        /// </summary>
        public static DBKey Seed(long accountId)
        {
            string dir = Path.Combine(Path.GetTempPath(), "tabs_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
            MUser user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = accountId.ToString() },
                new MAccount { AccountID = accountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(accountId);
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = accountId, CpcPlanName = "春季计划", Budget = 100 } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" } }, null);
            BUser.CurrentUser = user;
            BUser.CurrentUsers = new List<MUser> { user };
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, accountId);
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            return key;
        }

        /// <summary>
        /// The parts of the main window that a tab calls (MyMainForm's search state, the search bar, the account tree),
        /// and a shown window that holds the tab and the tree.
        /// </summary>
        public static Form Show(Control tab)
        {
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            GC.SuppressFinalize(main);
            main.SearchCondition = "全部物料";
            main.SearchText = string.Empty;
            MyApplication.C_MainForm = main;
            MyApplication.C_Search = new MySearch();
            MyApplication.C_Account = new MyAccount { Dock = DockStyle.Left };
            var form = new Form();
            form.Controls.Add(tab);
            form.Controls.Add(MyApplication.C_Account);
            form.Show();
            return form;
        }
    }
}
