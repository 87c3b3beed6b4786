using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RENNOTIA.Bll;
using Melrorix.Framework;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Implements;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// The business layer over a real account database in a temp folder (see the 006 tests).
    /// </summary>
    [Collection("AccountDatabase")]
    public class BllTests
    {
        private readonly DBKey key;

        public BllTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bll007_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
            BAccount.CurrentAccount = new MAccount { AccountID = 8000001, Regions = new[] { 1 }, domains = new[] { "example.com" } };
        }

        [Fact]
        public void Plan_EditDeleteRestore_TracksLocalState()
        {
            BPlan.Insert(key, new MPlan
            {
                Planuuid = "p1", Accountuuid = "a1", CpcPlanId = 11,
                CpcPlanName = "春季计划", CpcPlanNameBackup = "春季计划", Budget = 100, BudgetBackup = 100,
                Regions = new[] { 1 }, RegionsBackup = new[] { 1 },
                Schedule = new List<MPlan.MSchedule>(), ScheduleBackup = new List<MPlan.MSchedule>()
            });

            MPlan plan = BPlan.GetPlanByID(key, "p1");
            plan.Budget = 150;
            BPlan.UpdatePlanTag(new List<MPlan> { plan });
            PlanValue.GetTag(plan);
            BPlan.Update(key, plan);
            plan = BPlan.GetPlanByID(key, "p1");
            Assert.Equal(150, plan.Budget);
            Assert.Equal(ColumnState.Modified, plan.BudgetTag);
            Assert.Equal(OnlineType.Modified, plan.Tag);

            BPlan.UpdateStateByIDs(key, new List<MPlan> { plan }, OnlineType.Deleted);
            Assert.Equal(OnlineType.Deleted, BPlan.GetPlanByID(key, "p1").Tag);

            BPlan.Restore(key, BPlan.GetListRestoreByIndex(key, new[] { "p1" }), null);
            plan = BPlan.GetPlanByID(key, "p1");
            Assert.Equal(100, plan.Budget);
            Assert.Equal(ColumnState.NotModified, plan.BudgetTag);
            Assert.Equal(OnlineType.NoModified, plan.Tag);
        }

        [Fact]
        public void Group_DeletedWithKeywordsAndIdeas_RestoresThemAll()
        {
            BGroup.Insert(key, new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词", GroupNameBackup = "品牌词", MaxPrice = 1, MaxPriceBackup = 1 });
            BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 7, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 1.5, PriceBackup = 1.5 } }, null);
            BIdea.Insert(key, new MIdea { Ideauuid = "i1", Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", TitleBackup = "同城鲜花" }, null);

            MKeyWord keyword = BKeyWord.GetKeywordByKeyworduuid(key, 7);
            keyword.Price = 2;
            keyword.Tag = KeywordValue.ValidateTag(keyword);
            BKeyWord.Update(key, keyword, null);
            Assert.Equal(2, BKeyWord.GetKeywordByKeyworduuid(key, 7).Price);

            MGroup group = BGroup.GetGroupByID(key, "g1");
            BKeyWord.UpdateStateByIDs(key, new List<MKeyWord> { BKeyWord.GetKeywordByKeyworduuid(key, 7) }, OnlineType.Deleted);
            BIdea.UpdateStateByIDs(key, new List<MIdea> { BIdea.GetIdeaByID(key, "i1") }, OnlineType.Deleted);
            BGroup.UpdateStateByIDs(key, new List<MGroup> { group }, OnlineType.Deleted);
            Assert.Equal(OnlineType.Deleted, BGroup.GetGroupByID(key, "g1").Tag);
            Assert.Equal(OnlineType.Deleted, BIdea.GetIdeaByID(key, "i1").Tag);

            BGroup.Restore(key, BGroup.GetListRestoreByIndex(key, new[] { "g1" }), null);
            Assert.Equal(OnlineType.None, BGroup.GetGroupByID(key, "g1").Tag);
            Assert.Equal(OnlineType.None, BIdea.GetIdeaByID(key, "i1").Tag);
            keyword = BKeyWord.GetKeywordByKeyworduuid(key, 7);
            Assert.Equal(OnlineType.None, keyword.Tag);
            Assert.Equal(1.5, keyword.Price);
        }

        [Fact]
        public void Group_UploadList_LeavesOutTheGroupsTheCheckHeldBack()
        {
            BGroup.Insert(key, new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词", Tag = OnlineType.Adding, LocalState = ErrorCode.None });
            BGroup.Insert(key, new MGroup { Groupuuid = "g2", Planuuid = "p1", GroupName = "通用词", Tag = OnlineType.Adding, LocalState = ErrorCode.None });

            Assert.Equal(new[] { "g1" }, BGroup.GetUploadGroups(key, new List<string> { "p1" }, new List<string> { "g2" }).Select(g => g.Groupuuid));
        }

        [Fact]
        public void Idea_Restore_PutsBackPauseAndColour()
        {
            BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 5, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", TitleBackup = "同城鲜花",
                Pause = true, PauseTag = ColumnState.Modified, Color = 2, ColorTag = ColumnState.Modified, Tag = OnlineType.Updated }, null);

            BIdea.Restore(key, BIdea.GetListRestoreByIndex(key, new[] { "i1" }), null);
            MIdea idea = BIdea.GetIdeaByID(key, "i1");
            Assert.Equal(new object[] { false, 0, ColumnState.Default, ColumnState.Default }, new object[] { idea.Pause, (int)idea.Color, idea.PauseTag, idea.ColorTag });
        }

        [Fact]
        public void InputStyle_UploadList_HoldsOnlyChangedStyles()
        {
            // One style as the download stores it (unchanged, validated), one edited.
            BInputStyle.Insert(key, new List<MInputStyle>
            {
                new MInputStyle { Styleuuid = "s1", StyleId = 51, MainTitle = "鲜花速递", Tag = OnlineType.NoChange, LocalState = ErrorCode.OK, PicList = new List<MInputStylePic>() },
                new MInputStyle { Styleuuid = "s2", StyleId = 52, MainTitle = "同城送达", Tag = OnlineType.Update, LocalState = ErrorCode.OK, PicList = new List<MInputStylePic>() }
            });
            Assert.Equal(new[] { "s2" }, BInputStyle.GetUploadInputStyles(key).Select(s => s.Styleuuid));
        }

        [Fact]
        public void Plan_RestoreAfterPause_PutsBackPause()
        {
            BPlan.Insert(key, new MPlan { Planuuid = "p1", Accountuuid = "a1", CpcPlanId = 11, CpcPlanName = "春季计划", CpcPlanNameBackup = "春季计划",
                Pause = true, PauseTag = ColumnState.Modified, Tag = OnlineType.Modified });

            BPlan.Restore(key, BPlan.GetListRestoreByIndex(key, new[] { "p1" }), null);
            MPlan plan = BPlan.GetPlanByID(key, "p1");
            Assert.Equal(new object[] { false, ColumnState.NotModified }, new object[] { plan.Pause, plan.PauseTag });
        }

        [Fact]
        public void Idea_GridRowAndExport_ReadItsShadowsAuditReason()
        {
            BPlan.Insert(key, new MPlan { Planuuid = "p1", Accountuuid = "a1", CpcPlanName = "春季计划" });
            BGroup.Insert(key, new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词" });
            BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 5, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" }, null);
            BShadowIdea.InsertShadows(key, new List<MShadowIdea> { new MShadowIdea { Ideauuid = "i1", IdeaID = 5, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花速递", AuditFailedReason = "标题重复" } });

            DataRow row = BIdea.GetTableALL(key, null, new[] { "i1" }).Rows.Cast<DataRow>().Single();
            Assert.Equal("同城鲜花", row["Title"]);
            Assert.Equal("标题重复", row["shadowFailedReason"]);
            Assert.Equal("标题重复", BIdea.ExportIdeas(key, new List<string> { "i1" }).Single().ShadowFailedReason);
        }

        [Fact]
        public void Idea_QualitySync_StoresItsShadowsReviewStatus()
        {
            BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 5, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" }, null);
            BShadowIdea.InsertShadows(key, new List<MShadowIdea> { new MShadowIdea { Ideauuid = "i1", IdeaID = 5, Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花速递" } });

            // 同步质量度和状态: the platform has taken the shadow (IdeaUpdateQualityStatus's call).
            BShadowIdea.UpdateStatus(key, new List<string> { "5" }, new List<int> { (int)StatusAll.Idea_Normal }, new List<int> { 0 }, null);

            Assert.Equal(StatusAll.Idea_Normal, BShadowIdea.GetShadowIdeasByIDs(key, new[] { "5" }, new[] { RENNOTIA.Model.ColumnName.EShadowIdea.IdeaID, RENNOTIA.Model.ColumnName.EShadowIdea.Status })["5"].Status);
        }

        private static DataTable Sheet(string name, string[] columns, params string[][] rows)
        {
            var table = new DataTable(name);
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void PlansAndKeywords_ImportedFromXlsx()
        {
            var account = new DBKey { Type = DBType.Account, Key = "8000001" };
            new RENNOTIA.DalSqlite.DAccount().Insert(account, new List<MAccount> { new MAccount { AccountID = 8000001, Accountuuid = "a1", AccountName = "user01", Regions = new[] { 1 }, domains = new[] { "example.com" } } }, null);
            string[] planColumns = { "推广计划名称", "每日预算", "推广地域", "是否参与联盟", "移动出价比例" };
            string[] keywordColumns = { "推广计划名称", "推广组名称", "关键词", "匹配方式", "访问URL", "移动访问URL", "关键词出价", "使用推广组出价" };
            string dir = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string template = Path.Combine(dir, "template.xlsx"), data = Path.Combine(dir, "data.xlsx");
            var excel = new MyExcel();
            var blank = new DataSet();
            blank.Tables.Add(Sheet("计划", planColumns));
            blank.Tables.Add(Sheet("关键词", keywordColumns));
            excel.ExportExcelFile(blank, template);
            var filled = new DataSet();
            filled.Tables.Add(Sheet("计划", planColumns, new[] { "春季计划", "100", "", "是", "" }));
            filled.Tables.Add(Sheet("关键词", keywordColumns,
                new[] { "春季计划", "品牌词", "鲜花速递", "精确匹配", "", "", "2.5", "" },
                new[] { "春季计划", "不存在的组", "蛋糕", "精确匹配", "", "", "1", "" }));
            excel.ExportExcelFile(filled, data);
            DataSet read = excel.GetExcelData(data, template);

            var imp = new ImportResultDTO { AccountID = "8000001" };
            List<ModelImpPlanDTO> plans = BPlan.ImportPlanFromExcel(account, BPlan.GetPlanImportDTO(read.Tables["计划"]), ref imp, r => { });
            Assert.True(plans.Single().ImportResult, plans.Single().FailedReason);
            MPlan plan = BPlan.GetPlansByName(account, new[] { "春季计划" }).Single();
            Assert.Equal(100, plan.Budget);
            Assert.Equal(OnlineType.NoSync, plan.Tag);

            BGroup.Insert(account, new MGroup { Groupuuid = "g1", Planuuid = plan.Planuuid, GroupName = "品牌词", MaxPrice = 1 });
            List<ModelImpKeywordDTO> keywords = BKeyWord.ImportKeywordFromExcel(account, BKeyWord.GetKeywordImportDto(read.Tables["关键词"]), ref imp, r => { });
            Assert.True(keywords[0].ImportResult, keywords[0].FailedReason);
            Assert.False(keywords[1].ImportResult);
            Assert.Equal("推广组名称不存在", keywords[1].FailedReason);
            MKeyWord keyword = BKeyWord.GetKeywordsByGroupUuids(account, new[] { "g1" }).Single();
            Assert.Equal("鲜花速递", keyword.Cpc);
            Assert.Equal(2.5, keyword.Price);
        }

        [Fact]
        public void AccountSettings_ImportedFromSheet_AreMarkedForUpload()
        {
            var dbKey = new DBKey { Type = DBType.Account, Key = "8000001" };
            new RENNOTIA.DalSqlite.DAccount().Insert(dbKey, new List<MAccount> { new MAccount { AccountID = 8000001, Accountuuid = "a1", AccountName = "user01", Budget = 100, Regions = new[] { 1 }, domains = new[] { "example.com" } } }, null);
            MAccount account = BAccount.GetAccountByAccountId(dbKey, 8000001);

            var imp = new ImportResultDTO { AccountID = "8000001" };
            List<ModelImpAccountDTO> rows = BAccount.ImportAccountFromExcel(dbKey, ref account,
                BAccount.GetAccountImportDTO(Sheet("账户", new[] { "账户预算（选填）", "账户投放地区（选填）" }, new[] { "200", "所有地区" })), ref imp, r => { });

            Assert.True(rows.Single().ImportResult, rows.Single().FailedReason);
            MAccount stored = BAccount.GetAccountByAccountId(dbKey, 8000001);
            Assert.Equal(200, stored.Budget);
            Assert.Equal(OnlineType.Modified, stored.Tag);
        }

        [Fact]
        public void Keyword_ExportedForModify_IsReadBackWithItsMatchType()
        {
            BPlan.Insert(key, new MPlan { Planuuid = "p1", Accountuuid = "a1", CpcPlanId = 11, CpcPlanName = "春季计划", Regions = new[] { 1 }, Schedule = new List<MPlan.MSchedule>() });
            BGroup.Insert(key, new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词", MaxPrice = 1 });
            BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 1, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", MatchType = MatchType.精确, MatchTypeBackup = MatchType.精确, Price = 2.5 } }, null);

            // The keyword row of 导出账户's importable file, written into the 批量修改 template it is checked against.
            MKeyWord exported = BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }).Single();
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "批量修改.xlsx");
            string file = Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "modify.xlsx");
            NPOI.XSSF.UserModel.XSSFWorkbook workbook;
            using (var stream = File.OpenRead(template))
                workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
            var row = workbook.GetSheet("修改关键词设置").CreateRow(1);
            string[] cells = { "春季计划", "品牌词", exported.Cpc, KeywordValue.MatchTypeValue(exported.MatchType), "", "", exported.Price.ToString("0.00"), "否" };
            for (int i = 0; i < cells.Length; i++)
                row.CreateCell(i).SetCellValue(cells[i]);
            using (var stream = File.Create(file))
                workbook.Write(stream);

            DataSet read = new MyExcel().GetExcelData(file, template);
            var imp = new ImportResultDTO { AccountID = "8000001" };
            List<ModelImpKeywordDTO> rows = BKeyWord.ModifyKeywordFromExcel(key, BKeyWord.GetKeywordImportDto(read.Tables["修改关键词设置"]), ref imp, r => { });
            Assert.True(rows.Single().ImportResult, rows.Single().FailedReason);
            Assert.Equal(MatchType.精确, BKeyWord.GetKeywordsByGroupUuids(key, new[] { "g1" }).Single().MatchType);
        }

        [Fact]
        public void KeywordRowWithoutKeyword_IsRefusedByAddAndModify()
        {
            var account = new DBKey { Type = DBType.Account, Key = "8000053" };
            new RENNOTIA.DalSqlite.DAccount().Insert(account, new List<MAccount> { new MAccount { AccountID = 8000053, Accountuuid = "a1", AccountName = "user01", Regions = new[] { 1 }, domains = new[] { "example.com" } } }, null);
            BPlan.Insert(account, new MPlan { Planuuid = "p1", Accountuuid = "a1", CpcPlanId = 11, CpcPlanName = "春季计划", Regions = new[] { 1 }, Schedule = new List<MPlan.MSchedule>() });
            BGroup.Insert(account, new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词", MaxPrice = 1 });
            BKeyWord.Insert(account, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 41, CpcId = 31, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递", Price = 2.5, PriceBackup = 2.5 } }, null);
            string[] columns = { "推广计划名称", "推广组名称", "关键词", "匹配方式", "访问URL", "移动访问URL", "关键词出价", "使用推广组出价" };
            string[] blank = { "春季计划", "品牌词", "", "精确匹配", "", "", "1", "否" };
            var imp = new ImportResultDTO { AccountID = "8000053" };

            // 批量新增 of a new keyword and a row without one: the row is listed with its reason, the keyword stored.
            List<ModelImpKeywordDTO> added = BKeyWord.ImportKeywordFromExcel(account, BKeyWord.GetKeywordImportDto(Sheet("关键词", columns,
                new[] { "春季计划", "品牌词", "玫瑰花", "精确匹配", "", "", "2", "否" }, blank)), ref imp, r => { });
            Assert.Equal(new[] { "", "关键词不能为空！" }, added.Select(k => k.FailedReason));
            // 批量修改 of a new price beside that row stores the price.
            List<ModelImpKeywordDTO> modified = BKeyWord.ModifyKeywordFromExcel(account, BKeyWord.GetKeywordImportDto(Sheet("关键词", columns,
                new[] { "春季计划", "品牌词", "鲜花速递", "精确匹配", "", "", "3.5", "否" }, blank)), ref imp, r => { });
            Assert.Equal(new[] { "", "关键词不能为空！" }, modified.Select(k => k.FailedReason));
            Assert.Equal(new[] { "玫瑰花:2", "鲜花速递:3.5" }, BKeyWord.GetKeywordsByGroupUuids(account, new[] { "g1" }).Select(k => k.Cpc + ":" + k.Price).OrderBy(k => k));
        }

        [Fact]
        public void CrownCommonKeyword_RefusedForm_NamesItsReasonAndRow()
        {
            // The PC add wizard shows the code's text and, after 出错处, the rows of ErrorDetail.
            var titles = new[] { CrownCommonKeySubchainRank.PC_ROW1_TITLE, CrownCommonKeySubchainRank.PC_ROW2_TITLE, CrownCommonKeySubchainRank.PC_ROW3_TITLE, CrownCommonKeySubchainRank.PC_ROW4_TITLE };
            var crown = new MCrownCommonKey
            {
                DeviceType = (int)DeviceType.CPC, PicList = new List<MCrownCommonKeyPic>(),
                SubchainList = titles.Select((rank, i) => new MCrownCommonKeySubchain { Rank = rank, Name = i == 1 ? "" : "行标题" + i }).ToList()
            };
            ErrorCode code = CrownCommonKeyValue.Validate(crown, new[] { "example.com" });
            Assert.Equal("行名称不能为空，请填写。", ErrorCodeMessage.GetMessage(code));
            Assert.Equal("第2行名称", CrownCommonKeyValue.ErrorDetail);
        }

        [Fact]
        public void KeywordNameFilter_SelectsMatchesOrTheirComplement()
        {
            BKeyWord.Insert(key, new List<MKeyWord>
            {
                new MKeyWord { KeyWorduuid = 1, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" },
                new MKeyWord { KeyWorduuid = 2, Planuuid = "p1", Groupuuid = "g1", Cpc = "同城鲜花" },
                new MKeyWord { KeyWorduuid = 3, Planuuid = "p1", Groupuuid = "g1", Cpc = "生日蛋糕" }
            }, null);

            var like = new NameFilter("C_Cpc", SearchSign.Like, new List<string> { "鲜花" }, EMAdvanceSearchType.KeyWord);
            Assert.Equal(new[] { "1", "2" }, like.Exceute(key).OrderBy(u => u));
            var notLike = new NameFilter("C_Cpc", SearchSign.NotLike, new List<string> { "鲜花" }, EMAdvanceSearchType.KeyWord);
            Assert.Equal(new[] { "3" }, notLike.Exceute(key));

            // The advanced filter form stores the filter under Keyword; the keyword grid keeps its matches.
            var template = new FilterTemplate();
            template.AddFilter(EMAdvanceSearchType.Keyword, like);
            BAccount.FilterTemplate = template;
            try
            {
                BKeyWord.GetBindingDataIndex(key, "select Keyworduuid from KeyWord");
                Assert.Equal(new[] { 1, 2 }, BKeyWord.UuidIndexList.OrderBy(u => u));
            }
            finally
            {
                BAccount.FilterTemplate = null;
            }
        }

        [Fact]
        public void GroupBusiness_DeleteVirtualThenRestore_MarksOnlineGroupsAndDropsLocalOnes()
        {
            BGroup.Insert(key, new List<MGroup>
            {
                new MGroup { Groupuuid = "online", Planuuid = "p1", GroupName = "品牌词", Tag = OnlineType.None },
                new MGroup { Groupuuid = "local", Planuuid = "p1", GroupName = "新组", Tag = OnlineType.Add }
            });
            var business = new GroupBusiness(new LogService(), new GroupRepository(new LogService()));
            List<string>[] effectPlans = null;

            Assert.True(business.DeleteVirtualByUUIDs(key, new[] { "online", "local" }, ref effectPlans));
            Assert.Null(BGroup.GetGroupByID(key, "local"));
            Assert.Equal(OnlineType.Delete, BGroup.GetGroupByID(key, "online").Tag);
            Assert.Equal(new[] { "p1" }, business.GetPlanUUIDsByUUIDs(key, new[] { "online" }));

            Assert.False(business.RestoreByUUIDs(key, new[] { "online" }, ref effectPlans));
            Assert.Equal(OnlineType.None, BGroup.GetGroupByID(key, "online").Tag);
        }

        [Fact]
        public void ReportByDate_IncludesTheBeginDate()
        {
            var account = new DBKey { Type = DBType.Account, Key = "8000001" };
            Assert.True(BReportDay.InsertBoolean(account, new List<MReportDay>
            {
                new MReportDay { ReportDayuuid = "r1", AccountID = 8000001, PlanID = 11, RDateTime = new DateTime(2024, 3, 1), RDevice = ReportDevice.All },
                new MReportDay { ReportDayuuid = "r2", AccountID = 8000001, PlanID = 11, RDateTime = new DateTime(2024, 3, 2), RDevice = ReportDevice.All }
            }));

            Assert.Equal(new[] { "r1" }, BReportDay.GetReportByDate(account, new DateTime(2024, 3, 1), new DateTime(2024, 3, 1), ReportDevice.All).Select(r => r.ReportDayuuid));
        }

        [Fact]
        public void UserSearch_FindsAnAccountByItsNameAlone()
        {
            string name = "u" + Guid.NewGuid().ToString("N");
            BUser.Insert(new MUser { Useruuid = Guid.NewGuid().ToString("N"), Name = name, Company = "某公司", AccountID = 8000401, Password = "pw" }, null);

            Assert.Equal(new[] { name }, BUser.GetList(name, null).Select(u => u.Name));
        }

        [Fact]
        public void ModalStyleShadowQuery_FindsTheStylesThatHaveAShadow()
        {
            Melrorix.Tests.StartUp.ProgramContainer.Use();
            Func<string, long, bool, RENNOTIA.Model.Entity.MaterialStyleEntity> style = (uuid, id, shadow) => new RENNOTIA.Model.Entity.MaterialStyleEntity
                { UUID = uuid, Id = id, MaterialType = MaterialType.PictureModal, Content = "{}", IsShadow = shadow };
            new MaterialStyleRepository(new LogService()).InsertList(key, new[] { style("m1", 41, false), style("m1s", 41, true), style("m2", 42, false) });

            var query = new RENNOTIA.Bll.Filter.Query.MaterialStyleShadowQuery { MaterialTypes = new[] { MaterialType.PictureModal } };

            Assert.Equal(new[] { "m1" }, query.Exceute(key));
        }
    }
}
