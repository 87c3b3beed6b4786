using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Tests.Stubs;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Upload;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// The download page (AccountDownPage) and the upload step (Check, then Upload, as UploadForm runs them)
    /// against the ad platform stand-in. The client runs in an application domain of its own per test, whose
    /// address file points at the stand-in (see InClient). Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class TransferPageTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture standIn;

        public TransferPageTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// The client's files in a folder of its own, with the address file of this fixture's stand-in: test runs
        /// of other groups rewrite 20180209.XMl and Setting.xml beside the shared ones, which sent the upload to
        /// another server now and then.
        /// </summary>
        private void InClient(Action<TransferPageRunner> test)
        {
            string clientDir = Path.Combine(Path.GetTempPath(), "transferclient_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(clientDir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(clientDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(clientDir, "20180209.XMl"),
                "<cfg><P4PUri>" + standIn.Server.BaseUrl + "</P4PUri><MobileUri>" + standIn.Server.BaseUrl + "/sdk</MobileUri></cfg>");
            AppDomain domain = AppDomain.CreateDomain("transfer", null, new AppDomainSetup { ApplicationBase = clientDir, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile });
            try
            {
                test((TransferPageRunner)domain.CreateInstanceAndUnwrap(typeof(TransferPageRunner).Assembly.FullName, typeof(TransferPageRunner).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(clientDir, true);
            }
        }

        [Fact]
        public void DownloadPageSavesThePlansGroupsAndKeywordsOfTheAccount()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                Assert.Equal(new[] { "绿植租摆", "鲜花速递" }, client.Plans());
                Assert.Equal(new[] { "办公室绿植", "玫瑰", "百合" }, client.Groups());
                Assert.Contains(client.Keywords(), k => k.StartsWith("110111:玫瑰花速递:"));
            });
        }

        [Fact]
        public void FirstDownloadAfterTheAccountIsAddedStoresTheAccountAndItsPlans()
        {
            InClient(client =>
            {
                Assert.Equal("下载完成", client.AddAndDownload());
                Assert.True(client.AccountStored());
                Assert.Equal(new[] { "绿植租摆", "鲜花速递" }, client.Plans());
            });
        }

        [Fact]
        public void UploadStepSendsAChangedKeywordAndClearsItsLocalState()
        {
            InClient(client =>
            {
                client.Seed();
                client.SeedDownloaded();
                client.ChangePrice(110111, 4.4);

                Assert.Equal(1, client.Upload());
                // Uploaded: the tag is cleared and the price is the backup again.
                Assert.Contains("110111:玫瑰花速递:4.4:" + (int)OnlineType.None + ":" + (int)ColumnState.Backup, client.Keywords());
                // The next download brings the new price back from the server.
                Assert.Equal("4.4", client.DownloadedPrice("110111"));
            });
        }
    }

    /// <summary>The client's windows, run inside the test's application domain.</summary>
    public class TransferPageRunner : MarshalByRefObject
    {
        private const long AccountId = 8000001;
        private MUser user;
        private DBKey key;

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The account as the login adds it, its user stored with the password.
        /// </summary>
        public void Seed()
        {
            DataFolder();
            user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01" }, MyRole.客户, string.Empty, false, "user-pass", null);
            key = BAccount.GetDBKey(AccountId);
            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, AccountId);
        }

        private static void DataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "transfer014_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
        }

        /// <summary>Plan 鲜花速递, its group 玫瑰 and keyword 玫瑰花速递 as the stand-in holds them, as if downloaded.</summary>
        public void SeedDownloaded()
        {
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 1101, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "鲜花速递", CpcPlanNameBackup = "鲜花速递", Budget = 100, BudgetBackup = 100 } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 11011, CpcPlanId = 1101, Planuuid = "p1", GroupName = "玫瑰", MaxPrice = 1.5 } }, null);
            BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { CpcId = 110111, CpcPlanId = 1101, GroupID = 11011, Planuuid = "p1", Groupuuid = "g1", Cpc = "玫瑰花速递", Price = 2.1, PriceBackup = 2.1, VisitUrl = "http://flowers.example/rose" } }, null);
        }

        /// <summary>The keyword's price in the next split download of the account (the client's own API call).</summary>
        public string DownloadedPrice(string cpcId)
        {
            string[] lines = new ClientRunner().Download("user-pass")["KeyWord"].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int price = Array.IndexOf(lines[0].Split(','), "关键词出价");
            return lines.Select(l => l.Split(',')).First(r => r.Contains(cpcId))[price];
        }

        /// <summary>Opens the download page for both plans of the account, as MyDownInfo hands it on; returns its end state.</summary>
        public string Download()
        {
            return Download(new DownLoadInfoEventArgs(user, new List<long> { 1101, 1102 }, DataDown.OnLine, true,
                new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true }));
        }

        /// <summary>
        /// The account added on the account page (its password dialog), then 账户下载 as the main window runs it: MyDownInfo
        /// with 全部 plans, OK and Yes, then the download page with the user the dialog hands on; returns its end state.
        /// </summary>
        public string AddAndDownload()
        {
            DataFolder();
            LoginTests.AddAccount("user01", string.Empty, "user-pass");
            key = BAccount.GetDBKey(AccountId);
            // The dialog first asks to sign in again (the account's password is typed in), then 全部, OK and Yes.
            var messages = new List<string>();
            System.Windows.Forms.Timer signIn = LoginTests.SignIn("user-pass", messages), answer = new System.Windows.Forms.Timer { Interval = 50 };
            bool shown = false, chosen = false;
            answer.Tick += (s, e) =>
            {
                DownloadMessageDialog confirm = Application.OpenForms.OfType<DownloadMessageDialog>().FirstOrDefault(f => f.Visible);
                MyDownInfo info = Application.OpenForms.OfType<MyDownInfo>().FirstOrDefault(f => f.Visible);
                if (confirm != null)
                {
                    confirm.Controls.Find("button_OK", true).OfType<Button>().First().PerformClick();
                }
                else if (shown && !chosen)
                {
                    chosen = true;
                    // After this tick: choosing 全部 loads the plans in a window of its own, OK asks to confirm.
                    info.BeginInvoke(new Action(() =>
                    {
                        ((RadioButton)info.Controls.Find("RB_plans_all", true)[0]).Checked = true;
                        info.Controls.Find("Btn_Ok", true).OfType<Button>().First().PerformClick();
                    }));
                }
            };
            using (var info = new MyDownInfo(BUser.CurrentUser) { DownType = DataDown.OnLine, SelectType = SelectType.Account })
            {
                // Shown once its load (and the sign-in it asks for) is done.
                info.Shown += (s, e) => shown = true;
                answer.Start();
                info.ShowDialog();
                answer.Stop();
                signIn.Stop();
                return Download(info.DownLoadEventArgs);
            }
        }

        public bool AccountStored()
        {
            return BAccount.GetAccountByAccountId(key, AccountId) != null;
        }

        private static string Download(DownLoadInfoEventArgs args)
        {
            using (var page = new AccountDownPage(args))
            {
                page.Show();
                var state = (Label)typeof(AccountDownPage).GetField("label_State", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(page);
                WaitFor(() => state.Text != "正在下载...");
                string text = state.Text;
                page.Close();
                return text;
            }
        }

        public string[] Plans()
        {
            return BPlan.GetListAll(key).Select(p => p.CpcPlanName).OrderBy(n => n).ToArray();
        }

        public string[] Groups()
        {
            return BGroup.GetListAll(key).Select(g => g.GroupName).OrderBy(n => n).ToArray();
        }

        public string[] Keywords()
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            return BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Select(k => k.CpcId + ":" + k.Cpc + ":" + k.Price + ":" + (int)k.Tag + ":" + (int)k.PriceTag).ToArray();
        }

        /// <summary>The price edit of the keyword tab (MyKeyWord.BatchKeywordUpdate): validate the new price, then the batch update marks it changed.</summary>
        public void ChangePrice(long cpcId, double price)
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            MKeyWord keyword = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Single(k => k.CpcId == cpcId);
            keyword.Price = price;
            ErrorCode localState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(keyword, BAccount.CurrentAccount.domains);
            BKeyWord.UpdateByIndexes(key, new Dictionary<string, object> { { "price", price } }, localState, new List<int> { keyword.KeyWorduuid });
        }

        /// <summary>The check and upload steps of UploadForm for every plan; returns the count the upload reports.</summary>
        public int Upload()
        {
            List<string> plans = BPlan.GetListAll(key).Select(p => p.Planuuid).ToList();
            // UploadForm's first step builds (its designer reads the plan tree's image list from the resources).
            new SelectPlan(key).Dispose();
            using (var form = new Form())
            {
                // Shown first, as UploadForm's panel is: Check's worker starts in its constructor and adds each
                // row through Invoke, which throws (and ends the check early) while the control has no handle.
                form.Show();
                var check = new Check(plans, false);
                bool checkedAll = false;
                check.completeloading += count => checkedAll = true;
                form.Controls.Add(check);
                WaitFor(() => checkedAll);

                int uploaded = -1;
                var upload = new Upload(check.planAllUUids, check.NotInGroupUUids, check.results);
                upload.completeloading += count => uploaded = count;
                form.Controls.Add(upload);
                WaitFor(() => uploaded >= 0);
                return uploaded;
            }
        }
    }
}
