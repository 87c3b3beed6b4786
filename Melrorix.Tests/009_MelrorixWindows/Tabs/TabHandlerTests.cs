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
            Melrorix.Tests.StartUp.ProgramContainer.Use();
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
        /// The tab in a main window built as a bare Form, for the dialogs that take their owner for the main window.
        /// </summary>
        private static MyMainForm ShowInBareMainWindow(Control tab)
        {
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(main, null);
            main.Controls.Add(tab);
            main.Show();
            return main;
        }

        /// <summary>
        /// Fills the dialog of the given type as it opens, as the user does; saving closes it.
        /// </summary>
        internal static System.Windows.Forms.Timer FillWhenOpen<T>(Action<T> fill) where T : Form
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
        internal static System.Windows.Forms.Timer AnswerDialogs(List<string> shown = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open is MyMessageDialog && open.Visible)
                    {
                        shown?.Add(open.Controls.Find("label_Text", true)[0].Text);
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

        internal static T Field<T>(Control control, string name)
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
        /// Clicks a column header's filter button, sets the popup that the tab opens (Mono lists its drop-down in
        /// ToolStripManager's tool strips) and confirms it, which hands the filter to the tab.
        /// </summary>
        private static void FilterColumn<T>(Control tab, DataGridView grid, string column, Action<T> choose) where T : FilterPopupForm
        {
            T popup = FilterPopup<T>(tab, grid, column);
            choose(popup);
            popup.Controls.Find("btConfirm", true).OfType<Button>().First().PerformClick();
        }

        /// <summary>
        /// Clicks a column header's filter button and gives the popup that the tab opens.
        /// </summary>
        private static T FilterPopup<T>(Control tab, DataGridView grid, string column) where T : FilterPopupForm
        {
            Handler(tab, grid.Name + "_FilterClicked", grid, new DataGridViewCellMouseEventArgs(grid.Columns[column].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            return ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                .Select(w => w.Target as ToolStripDropDown).Where(d => d != null && d.Visible).SelectMany(d => d.Items.OfType<ToolStripControlHost>()).Select(h => h.Control).OfType<T>().Single();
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
        public void Plan_AddEditDeleteRestorePaste()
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

                    // The edit panel shows the budget as the grid does, and entering and leaving its box keeps it
                    // (the box refused that text, so leaving it empty put 0).
                    Select(tab.myDGV_plans, BPlan.planIndexList.IndexOf("p1"));
                    TextBox budget = Field<TextBox>(tab, "textBox_budget");
                    Assert.Equal(RENNOTIA.Bll.ModelService.PlanValue.BudgetValue(100), budget.Text);
                    budget.Focus();
                    Application.DoEvents();
                    tab.myDGV_plans.Focus();
                    Application.DoEvents();
                    Assert.Equal(100, BPlan.GetPlanByID(key, "p1").Budget);

                    // 编辑: the budget of the uploaded plan, as typed into the edit panel.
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
                    Assert.Equal(ErrorCode.无错误, plan.LocalState);

                    // A plan never uploaded is deleted outright, and leaves the grid.
                    Select(tab.myDGV_plans, BPlan.planIndexList.IndexOf(added.Planuuid));
                    Handler(tab, "TSMI_Del_Click", tab, EventArgs.Empty);
                    Assert.Null(BPlan.GetPlanByID(key, added.Planuuid));
                    WaitFor(() => tab.myDGV_plans.RowCount == 1);

                    // 复制 and 粘贴 on 推广计划管理: the grid shows the pasted plan beside the one it copies.
                    MyApplication.GetTabItem = TabItem.plan;
                    Select(tab.myDGV_plans, 0);
                    Handler(tab, "TSMI_Copy_Click", tab, EventArgs.Empty);
                    Handler(tab, "TSMI_Paste_Click", tab, EventArgs.Empty);
                    WaitFor(() => tab.myDGV_plans.RowCount == 2);
                    MyApplication.GetTabItem = TabItem.Tab_Account;
                    // Mono's grid clears its selection while it is disposed, after the edit panel is gone.
                    tab.myDGV_plans.ClearSelection();
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Plan_NewPlansRenamePauseAndBudgetInTheEditPanelAreStored()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000029);
                MyPlan tab = new MyPlan();
                MyApplication.C_Plan = tab;
                Form form = OpenTab(key, tab);
                var shown = new List<string>();
                using (AnswerDialogs(shown))
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_plans.RowCount == 1);
                    using (FillWhenOpen<MyPlanAdd>(add => Save(add, "mybutton_add", "textBox_cpcPlanName", "夏季计划")))
                    {
                        Handler(tab, "button_add_Click", tab, EventArgs.Empty);
                    }
                    WaitFor(() => tab.myDGV_plans.RowCount == 2);
                    string uuid = BPlan.GetListAll(key).Single(p => p.CpcPlanName == "夏季计划").Planuuid;

                    // The plan not yet uploaded, renamed, paused and given a budget in the edit panel below the grid.
                    Select(tab.myDGV_plans, BPlan.planIndexList.IndexOf(uuid));
                    Edit(tab, "textBox_cpcPlanName", "textBox_Leave", "秋季计划");
                    // An emptied or too long name is refused with the 警告 of the name's check, and not stored.
                    Edit(tab, "textBox_cpcPlanName", "textBox_Leave", string.Empty);
                    Edit(tab, "textBox_cpcPlanName", "textBox_Leave", new string('a', 37));
                    Assert.Equal(new[] { "推广计划名未填写", "推广计划名称长度超过36字节" }, shown);
                    ComboBox pause = Field<ComboBox>(tab, "comboBox_pause");
                    pause.SelectedItem = pause.Items.Cast<MyItem>().Single(i => true.Equals(i.Value));
                    Handler(tab, "comboBox_SelectionChangeCommitted", pause, EventArgs.Empty);
                    Edit(tab, "textBox_budget", "textBox_Leave", "300");
                    MPlan plan = BPlan.GetPlanByID(key, uuid);
                    Assert.Equal("秋季计划", plan.CpcPlanName);
                    Assert.True(plan.Pause);
                    Assert.Equal(300, plan.Budget);
                    Assert.Equal(OnlineType.Add, plan.Tag);
                    Assert.Equal(ErrorCode.Default, plan.LocalState);
                    // A name another plan holds is marked as the plan's error, and the tab's error list gives its check's text.
                    Edit(tab, "textBox_cpcPlanName", "textBox_Leave", "春季计划");
                    Assert.Equal(new[] { "推广计划名称重复" }, Field<List<string>>(Field<MyErrorMessagecs>(tab, "myErrorMessagecs_content"), "messages"));

                    // A budget under the least the platform takes is marked as the plan's error.
                    Edit(tab, "textBox_budget", "textBox_Leave", "30");
                    Assert.Equal(ErrorCode.Plan_BudgetError, BPlan.GetPlanByID(key, uuid).LocalState);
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

        /// <summary>
        /// 高级编辑URL's 清空 of a mobile visit URL off the account's domain: the keyword's error goes with the URL.
        /// </summary>
        [Fact]
        public void Keyword_AdvancedUrlClearingAnOffDomainMobileUrlClearsItsError()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8005101);
                var stored = new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 1.5, PriceBackup = 1.5,
                    MobileVisitUrl = "http://m.other.com/a", MobileVisitUrlBackup = "http://m.other.com/a" };
                stored.LocalState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(stored, new[] { "example.com" });
                Assert.NotEqual(ErrorCode.None, stored.LocalState);
                BKeyWord.Insert(key, new List<MKeyWord> { stored }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                MyApplication.C_Idea = new MyIdea();
                Form form = OpenTab(key, tab);
                // The dialog's owner, the main window, is the test's window.
                MyApplication.C_MainFormOwner = form;
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_keywords.RowCount == 1);
                    Select(tab.myDGV_keywords, 0);
                    using (FillWhenOpen<MyAdvancedUrl>(url =>
                    {
                        ((RadioButton)url.Controls.Find("radioDeleteAll", true)[0]).Checked = true;
                        ((CheckBox)url.Controls.Find("cbMobileVisitUrl", true)[0]).Checked = true;
                        url.Controls.Find("btnCommit", true).OfType<Button>().First().PerformClick();
                    }))
                    {
                        tab.SeniorEditorUrl();
                    }
                }
                MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(key, stored.KeyWorduuid);
                Assert.Equal(string.Empty, keyword.MobileVisitUrl);
                Assert.Equal(ErrorCode.None, keyword.LocalState);
                MyApplication.C_MainFormOwner = null;
                form.Dispose();
            });
        }

        /// <summary>
        /// 保存并继续添加创意: the keywords are saved and 添加创意 opens on their group.
        /// </summary>
        [Fact]
        public void Keyword_SaveAndContinueOpensTheIdeaAddOnTheGroup()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000097);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                MyApplication.C_Idea = new MyIdea();
                Form form = OpenTab(key, tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g2");
                string group = null;
                using (AnswerDialogs())
                using (FillWhenOpen<MyKeywordAdd>(add => Save(add, "myButton_SaveContinue", "richTextBox_Keyword", "蛋糕预订")))
                using (FillWhenOpen<MyIdeaAdd>(add => group = add.Groupuuid))
                {
                    tab.button_add_Click(tab, EventArgs.Empty);
                }
                Assert.Single(BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g2" }));
                Assert.Equal("g2", group);
                form.Dispose();
            });
        }

        /// <summary>
        /// 添加/更新多个关键词 finds each row's plan and group by name: a row under a plan the account lacks, after a row under
        /// 春季计划/品牌词, is given no plan or group.
        /// </summary>
        [Fact]
        public void Keyword_BatchAddRowUnderAnUnknownPlanIsGivenNoGroup()
        {
            RunSta(() =>
            {
                Seed(8008301);
                BUser.CurrentUser = user;
                var rows = new List<MyKeyWordModel> { new MyKeyWordModel { PlanName = "春季计划", GroupName = "品牌词" }, new MyKeyWordModel { PlanName = "秋季计划", GroupName = "品牌词" } };
                MyKeyWordModel.UpdateID(rows);
                Assert.Equal(new long[] { 11, 21, 0, 0 }, new[] { rows[0].PlanID, rows[0].GroupID, rows[1].PlanID, rows[1].GroupID });
            });
        }

        /// <summary>
        /// 推荐新词: the words chosen open in 添加/更新多个关键词; the one the group holds stays as it is but for what its
        /// line gives, the new one is added with its URL, and the upload sends only that.
        /// </summary>
        [Fact]
        public void Keyword_RecommendedWordsAreAddedAndUploaded()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000025);
                BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 31, GroupID = 21, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递",
                    Price = 1.5, PriceBackup = 1.5, VisitUrl = "http://www.example.com/a", VisitUrlBackup = "http://www.example.com/a", MatchType = MatchType.精确, MatchTypeBackup = MatchType.精确 } }, null);
                // The keyword research service's words for 鲜花.
                Melrorix.Tests.APIMelrorix.LocalServer.Reply("/sem/sms/v1/KRService", Melrorix.Tests.APIMelrorix.LocalServer.Soap("<desc>success</desc><status>0</status>",
                    "<ns:getKRBySeedWordsResponse xmlns:ns=\"https://api.melrorix.com/sem/sms/v1\"><seedWordKRResultTypes><seedWord>鲜花</seedWord>"
                    + "<krResultTypes><word>鲜花速递</word><broadPV>10</broadPV></krResultTypes><krResultTypes><word>鲜花礼盒</word><broadPV>20</broadPV></krResultTypes></seedWordKRResultTypes></ns:getKRBySeedWordsResponse>"));
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                // 添加/更新多个关键词 takes its owner for the main window: the tab in a main window built as a bare Form.
                MyMainForm main = ShowInBareMainWindow(tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                BAccount.RememberCurrentUserLogin();
                string[] offered = null;
                string next = null;
                // 添加/更新多个关键词 is filled once its modal loop runs: a tick can come while it is still being shown.
                var fillAdds = new System.Windows.Forms.Timer { Interval = 100 };
                int seen = 0;
                fillAdds.Tick += (o, a) =>
                {
                    MyKeyWordAdds adds = Application.OpenForms.OfType<MyKeyWordAdds>().FirstOrDefault(f => f.Visible);
                    if (adds == null || ++seen < 3)
                    {
                        return;
                    }
                    fillAdds.Stop();
                    TextBox box = (TextBox)adds.Controls.Find("textBox_content", true)[0];
                    offered = box.Lines;
                    next = adds.Controls.Find("button_next", true)[0].Text;
                    // The new word gets its price and visit URL.
                    box.Text = "鲜花速递" + Environment.NewLine + "鲜花礼盒,,1.8,www.example.com/b";
                    adds.Controls.Find("button_next", true).OfType<Button>().First().PerformClick();
                    adds.Controls.Find("button_sueecccd", true).OfType<Button>().First().PerformClick();
                };
                fillAdds.Start();
                using (fillAdds)
                using (AnswerDialogs())
                using (FillWhenOpen<MyKeywordRecommend>(recommend =>
                {
                    recommend.Controls.Find("tbSeedWords", true)[0].Text = "鲜花";
                    recommend.Controls.Find("btQuery", true).OfType<Button>().First().PerformClick();
                    foreach (DataGridViewRow row in ((DataGridView)recommend.Controls.Find("dgvWords", true)[0]).Rows)
                    {
                        row.Cells["C_Check"].Value = true;
                    }
                    recommend.Controls.Find("btAdd", true).OfType<Button>().First().PerformClick();
                }))
                {
                    tab.KeywordRecommend();
                }
                Assert.Equal(new[] { "鲜花速递", "鲜花礼盒" }, offered);
                Assert.Equal("下一页", next);
                List<MKeyWord> keywords = BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" });
                MKeyWord kept = keywords.Single(k => k.Cpc == "鲜花速递"), added = keywords.Single(k => k.Cpc == "鲜花礼盒");
                Assert.Equal("http://www.example.com/a", kept.VisitUrl);
                Assert.Equal(MatchType.精确, kept.MatchType);
                Assert.Equal("http://www.example.com/b", added.VisitUrl);

                // The upload of both: the update leaves URL and match type out, the add sends its URL and broad match.
                Melrorix.Tests.APIMelrorix.LocalServer.Reply("/api/v2/cpc/updateCpc", "{\"status\":0,\"failures\":[],\"data\":{\"cpcTypes\":[{\"cpcId\":31}]}}");
                Melrorix.Tests.APIMelrorix.LocalServer.Reply("/api/v2/cpc/addCpc", "{\"status\":0,\"failures\":[],\"data\":{\"cpcTypes\":[{\"cpcId\":32}]}}");
                foreach (MKeyWord keyword in new[] { kept, added })
                {
                    IUploader uploader = new KeywordUploaderCreator(new List<MKeyWord> { keyword }).CreateUploader(true);
                    uploader.OnCompleted += (o, a) => { };
                    uploader.OnRunTimeFailed += (o, a) => { };
                    if (keyword.CpcId > 0) uploader.Update(); else uploader.Add();
                }
                var sent = Melrorix.Tests.APIMelrorix.LocalServer.Requests.Select(r => (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(r.Body)["body"]["cpcTypes"][0]).ToList();
                Assert.Null(sent[0]["visitUrl"]);
                Assert.Null(sent[0]["matchType"]);
                Assert.Equal("http://www.example.com/b", (string)sent[1]["visitUrl"]);
                Assert.Equal(1, (int)sent[1]["matchType"]);
                main.Dispose();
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

        /// <summary>
        /// The keyword tab of plan 春季计划 with the given keywords of 品牌词, its current group.
        /// </summary>
        private static MyKeyWord OpenKeywords(DBKey key, params MKeyWord[] keywords)
        {
            foreach (MKeyWord keyword in keywords)
            {
                keyword.KeyWorduuid = int.Parse(BKeyWord.NewUuid(key));
                keyword.Planuuid = "p1";
                keyword.Groupuuid = "g1";
            }
            BKeyWord.Insert(key, keywords.ToList(), null);
            MyKeyWord tab = new MyKeyWord();
            MyApplication.C_KeyWord = tab;
            OpenTab(key, tab);
            BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
            BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
            tab.Loading();
            WaitFor(() => tab.myDGV_keywords.RowCount == keywords.Length);
            return tab;
        }

        [Fact]
        public void Keyword_DownloadedOneOffersItsActions_DeletedOneItsRestore()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8003201);
                MyKeyWord tab = OpenKeywords(key, new MKeyWord { CpcId = 31, Cpc = "鲜花速递" });
                int uuid = BKeyWord.UuidIndexList[0];
                using (AnswerDialogs())
                {
                    Select(tab.myDGV_keywords, 0);
                    tab.UpdateButtonState();
                    Application.DoEvents();
                    Assert.True(tab.button_delete.Enabled);
                    Assert.False(tab.button_restore.Enabled);
                    foreach (string item in new[] { "TSMI_Del", "TSMI_Cut", "TSMI_Copy", "TSMI_ExportALL", "TSMI_SearchReport", "TSMI_TraceUrl" })
                    {
                        Assert.True(Field<ToolStripItem>(tab, item).Available, item);
                    }
                    Assert.True(tab.UrlTrace);

                    tab.button_delete_Click(tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BKeyWord.GetKeywordByKeyworduuid(key, uuid).Tag);
                    tab.UpdateButtonState();
                    Application.DoEvents();
                    Assert.False(tab.button_delete.Enabled);
                    Assert.True(tab.button_restore.Enabled);
                    Assert.False(tab.UrlTrace);
                    tab.button_restore_Click(tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Default, BKeyWord.GetKeywordByKeyworduuid(key, uuid).Tag);
                }
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_EditsOfADownloadedOneAreStored()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8003202);
                MyKeyWord tab = OpenKeywords(key, new MKeyWord
                {
                    CpcId = 31, Cpc = "鲜花速递", Price = 1.5, PriceBackup = 1.5, MatchType = MatchType.广泛, MatchTypeBackup = MatchType.广泛,
                    MobileVisitUrl = "http://m.example.com/a", MobileVisitUrlBackup = "http://m.example.com/a"
                });
                int uuid = BKeyWord.UuidIndexList[0];
                using (AnswerDialogs())
                {
                    Select(tab.myDGV_keywords, 0);
                    Edit(tab, "textBox_MobileVisitUrl", "TextBox_Leave", "http://m.example.com/b");
                    foreach (string box in new[] { "comboBox_matchType", "comboBox_pause" })
                    {
                        // 精确 and 暂停, as picked from the drop-down.
                        ComboBox combo = Field<ComboBox>(tab, box);
                        combo.SelectedIndex = box == "comboBox_pause" ? 1 : 0;
                        Handler(tab, "comboBox_SelectionChangeCommitted", combo, EventArgs.Empty);
                    }
                    // 使用组价格 ticked.
                    CheckBox groupPrice = Field<CheckBox>(tab, "checkBox_groupprice");
                    groupPrice.Checked = true;
                    Handler(tab, "checkBox_groupprice_Click", groupPrice, EventArgs.Empty);
                    // A 默认访问URL off the account's domain: the error list reads its check's text.
                    Edit(tab, "textBox_destinationUrl", "TextBox_Leave", "http://other.example/green");
                }
                Assert.Contains("关键词访问Url与主域名不匹配", Field<List<string>>(Field<MyErrorMessagecs>(tab, "myErrorMessagecs_content"), "messages"));
                MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(key, uuid);
                Assert.Equal("http://m.example.com/b", keyword.MobileVisitUrl);
                Assert.Equal(MatchType.精确, keyword.MatchType);
                Assert.True(keyword.Pause);
                Assert.True(keyword.IsGroupPrice);
                Assert.Equal(OnlineType.Update, keyword.Tag);
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_BatchPauseKeepsEachOnesOwnCheck()
        {
            RunSta(() =>
            {
                // The second one's 默认访问URL is off the account's domain.
                DBKey key = Seed(8003205);
                MyKeyWord tab = OpenKeywords(key, new MKeyWord { CpcId = 31, Cpc = "鲜花速递", Price = 1.5 }, new MKeyWord { CpcId = 32, Cpc = "蛋糕预订", Price = 1.5, VisitUrl = "http://other.example/green" });
                int[] uuids = BKeyWord.UuidIndexList.OrderBy(u => u).ToArray();
                tab.myDGV_keywords.SelectAll();
                Application.DoEvents();
                using (AnswerDialogs())
                {
                    ComboBox combo = Field<ComboBox>(tab, "comboBox_pause");
                    combo.SelectedIndex = 1;
                    Handler(tab, "comboBox_SelectionChangeCommitted", combo, EventArgs.Empty);
                }
                Assert.Equal(ErrorCode.Success, BKeyWord.GetKeywordByKeyworduuid(key, uuids[0]).LocalState);
                Assert.NotEqual(ErrorCode.Success, BKeyWord.GetKeywordByKeyworduuid(key, uuids[1]).LocalState);
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_PreSuffixInPlaceChangesTheSelectedNewOnes()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8003203);
                MyKeyWord tab = OpenKeywords(key, new MKeyWord { Cpc = "鲜花", Tag = OnlineType.Add }, new MKeyWord { Cpc = "蛋糕", Tag = OnlineType.Add });
                MyApplication.C_MainFormOwner = tab.FindForm();
                tab.myDGV_keywords.SelectAll();
                Application.DoEvents();
                using (AnswerDialogs())
                using (FillWhenOpen<MyPreSuffix>(dialog =>
                {
                    dialog.Controls.Find("radioPre", true).OfType<RadioButton>().First().Checked = true;
                    dialog.Controls.Find("cbIsCopy", true).OfType<CheckBox>().First().Checked = false;
                    Save(dialog, "button_Add", "tbAdd", "新");
                }))
                {
                    tab.SeniorEditorPreSuffix();
                }
                MyApplication.C_MainFormOwner = null;
                Assert.Equal(new[] { "新蛋糕", "新鲜花" }, BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }).Select(k => k.Cpc).OrderBy(c => c).ToArray());
                Assert.All(BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }), k => Assert.Equal(OnlineType.Add, k.Tag));
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_SearchTermReportOfAllKeywordsTakesTheDownloadedOnes()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8003204);
                MyKeyWord tab = OpenKeywords(key, new MKeyWord { CpcId = 31, Cpc = "鲜花速递" }, new MKeyWord { Cpc = "蛋糕预订", Tag = OnlineType.Add });
                // 搜索词报告 of the ribbon: the report of all keywords.
                var report = new Melrorix.Windows.MyControl.SearchTermsReport.GenerateSearchTermReport();
                report.Show();
                Application.DoEvents();
                Assert.Equal(new[] { 31L }, ((List<long>)report.GetType().GetField("keywordsIds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report)).ToArray());
                report.Close();
                tab.FindForm().Dispose();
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
                    new MKeyWord { KeyWorduuid = 2, CpcId = 32, Planuuid = "p1", Groupuuid = "g1", Cpc = "蛋糕预订", Pause = true }
                }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_keywords.RowCount == 2);

                // The header's filter button opens the name filter.
                FilterColumn<FilterNameTextPopupForm>(tab, tab.myDGV_keywords, "C_Cpc", p => p.tbText.Text = "鲜花");
                WaitFor(() => tab.myDGV_keywords.RowCount == 1);
                Assert.Equal(new[] { 1 }, BKeyWord.UuidIndexList.ToArray());
                BKeyWord.CurrentFilters.Clear();

                // 启用/暂停 offers the keyword's two pause texts (both empty, they were one key twice and it threw); 暂停 keeps the paused one.
                FilterColumn<Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm>(tab, tab.myDGV_keywords, "C_Pause", p => p.Controls.Find("rdbtSencond", true).OfType<RadioButton>().First().Checked = true);
                WaitFor(() => BKeyWord.UuidIndexList.SequenceEqual(new[] { 2 }) && tab.myDGV_keywords.RowCount == 1);
                BKeyWord.CurrentFilters.Clear();
                form.Dispose();
            });
        }

        [Fact]
        public void Keyword_QualityFilterUntickedAndCancelled_KeepsItsValues()
        {
            RunSta(() =>
            {
                MyKeyWord tab = OpenKeywords(Seed(8006302), new MKeyWord { Cpc = "鲜花" });
                BKeyWord.CurrentFilters["C_CpcQuality"] = new RENNOTIA.Bll.Filter.MutiSelectFilter("CpcQuality", SearchSign.Contain, new List<string> { "3", "5" }, EMAdvanceSearchType.Keyword) { FilterShowText = "包含 3 分,5 分" };

                // The 质量度 popup shows the active filter's ticks; unticking one and pressing 取消 leaves the filter as it was.
                var popup = FilterPopup<Melrorix.Windows.MyControl.Filter.FilterStarRatingPopupForm>(tab, tab.myDGV_keywords, "C_CpcQuality");
                popup.Controls.Find("cbStarScore3", true).OfType<CheckBox>().Single().Checked = false;
                popup.Controls.Find("btCancel", true).OfType<Button>().First().PerformClick();
                Assert.Equal(new[] { "3", "5" }, BKeyWord.CurrentFilters["C_CpcQuality"].ScValues);
                BKeyWord.CurrentFilters.Clear();
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_SortsByItsLengthBothWays()
        {
            RunSta(() =>
            {
                // 关键词长度 counts a Chinese character as 2: 4, 8 and 6.
                MyKeyWord tab = OpenKeywords(Seed(8006301), new MKeyWord { Cpc = "鲜花" }, new MKeyWord { Cpc = "鲜花速递" }, new MKeyWord { Cpc = "玫瑰花" });
                int[] uuids = BKeyWord.UuidIndexList.OrderBy(u => u).ToArray();
                var header = new DataGridViewCellMouseEventArgs(tab.myDGV_keywords.Columns["C_CpcLength"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                foreach (int[] order in new[] { new[] { 0, 2, 1 }, new[] { 1, 2, 0 } })
                {
                    Handler(tab, "myDGV_keywords_ColumnHeaderMouseClick", tab.myDGV_keywords, header);
                    WaitFor(() => BKeyWord.UuidIndexList.SequenceEqual(order.Select(i => uuids[i])) && tab.myDGV_keywords.RowCount == 3);
                }
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void Keyword_AdvancedFilterListsTextsAndNarrowsTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000028);
                BKeyWord.Insert(key, new List<MKeyWord>
                {
                    new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Status = (StatusAll)35, MatchType = MatchType.精确 },
                    new MKeyWord { KeyWorduuid = 2, CpcId = 32, Planuuid = "p1", Groupuuid = "g1", Cpc = "蛋糕预订", Status = (StatusAll)31, MatchType = MatchType.短语核心包含 }
                }, null);
                MyKeyWord tab = new MyKeyWord();
                MyApplication.C_KeyWord = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_keywords.RowCount == 2);

                // A condition row of 高级筛选 (its multi-select threw on the match types' two empty texts and listed KS_Normal, PC);
                // the checked text's stored code is what the keyword grid keeps.
                var item = new Melrorix.Windows.MyControl.Filter.FilterListBoxItem();
                item.InitByFieldDescription("关键词状态", EMAdvanceSearchType.Keyword);
                var filterForm = new Form();
                filterForm.Controls.Add(item);
                filterForm.Show();
                // Each list with the text checked and the keyword kept (0: the list is only looked at).
                foreach (var list in new[]
                {
                    Tuple.Create("关键词状态", new[] { "有效", "暂停", "余额不足", "审核中", "审核待修改", "审核失败", "待审核", "本地新增" }, "有效", 1),
                    Tuple.Create("关键词匹配方式", new[] { "精确匹配", "短语（核心包含）", "广泛匹配" }, "短语（核心包含）", 2),
                    Tuple.Create("推广组状态", new[] { "正常", "暂停", "挂起" }, "", 0),
                    Tuple.Create("创意偏好", new[] { "普通创意", "八准创意" }, "", 0)
                })
                {
                    Field<ComboBox>(item, "cbTypes").SelectedItem = list.Item1;
                    CheckBox[] boxes = Field<Panel>(item, "panel_ControlHold").Controls[0].Controls.Find("pnItems", true)[0].Controls.OfType<CheckBox>().ToArray();
                    Assert.Equal(list.Item2, boxes.Select(b => b.Text).ToArray());
                    if (list.Item4 > 0)
                    {
                        boxes.Single(b => b.Text == list.Item3).Checked = true;
                        var template = new RENNOTIA.Bll.Filter.FilterTemplate { Name = "临时模板" };
                        template.AddFilter(EMAdvanceSearchType.Keyword, item.GetFilter());
                        MyApplication.SetFilterTemplate(template);
                        tab.Loading();
                        WaitFor(() => BKeyWord.UuidIndexList.SequenceEqual(new[] { list.Item4 }) && tab.myDGV_keywords.RowCount == 1);
                    }
                }
                BAccount.FilterTemplate = null;
                filterForm.Dispose();
                form.Dispose();
            });
        }

        /// <summary>
        /// 高级筛选 opens on the temporary template when the account's template is no longer in the file (renamed or deleted).
        /// </summary>
        [Fact]
        public void FilterTemplateForm_OpensWhenTheAccountsTemplateIsGone()
        {
            RunSta(() =>
            {
                BAccount.FilterTemplate = new RENNOTIA.Bll.Filter.FilterTemplate { Name = "已删除的模板" };
                var form = new Melrorix.Windows.MyControl.Filter.FilterTemplateForm { FieldName = "Cpc", SearchType = EMAdvanceSearchType.Keyword };
                form.Show();
                Application.DoEvents();
                BAccount.FilterTemplate = null;
                Assert.Equal("临时模板", Field<ComboBox>(form, "cb_Template").Text);
                form.Dispose();
            });
        }

        [Fact]
        public void Plan_BudgetFilterNarrowsTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000028);
                BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p2", CpcPlanId = 12, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "夏季计划", Budget = 0,
                    Schedule = new List<MPlan.MSchedule> { new MPlan.MSchedule { WeekDay = 7, EndHour = 8 } }, Regions = new int[0], IsAccountRegions = 1, NegativeWords = new[] { "免费" }, ExactNegativeWords = new string[0] } });
                MyPlan tab = new MyPlan();
                MyApplication.C_Plan = tab;
                Form form = OpenTab(key, tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_plans.RowCount == 2);

                // The 投放时段, 投放地区 and 否定关键词 cells of each downloaded plan read what the edit panel's buttons read for it.
                string[] buttons = { "button_schedule", "button_regions", "button_negativeWords" };
                foreach (int row in new[] { "p1", "p2" }.Select(uuid => BPlan.planIndexList.IndexOf(uuid)))
                {
                    Select(tab.myDGV_plans, row);
                    Assert.Equal(buttons.Select(b => Field<Button>(tab, b).Text),
                        new[] { "C_ScheduleStates", "C_RegionsStates", "C_NegativeWordsStates" }.Select(c => (string)tab.myDGV_plans[c, row].FormattedValue));
                }
                // p2's, selected last.
                Assert.Equal(new[] { "已设置", "使用账户投放地区", "已设置" }, buttons.Select(b => Field<Button>(tab, b).Text));

                // The 每日预算 header's filter button offers 不限定额度 (budget 0) or 限定额度; the choice goes back through SetFilter.
                foreach (var choice in new[] { Tuple.Create("rdbtFirst", "p2"), Tuple.Create("rdbtSencond", "p1") })
                {
                    FilterColumn<Melrorix.Windows.MyControl.Filter.FilterSingleSelectPopupForm>(tab, tab.myDGV_plans, "C_Budget", p => p.Controls.Find(choice.Item1, true).OfType<RadioButton>().Single().Checked = true);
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

                    // 添加 into the current group, through the add dialog, with 八准创意 ticked.
                    using (FillWhenOpen<MyIdeaAdd>(add =>
                    {
                        add.Controls.Find("cbPreference", true).OfType<CheckBox>().Single().Checked = true;
                        Save(add, "btn_Save", "textBox_IdeaName", "同城鲜花预订当日送达", "textBox_DescOne", "同城鲜花当日送达多种花束可选", "textBox_DescTwo", "网上订花送花上门全城配送",
                            "textBox_VisitUrl", "http://www.example.com/a", "textBox_ShowUrl", "www.example.com");
                    }))
                    {
                        tab.button_add_Click(tab, EventArgs.Empty);
                    }
                    WaitFor(() => grid.RowCount == 2);
                    // The tab reloads after the dialog closes (on its timer); let it finish.
                    for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(20); }
                    MIdea added = BIdea.GetIdeaByGroupuuid(key, "g1").Single(i => i.Title == "同城鲜花预订当日送达");
                    Assert.Equal(0, added.IdeaID);
                    Assert.Equal(OnlineType.Add, added.Tag);
                    Assert.Equal("八准创意", grid.Rows[BIdea.ideaIndexList.IndexOf(added.Ideauuid)].Cells["C_Preference"].FormattedValue);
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

        /// <summary>
        /// 批量添加/更新 on a small account, whose rows' 创意偏好 must read 八准创意 or 普通创意: a 八准创意 row and a 普通创意 row
        /// pasted for the current group are both taken, and stored as 八准创意 (1) and 普通创意 (0).
        /// </summary>
        [Fact]
        public void Idea_BatchAddOnASmallAccountStoresEachRowsPreference()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8008201);
                BAccount.AddSmallAccount("8008201", new Dictionary<string, bool>());
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                // 批量添加/更新 takes its owner for the main window: the tab in a main window built as a bare Form.
                MyMainForm main = ShowInBareMainWindow(tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                List<MyIdeaModel> refused = null;
                using (AnswerDialogs())
                using (FillWhenOpen<MyIdeaAdds>(adds =>
                {
                    adds.Controls.Find("textBox_content", true)[0].Text = "同城鲜花预订当日送达,同城鲜花当日送达多种花束可选,网上订花送花上门全城配送,http://www.example.com/a,www.example.com,,,,八准创意"
                        + Environment.NewLine + "蛋糕预订当日送达,生日蛋糕当日送达多种口味可选,网上订蛋糕送货上门全城配送,http://www.example.com/b,www.example.com,,,,普通创意";
                    adds.Controls.Find("button_next", true).OfType<Button>().First().PerformClick();
                    refused = Field<MyIdeaAdds2>(adds, "myIdeaAddsNew2").Error_List;
                    adds.Controls.Find("button_sueecccd", true).OfType<Button>().First().PerformClick();
                }))
                {
                    tab.button_adds_Click(tab, EventArgs.Empty);
                }
                Assert.Equal(new string[0], refused.Select(r => r.Reason));
                List<MIdea> ideas = BIdea.GetIdeaByGroupuuid(key, "g1");
                Assert.Equal(IdeaPreferenceType.八准创意, ideas.Single(i => i.Title == "同城鲜花预订当日送达").Preference);
                Assert.Equal(IdeaPreferenceType.普通创意, ideas.Single(i => i.Title == "蛋糕预订当日送达").Preference);
                main.Dispose();
                form.Dispose();
            });
        }

        /// <summary>
        /// 批量添加/更新 with plan and group on each line: a line that names only a plan is refused, and the line after it
        /// is still checked and taken.
        /// </summary>
        [Fact]
        public void Idea_BatchAddLineWithOnlyAPlanLeavesTheNextLineChecked()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8008202);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                MyMainForm main = ShowInBareMainWindow(tab);
                int added = -1;
                using (AnswerDialogs())
                using (FillWhenOpen<MyIdeaAdds>(adds =>
                {
                    ((RadioButton)adds.Controls.Find("Rb_Contain_Plan_Group", true)[0]).Checked = true;
                    adds.Controls.Find("textBox_content", true)[0].Text = "春季计划" + Environment.NewLine
                        + "春季计划,品牌词,蛋糕预订当日送达,生日蛋糕当日送达多种口味可选,网上订蛋糕送货上门全城配送,http://www.example.com/b,www.example.com";
                    adds.Controls.Find("button_next", true).OfType<Button>().First().PerformClick();
                    added = Field<MyIdeaAdds2>(adds, "myIdeaAddsNew2").Ideas_Add_List.Count;
                    adds.Controls.Find("button_cancel", true).OfType<Button>().First().PerformClick();
                }))
                {
                    tab.button_adds_Click(tab, EventArgs.Empty);
                }
                Assert.Equal(1, added);
                main.Dispose();
                form.Dispose();
            });
        }

        /// <summary>
        /// 添加 of an idea the group already holds (downloaded): the dialog warns and stays open, no idea is added and the
        /// downloaded one stays as it was.
        /// </summary>
        [Fact]
        public void Idea_AddOfADownloadedIdeaWarnsAndWritesNothing()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000096);
                string[] v = { "同城鲜花预订当日送达", "同城鲜花当日送达多种花束可选", "网上订花送花上门全城配送", "http://www.example.com", "http://www.example.com/a" };
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = v[0], Description1 = v[1], Description2 = v[2], ShowUrl = v[3], VisitUrl = v[4],
                    RepeatTag = RENNOTIA.Bll.ModelService.IdeaValue.GetIdeaRepeatTag("g1", v[0], v[1], v[2], v[3], v[4]) }, null);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                string warning = null;
                using (AnswerDialogs())
                using (FillWhenOpen<MyIdeaAdd>(add =>
                {
                    Save(add, "btn_Save", "textBox_IdeaName", v[0], "textBox_DescOne", v[1], "textBox_DescTwo", v[2], "textBox_ShowUrl", v[3], "textBox_VisitUrl", v[4]);
                    warning = add.Visible ? add.Controls.Find("label_Warning", true)[0].Text : null;
                }))
                {
                    tab.button_add_Click(tab, EventArgs.Empty);
                }
                Assert.Equal(Melrorix.Language.AppErrors.MyIdeaAdd_PleUpdateSave_Ver, warning);
                MIdea idea = BIdea.GetIdeaByGroupuuid(key, "g1").Single();
                Assert.Equal(new object[] { "i1", 41L, v[1], v[4], OnlineType.None, ErrorCode.Normal }, new object[] { idea.Ideauuid, idea.IdeaID, idea.Description1, idea.VisitUrl, idea.Tag, idea.LocalState });
                form.Dispose();
            });
        }

        /// <summary>
        /// 添加 with the title left empty: the dialog shows the title check's text and no idea is added.
        /// </summary>
        [Fact]
        public void Idea_AddWithAnEmptyTitleShowsItsText()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8007811);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                BGroup.CurrentGroup = BGroup.GetGroupByID(key, "g1");
                string warning = null;
                using (AnswerDialogs())
                using (FillWhenOpen<MyIdeaAdd>(add =>
                {
                    Save(add, "btn_Save", "textBox_DescOne", "同城鲜花当日送达多种花束可选", "textBox_VisitUrl", "http://www.example.com/a", "textBox_ShowUrl", "www.example.com");
                    warning = add.Controls.Find("label_Warning", true)[0].Text;
                }))
                {
                    tab.button_add_Click(tab, EventArgs.Empty);
                }
                Assert.Equal("推广创意标题不能为空", warning);
                Assert.Empty(BIdea.GetIdeaByGroupuuid(key, "g1"));
                form.Dispose();
            });
        }

        [Fact]
        public void GroupAndIdea_EditUndone_LeaveNothingToUpload()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000098);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", TitleBackup = "同城鲜花" }, null);
                MyGroup groups = new MyGroup();
                MyApplication.C_Group = groups;
                Form form = OpenTab(key, groups);
                groups.Loading();
                Select(groups.myDGV_group, BGroup.groupIndexList.IndexOf("g1"));
                // 暂停 of the group tab's edit panel clicked, then clicked again.
                CheckBox pause = groups.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<CheckBox>().Single();
                for (int i = 0; i < 2; i++)
                {
                    typeof(CheckBox).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(pause, new object[] { EventArgs.Empty });
                }
                Assert.False(BGroup.GetGroupByID(key, "g1").Pause);
                form.Dispose();
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                form = OpenTab(key, tab);
                DataGridView grid = Field<DataGridView>(tab, "myDGV_idea");
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => grid.RowCount == 1);
                    Select(grid, 0);
                    Edit(tab, "tbTitle", "TextBox_Leave", "同城鲜花速递");
                    Edit(tab, "tbTitle", "TextBox_Leave", "同城鲜花");
                }
                // The upload's check step lists neither.
                Assert.Empty(BGroup.GetUploadGroupsCount(key, new List<string> { "p1" }));
                Assert.Empty(BIdea.GetUploadIdeasCount(key, new List<string> { "p1" }, new List<string>()));
                form.Dispose();
            });
        }

        [Fact]
        public void Idea_DeleteShadowMarksTheShadowOfTheSelectedIdea()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000034);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" }, null);
                // The edit of idea 41 that the platform holds under review, as the upload stores it.
                BShadowIdea.InsertShadows(key, new List<MShadowIdea> { new MShadowIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花速递", Status = (StatusAll)37 } });
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                DataGridView grid = Field<DataGridView>(tab, "myDGV_idea");
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => grid.RowCount == 1);
                    // 删除影子创意 is offered for the idea (its query ended in a bare "And") and marks the shadow for the upload's delete.
                    Select(grid, 0);
                    WaitFor(() => Field<Control>(tab, "btDeleteShadow").Enabled);
                    Handler(tab, "btDeleteShadow_Click", tab, EventArgs.Empty);
                    Assert.Equal(OnlineType.Delete, BShadowIdea.GetShadowIdeasByUuids(key, new[] { "i1" }, null).Single().Tag);
                }
                form.Dispose();
            });
        }

        [Fact]
        public void Idea_StatusAndPreferenceColumnFiltersNarrowTheGrid()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000029);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", Status = (StatusAll)35, Preference = IdeaPreferenceType.Idea_Superiority }, null);
                BIdea.Insert(key, new MIdea { Ideauuid = "i2", IdeaID = 42, Planuuid = "p1", Groupuuid = "g1", Title = "蛋糕预订", Status = (StatusAll)32 }, null);
                MyIdea tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = OpenTab(key, tab);
                DataGridView grid = Field<DataGridView>(tab, "myDGV_idea");
                tab.Loading();
                WaitFor(() => grid.RowCount == 2);

                // The header's filter lists the stored codes under their texts (they were Idea_Normal, Idea_Superiority), and the
                // popup's filter (it made none for the idea tab) keeps the idea of the checked text.
                var displayMaps = Field<Dictionary<string, Dictionary<string, string>>>(tab, "filterDisplayValueMaps");
                foreach (var column in new[]
                {
                    Tuple.Create("C_Status", new[] { "有效", "待审核", "审核待修改", "审核中", "审核失败", "本地新增" }, "审核失败", "i2"),
                    Tuple.Create("C_Preference", new[] { "普通创意", "八准创意" }, "八准创意", "i1")
                })
                {
                    FilterColumn<FilterMultiSelectPopupForm>(tab, grid, column.Item1, p => p.Controls.Find("pnItems", true)[0].Controls.OfType<CheckBox>().Single(b => (string)b.Tag == column.Item3).Checked = true);
                    Assert.Equal(column.Item2, displayMaps[column.Item1].Values.ToArray());
                    WaitFor(() => BIdea.ideaIndexList.SequenceEqual(new[] { column.Item4 }) && grid.RowCount == 1);
                    BIdea.CurrentFilters.Clear();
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
                // The import file: its column titles, then plan, group, five sub-links (name, URL), picture, picture URL, 启用/暂停,
                // device; the 通用词 row's sub-links are outside the account's domain, the last row's first name is 18 bytes (6-16 allowed).
                string file = Path.Combine(Path.GetTempPath(), "extraidea_" + Guid.NewGuid().ToString("N") + ".csv");
                string header = "推广计划,推广组," + string.Join(",", Enumerable.Range(1, 5).Select(r => "子链" + r + "名称,子链" + r + "访问URL")) + ",图片,图片访问URL,启用/暂停,投放设备";
                Func<string, string, string> line = (group, site) => "春季计划," + group + "," + string.Join(",", Enumerable.Range(1, 5).Select(r => "子链" + r + ",http://" + site + "/" + r)) + ",,,启用,计算机";
                File.WriteAllLines(file, new[] { header, line("品牌词", "example.com"), line("通用词", "www.other.com"), line("通用词", "example.com").Replace("子链1,", "香水百合花束,") }, System.Text.Encoding.GetEncoding("GB2312"));
                List<MyExtraideaModel> refused = null, newGroups = null;
                MyExtraidea tab = new MyExtraidea();
                MyApplication.C_Extraidea = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 0);

                    // 添加: the file dialog is answered in its own file name box; the second page is saved.
                    using (AnswerFileDialog(file))
                    using (FillWhenOpen<MyExtraideaAdds2>(adds =>
                    {
                        refused = Field<List<MyExtraideaModel>>(adds, "_error_List");
                        newGroups = Field<List<MyExtraideaModel>>(adds, "_newGroup_List");
                        adds.Controls.Find("button_complete", true).OfType<Button>().First().PerformClick();
                    }))
                    {
                        Handler(tab, "button_add_Click", tab, EventArgs.Empty);
                    }
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 1);
                    // The title line is no row (it was refused with 缺少投放设备 and offered as a new plan and group); the refused
                    // row carries the text of its check (it had none).
                    Assert.Empty(newGroups);
                    Assert.Equal(new[] { "子链访问url的主域名与推广主域名不一致", "单个子链名称长度需要在6-16字节之间" }, refused.Select(r => r.Reason));
                    MExtraidea added = BExtraidea.GetExtraideaByGroupuuids(key, new[] { "g1" }).Single();
                    Assert.Equal(OnlineType.Add, added.Tag);
                    Assert.Equal("子链1", added.SubchainList.Single(s => s.Rank == 1).Name);
                }
                form.Dispose();
            });
        }

        /// <summary>
        /// While the open- or save-file dialog (Mono's form of it) is open, types the path into its file name box and presses
        /// its open (save) button; a press while the tab's loading window still shows is not taken, so it is pressed again.
        /// </summary>
        internal static System.Windows.Forms.Timer AnswerFileDialog(string path)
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

        /// <summary>
        /// A reload asked for while one runs (after 添加, the tree's selection of the group and the add itself both reload
        /// the tab) opens its wait window once the first one's has closed, on the plan, keyword, idea and extra idea tabs:
        /// opened inside it, under Mono the first 加载创意/加载关键词 window now and then stayed open for good.
        /// </summary>
        [Fact]
        public void ReloadWhileOneRuns_WaitsForTheFirstWaitWindow()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000031);
                BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" } }, null);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" }, null);
                BExtraidea.Insert(key, new MExtraidea { Extraideauuid = "e1", ExtraideaId = 51, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, SubchainList = new List<MExtraideaSubchain>(), PicList = new List<MExtraideaPic>() });
                var plan = MyApplication.C_Plan = new MyPlan();
                var keyword = MyApplication.C_KeyWord = new MyKeyWord();
                var idea = MyApplication.C_Idea = new MyIdea();
                var extraidea = MyApplication.C_Extraidea = new MyExtraidea();
                var tabs = new List<Tuple<Control, DataGridView, Action>>
                {
                    Tuple.Create<Control, DataGridView, Action>(plan, Field<DataGridView>(plan, "myDGV_plans"), plan.Loading),
                    Tuple.Create<Control, DataGridView, Action>(keyword, keyword.myDGV_keywords, keyword.Loading),
                    Tuple.Create<Control, DataGridView, Action>(idea, idea.myDGV_idea, idea.Loading),
                    Tuple.Create<Control, DataGridView, Action>(extraidea, extraidea.myDGV_extraIdea, extraidea.Loading)
                };
                foreach (var tab in tabs)
                {
                    Form form = OpenTab(key, tab.Item1);
                    // Each load fills the grid's one row; the wait windows open at that moment are counted.
                    int loads = 0, open = 0;
                    tab.Item2.RowsAdded += (s, e) =>
                    {
                        loads++;
                        open = Math.Max(open, Application.OpenForms.OfType<ShowStateProgress>().Count(f => f.Visible));
                    };
                    // The second is asked for once the first one's timer has fired, while the window is busy (as while
                    // 添加's dialog closes), so that both wait to open their wait windows.
                    tab.Item3();
                    Thread.Sleep(300);
                    tab.Item3();
                    WaitFor(() => loads >= 2 && !Application.OpenForms.OfType<ShowStateProgress>().Any(f => f.Visible));
                    Assert.Equal(1, open);
                    form.Hide();
                }
            });
        }

        /// <summary>
        /// The mobile crown common key and mobile super crown idea tabs reload with their wait window on the grid's thread, as
        /// the other tabs: made on the reload timer's pool thread, it kept the add wizard, which asks for the reload, from closing.
        /// </summary>
        [Fact]
        public void MobileCrownTabs_ReloadWithTheWaitWindowOnTheGridsThread()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000038);
                BMobileCrownCommonKey.Insert(key, new MCrownCommonKey { Extraideauuid = "c1", Planuuid = "p1", Groupuuid = "g1", DeviceType = (int)DeviceType.Mobile,
                    SubchainList = new List<MCrownCommonKeySubchain>(), PicList = new List<MCrownCommonKeyPic>() });
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = "s1", Planuuid = "p1", Groupuuid = "g1",
                    DeviceType = (int)DeviceType.Mobile, SubchainList = new List<MSuperCrownideaSubchain>(), PicList = new List<MSuperCrownideaPic>() } });
                var commonKey = MyApplication.C_MobileCrownCommonKey = new MyMobileCrownCommonKeyword();
                var superCrown = MyApplication.C_MobileSuperCrownidea = new MyMobileSuperCrownidea();
                foreach (var tab in new List<Tuple<Control, Action>> { Tuple.Create<Control, Action>(commonKey, commonKey.Loading), Tuple.Create<Control, Action>(superCrown, superCrown.Loading) })
                {
                    Form form = OpenTab(key, tab.Item1);
                    // The load counts the row (1/1) while its wait window is open.
                    bool loaded = false, elsewhere = false;
                    Field<Label>(tab.Item1, "lbCount").TextChanged += (s, e) =>
                    {
                        loaded = true;
                        elsewhere |= Application.OpenForms.OfType<ShowValueProgress>().Any(f => f.InvokeRequired);
                    };
                    tab.Item2();
                    WaitFor(() => loaded && !Application.OpenForms.OfType<ShowValueProgress>().Any());
                    Assert.False(elsewhere);
                    form.Hide();
                }
            });
        }

        /// <summary>
        /// The picture column of a downloaded extra idea formats its stored file name as the picture (none, its file not here),
        /// as when the grid is scrolled sideways to it.
        /// </summary>
        [Fact]
        public void Extraidea_PictureColumnFormatsAsAPicture()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000035);
                Form form;
                MyExtraidea tab = OpenExtraidea(key, new List<MExtraideaSubchain> { new MExtraideaSubchain { Extraideauuid = "e1", Rank = 1, Name = "玫瑰礼盒", Url = "http://www.example.com/box" } },
                    new MExtraideaPic { Extraideauuid = "e1", Pic = "rose.jpg" }, out form);
                Assert.Null(tab.myDGV_extraIdea["C_Pic", 0].FormattedValue);
                form.Dispose();
            });
        }

        /// <summary>
        /// A picture chosen in the edit panel (重新添加) is copied into the account's picture folder and stored by its file name,
        /// which the grid's picture column and the upload look up there; the copy is the extra idea's own (its uuid before the
        /// chosen file's name, as the add wizard names it).
        /// </summary>
        [Fact]
        public void Extraidea_ChosenPictureIsStoredInTheAccountFolder()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000036);
                string file = Path.Combine(Path.GetTempPath(), "rose_" + Guid.NewGuid().ToString("N") + ".jpg");
                File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8 });
                Form form;
                MyExtraidea tab = OpenExtraidea(key, new List<MExtraideaSubchain>(), new MExtraideaPic { Extraideauuid = "e1" }, out form);
                Select(tab.myDGV_extraIdea, 0);
                using (AnswerFileDialog(file))
                {
                    Handler(tab, "button_UpdatePic_Click", tab, EventArgs.Empty);
                }
                Assert.True(File.Exists(BAccount.GetLocalPath(BExtraidea.GetExtraideaByID(key, "e1").PicList[0].Pic)));
                Assert.Equal("e1_" + Path.GetFileName(file), BExtraidea.GetExtraideaByID(key, "e1").PicList[0].Pic);
                form.Dispose();
            });
        }

        /// <summary>The extra idea tab showing the one extra idea "e1" of group g1, stored with these sub-links and picture.</summary>
        private static MyExtraidea OpenExtraidea(DBKey key, List<MExtraideaSubchain> subchains, MExtraideaPic pic, out Form form)
        {
            BExtraidea.Insert(key, new MExtraidea { Extraideauuid = "e1", ExtraideaId = 51, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1,
                SubchainList = subchains, PicList = new List<MExtraideaPic> { pic } });
            MyExtraidea tab = new MyExtraidea();
            MyApplication.C_Extraidea = tab;
            form = OpenTab(key, tab);
            tab.Loading();
            WaitFor(() => tab.myDGV_extraIdea.RowCount == 1);
            return tab;
        }

        /// <summary>
        /// Of two PC extra ideas of one group, both marked as more than one per group (48), the downloaded one is deleted (tagged
        /// for the upload's delete): the new one loses its mark.
        /// </summary>
        [Fact]
        public void Extraidea_DeleteOfOneOfTwoInAGroupClearsTheOthersMark()
        {
            RunSta(() =>
            {
                DBKey key = Seed(8000037);
                foreach (string uuid in new[] { "e1", "e2" })
                {
                    BExtraidea.Insert(key, new MExtraidea { Extraideauuid = uuid, ExtraideaId = uuid == "e1" ? 51 : 0, Planuuid = "p1", Groupuuid = "g1", DeviceType = (int)DeviceType.PC,
                        Tag = uuid == "e1" ? OnlineType.None : OnlineType.Add, LocalState = ErrorCode.AuditFailedAddFailed, SubchainList = new List<MExtraideaSubchain>(), PicList = new List<MExtraideaPic>() });
                }
                MyExtraidea tab = new MyExtraidea();
                MyApplication.C_Extraidea = tab;
                Form form = OpenTab(key, tab);
                using (AnswerDialogs())
                {
                    tab.Loading();
                    WaitFor(() => tab.myDGV_extraIdea.RowCount == 2);
                    Select(tab.myDGV_extraIdea, BExtraidea.extraIdeaIndexList.IndexOf("e1"));
                    Handler(tab, "button_delete_Click", tab, EventArgs.Empty);
                }
                Assert.Equal(OnlineType.Delete, BExtraidea.GetExtraideaByID(key, "e1").Tag);
                Assert.Equal(ErrorCode.OK, BExtraidea.GetExtraideaByID(key, "e2").LocalState);
                form.Dispose();
            });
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
