using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// 文字替换 on the keyword tab of a test database, opened by the tab's replace button as the user
    /// opens it. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class DialogTests
    {
        private const long AccountId = 8000031;

        /// <summary>
        /// One account with plan 春季计划, group 品牌词 and downloaded keywords 1 鲜花速递, 2 鲜花预订, 3 蛋糕,
        /// shown in the keyword tab in a window of its own (the account tree sets the current account).
        /// </summary>
        private static MyKeyWord OpenKeywordTab(out DBKey key)
        {
            string dir = Path.Combine(Path.GetTempPath(), "dialogs014_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
            MUser user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            key = BAccount.GetDBKey(AccountId);
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "春季计划", Budget = 100 } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" } }, null);
            BKeyWord.Insert(key, new[] { "鲜花速递", "鲜花预订", "蛋糕" }.Select((k, i) => new MKeyWord { KeyWorduuid = i + 1, CpcId = 31 + i, Planuuid = "p1", Groupuuid = "g1", Cpc = k }).ToList(), null);

            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, AccountId);
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            // MyMainForm's constructor runs the whole start (tokens, splash, loading): the main window is built
            // as a bare Form, the owner of the tab's dialogs.
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(main, null);
            main.SearchCondition = "全部物料";
            main.SearchText = string.Empty;
            MyApplication.C_MainForm = main;
            MyApplication.EditModel = new MyEdit();
            MyApplication.C_Search = new MySearch();
            MyApplication.C_Account = new MyAccount();
            MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
            MyKeyWord tab = new MyKeyWord { Dock = DockStyle.Fill };
            MyApplication.C_KeyWord = tab;
            var form = new Form();
            form.Controls.Add(tab);
            form.Controls.Add(MyApplication.C_TabBar);
            form.Show();
            tab.Loading();
            WaitFor(() => tab.myDGV_keywords.RowCount == 3);
            return tab;
        }

        private static void SelectKeywords(MyKeyWord tab, params int[] uuids)
        {
            tab.myDGV_keywords.ClearSelection();
            foreach (int uuid in uuids)
            {
                tab.myDGV_keywords.Rows[BKeyWord.UuidIndexList.IndexOf(uuid)].Selected = true;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// While the replace button's dialog is modal: fills 查找 and 替换为 and clicks 替换 once, then
        /// answers each message that opens with OK and keeps its text.
        /// </summary>
        private static System.Windows.Forms.Timer Answer(string find, string replace, List<string> messages)
        {
            bool filled = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (open is MyMessageDialog)
                    {
                        messages.Add(open.Controls.Find("label_Text", true)[0].Text);
                        open.Controls.Find("OK", true).OfType<Button>().First().PerformClick();
                    }
                    else if (open is MyTextReplace && !filled)
                    {
                        filled = true;
                        open.Controls.Find("tbSearch", true)[0].Text = find;
                        open.Controls.Find("tbReplace", true)[0].Text = replace;
                        // Clicked from the message loop: Mono's timer does not tick again while a handler of it runs.
                        Button replaceButton = open.Controls.Find("button_Replace", true).OfType<Button>().First();
                        open.BeginInvoke(new Action(replaceButton.PerformClick));
                    }
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void ReplaceChangesTheSelectedKeywordsInGridAndDatabase()
        {
            UiThread.Run(() =>
            {
                DBKey key;
                MyKeyWord tab = OpenKeywordTab(out key);
                SelectKeywords(tab, 1, 3);
                var messages = new List<string>();
                using (Answer("鲜花", "玫瑰", messages))
                {
                    tab.button_Replace_Click(tab, EventArgs.Empty);
                }
                Assert.Single(messages);

                // 蛋糕 is selected but holds no 鲜花; 鲜花预订 holds it but is not selected.
                MKeyWord replaced = BKeyWord.GetKeywordByKeyworduuid(key, 1);
                Assert.Equal("玫瑰速递", replaced.Cpc);
                Assert.Equal(OnlineType.Modified, replaced.Tag);
                Assert.Equal("鲜花预订", BKeyWord.GetKeywordByKeyworduuid(key, 2).Cpc);
                Assert.Equal(OnlineType.Default, BKeyWord.GetKeywordByKeyworduuid(key, 2).Tag);
                Assert.Equal("蛋糕", BKeyWord.GetKeywordByKeyworduuid(key, 3).Cpc);
                Assert.Equal(OnlineType.Default, BKeyWord.GetKeywordByKeyworduuid(key, 3).Tag);
                Assert.Equal("玫瑰速递", tab.myDGV_keywords.Rows[BKeyWord.UuidIndexList.IndexOf(1)].Cells["C_Cpc"].Value);
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void ReplaceWithNoMatchWarnsAndChangesNothing()
        {
            UiThread.Run(() =>
            {
                DBKey key;
                MyKeyWord tab = OpenKeywordTab(out key);
                SelectKeywords(tab, 3);
                var messages = new List<string>();
                using (Answer("鲜花", "玫瑰", messages))
                {
                    // The dialog stays open after the warning, as the user may search again; it is closed here.
                    var close = new System.Windows.Forms.Timer { Interval = 50 };
                    close.Tick += (s, e) =>
                    {
                        MyTextReplace open = Application.OpenForms.OfType<MyTextReplace>().FirstOrDefault(f => f.Visible);
                        if (messages.Count > 0 && open != null)
                        {
                            open.Controls.Find("button_Cancel", true).OfType<Button>().First().PerformClick();
                        }
                    };
                    close.Start();
                    tab.button_Replace_Click(tab, EventArgs.Empty);
                    close.Dispose();
                }
                Assert.Equal(new[] { "未找到符合查找条件的项目" }, messages);
                Assert.Equal(new[] { "鲜花速递", "鲜花预订", "蛋糕" }, BKeyWord.GetListAll(key).OrderBy(k => k.KeyWorduuid).Select(k => k.Cpc));
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void ReplaceWithNothingSelectedWarnsWithoutOpening()
        {
            UiThread.Run(() =>
            {
                DBKey key;
                MyKeyWord tab = OpenKeywordTab(out key);
                SelectKeywords(tab);
                tab.button_Replace_Click(tab, EventArgs.Empty);
                MyMessageDialog warning = Application.OpenForms.OfType<MyMessageDialog>().Single(f => f.Visible);
                Assert.Equal(Melrorix.Language.AppErrors.MyTextReplace_NotSelChangeKeyword_Content, warning.Controls.Find("label_Text", true)[0].Text);
                Assert.Empty(Application.OpenForms.OfType<MyTextReplace>());
                warning.Close();
                tab.FindForm().Dispose();
            });
        }
    }
}
