using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// The account database jobs of the main window: importing a backup (MyMainForm's import, through a
    /// "bak" key) and deleting an account's data (BAccount.Delete).
    /// </summary>
    [Collection("AccountDatabase")]
    public class AccountBackupTests
    {
        private const long AccountId = 8000002;
        private readonly DBKey key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };

        public AccountBackupTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bak007_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            BAccount.CurrentAccount = new MAccount { AccountID = AccountId, Accountuuid = "a1", Regions = new[] { 1 }, domains = new[] { "example.com" } };
            BUser.CurrentUser = new MUser { AccountID = AccountId };
        }

        private static MPlan Plan(string uuid, string name)
        {
            return new MPlan { Planuuid = uuid, Accountuuid = "a1", CpcPlanName = name, CpcPlanNameBackup = name, Budget = 100, BudgetBackup = 100, Regions = new[] { 1 } };
        }

        [Fact]
        public void ImportBackup_KeepsTheAccountsPlansAndAddsTheBackups()
        {
            DBKey bakKey = new DBKey { Type = DBType.User, Key = key.Key, AdType = BAccount.CurrentAdType, Suffix = "bak" };
            BPlan.Insert(key, new List<MPlan> { Plan(UUIDGenerator.NewUUID(key, UUIDGeneratorType.Plan), "春季计划") });
            BPlan.Insert(bakKey, new List<MPlan> { Plan(UUIDGenerator.NewUUID(bakKey, UUIDGeneratorType.Plan), "秋季计划") });

            // The import's steps after the unzip: merge, then drop the backup database and its file.
            List<string> added = BCommon.CopyDb(bakKey, key);
            ManagerConnection.DeleteDataBase(bakKey);

            Assert.Single(added);
            Assert.True(File.Exists(key.GetDataBasePath()));
            Assert.False(File.Exists(bakKey.GetDataBasePath()));
            Assert.Equal(new[] { "春季计划", "秋季计划" }, BPlan.GetListAll(key).Select(p => p.CpcPlanName).OrderBy(n => n));
        }

        [Fact]
        public void DeleteAccount_ClearsItsRows()
        {
            BPlan.Insert(key, new List<MPlan> { Plan("1", "春季计划") });
            BGroup.Insert(key, new MGroup { Groupuuid = "g1", Planuuid = "1", GroupName = "品牌词" });
            MyAsyncCallbackModel.StateType state = MyAsyncCallbackModel.StateType.Runing;

            BAccount.Delete(key, r => state = ((DeleteAsyncCallbackEvnetResult)r.AsyncState).State);

            Assert.Equal(MyAsyncCallbackModel.StateType.Finish, state);
            Assert.Empty(BPlan.GetListAll(key));
            Assert.Empty(BGroup.GetListAll(key));
        }
    }
}
