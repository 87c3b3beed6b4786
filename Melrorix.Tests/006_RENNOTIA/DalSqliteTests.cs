using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using Melrorix.Framework;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.DalSqlite.Interface;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Xunit;

namespace Melrorix.Tests.DalSqlite
{
    /// <summary>
    /// The account database of one user project, created by ManagerConnection in a temp folder
    /// (DBKey puts it under the local application data folder, which Mono takes from XDG_DATA_HOME).
    /// </summary>
    [Collection("AccountDatabase")]
    public class DalSqliteTests
    {
        private readonly DBKey key;

        public DalSqliteTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dal006_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
        }

        private List<string> Columns(string table)
        {
            var list = new List<string>();
            using (var cmd = new SQLiteCommand("pragma table_info([" + table + "])", ManagerConnection.GetSQLiteConnection(key)))
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(reader["name"].ToString());
                }
            }
            return list;
        }

        [Fact]
        public void NewAccountDatabase_GetsSchemaAndColourTags()
        {
            var conn = ManagerConnection.GetSQLiteConnection(key);

            Assert.NotNull(conn);
            Assert.True(File.Exists(key.GetDataBasePath()));
            Assert.Contains("CpcPlanName", Columns("Plan"));
            Assert.Contains("MaterialStyleGrpTag", Columns("MaterialStyle"));
            var tags = new DOther().GetColorTags(key);
            Assert.Equal(12, tags.Count);
            Assert.Equal(new[] { 1, 2 }, tags.Select(t => t.ColorType).Distinct());
        }

        [Fact]
        public void PlanGroupKeywordIdea_WrittenAndReadBackThroughDClasses()
        {
            new DPlan().Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", Accountuuid = "a1", CpcPlanName = "春季计划" } }, null);
            new DGroup().Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词" } }, null);
            new DKeyWord().Insert(key, new List<MKeyWord> { new MKeyWord { KeyWorduuid = 7, Planuuid = "p1", Groupuuid = "g1", Cpc = "鲜花速递" } }, null);
            new DIdea().Insert(key, new List<MIdea> { new MIdea { Ideauuid = "i1", Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" } }, null);

            Assert.Equal("春季计划", new DPlan().GetList(key, null, null, null, null).Single().CpcPlanName);
            Assert.Equal("品牌词", new DGroup().GetList(key, null, null, null, null).Single().GroupName);
            Assert.Equal("鲜花速递", new DKeyWord().GetList(key, null, null, null, null).Single().Cpc);
            Assert.Equal("同城鲜花", new DIdea().GetList(key, null, null, null, null).Single().Title);
            Assert.Equal(new[] { "春季计划", "品牌词" }, new DOther().GetPlanNameAndGroupName(key, "创意", "i1"));
        }

        [Fact]
        public void IdeaCustomQuery_WithAFilter_ReturnsTheIdeasThatMatchIt()
        {
            new DIdea().Insert(key, new List<MIdea> { new MIdea { Ideauuid = "1", Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" },
                new MIdea { Ideauuid = "2", Planuuid = "p1", Groupuuid = "g2", Title = "生日蛋糕" } }, null);
            var wheres = new List<SqlWhere> { new SqlWhere { ColumnName = "Groupuuid", Search = SearchSign.Equal, Value = "g1" } };

            var ideas = new DIdea().GetListCustom(key, "select * from idea where 1=1 ", wheres, -1, -1);

            Assert.Equal(new[] { "同城鲜花" }, ideas.Select(i => i.Title));
        }

        [Fact]
        public void InputStyleBindList_WithSortAndGroup_ReturnsTheRowsInThatOrder()
        {
            var dal = new DInputStyleBind();
            dal.Insert(key, new List<MInputStyleBind> { new MInputStyleBind { Binduuid = "b1", BindId = 1, Styleuuid = "s1", Planuuid = "p1", Groupuuid = "g1" },
                new MInputStyleBind { Binduuid = "b2", BindId = 2, Styleuuid = "s1", Planuuid = "p1", Groupuuid = "g2" } }, null);

            var binds = dal.GetList(key, null, new List<SqlSort> { new SqlSort { ColumnName = "BindId", Order = Order.Desc } },
                new SqlGroup { ColumnName = new[] { "Groupuuid", "Binduuid" } }, null);

            Assert.Equal(new[] { "b2", "b1" }, binds.Select(b => b.Binduuid));
        }

        [Fact]
        public void CrownListByDevice_WithSortAndGroup_ReturnsTheRowsInThatOrder()
        {
            new DCrownList().Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = "c1", Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, SubchainList = new List<MCrownListSubchain>() },
                new MCrownList { Extraideauuid = "c2", Planuuid = "p1", Groupuuid = "g2", DeviceType = 1, SubchainList = new List<MCrownListSubchain>() } }, null);

            var crowns = new DCrownList().GetList(key, " where Planuuid ='p1' and DeviceType=1", new List<SqlSort> { new SqlSort { ColumnName = "Groupuuid", Order = Order.Desc } },
                new SqlGroup { ColumnName = new[] { "Groupuuid", "Extraideauuid" } }, null);

            Assert.Equal(new[] { "c2", "c1" }, crowns.Select(c => c.Extraideauuid));
        }

        [Fact]
        public void PlanAndKeyword_WrittenAndReadBackThroughRepositories()
        {
            var repository = new PlanRepository(new LogService());

            repository.InsertList(key, new List<PlanEntity> { new PlanEntity { UUID = "p2", Accountuuid = "a1", CpcPlanName = "夏季计划" } });

            Assert.Equal("夏季计划", repository.GetSingle(key, m => m.UUID == "p2").CpcPlanName);
            Assert.Equal(1, repository.Count<PlanEntity>(key));

            var keywords = new KeyWordRepository(new LogService());
            keywords.InsertList(key, new List<KeyWord> { new KeyWord { Planuuid = "p2", Groupuuid = "g2", Name = "夏装" } });
            var keyword = keywords.GetList<KeyWord>(key, m => m.Groupuuid == "g2").Single();
            Assert.Equal("夏装", keyword.Name);
            Assert.False(string.IsNullOrEmpty(keyword.UUID));
            // CpcLength, registered before the repositories' first connection, counts a Chinese character as 2.
            Assert.Equal(4L, new SQLiteCommand("select CpcLength('ab中')", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void OlderFile_GetsMissingColumnsAddedAndKeepsItsRows()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(key.GetDataBasePath()));
            SQLiteConnection.CreateFile(key.GetDataBasePath());
            using (var old = new SQLiteConnection("data source=" + key.GetDataBasePath()))
            {
                old.Open();
                new SQLiteCommand("create table [KeyWord] (KeyWorduuid TEXT(32) NOT NULL, Planuuid TEXT(32) NOT NULL, Groupuuid TEXT(32) NOT NULL, Cpc TEXT, PRIMARY KEY ([KeyWorduuid] ASC)); insert into [KeyWord] values ('9','p','g','旧词');", old).ExecuteNonQuery();
            }

            var columns = Columns("KeyWord");

            Assert.Contains("ColorTag", columns);
            Assert.Contains("RepeatTag", columns);
            Assert.Equal("旧词", new SQLiteCommand("select Cpc from [KeyWord] where KeyWorduuid='9'", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        /// <summary>
        /// Runs insert, and at its first progress callback (the 5000th row, before its commit) write on another thread;
        /// once write returns, query's answer through a connection of its own.
        /// </summary>
        private object SeenWhileInserting(Action<AsyncCallback> insert, Action write, string query)
        {
            object seen = null;
            Thread other = null;
            insert(r =>
            {
                if (other != null) return;
                other = new Thread(() =>
                {
                    write();
                    using (var connection = new SQLiteConnection("data source=" + key.GetDataBasePath()).OpenAndReturn())
                        seen = new SQLiteCommand(query, connection).ExecuteScalar();
                });
                other.Start();
                other.Join(300);
            });
            other.Join();
            return seen;
        }

        [Fact]
        public void ShadowIdeaInsertAndTagCount_OnTwoThreadsOfOneConnection_EachCommitsItsOwn()
        {
            new DGroup().Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词" } }, null);
            var conn = ManagerConnection.GetSQLiteConnection(key);
            new SQLiteCommand("update [Group] set TagCount=2", conn).ExecuteNonQuery();
            // The idea uploader's shadow rows, and the keyword uploader's tag count on another thread.
            object seen = SeenWhileInserting(
                halfway => new DShadowIdea().Insert(key, Enumerable.Range(1, 5000).Select(i => new MShadowIdea { Ideauuid = "i" + i, Groupuuid = "g1", Planuuid = "p1", IdeaID = i }).ToList(), halfway),
                () => DOther.UpdateTagCount(key, new Dictionary<string, int> { { "g1", -1 } }), "select TagCount from [Group]");

            Assert.Equal(1L, seen);
            Assert.Equal(5000L, new SQLiteCommand("select count(*) from IdeaShadow", conn).ExecuteScalar());
        }

        [Fact]
        public void ShadowIdeaInsertAndIdeaUpdate_OnTwoThreadsOfOneConnection_EachCommitsItsOwn()
        {
            new DIdea().Insert(key, new List<MIdea> { new MIdea { Ideauuid = "i0", Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花" } }, null);
            // One idea uploader's shadow rows, and another's uploaded ideas saved back on another thread.
            object seen = SeenWhileInserting(
                halfway => new DShadowIdea().Insert(key, Enumerable.Range(1, 5000).Select(i => new MShadowIdea { Ideauuid = "i" + i, Groupuuid = "g1", Planuuid = "p1", IdeaID = i }).ToList(), halfway),
                () => new DIdea().Update(key, new List<MIdea> { new MIdea { Ideauuid = "i0", Title = "鲜花速递" } }, null, false), "select Title from Idea");

            Assert.Equal("鲜花速递", seen);
            Assert.Equal(5000L, new SQLiteCommand("select count(*) from IdeaShadow", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void ExtraideaInsertAndStarLevelLimits_OnTwoThreadsOfOneConnection_EachCommitsItsOwn()
        {
            // Extra ideas, and on another thread the star level limits that a download's end writes.
            object seen = SeenWhileInserting(
                halfway => new DExtraidea().Insert(key, Enumerable.Range(1, 5000).Select(i => new MExtraidea { Extraideauuid = "e" + i, Groupuuid = "g1", Planuuid = "p1",
                    SubchainList = new List<MExtraideaSubchain>(), PicList = new List<MExtraideaPic>() }).ToList(), halfway),
                () => new DAccountStarLevelLimit().ClearAndUpdateAllLimits(key, new List<MAccountStarLevelLimit> { new MAccountStarLevelLimit { AdStyle = 1, StarLevel = 0, CountLimit = 5 } }),
                "select count(*) from AccountStarLevelLimit");

            Assert.Equal(1L, seen);
            Assert.Equal(5000L, new SQLiteCommand("select count(*) from Extraidea", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void CrownCommonKey_NewWithoutUuidThenOneSubchainFieldEdited_SubchainKeepsItsKeyAndOtherFields()
        {
            var dal = new DCrownCommonKey();
            var added = new MCrownCommonKey { Groupuuid = "g1", Planuuid = "p1", PicList = new List<MCrownCommonKeyPic>(),
                SubchainList = new List<MCrownCommonKeySubchain> { new MCrownCommonKeySubchain { Subchainuuid = "s1", Name = "鲜花", Url = "http://a.example/" } } };
            dal.Insert(key, new List<MCrownCommonKey> { added }, null);
            var conn = ManagerConnection.GetSQLiteConnection(key);
            string uuid = (string)new SQLiteCommand("select Extraideauuid from CrownCommonKey", conn).ExecuteScalar();
            Assert.Equal(uuid, new SQLiteCommand("select Extraideauuid from CrownCommonKeySubchain", conn).ExecuteScalar());

            // The subchain editor sets only the name.
            dal.Update(key, new List<MCrownCommonKey> { new MCrownCommonKey { Extraideauuid = uuid, Pause = true,
                SubchainList = new List<MCrownCommonKeySubchain> { new MCrownCommonKeySubchain { Extraideauuid = uuid, Subchainuuid = "s1", Name = "同城鲜花" } } } },
                RENNOTIA.Model.MelrorixEnum.DeviceType.Computer, null);

            Assert.Equal("同城鲜花", new SQLiteCommand("select Name from CrownCommonKeySubchain", conn).ExecuteScalar());
            Assert.Equal("http://a.example/", new SQLiteCommand("select Url from CrownCommonKeySubchain", conn).ExecuteScalar());
        }

        [Fact]
        public void CrownListInsertedWithoutUuid_SubchainsAndRowShareTheUuidItGets()
        {
            var crown = new MCrownList { Groupuuid = "g1", Planuuid = "p1", SubchainList = new List<MCrownListSubchain> {
                new MCrownListSubchain { Name = "鲜花", Url = "http://a.example/" }, new MCrownListSubchain { Name = "蛋糕", Url = "http://b.example/" } } };
            new DCrownList().Insert(key, new List<MCrownList> { crown }, null);

            var conn = ManagerConnection.GetSQLiteConnection(key);
            Assert.False(string.IsNullOrEmpty(crown.Extraideauuid));
            Assert.Equal(crown.Extraideauuid, new SQLiteCommand("select Extraideauuid from CrownList", conn).ExecuteScalar());
            Assert.Equal(new[] { crown.Extraideauuid }, new DCrownList().GetList(key, "", null, null, null).Single().SubchainList.Select(s => s.Extraideauuid).Distinct());
            Assert.Equal(2L, new SQLiteCommand("select count(*) from CrownListSubchain", conn).ExecuteScalar());
        }

        [Fact]
        public void CrownListSubchain_OnlyItsNameEdited_KeepsItsOtherFields()
        {
            var crown = new MCrownList { Groupuuid = "g1", Planuuid = "p1", DeviceType = 1, SubchainList = new List<MCrownListSubchain> {
                new MCrownListSubchain { Subchainuuid = "s1", Name = "鲜花", Url = "http://a.example/" } } };
            new DCrownList().Insert(key, new List<MCrownList> { crown }, null);

            // The subchain editor sets only the name.
            new DCrownList().Update(key, new List<MCrownList> { new MCrownList { Extraideauuid = crown.Extraideauuid, Groupuuid = "g1",
                SubchainList = new List<MCrownListSubchain> { new MCrownListSubchain { Extraideauuid = crown.Extraideauuid, Subchainuuid = "s1", Name = "同城鲜花" } } } },
                RENNOTIA.Model.MelrorixEnum.DeviceType.Computer, null);

            var conn = ManagerConnection.GetSQLiteConnection(key);
            Assert.Equal("同城鲜花", new SQLiteCommand("select Name from CrownListSubchain", conn).ExecuteScalar());
            Assert.Equal("http://a.example/", new SQLiteCommand("select Url from CrownListSubchain", conn).ExecuteScalar());
        }

        [Fact]
        public void CrownListUpdate_RefusedByTheFile_ReportsTheFailure()
        {
            var crown = new MCrownList { Groupuuid = "g1", Planuuid = "p1", DeviceType = 1, SubchainList = new List<MCrownListSubchain>() };
            new DCrownList().Insert(key, new List<MCrownList> { crown }, null);
            // The file refuses the update, as a constraint would.
            new SQLiteCommand("create trigger refuse before update on CrownList begin select raise(abort, 'constraint failed'); end", ManagerConnection.GetSQLiteConnection(key)).ExecuteNonQuery();
            var states = new List<MyAsyncCallbackModel.StateType>();

            new DCrownList().Update(key, new List<MCrownList> { new MCrownList { Extraideauuid = crown.Extraideauuid, Groupuuid = "g1", Pause = true } },
                RENNOTIA.Model.MelrorixEnum.DeviceType.Computer, r => states.Add(((UpdateAsyncCallbackEvnetResult)r.AsyncState).State));

            Assert.Equal(MyAsyncCallbackModel.StateType.Error, Assert.Single(states));
        }

        [Fact]
        public void CrownListTable_WithNoFilter_ListsTheCrownWithItsShadowsState()
        {
            new DCrownList().Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = "c1", ExtraideaId = 5, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, SubchainList = new List<MCrownListSubchain>() },
                new MCrownList { Extraideauuid = "c2", ExtraideaId = 5, IsShadow = true, Status = (RENNOTIA.Model.MelrorixEnum.StatusAll)33, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, SubchainList = new List<MCrownListSubchain>() } }, null);

            var row = Assert.Single(new DCrownList().GetTableALL(key, "", null, null, null).Rows.Cast<System.Data.DataRow>());

            Assert.Equal("c1", row["Extraideauuid"]);
            Assert.Equal("33", row["ShadowStatus"]);
        }

        [Fact]
        public void CrownList_WithALimit_ReturnsThatPage()
        {
            new DCrownList().Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = "c1", Planuuid = "p1", Groupuuid = "g1", SubchainList = new List<MCrownListSubchain>() },
                new MCrownList { Extraideauuid = "c2", Planuuid = "p1", Groupuuid = "g1", SubchainList = new List<MCrownListSubchain>() } }, null);

            var crowns = new DCrownList().GetList(key, "", new List<SqlSort> { new SqlSort { ColumnName = "Extraideauuid", Order = Order.Desc } }, null, new SqlLimit { StartLine = 0, EndLine = 1 });

            Assert.Equal(new[] { "c2" }, crowns.Select(c => c.Extraideauuid));
        }

        [Fact]
        public void CrownListUpdate_OfOnlyASubchain_SavesIt()
        {
            var crown = new MCrownList { Groupuuid = "g1", Planuuid = "p1", DeviceType = 1, SubchainList = new List<MCrownListSubchain> {
                new MCrownListSubchain { Subchainuuid = "s1", Name = "鲜花", Url = "http://a.example/" } } };
            new DCrownList().Insert(key, new List<MCrownList> { crown }, null);

            new DCrownList().Update(key, new List<MCrownList> { new MCrownList { Extraideauuid = crown.Extraideauuid,
                SubchainList = new List<MCrownListSubchain> { new MCrownListSubchain { Extraideauuid = crown.Extraideauuid, Subchainuuid = "s1", Name = "同城鲜花" } } } },
                RENNOTIA.Model.MelrorixEnum.DeviceType.Computer, null);

            Assert.Equal("同城鲜花", new SQLiteCommand("select Name from CrownListSubchain", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void Idea_WithAFractionalClickRate_IsReadBackWithIt()
        {
            new DIdea().Insert(key, new List<MIdea> { new MIdea { Ideauuid = "i1", Planuuid = "p1", Groupuuid = "g1", Title = "同城鲜花", RCtr = 0.37 } }, null);

            Assert.Equal(0.37, new DIdea().GetList(key, null, null, null, null).Single().RCtr);
        }

        [Fact]
        public void ReportDayWheres_FromADate_MatchTheStoredDates()
        {
            new DReportDay().Insert(key, new List<MReportDay> { new MReportDay { ReportDayuuid = "r1", RDateTime = new DateTime(2024, 5, 1) },
                new MReportDay { ReportDayuuid = "r2", RDateTime = new DateTime(2024, 5, 3) } }, null);
            string wheres = RENNOTIA.DalSqlite.Common.MyTools.GetWheres(new List<SqlWhere> {
                new SqlWhere { ColumnName = "RDateTime", Search = SearchSign.MoreThanOrEqual, Value = new DateTime(2024, 5, 2) } });

            Assert.Equal("r2", new SQLiteCommand("select group_concat(ReportDayuuid) from ReportDay " + wheres, ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void IdeaDataValidation_WithNoGroups_DoesNothing()
        {
            new DIdea().DataValidation(key, null, new[] { "1" }, null, EValidationcolumn.Text);
        }

        [Fact]
        public void ExtraideaInsertedWithoutUuids_KeepsItsPicturesAndSubchains()
        {
            var idea = new Extraidea { Groupuuid = "g1", Planuuid = "p1",
                PicList = new List<ExtraideaPic> { new ExtraideaPic { Pic = "花.png" } }, SubchainList = new List<ExtraideaSubchain> { new ExtraideaSubchain { Name = "官网" } } };
            new ExtraideaRepository(new LogService()).InsertList(key, new List<Extraidea> { idea }, false);

            var conn = ManagerConnection.GetSQLiteConnection(key);
            Assert.Equal(idea.UUID, new SQLiteCommand("select Extraideauuid from ExtraideaPic", conn).ExecuteScalar());
            Assert.Equal(idea.UUID, new SQLiteCommand("select Extraideauuid from ExtraideaSubchain", conn).ExecuteScalar());
        }

        [Fact]
        public void SuperCrownideaInserted_CountsAsAChangeOfItsGroup()
        {
            new DGroup().Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", Planuuid = "p1", GroupName = "品牌词" } }, null);
            new SuperCrownideaRepository(new LogService()).InsertList(key, new List<SuperCrownidea> { new SuperCrownidea { Groupuuid = "g1", Planuuid = "p1", Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.Add,
                PicList = new List<SuperCrownideaPic>(), SubchainList = new List<SuperCrownideaSubchain>() } });

            Assert.Equal(1L, new SQLiteCommand("select TagCount from [Group] where Groupuuid='g1'", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void ReportDayUpdate_ARowWithNothingToWrite_KeepsTheOthersEdits()
        {
            new DReportDay().Insert(key, new List<MReportDay> { new MReportDay { ReportDayuuid = "r1" }, new MReportDay { ReportDayuuid = "r2" } }, null);

            new DReportDay().Update(key, new List<MReportDay> { new MReportDay { ReportDayuuid = "r1", RCost = 9 }, new MReportDay { ReportDayuuid = "r2" } }, r => { });

            Assert.Equal(9.0, new SQLiteCommand("select RCost from ReportDay where ReportDayuuid='r1'", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }

        [Fact]
        public void ReportDayStatementBatch_WithAFailingStatement_RollsBackAndThrows()
        {
            new DReportDay().Insert(key, new List<MReportDay> { new MReportDay { ReportDayuuid = "r1" } }, null);

            Assert.ThrowsAny<Exception>(() => new DReportDay().ExecuteCustomNonQuery(key,
                new List<string> { "update ReportDay set RCost=9", "update NoSuchTable set RCost=9" }));
            Assert.Equal(0.0, new SQLiteCommand("select RCost from ReportDay where ReportDayuuid='r1'", ManagerConnection.GetSQLiteConnection(key)).ExecuteScalar());
        }
    }
}
