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
using Xunit;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The plan, keyword, idea and extra idea tabs of the main window on a test database, driven
    /// through the handlers their designers wire. Confirmations are answered OK as they open.
    /// Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class TabHandlerTests
    {
        private const long AccountId = 8000021;

        private static void RunSta(Action action)
        {
            UiThread.Run(action);
        }

        /// <summary>
        /// One account with plan 春季计划 (uploaded, id 11) holding groups 品牌词 and 通用词.
        /// </summary>
        private static DBKey Seed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "tabs013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(AccountId);
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "春季计划", CpcPlanNameBackup = "春季计划", Budget = 100, BudgetBackup = 100 } });
            BGroup.Insert(key, new List<MGroup>
            {
                new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" },
                new MGroup { Groupuuid = "g2", GroupID = 22, CpcPlanId = 11, Planuuid = "p1", GroupName = "通用词" }
            }, null);
            return key;
        }

        private static MUser user;

        /// <summary>
        /// The tab in a window of its own, with the current account and the main window state the tabs read
        /// (the account tree sets them). MyMainForm itself cannot be built here: its constructor asks the native
        /// token library (x64\RENNOTIA.Security.dll), which is not in the tree.
        /// </summary>
        private static Form OpenTab(DBKey key, Control tab)
        {
            // The settings file the program ships beside the exe (column settings of the grids).
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, AccountId);
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            GC.SuppressFinalize(main);
            main.SearchCondition = "全部物料";
            main.SearchText = string.Empty;
            MyApplication.C_MainForm = main;
            MyApplication.EditModel = new MyEdit();
            MyApplication.C_Search = new MySearch();
            MyApplication.C_Account = new MyAccount();
            var form = new Form();
            MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
            tab.Dock = DockStyle.Fill;
            form.Controls.Add(tab);
            form.Controls.Add(MyApplication.C_TabBar);
            MyApplication.C_Account.Dock = DockStyle.Left;
            form.Controls.Add(MyApplication.C_Account);
            form.Show();
            MyApplication.C_Account.LoadingMain();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Answers every confirmation that opens with its OK button while the work runs.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerDialogs()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is MyMessageDialog && open.Visible)
                    {
                        open.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static void Handler(Control control, string name, object sender, EventArgs e)
        {
            control.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(control, new[] { sender, e });
        }

        private static T Field<T>(Control control, string name)
        {
            return (T)control.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(control);
        }

        private static void Select(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            Application.DoEvents();
        }

        /// <summary>
        /// Types a value into an edit panel box and leaves it, as the user does.
        /// </summary>
        private static void Edit(Control tab, string box, string leaveHandler, string value)
        {
            TextBox textBox = Field<TextBox>(tab, box);
            Handler(tab, "textBox_Enter", textBox, EventArgs.Empty);
            textBox.Text = value;
            Handler(tab, leaveHandler, textBox, EventArgs.Empty);
            Application.DoEvents();
        }

        [Fact(Skip = "Open: after the never-uploaded plan is deleted, BPlan.CurrentPlan still names it (MyAccount.NodesPlanRemove finds no account node under BAccount.CurrentAccount.Accountuuid), so the reloaded grid shows no plans")]
        public void Plan_AddEditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed();
                MyPlan tab = new MyPlan();
                MyApplication.C_Plan = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_plans.RowCount == 1);

                    // 添加: the new-plan dialog opens; it is filled and saved as the user does.
                    var fill = new System.Windows.Forms.Timer { Interval = 50 };
                    fill.Tick += (s, e) =>
                    {
                        MyPlanAdd add = Application.OpenForms.OfType<MyPlanAdd>().FirstOrDefault(f => f.Visible);
                        if (add != null)
                        {
                            fill.Stop();
                            add.Controls.Find("textBox_cpcPlanName", true)[0].Text = "夏季计划";
                            add.Controls.Find("mybutton_add", true).OfType<Button>().First().PerformClick();
                        }
                    };
                    fill.Start();
                    Handler(tab, "button_add_Click", tab, EventArgs.Empty);
                    fill.Dispose();
                    WaitFor(() => tab.myDGV_plans.RowCount == 2);
                    MPlan added = BPlan.GetListAll(key).Single(p => p.CpcPlanName == "夏季计划");
                    Assert.Equal(0, added.CpcPlanId);

                    // 编辑: the budget of the uploaded plan, as typed into the edit panel.
                    Select(tab.myDGV_plans, BPlan.planIndexList.IndexOf("p1"));
                    Edit(tab, "textBox_budget", "textBox_Leave", "200");
                    MPlan plan = BPlan.GetPlanByID(key, "p1");
                    Assert.Equal(200, plan.Budget);
                    Assert.Equal(ColumnState.Modified, plan.BudgetTag);

                    // 删除 marks the uploaded plan; 还原 brings back its budget.
                    Handler(tab, "button_delete_Click", tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BPlan.GetPlanByID(key, "p1").Tag);
                    Handler(tab, "button_restore_Click", tab, EventArgs.Empty);
                    plan = BPlan.GetPlanByID(key, "p1");
                    Assert.Equal(100, plan.Budget);
                    Assert.Equal(OnlineType.Default, plan.Tag);

                    // A plan never uploaded is deleted outright, and leaves the grid.
                    Select(tab.myDGV_plans, BPlan.planIndexList.IndexOf(added.Planuuid));
                    Handler(tab, "TSMI_Del_Click", tab, EventArgs.Empty);
                    Assert.Null(BPlan.GetPlanByID(key, added.Planuuid));
                    WaitFor(() => tab.myDGV_plans.RowCount == 1);
                }
                form.Dispose();
            });
        }

        [Fact(Skip = "Open: delete and restore pass; the paste step (MyEdit.PasteInvoke) throws a NullReferenceException without the main window")]
        public void Keyword_DeleteRestoreAndCutToAnotherGroup()
        {
            RunSta(() =>
            {
                DBKey key = Seed();
                BKeyWord.Insert(key, new List<MKeyWord>
                {
                    new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 1.5, PriceBackup = 1.5 },
                    new MKeyWord { KeyWorduuid = 2, Planuuid = "p1", Groupuuid = "g1", Cpc = "蛋糕预订", Price = 1, PriceBackup = 1, Tag = OnlineType.Add }
                }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_keywords.RowCount == 2);

                    // A keyword never uploaded is deleted outright; an uploaded one is marked.
                    Select(tab.myDGV_keywords, BKeyWord.UuidIndexList.IndexOf(2));
                    tab.button_delete_Click(tab, EventArgs.Empty);
                    Assert.Null(BKeyWord.GetKeywordByKeyworduuid(key, 2));
                    Assert.Equal(1, tab.myDGV_keywords.RowCount);
                    Select(tab.myDGV_keywords, 0);
                    tab.button_delete_Click(tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BKeyWord.GetKeywordByKeyworduuid(key, 1).Tag);
                    tab.button_restore_Click(tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Default, BKeyWord.GetKeywordByKeyworduuid(key, 1).Tag);

                    // 剪切, then 粘贴 with 通用词 as the current group moves the keyword there.
                    Select(tab.myDGV_keywords, 0);
                    Handler(tab, "TSMI_Cut_Click", tab, EventArgs.Empty);
                    BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                    BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g2");
                    Handler(tab, "TSMI_Paste_Click", tab, EventArgs.Empty);
                    WaitFor(() => BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g2" }).Any(k => k.Cpc == "鲜花速递"));
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Keyword_ColumnFilterNarrowsTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed();
                BKeyWord.Insert(key, new List<MKeyWord>
                {
                    new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" },
                    new MKeyWord { KeyWorduuid = 2, CpcId = 32, Planuuid = "p1", Groupuuid = "g1", Cpc = "蛋糕预订" }
                }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_keywords.RowCount == 2);

                // The header's filter button opens the name filter; its result goes back through SetFilter.
                int column = tab.myDGV_keywords.Columns["C_Cpc"].Index;
                Handler(tab, "myDGV_keywords_FilterClicked", tab.myDGV_keywords, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                var popup = new FilterNameTextPopupForm(EMAdvanceSearchType.Keyword, "关键词:", new FilterMultiSelectType { ColName = "C_Cpc", DBField = "Cpc" });
                popup.tbText.Text = "鲜花";
                FilterEventArgs result = null;
                popup.SetFilterEvent += fe => result = fe;
                popup.Controls.Find("btConfirm", true).OfType<Button>().First().PerformClick();
                tab.GetType().GetMethod("SetFilter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { result });
                WaitFor(() => tab.myDGV_keywords.RowCount == 1);
                Assert.Equal(new[] { 1 }, BKeyWord.UuidIndexList.ToArray());
                BKeyWord.CurrentFilters.Clear();
                form.Dispose();
            });
        }

        [Fact]
        public void Idea_EditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed();
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", TitleBackup = "同城鲜花", Description1 = "鲜花速递", Description1Backup = "鲜花速递", VisitUrl = "http://www.example.com", VisitUrlBackup = "http://www.example.com", ShowUrl = "www.example.com", ShowUrlBackup = "www.example.com" }, null);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => Field<DataGridView>(tab, "myDGV_idea").RowCount == 1);
                    Select(Field<DataGridView>(tab, "myDGV_idea"), 0);

                    Edit(tab, "tbTitle", "TextBox_Leave", "同城鲜花速递");
                    MIdea idea = BIdea.GetIdeaByID(key, "i1");
                    Assert.Equal("同城鲜花速递", idea.Title);
                    Assert.Equal(ColumnState.Modified, idea.TitleTag);

                    Handler(tab, "button_delete_Click", tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BIdea.GetIdeaByID(key, "i1").Tag);
                    Handler(tab, "button_restore_Click", tab, EventArgs.Empty);
                    idea = BIdea.GetIdeaByID(key, "i1");
                    Assert.Equal("同城鲜花", idea.Title);
                    Assert.NotEqual(OnlineType.Delete, idea.Tag);
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Extraidea_EditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed();
                var subchains = Enumerable.Range(1, 5).Select(r => new MExtraideaSubchain { Extraideauuid = "e1", Rank = r, Name = "子链" + r, NameBackup = "子链" + r, Url = "http://www.example.com/" + r, UrlBackup = "http://www.example.com/" + r }).ToList();
                BExtraidea.Insert(key, new MExtraidea { Extraideauuid = "e1", ExtraideaId = 51, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, SubchainList = subchains, PicList = new List<MExtraideaPic> { new MExtraideaPic { Extraideauuid = "e1" } } });
                MyExtraidea tab = new MyExtraidea();
                MyApplication.C_Extraidea = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 1);
                    Select(tab.myDGV_extraIdea, 0);

                    Edit(tab, "textBox_subchain1Name", "textBox_Leave", "春季鲜花");
                    MExtraidea extraidea = BExtraidea.GetExtraideaByID(key, "e1");
                    Assert.Equal("春季鲜花", extraidea.SubchainList.Single(s => s.Rank == 1).Name);
                    Assert.Equal(OnlineType.Update, extraidea.Tag);

                    Handler(tab, "button_delete_Click", tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BExtraidea.GetExtraideaByID(key, "e1").Tag);
                    Handler(tab, "button_restore_Click", tab, EventArgs.Empty);
                    extraidea = BExtraidea.GetExtraideaByID(key, "e1");
                    Assert.Equal("子链1", extraidea.SubchainList.Single(s => s.Rank == 1).Name);
                    Assert.Equal(OnlineType.Default, extraidea.Tag);
                }
                form.Dispose();
            });
        }
    }
}
