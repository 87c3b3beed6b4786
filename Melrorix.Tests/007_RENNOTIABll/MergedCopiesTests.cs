using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// Jobs whose working body stands in the second copy of a class (BUpdateDB.cs, ModelValue._Plan.cs, GroupValue.cs).
    /// </summary>
    [Collection("AccountDatabase")]
    public class MergedCopiesTests
    {
        public MergedCopiesTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "merged007_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
        }

        [Fact]
        public void InitializeUUIDGenerator_MakesThePoolsOfEachSignedInAccount()
        {
            BUser.CurrentUsers = new List<MUser> { new MUser { AccountID = 8000301 }, new MUser { AccountID = 0 } };
            BUpdateDB.InitializeUUIDGenerator();
            var key = new DBKey { Type = DBType.Account, Key = "8000301" };
            Assert.Equal(14, BUpdateDB.SelectCount(key, "select count(*) from UuidGenerator"));
        }

        [Fact]
        public void PlanCopy_CopiesThePlanWithoutItsNegativeWords()
        {
            var source = new DBKey { Type = DBType.Account, Key = "8000302" };
            var target = new DBKey { Type = DBType.Account, Key = "8000303" };
            BUser.CurrentUser = new MUser { AccountID = 8000303, Use = UseType.Use };
            // The account row by SQL: BAccount.Insert of a new account asks the server for its sub-accounts.
            RENNOTIA.DalSqlite.Common.ManagerSqlite.ExecuteNonQuery(target, "INSERT INTO [Account] (Accountuuid, AccountID) VALUES (@uuid, @id)",
                new[] { new SQLiteParameter("@uuid", "a3"), new SQLiteParameter("@id", 8000303) });
            var plan = new MPlan
            {
                Planuuid = "p1", Accountuuid = "a2", CpcPlanId = 11, CpcPlanName = "春季计划", CpcPlanNameBackup = "春季计划",
                Regions = new[] { 1 }, RegionsBackup = new[] { 1 }, Schedule = new List<MPlan.MSchedule>(), ScheduleBackup = new List<MPlan.MSchedule>(),
                NegativeWords = new[] { "免费" }, NegativeWordsBackup = new[] { "免费" },
                ExactNegativeWords = new[] { "二手" }, ExactNegativeWordsBackup = new[] { "二手" }
            };
            BPlan.Insert(source, new List<MPlan> { plan });
            BGroup.Insert(source, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词",
                NegativeWords = new[] { "免费" }, NegativeWordsBackup = new[] { "免费" } } }, null);

            BCommon.PlanCopy(source, target, new List<MPlan> { BPlan.GetPlanByID(source, "p1") }, 8000303);

            MPlan copy = Assert.Single(BPlan.GetPlanByAccountID(target, 8000303));
            Assert.Equal("春季计划", copy.CpcPlanName);
            Assert.Equal(string.Empty, string.Join("", copy.NegativeWords ?? new string[0]));
            Assert.Equal(string.Empty, string.Join("", copy.ExactNegativeWords ?? new string[0]));
            MGroup group = Assert.Single(BGroup.GetGroupByPlanuuid(target, copy.Planuuid));
            Assert.Equal(string.Empty, string.Join("", group.NegativeWords ?? new string[0]));
            Assert.Equal(new[] { "免费" }, BPlan.GetPlanByID(source, "p1").NegativeWords);
        }
    }
}
