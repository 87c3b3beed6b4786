using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;
using Melrorix.MyControl.Ribbon;
using Melrorix.Tests.MyControls;
using Melrorix.Tests.Windows.Tabs;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using RENNOTIA.Common;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Shell
{
    /// <summary>
    /// The main window as the program builds it, on a test account with keywords, driven through its ribbon,
    /// settings button and keyword tab. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class MainWindowTests
    {
        /// <summary>
        /// The main window after its start's loading, on an account with keywords in group 品牌词 that may use
        /// every feature.
        /// </summary>
        private static MyMainForm Open(long accountId, params string[] keywords)
        {
            // On 网页搜索推广, as the program starts (an earlier test may have left the other platform's database chosen).
            BAccount.CurrentAdType = MelrorixAdTypes.CPCAD;
            DBKey key = TabAccount.Seed(accountId);
            int id = 1;
            BKeyWord.Insert(key, keywords.Select(k => new MKeyWord { KeyWorduuid = id++, Planuuid = "p1", Groupuuid = "g1", Cpc = k }).ToList(), null);
            BAccount.AddSmallAccount(accountId.ToString(), new Dictionary<string, bool>());
            MyApplication.EditModel = new Melrorix.Windows.MyClass.MyEdit();
            // As Program.Main does, a UI exception is logged and the window goes on.
            Application.ThreadException += (s, e) => RENNOTIA.Log.MyLog.Windows.Print.Error(e.Exception);
            var form = new MyMainForm(new string[0]);
            form.Show();
            var worker = (System.ComponentModel.BackgroundWorker)typeof(MyMainForm).GetField("worker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            WaitFor(() => !worker.IsBusy);
            return form;
        }

        private static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in All<T>(c)) yield return t;
            }
        }

        private static MyRibbonButton RibbonButton(Form form, string text)
        {
            return All<MyRibbonButton>(form).Single(b => b.Text == text);
        }

        /// <summary>
        /// Whether inner lies whole within outer's client area on the screen.
        /// </summary>
        private static bool Within(Control outer, Control inner)
        {
            return outer.RectangleToScreen(outer.ClientRectangle).Contains(inner.RectangleToScreen(inner.ClientRectangle));
        }

        [Fact]
        public void RibbonShowsItsButtonsAndOneOpensItsDialog()
        {
            Run(() =>
            {
                var form = Open(8002401);
                Click(RibbonButton(form, "网页搜索推广"), 5, 5);
                MyRibbon ribbon = All<MyRibbon>(form).Single();
                MyRibbonButton repeated = RibbonButton(form, "重复关键词");
                Assert.True(Within(ribbon, repeated));
                Assert.True(Within(ribbon, RibbonButton(form, "链接自助解析")));

                bool opened = false;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (SearchRepeatKeyword dialog in Application.OpenForms.OfType<SearchRepeatKeyword>().Where(f => f.Visible).ToList())
                    {
                        opened = true;
                        dialog.Close();
                    }
                };
                timer.Start();
                Click(repeated, 5, 5);
                timer.Stop();
                Assert.True(opened);
                form.Dispose();
            });
        }

        [Fact]
        public void SettingsDropDownHoldsItsOkButton()
        {
            Run(() =>
            {
                var form = Open(8002402);
                Click(form.Controls.Find("settingButton", true).Single(), 5, 5);
                Application.DoEvents();
                var popup = (ToolStripDropDown)typeof(MyMainForm).GetField("systemSettingPopup", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Control ok = popup.Controls.Find("btBasicOk", true).Single();
                Assert.True(Within(popup, ok));
                popup.Close();
                form.Dispose();
            });
        }

        [Fact]
        public void KeywordSearchShowsItsChipAndTheKeywordsText()
        {
            Run(() =>
            {
                var form = Open(8002403, "rose", "tulip", "rosemary");
                Click(RibbonButton(form, "网页搜索推广"), 5, 5);
                var keywords = MyApplication.C_KeyWord.myDGV_keywords;
                Click(MyApplication.C_TabBar.Controls.Find("tabKeyword", true).Single(), 5, 5);
                WaitFor(() => keywords.RowCount == 3);

                MyApplication.C_Search.SearchText = "rose";
                MyApplication.C_Search.Controls.Find("button_Search", true).OfType<Button>().Single().PerformClick();
                WaitFor(() => keywords.RowCount == 2);
                Assert.Equal(new[] { "rose", "rosemary" }, keywords.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["C_Cpc"].FormattedValue).OrderBy(k => k));
                // The chip's text lies on the screen inside the keyword tab (its window was left outside the window's).
                Label chip = All<Label>(All<TabSearchListControl>(form).Single()).Single(l => l.Text == "rose");
                Assert.True(Within(MyApplication.C_KeyWord, chip));
                form.Dispose();
            });
        }

        [Fact]
        public void InputSearchPlatformTabShowsTheInputStyleTab()
        {
            Run(() =>
            {
                var form = Open(8002404);
                Control inputStyle = MyApplication.C_TabBar.Controls.Find("tabInputStyle", true).Single();
                Click(RibbonButton(form, "网页搜索推广"), 5, 5);
                Assert.False(inputStyle.Visible);
                Click(RibbonButton(form, "输入与搜索生态推广"), 5, 5);
                Assert.True(inputStyle.Visible);
                form.Dispose();
            });
        }

        [Fact]
        public void DoubleClickOnAPlanNodeSelectsThePlanTab()
        {
            Run(() =>
            {
                var form = Open(8002405);
                Click(MyApplication.C_TabBar.Controls.Find("tabKeyword", true).Single(), 5, 5);
                var tree = MyApplication.C_Account.treeView_plan;
                tree.Nodes[0].Expand();
                Rectangle plan = tree.Nodes[0].Nodes[0].Bounds;
                // A double-click as the window system sends it: down and up, then the second press as a double-click.
                Click(tree, plan.X + 5, plan.Y + 5);
                Assert.Equal(TabItem.keyword, form.SelectedIndex);
                BaseControlsTests.Send(tree, 0x0203, 1, plan.X + 5, plan.Y + 5);
                BaseControlsTests.Send(tree, 0x0202, 0, plan.X + 5, plan.Y + 5);
                Assert.Equal(TabItem.plan, form.SelectedIndex);
                // Not disposed: under Mono the plan tab's grid, disposed, raises its selection change into text boxes
                // already disposed.
                form.Hide();
            });
        }

        /// <summary>
        /// The tree's reload after a download (NodesAccountLoading, as DownOrUploadComplete calls it) selects the account
        /// node, and the tab bar follows it: with a group chosen before, 推广计划管理 and 账户 open again.
        /// </summary>
        [Fact]
        public void TreeReloadAfterAGroupEnablesThePlanAndAccountTabs()
        {
            Run(() =>
            {
                var form = Open(8002409);
                var tree = MyApplication.C_Account.treeView_plan;
                tree.Nodes[0].Expand();
                tree.Nodes[0].Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
                Assert.False(MyApplication.C_TabBar.tabPlanEnable);
                BPlan.CurrentPlan = null;
                BGroup.CurrentGroup = null;
                MyApplication.C_Account.NodesAccountLoading();
                Assert.True(MyApplication.C_TabBar.tabPlanEnable);
                Assert.True(MyApplication.C_TabBar.tabAccountEnable);
                form.Hide();
            });
        }

        /// <summary>
        /// 推广助手 is for an account logged in through its agent (a 代理商账户's login), not for an account's own.
        /// </summary>
        [Fact]
        public void PopulizeShowsForAnAgentsLogin()
        {
            Run(() =>
            {
                var form = Open(8002406);
                Assert.False(RibbonButton(form, "推广助手").Visible);
                BUser.CurrentUser.Role = RENNOTIA.Model.MelrorixEnum.MyRole.Platform;
                form.RefreshSmallAccountUI();
                Assert.True(RibbonButton(form, "推广助手").Visible);
                form.Dispose();
            });
        }

        /// <summary>
        /// 导出备份 on 输入与搜索生态推广, after 导入备份 of a 网页搜索推广 backup and of a zip that holds no database, zips the 输入 database alone.
        /// </summary>
        [Fact]
        public void InputBackupAfterAWebRestoreHoldsItsOwnDatabase()
        {
            Run(() =>
            {
                var form = Open(8006302);
                // Numbered as a download numbers them (a restore shifts the numbers).
                new System.Data.SQLite.SQLiteCommand("update [Plan] set Planuuid = '1'; update [Group] set Planuuid = '1', Groupuuid = '1'",
                    RENNOTIA.DalSqlite.Common.ManagerConnection.GetSQLiteConnection(BAccount.GetDBKey(8006302))).ExecuteNonQuery();
                string dir = Path.Combine(Path.GetTempPath(), "backup_" + Guid.NewGuid().ToString("N"));
                using (TabHandlerTests.AnswerDialogs())
                {
                    Backup(form, "Export", Path.Combine(dir, "web.zip"));
                    Backup(form, "Import", Path.Combine(dir, "web.zip"));
                    Directory.CreateDirectory(Path.Combine(dir, "readme"));
                    File.WriteAllText(Path.Combine(dir, "readme", "readme.txt"), "no database");
                    MyFileCompress.CreateZip(Path.Combine(dir, "readme"), Path.Combine(dir, "readme.zip"));
                    Backup(form, "Import", Path.Combine(dir, "readme.zip"));
                    Click(RibbonButton(form, "输入与搜索生态推广"), 5, 5);
                    BPlan.Insert(BAccount.GetDBKey(8006302), new List<MPlan> { new MPlan { Planuuid = "p2", CpcPlanId = 12, CpcPlanName = "输入计划" } });
                    Backup(form, "Export", Path.Combine(dir, "input.zip"));
                }
                Assert.True(MyFileCompress.UnMakeZipFile(Path.Combine(dir, "input.zip"), Path.Combine(dir, "input"), null));
                Assert.Equal(new[] { new DBKey { Type = DBType.User, Key = "8006302", AdType = MelrorixAdTypes.CPS }.GetDataBaseFilename() },
                    Directory.GetFiles(Path.Combine(dir, "input")).Select(Path.GetFileName));
                form.Dispose();
            });
        }

        /// <summary>
        /// Choosing an account in the account tree sets 推广助手 by its login on 网页搜索推广: shown for user02, added through its
        /// agent, not for user01's own; 输入与搜索生态推广 has no 推广助手 for either.
        /// </summary>
        [Fact]
        public void PopulizeFollowsTheTreesAccountOnTheWebPlatform()
        {
            Run(() =>
            {
                var form = Open(8002407);
                BUser.CurrentUsers.Add(BAccount.Insert(new DBKey { Type = DBType.Account, Key = "8002408" }, new MAccount { AccountID = 8002408, AccountName = "user02", Budget = 100 },
                    RENNOTIA.Model.MelrorixEnum.MyRole.AgentUser, "agent01", false, "agent-pass", null));
                MyApplication.C_Account.NodesAccountLoading();
                var tree = MyApplication.C_Account.treeView_plan;
                Func<string, bool> choose = name =>
                {
                    tree.SelectedNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                    return RibbonButton(form, "推广助手").Visible;
                };
                Click(RibbonButton(form, "网页搜索推广"), 5, 5);
                Assert.False(choose("user01"));
                Assert.True(choose("user02"));
                Click(RibbonButton(form, "输入与搜索生态推广"), 5, 5);
                Assert.False(choose("user01"));
                Assert.False(choose("user02"));
                Click(RibbonButton(form, "网页搜索推广"), 5, 5);
                Assert.True(RibbonButton(form, "推广助手").Visible);
                form.Dispose();
            });
        }

        /// <summary>
        /// 同步质量度和状态 that ends while the UI thread is still busy, before its window is shown: the window shows its end, and its steps by their texts.
        /// </summary>
        [Fact]
        public void QualitySyncEndedBeforeItsWindowShowsShowsItsEnd()
        {
            Run(() =>
            {
                var form = Open(8006801);
                BUser.LoginUserDicsGet(BUser.CurrentUser).RememberPassword = true;
                Click(RibbonButton(form, "同步质量度和状态"), 5, 5);
                var ended = new System.Threading.ManualResetEvent(false);
                ((UpdateQualityStatusSubject)typeof(MyMainForm).GetField("updateQualityStatusSubject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).CompleteNotify += (s, m) => ended.Set();
                Assert.True(ended.WaitOne(30000));
                string shown = null;
                string[] steps = null;
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (MyBackOperationMessageDialog dialog in Application.OpenForms.OfType<MyBackOperationMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        shown = dialog.Controls.Find("label_Status", true).Single().Text + " " + dialog.Controls.Find("pbProgress", true).OfType<ProgressBar>().Single().Value;
                        steps = dialog.Controls.Find("listBox_Message", true).OfType<ListBox>().Single().Items.Cast<string>().ToArray();
                        dialog.Close();
                    }
                };
                timer.Start();
                WaitFor(() => shown != null);
                timer.Stop();
                Assert.Equal("更新完成 100", shown);
                Assert.Contains(steps, s => s.EndsWith("更新关键词"));
                form.Dispose();
            });
        }

        private static void Backup(MyMainForm form, string export, string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (TabHandlerTests.AnswerFileDialog(file))
            {
                typeof(MyMainForm).GetMethod("ribbonButton_" + export + "BackupAccount_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            }
        }

        private static void Click(Control c, int x, int y)
        {
            BaseControlsTests.Click(c, x, y);
        }
    }
}
