using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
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
        /// <summary>
        /// The seeded account: each test has one of its own, as its database stays open for the run.
        /// </summary>
        private static long AccountId;

        private static void RunSta(Action action)
        {
            UiThread.Run(action);
        }

        /// <summary>
        /// One account with plan 春季计划 (uploaded, id 11) holding groups 品牌词 and 通用词.
        /// </summary>
        private static DBKey Seed(long accountId)
        {
            AccountId = accountId;
            string dir = Path.Combine(Path.GetTempPath(), "tabs013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            // The container that Program.Main sets up (the keyword tab's edits ask it for the plan business).
            var container = Melrorix.StartUp.ContainerConfig.Build(typeof(Melrorix.StartUp.ContainerConfig).Assembly);
            Caliburn.Micro.IoC.GetInstance = (service, name) => string.IsNullOrWhiteSpace(name) ? container.Resolve(service) : container.ResolveKeyed(name, service);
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
        /// (the account tree sets them). The main window itself is left out: under Mono its keyword tab's
        /// loading window stays open. What a paste calls back in it, the switch of its tab bar, is given.
        /// </summary>
        private static Form OpenTab(DBKey key, Control tab)
        {
            // The settings file the program ships beside the exe (column settings of the grids).
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
            BUser.CurrentUser = user;
            // The account tree lists the logged-in user, as after login.
            BUser.CurrentUsers = new List<MUser> { user };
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
            MyApplication.SetTabContent_Click = item => MyApplication.C_TabBar.SelectedIndex = item;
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
        /// Fills the dialog of the given type as it opens, as the user does; saving closes it.
        /// </summary>
        private static System.Windows.Forms.Timer FillWhenOpen<T>(Action<T> fill) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    fill(dialog);
                    // A refused save leaves it open: it is closed, so that the test fails rather than waits.
                    if (dialog.Visible)
                    {
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Types the values into the named boxes (name, value, ...) and presses the save button.
        /// </summary>
        private static void Save(Form dialog, string button, params string[] boxValues)
        {
            for (int i = 0; i < boxValues.Length; i += 2)
            {
                dialog.Controls.Find(boxValues[i], true)[0].Text = boxValues[i + 1];
            }
            dialog.Controls.Find(button, true).OfType<Button>().First().PerformClick();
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

        [Fact]
        public void Plan_AddEditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000021);
                MyPlan tab = new MyPlan();
                MyApplication.C_Plan = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_plans.RowCount == 1);

                    // 添加: the new-plan dialog opens; it is filled and saved as the user does.
                    using (FillWhenOpen<MyPlanAdd>(add => Save(add, "mybutton_add", "textBox_cpcPlanName", "夏季计划")))
                    {
                        Handler(tab, "button_add_Click", tab, EventArgs.Empty);
                    }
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
                    // Mono's grid clears its selection while it is disposed, after the edit panel is gone.
                    tab.myDGV_plans.ClearSelection();
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Keyword_AddEditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000022);
                // Its uuid comes from the generator, as a downloaded keyword's does.
                int uploaded = int.Parse(BKeyWord.NewUuid(key));
                BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = uploaded, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 1.5, PriceBackup = 1.5 } }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_keywords.RowCount == 1);

                    // 添加 into the current group, through the add dialog.
                    using (FillWhenOpen<MyKeywordAdd>(add => Save(add, "btn_SaveKeyword", "richTextBox_Keyword", "蛋糕预订")))
                    {
                        tab.button_add_Click(tab, EventArgs.Empty);
                    }
                    WaitFor(() => tab.myDGV_keywords.RowCount == 2);
                    MKeyWord added = BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }).Single(k => k.Cpc == "蛋糕预订");
                    Assert.Equal(0, added.CpcId);

                    // 编辑: the price of the uploaded keyword, as typed into the edit panel.
                    Select(tab.myDGV_keywords, BKeyWord.UuidIndexList.IndexOf(uploaded));
                    Edit(tab, "textBox_price", "TextBox_Leave", "2.5");
                    MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(key, uploaded);
                    Assert.Equal(2.5, keyword.Price);
                    Assert.Equal(ColumnState.Modified, keyword.PriceTag);

                    // A keyword never uploaded is deleted outright; an uploaded one is marked, and 还原 brings it back.
                    Select(tab.myDGV_keywords, BKeyWord.UuidIndexList.IndexOf(added.KeyWorduuid));
                    tab.button_delete_Click(tab, EventArgs.Empty);
                    Assert.Null(BKeyWord.GetKeywordByKeyworduuid(key, added.KeyWorduuid));
                    Assert.Equal(1, tab.myDGV_keywords.RowCount);
                    Select(tab.myDGV_keywords, 0);
                    tab.button_delete_Click(tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BKeyWord.GetKeywordByKeyworduuid(key, uploaded).Tag);
                    tab.button_restore_Click(tab, EventArgs.Empty);
                    keyword = BKeyWord.GetKeywordByKeyworduuid(key, uploaded);
                    Assert.Equal(OnlineType.Default, keyword.Tag);
                    Assert.Equal(1.5, keyword.Price);
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Keyword_CutToAnotherGroup()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000023);
                BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" } }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_keywords.RowCount == 1);

                // 剪切, then 粘贴 with 通用词 as the current group moves the keyword there.
                Select(tab.myDGV_keywords, 0);
                Handler(tab, "TSMI_Cut_Click", tab, EventArgs.Empty);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g2");
                Handler(tab, "TSMI_Paste_Click", tab, EventArgs.Empty);
                WaitFor(() => BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g2" }).Any(k => k.Cpc == "鲜花速递"));
                Assert.Equal(TabItem.keyword, MyApplication.C_TabBar.SelectedIndex);
                form.Dispose();
            });
        }

        [Fact]
        public void Keyword_ColumnFilterNarrowsTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000024);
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
        public void Plan_BudgetFilterNarrowsTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000028);
                BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p2", CpcPlanId = 12, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "夏季计划", Budget = 0 } });
                MyPlan tab = new MyPlan();
                MyApplication.C_Plan = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_plans.RowCount == 2);

                // The 每日预算 header's filter button offers 不限定额度 (budget 0) or 限定额度; the choice goes back through SetFilter.
                int column = tab.myDGV_plans.Columns["C_Budget"].Index;
                Handler(tab, "myDGV_plans_FilterClicked", tab.myDGV_plans, new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                foreach (var choice in new[] { Tuple.Create("rdbtFirst", "p2"), Tuple.Create("rdbtSencond", "p1") })
                {
                    var popup = new Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm(EMAdvanceSearchType.Plan, "每日预算:",
                        new FilterMultiSelectType { ColName = "C_Budget", DBField = "Budget", FieldMappings = new Dictionary<string, string> { { "不限定额度", "0" }, { "限定额度", "1" } } });
                    popup.Controls.Find(choice.Item1, true).OfType<RadioButton>().Single().Checked = true;
                    FilterEventArgs result = null;
                    popup.SetFilterEvent += fe => result = fe;
                    popup.Controls.Find("btConfirm", true).OfType<Button>().First().PerformClick();
                    tab.GetType().GetMethod("SetFilter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { result });
                    WaitFor(() => tab.myDGV_plans.RowCount == 1 && BPlan.planIndexList.SequenceEqual(new[] { choice.Item2 }));
                }
                BPlan.CurrentFilters.Clear();
                tab.myDGV_plans.ClearSelection();
                form.Dispose();
            });
        }

        [Fact]
        public void Idea_AddEditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000025);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", TitleBackup = "同城鲜花", Description1 = "鲜花速递", Description1Backup = "鲜花速递", VisitUrl = "http://www.example.com", VisitUrlBackup = "http://www.example.com", ShowUrl = "www.example.com", ShowUrlBackup = "www.example.com" }, null);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                DataGridView grid = Field<DataGridView>(tab, "myDGV_idea");
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => grid.RowCount == 1);

                    // 添加 into the current group, through the add dialog.
                    using (FillWhenOpen<MyIdeaAdd>(add => Save(add, "btn_Save", "textBox_IdeaName", "同城鲜花预订当日送达", "textBox_DescOne", "同城鲜花当日送达多种花束可选", "textBox_DescTwo", "网上订花送花上门全城配送",
                        "textBox_VisitUrl", "http://www.example.com/a", "textBox_ShowUrl", "www.example.com")))
                    {
                        tab.button_add_Click(tab, EventArgs.Empty);
                    }
                    WaitFor(() => grid.RowCount == 2);
                    // The tab reloads after the dialog closes (on its timer); let it finish.
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
                    MIdea added = BIdea.GetIdeaByGroupuuid(key, "g1").Single(i => i.Title == "同城鲜花预订当日送达");
                    Assert.Equal(0, added.IdeaID);
                    Select(grid, BIdea.ideaIndexList.IndexOf("i1"));
                    // The detail panel keeps its height when the selection is shown: the title box lies within it.
                    Assert.True(Field<Panel>(tab, "panel_edit").Top + Field<Control>(tab, "tbTitle").Top >= 0);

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
        public void Extraidea_AddFromFile()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000027);
                // The import file: plan, group, five sub-links (name, URL), picture, picture URL, 启用/暂停, device.
                string file = Path.Combine(Path.GetTempPath(), "extraidea_" + Guid.NewGuid().ToString("N") + ".csv");
                string line = "春季计划,品牌词," + string.Join(",", Enumerable.Range(1, 5).Select(r => "子链" + r + ",http://example.com/" + r)) + ",,,启用,计算机";
                File.WriteAllLines(file, new[] { line }, System.Text.Encoding.GetEncoding("GB2312"));
                MyExtraidea tab = new MyExtraidea();
                MyApplication.C_Extraidea = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 0);

                    // 添加: the file dialog is answered in its own file name box; the second page is saved.
                    using (AnswerFileDialog(file))
                    using (FillWhenOpen<MyExtraideaAdds2>(adds => adds.Controls.Find("button_complete", true).OfType<Button>().First().PerformClick()))
                    {
                        Handler(tab, "button_add_Click", tab, EventArgs.Empty);
                    }
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 1);
                    MExtraidea added = BExtraidea.GetExtraideaByGroupuuids(key, new[] { "g1" }).Single();
                    Assert.Equal(OnlineType.Add, added.Tag);
                    Assert.Equal("子链1", added.SubchainList.Single(s => s.Rank == 1).Name);
                }
                form.Dispose();
            });
        }

        /// <summary>
        /// While the open-file dialog (Mono's form of it) is open, types the path into its file name box and presses its
        /// open button; a press while the tab's loading window still shows is not taken, so it is pressed again.
        /// </summary>
        private static System.Windows.Forms.Timer AnswerFileDialog(string path)
        {
            // Mono's dialog opens in the desktop folder and refuses every file while that folder is missing.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialog != null)
                {
                    object fileDialog = dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileDialog)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(fileDialog)).PerformClick();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void Extraidea_EditDeleteRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000026);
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
