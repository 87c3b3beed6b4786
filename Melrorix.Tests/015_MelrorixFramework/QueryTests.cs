using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Melrorix.Framework.Database;
using Xunit;

namespace Melrorix.Tests.Framework
{
    public class QueryTests : IDisposable
    {
        public enum PlanTag { None = 0, Add = 1, Delete = 3 }

        [Table("Plan")]
        public class PlanRow
        {
            [Column("Planuuid", ColumnKey.Unique, true)]
            public string UUID { get; set; }

            [Column("CpcPlanId")]
            public long Id { get; set; }

            [Column("CpcPlanName")]
            public string Name { get; set; }

            public bool Pause { get; set; }

            public PlanTag Tag { get; set; }

            public int TagCount { get; set; }

            [Column(IsColumn = false)]
            public string Display { get; set; }
        }

        [Table("Group")]
        public class GroupRow
        {
            [Column("Groupuuid", ColumnKey.Primary, false, true)]
            public string UUID { get; set; }

            public string Planuuid { get; set; }
        }

        private readonly string file = Path.Combine(Path.GetTempPath(), "query-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly SQLiteConnection connection;

        public QueryTests()
        {
            connection = new SQLiteConnection("data source=" + file + ";Version=3;");
            connection.Open();
            new DbContext(connection, DatasourceType.SQLite).Execute(
                "CREATE TABLE [Plan] (Planuuid TEXT(32) NOT NULL, CpcPlanId BIGINT, CpcPlanName TEXT, Pause BOOL, Tag INT, TagCount INT);" +
                "CREATE TABLE [Group] (Groupuuid TEXT(32) NOT NULL, Planuuid TEXT);");
        }

        public void Dispose()
        {
            connection.Dispose();
            SQLiteConnection.ClearAllPools();
            File.Delete(file);
        }

        private IDbContext Context()
        {
            return new DbContext(connection, DatasourceType.SQLite);
        }

        private void Seed()
        {
            var db = Context();
            db.BeginTransaction();
            db.From<PlanRow>().Insert(Enumerable.Range(1, 5).Select(i => new PlanRow
            {
                UUID = "p" + i, Id = i * 10, Name = "plan'" + i, Pause = i % 2 == 0, Tag = i == 5 ? PlanTag.Delete : PlanTag.Add, Display = "x"
            }));
            db.From<GroupRow>().InsertList(new[] { new GroupRow { UUID = "g1", Planuuid = "p1" }, new GroupRow { UUID = "g2", Planuuid = "p2" } }, true);
            db.Commit();
        }

        [Fact]
        public void InsertAndSelect_MapColumnsOntoProperties()
        {
            Seed();
            var plan = Context().From<PlanRow>().Where(m => m.UUID == "p2").Single();

            Assert.Equal(20, plan.Id);
            Assert.Equal("plan'2", plan.Name);
            Assert.True(plan.Pause);
            Assert.Equal(PlanTag.Add, plan.Tag);
            Assert.Null(plan.Display);
            Assert.Equal("p2", new SQLiteCommand("select Planuuid from [Plan] where CpcPlanId = 20", connection).ExecuteScalar());
        }

        [Fact]
        public void Where_InEnumBoolAndConditionalClauses()
        {
            Seed();
            var ids = new[] { 10L, 20L, 30L, 50L };
            PlanTag tag = PlanTag.Delete;

            var rows = Context().From<PlanRow>()
                .Where(m => m.Id.In(ids) && m.Tag != tag)
                .Where(m => !m.Pause)
                .Where(m => m.Name == "nothing", false)
                .OrderBy(m => m.Id)
                .Select(m => m.UUID).ToList();

            Assert.Equal(new[] { "p1", "p3" }, rows);
            Assert.Equal(3, Context().From<PlanRow>().Where(m => Operator.NotIn(m.UUID, new[] { "p1", "p2" })).Count());
            Assert.Equal(0, Context().From<PlanRow>().Where(m => m.UUID.In(new string[0])).Count());
            Assert.True(Context().From<PlanRow>().Where(m => m.Name.Contains("'3")).Exists());
        }

        [Fact]
        public void SkipOrderAndPartialColumns()
        {
            Seed();
            var page = Context().From<PlanRow>().OrderBy("CpcPlanId desc").Skip(1, 2).Select("CpcPlanId,Planuuid").ToList();

            Assert.Equal(new long[] { 40, 30 }, page.Select(p => p.Id));
            Assert.Equal("p4", page[0].UUID);
            Assert.Null(page[0].Name);
        }

        [Fact]
        public void Update_EntityColumnsAndSetExpressions()
        {
            Seed();
            var db = Context();
            db.From<PlanRow>().Update(new PlanRow { UUID = "p1", Id = 11, Name = "renamed", Tag = PlanTag.None });
            db.From<PlanRow>().Update(new[] { new PlanRow { UUID = "p2", TagCount = 7, Name = "ignored" } }, m => new { m.UUID, m.TagCount });
            db.From<PlanRow>().Set(m => m.TagCount, m => m.TagCount + 2).Where(m => m.UUID == "p2").Update();

            var p1 = db.From<PlanRow>().Where(m => m.UUID == "p1").Single();
            var p2 = db.From<PlanRow>().Where(m => m.UUID == "p2").Single();
            Assert.Equal(11, p1.Id);
            Assert.Equal("renamed", p1.Name);
            Assert.Equal(9, p2.TagCount);
            Assert.Equal("plan'2", p2.Name);
        }

        [Fact]
        public void Delete_BySubQueryAndRollback()
        {
            Seed();
            var db = Context();
            var paused = new SubQuery<PlanRow>().Where(m => m.Pause == true).Select(m => m.UUID);
            Assert.Equal(1, db.From<GroupRow>().Where(m => Operator.In(m.Planuuid, paused), true).Delete());
            Assert.Equal("g1", db.From<GroupRow>().Select(m => m.UUID).Single());

            db.BeginTransaction();
            db.From<PlanRow>().Delete();
            db.Rollback();
            Assert.Equal(5, db.From<PlanRow>().Count());
        }
    }
}
