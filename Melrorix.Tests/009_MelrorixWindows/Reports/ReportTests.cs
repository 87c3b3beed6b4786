using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.SearchTermsReport;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using ReadCSV = Melrorix.Windows.ReadCSV;

namespace Melrorix.Tests.Windows.Reports
{
    /// <summary>
    /// The report download's local half as ReportBack runs it: the service's GZip file is unpacked, read into
    /// report_day rows and saved in a real account database in a temp folder.
    /// </summary>
    [Collection("AccountDatabase")]
    public class ReportTests
    {
        private const string Csv = "日期,推广计划ID,推广计划名称,展现量,点击量,消费,点击率\r\n" +
                                   "2024-03-01,11,春季计划,200,8,12.5,4%\r\n" +
                                   "2024-03-02,12,\"夏季,计划\",100,0,0,0%\r\n";

        private readonly string dir;

        public ReportTests()
        {
            dir = Path.Combine(Path.GetTempPath(), "report009_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        private string WriteGZip(string name)
        {
            string file = Path.Combine(dir, name + ".gz");
            using (var gzip = new GZipStream(File.Create(file), CompressionMode.Compress))
            {
                byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(Csv);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return file;
        }

        [Fact]
        public void PlanReport_UnpackedReadAndSaved()
        {
            long accountId = 9000000 + new Random().Next(100000);
            string gz = WriteGZip("r1");
            string csv = string.Empty;
            Assert.True(MyZipCode.UnMakeGZipFile(gz, Path.Combine(dir, "r1"), "r1", ref csv, true));
            Assert.False(File.Exists(gz));

            List<MReportDay> rows = new ReadCSV(accountId, "user01").GetReportPlanDay(csv);
            Assert.Equal(2, rows.Count);
            Assert.Equal(new[] { 11L, 12L }, rows.Select(r => r.PlanID));
            Assert.Equal("夏季,计划", rows[1].PlanName);
            Assert.Equal(new DateTime(2024, 3, 1), rows[0].RDateTime);
            Assert.Equal(8, rows[0].RClick);
            Assert.Equal(12.5, rows[0].RCost);
            Assert.Equal(4000000, rows[0].RCtr);
            Assert.All(rows, r => Assert.Equal((long)ReportType.Plan, r.RType));
            Assert.All(rows, r => Assert.Equal(accountId, r.AccountID));
            Assert.NotEqual(rows[0].ReportDayuuid, rows[1].ReportDayuuid);

            var key = new DBKey { Type = DBType.Account, Key = accountId.ToString() };
            Assert.True(BReportDay.InsertBoolean(key, rows));
            var plans = new List<SqlWhere> { new SqlWhere { ColumnName = EReportDay.RType.ToString(), Search = SearchSign.Equal, Value = (int)ReportType.Plan } };
            Assert.Equal(new[] { "春季计划", "夏季,计划" }, BReportDay.GetSearchReport(key, plans, null).OrderBy(r => r.PlanID).Select(r => r.PlanName));
        }

        /// <summary>
        /// A day's plan, group, keyword and idea report rows of TabAccount's plan 11 / group 21 / keyword 31 / idea 41, read
        /// by each type's ReadCSV method and saved with the device as ReportBack's SaveReportDay does; the day before the
        /// range too. The plan also holds a group, a keyword and an idea not uploaded yet (ID 0), named 新….
        /// </summary>
        private DBKey SeedReport(long accountId)
        {
            DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(accountId);
            BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" },
                new MKeyWord { KeyWorduuid = 2, Planuuid = "p1", Groupuuid = "g1", Cpc = "新词", Tag = OnlineType.New } }, null);
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g2", CpcPlanId = 11, Planuuid = "p1", GroupName = "新组", Tag = OnlineType.New } }, null);
            BIdea.Insert(key, new List<MIdea> { new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" },
                new MIdea { Ideauuid = "i2", Planuuid = "p1", Groupuuid = "g1", Title = "新创意", Tag = OnlineType.New } }, null);
            var reader = new ReadCSV(accountId, "user01");
            var reads = new Dictionary<string, Func<string, List<MReportDay>>> { { "11,0,0,0", reader.GetReportPlanDay }, { "11,21,0,0", reader.GetReportGroupDay },
                { "11,21,31,0", reader.GetReportKeywordDay }, { "11,21,0,41", reader.GetReportIdeaDay } };
            foreach (var read in reads)
            {
                string file = Path.Combine(dir, read.Value.Method.Name + ".csv");
                File.WriteAllText(file, "日期,推广计划ID,推广组ID,关键词ID,创意ID,展现量,点击量,消费,点击率,平均点击价格\r\n" +
                    DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd") + "," + read.Key + ",1000,100,100,10%,1\r\n" +
                    DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "," + read.Key + ",300,6,9,2%,1.5\r\n", Encoding.GetEncoding("GB2312"));
                List<MReportDay> rows = read.Value(file);
                rows.ForEach(r => r.RDevice = ReportDevice.All);
                Assert.True(BReportDay.InsertBoolean(key, rows));
            }
            return key;
        }

        [Fact]
        public void Statistics_SumTheRangeIntoPlanGroupKeywordAndIdea()
        {
            DBKey key = SeedReport(9100000 + new Random().Next(100000));
            DateTimePair yesterday = ReportDateRange.Yesterday;
            BReportDay.UpdateReportDay(key, yesterday.BeginDate, yesterday.EndDate, ReportDevice.All);

            MPlan plan = BPlan.GetPlanByIDs(key, new List<string> { "11" }).Single();
            Assert.Equal(new double[] { 300, 6, 9 }, new double[] { plan.RImpression, plan.RClick, plan.RCost });
            Assert.Equal(6, BGroup.GetGroupByPlanuuid(key, "p1").Single(g => g.GroupID == 21).RClick);
            Assert.Equal(6, BKeyWord.GetKeywordsByPlan(key, plan).Single(k => k.CpcId == 31).RClick);
            Assert.Equal(6, BIdea.GetIdeaByPlanuuid(key, "p1").Single(i => i.IdeaID == 41).RClick);
        }

        /// <summary>
        /// 导出报告 of yesterday as ReportBack.WriteReport writes it: 分天 a row per report row of the day; 汇总 a row per
        /// plan, group, keyword and idea, where only the keyword row names the keyword and no row a material not
        /// uploaded, and with the materials' properties every row a well-formed CSV line as long as the header, the rate
        /// ending in %.
        /// </summary>
        [Fact]
        public void Export_DailyAndSummaryFilesHoldTheDayWellFormed()
        {
            DBKey key = SeedReport(9200000 + new Random().Next(100000));
            DateTimePair yesterday = ReportDateRange.Yesterday;
            var planIds = new List<string> { "11" };
            Func<Action<StreamWriter>, List<string[]>> write = run =>
            {
                string file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".csv");
                using (var writer = new StreamWriter(file, false, Encoding.UTF8))
                {
                    run(writer);
                }
                return File.ReadAllLines(file).Skip(1).Select(l => new RENNOTIA.Bll.ReadCSV().GetReadLine(l)).ToList();
            };

            List<string[]> daily = write(w => BReportDay.WriteTypeDay(key, yesterday.BeginDate, yesterday.EndDate, ReportDevice.All, planIds, w, EnumWriteType.Csv));
            Assert.Equal(5, daily.Count);
            Assert.All(daily.Skip(1), r => Assert.Equal(new[] { DateTime.Today.AddDays(-1).ToString("yyyy/MM/dd"), "user01" }, r.Take(2)));
            Assert.All(daily.Skip(1), r => Assert.Equal("6.00", r[14]));

            List<string[]> summary = write(w => BReportDay.WriteTypeSumarize(key, "user01", yesterday.BeginDate, yesterday.EndDate, ReportDevice.All, planIds, w, EnumWriteType.Csv));
            Assert.Equal(new[] { string.Empty, string.Empty, string.Empty, "鲜花速递" }, summary.Skip(1).Select(r => r[3]).OrderBy(n => n));

            List<string[]> all = write(w => BReportDay.WriteTypeSumarizeAll(key, "user01", yesterday.BeginDate, yesterday.EndDate, ReportDevice.All, planIds, w, EnumWriteType.Csv));
            Assert.Equal(5, all.Count);
            Assert.All(all.Skip(1), r => Assert.Equal(all[0].Length, r.Length));
            Assert.All(all.Skip(1), r => Assert.Equal("2.00%", r[all[0].Length - 2]));
            Assert.Single(all, r => r[10] == "鲜花速递");
            Assert.DoesNotContain(summary.Concat(all).SelectMany(r => r), field => field.StartsWith("新"));
        }

        /// <summary>
        /// 导出报告's download window adds its download threads' messages to its list on its own thread. The threads
        /// started in its Load, where under Mono the window did not count as made yet (InvokeRequired false), so that a
        /// message then added its row from the download thread; the window's Load is slow here, as a busy one is.
        /// </summary>
        [Fact]
        public void ExportReport_MessagesAreListedOnTheWindowsThread()
        {
            Melrorix.Tests.Windows.Tabs.TabAccount.Seed(9400000 + new Random().Next(100000));
            DateTimePair yesterday = ReportDateRange.Yesterday;
            using (var report = new ReportBack(BUser.LoginUserDicsGet(BUser.CurrentUser), ReportBack.Operate.ADay, yesterday.BeginDate, yesterday.EndDate, ReportDevice.All, new List<string> { "p1" }, null, null))
            {
                var rows = new List<int>();
                ((DataGridView)report.Controls.Find("dgv_message", true).Single()).RowsAdded += (s, e) => { lock (rows) rows.Add(System.Threading.Thread.CurrentThread.ManagedThreadId); };
                report.Load += (s, e) => System.Threading.Thread.Sleep(500);
                // The local server has no reports: the downloads fail, and the save dialog that then opens is cancelled.
                var cancel = new Timer { Interval = 50 };
                cancel.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Assembly == typeof(Form).Assembly).ToList()
                    .ForEach(f => f.DialogResult = DialogResult.Cancel);
                cancel.Start();
                report.ShowDialog();
                cancel.Stop();
                Assert.NotEmpty(rows);
                Assert.All(rows, t => Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, t));
            }
        }

        /// <summary>
        /// 统计报告's choice of range as the main window reads it: each item of the time list gives the range of its text.
        /// </summary>
        [Fact]
        public void ReportSelect_EachTimeItemGivesItsRange()
        {
            var ranges = new List<ReportRange>();
            foreach (string text in new[] { "昨日", "最近7天", "上周", "本月", "上月", "自定义" })
            {
                using (var select = new MyReportSelect())
                {
                    select.Show();
                    var time = (ComboBox)select.Controls.Find("cbTime", true).Single();
                    time.SelectedItem = time.Items.Cast<MyItem>().Single(i => i.Text == text);
                    select.Controls.Find("btn_Ok", true).OfType<Button>().Single().PerformClick();
                    ranges.Add(select.ReportRange);
                }
            }
            Assert.Equal(new List<ReportRange> { ReportRange.Yesterday, ReportRange.RecentSevenDays, ReportRange.LastWeek, ReportRange.ThisMonth, ReportRange.LastMonth, ReportRange.Custom }, ranges);
        }

        /// <summary>
        /// 统计报告's 自定义 range with the end then picked before the start: the end comes back to the start after the
        /// message, so the range that OK stores never runs backwards.
        /// </summary>
        [Fact]
        public void ReportSelect_EndPickedBeforeTheStartComesBackToIt()
        {
            using (var select = new MyReportSelect())
            {
                select.Show();
                var time = (ComboBox)select.Controls.Find("cbTime", true).Single();
                time.SelectedItem = time.Items.Cast<MyItem>().Single(i => i.Text == "自定义");
                var close = new Timer { Interval = 50 };
                close.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Assembly == typeof(Form).Assembly).ToList()
                    .ForEach(f => f.DialogResult = DialogResult.OK);
                close.Start();
                ((DateTimePicker)select.Controls.Find("dateTimePicker1", true).Single()).Value = DateTime.Today.AddDays(-5);
                ((DateTimePicker)select.Controls.Find("dateTimePicker2", true).Single()).Value = DateTime.Today.AddDays(-8);
                close.Stop();
                select.Controls.Find("btn_Ok", true).OfType<Button>().Single().PerformClick();
                Assert.True(select.CustomerRange.BeginDate <= select.CustomerRange.EndDate);
            }
        }

        /// <summary>
        /// 搜索词报告 → 添加为关键词 with each item of its match type list, saved into group 品牌词 as the user does: the
        /// keyword gets the keyword page's match type of the same text.
        /// </summary>
        [Fact]
        public void SearchTerm_AddedAsKeywordWithTheKeywordPagesMatchType()
        {
            DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(9300000 + new Random().Next(100000));
            MyApplication.C_KeyWord = new MyKeyWord();
            Form main = Melrorix.Tests.Windows.Tabs.TabAccount.Show(MyApplication.C_KeyWord);
            var answer = new Timer { Interval = 50 };
            answer.Tick += (s, e) => Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList()
                .ForEach(f => f.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick());
            answer.Start();
            using (var report = new GenerateSearchTermReport())
            {
                report.Show();
                // The report's side panel with the save buttons, as 生成报告 shows it.
                typeof(GenerateSearchTermReport).GetMethod("ShowReportContent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(report, null);
                Func<string, Control> find = name => report.Controls.Find(name, true).Single();
                for (int i = 0; i < 5; i++)
                {
                    find("tbKeywords").Text = "鲜花" + i;
                    ((Button)find("btSaveToAccount")).PerformClick();
                    ((ComboBox)find("cbKeywordsPlan")).SelectedIndex = 1;
                    ((ComboBox)find("cbKeywordGroup")).SelectedIndex = 1;
                    ((ComboBox)find("cbMatchType")).SelectedIndex = i;
                    ((Button)find("btSaveKeywords")).PerformClick();
                }
            }
            answer.Dispose();
            main.Dispose();
            Assert.Equal(new List<MatchType> { MatchType.精确, MatchType.短语精确包含, MatchType.短语同义包含, MatchType.短语核心包含, MatchType.广泛 },
                BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }).OrderBy(k => k.Cpc).Select(k => k.MatchType));
        }

        /// <summary>
        /// 搜索词报告 → 自定义关键词 opens the keyword choice with the keywords the platform holds, edited or tagged for delete too,
        /// not a new one (its query ended in a bare "And"); a double-click on a plan of its account tree makes the plan the filter
        /// that its search (the magnifier) applies.
        /// </summary>
        [Fact]
        public void SearchTermKeywordChoice_DoubleClickedPlanFiltersTheKeywords()
        {
            DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(9500000 + new Random().Next(100000));
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p2", CpcPlanId = 12, Accountuuid = BUser.CurrentUser.Useruuid, AccountID = BUser.CurrentUser.AccountID, CpcPlanName = "夏季计划" } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g2", GroupID = 22, CpcPlanId = 12, Planuuid = "p2", GroupName = "花篮" } }, null);
            BKeyWord.Insert(key, new List<MKeyWord>
            {
                new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" },
                new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 32, Planuuid = "p2", Groupuuid = "g2", Cpc = "开业花篮" },
                new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 33, Planuuid = "p1", Groupuuid = "g1", Cpc = "玫瑰花", Tag = OnlineType.Update },
                new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), CpcId = 34, Planuuid = "p1", Groupuuid = "g1", Cpc = "百合花", Tag = OnlineType.Delete },
                new MKeyWord { KeyWorduuid = int.Parse(BKeyWord.NewUuid(key)), Planuuid = "p1", Groupuuid = "g1", Cpc = "康乃馨", Tag = OnlineType.New }
            }, null);
            using (var choice = new SearchKeywordSelect())
            {
                choice.Show();
                Application.DoEvents();
                Func<string, object> field = name => typeof(SearchKeywordSelect).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(choice);
                var tree = (Melrorix.MyControl.MyTreeView)field("myAccountTreeView");
                var grid = (DataGridView)field("myDGVSrcKeywords");
                Assert.Equal(4, grid.RowCount);
                tree.Nodes[0].Expand();
                Application.DoEvents();
                System.Drawing.Rectangle plan = tree.Nodes[0].Nodes.Cast<Melrorix.MyControl.MyTreeNode>().Single(n => n.NodeID == "p2").Bounds;
                // The double-click's own message (WM_LBUTTONDBLCLK): the clicks around it record the plan as well.
                Melrorix.Tests.MyControls.BaseControlsTests.Send(tree, 0x0203, 1, plan.X + 5, plan.Y + 5);
                typeof(SearchKeywordSelect).GetMethod("label_search_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(choice, new object[] { choice, EventArgs.Empty });
                Assert.Equal(1, grid.RowCount);
                Assert.Equal("开业花篮", grid.Rows[0].Cells["C_Cpc"].Value);
            }
        }

        [Fact]
        public void PlanReportExport_WithoutMaterialProperties_LeavesIdColumnsOut()
        {
            string file = Path.Combine(dir, "export.csv");
            File.WriteAllText(file, Csv, Encoding.GetEncoding("GB2312"));
            var reader = new ReadCSV(8000001, "user01");

            string[] lines = reader.GetPlanReport(file, Encoding.GetEncoding("GB2312"), false).ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("日期\t推广计划名称\t展现量\t点击量\t消费\t点击率", lines[0]);
            Assert.Equal("2024-03-02\t夏季,计划\t100\t0\t0\t0%", lines[2]);
            Assert.StartsWith("日期\t推广计划ID\t", reader.GetPlanReport(file, Encoding.GetEncoding("GB2312"), true).ToString());
        }
    }
}
