using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// 追踪URL设置 on a downloaded keyword of a test database, as the main window opens it for the
    /// selected keywords. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class UrlTraceTests
    {
        private const long AccountId = 8000051;

        [Fact]
        public void TracedKeywordIsMarkedChangedAndUploadedAsUpdate()
        {
            UiThread.Run(() =>
            {
                string dir = Path.Combine(Path.GetTempPath(), "urltrace_" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
                Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
                MUser user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                    new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
                DBKey key = BAccount.GetDBKey(AccountId);
                BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "春季计划", Budget = 100 } });
                BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" } }, null);
                const string url = "http://www.example.com/a";
                BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 1, PriceBackup = 1, VisitUrl = url, VisitUrlBackup = url } }, null);
                BUser.CurrentUser = user;
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, AccountId);

                var dialog = new UrlTraceDialog(new List<string> { "1" }, null);
                dialog.Show();
                ((CheckBox)dialog.Controls.Find("cbFlow", true)[0]).Checked = true;
                dialog.Controls.Find("tbFlowName", true)[0].Text = "from";
                dialog.Controls.Find("tbFlowValue", true)[0].Text = "ad";
                // The closing message is answered OK as it opens.
                var answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) => Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList()
                    .ForEach(m => m.Controls.Find("OK", true).OfType<Button>().First().PerformClick());
                answer.Start();
                dialog.Controls.Find("btOK", true).OfType<Button>().First().PerformClick();
                answer.Dispose();

                MKeyWord traced = BKeyWord.GetKeywordByKeyworduuid(key, 1);
                Assert.Equal(url + "?from=ad", traced.VisitUrl);
                Assert.Equal(OnlineType.更新, traced.Tag);
                Assert.Equal(new[] { "1" }, BKeyWord.GetUploadkeyworduuids(key, new List<string> { "p1" }, new List<string>(), OnlineType.更新));
                dialog.Dispose();
            });
        }
    }
}
