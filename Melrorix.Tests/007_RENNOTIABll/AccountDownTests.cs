using System;
using System.IO;
using System.Linq;
using System.Data.SQLite;
using System.Threading;
using AdPlatformStandIn;
using Melrorix.Tests.APIMelrorix;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// BAccountDown run inside an application domain of its own (the client reads its addresses once), against the
    /// stand-in on 127.0.0.1: the split download's zipped GB2312 files are parsed into a real account database.
    /// </summary>
    public class AccountDownRunner : MarshalByRefObject
    {
        public string[] DownloadIntoDatabase(string dataDir)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataDir);
            // The user row the download binds the account to (written by SQL: DUser encrypts passwords through a native library).
            RENNOTIA.DalSqlite.Common.ManagerSqlite.ExecuteNonQuery(new DBKey { Type = DBType.User, Key = "User" },
                "INSERT INTO [User] (Useruuid, Name, AccountID) VALUES (@Useruuid, @Name, @AccountID)",
                new[] { new SQLiteParameter("@Useruuid", "u1"), new SQLiteParameter("@Name", "user01"), new SQLiteParameter("@AccountID", 8000001) });
            var key = new DBKey { Type = DBType.Account, Key = "8000001" };
            var done = new ManualResetEvent(false);
            bool parsed = false;
            var down = new BAccountDown();
            down.AsyncDownCallback += (res, args) =>
            {
                parsed |= args.ProgressType == EnumProgressType.OPT_PARSED;
                if (parsed || (res != null && res.IsFail))
                {
                    done.Set();
                }
            };
            var header = new MyAuthHeader { UserName = "user01", Password = "user-pass", RememberPassword = true, MyRole = MyRole.客户 };
            down.BeginDownLoadFile(header, key, new long[0], true, "u1", "示例花店", new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true });
            if (!done.WaitOne(60000) || !parsed)
            {
                throw new InvalidOperationException("the download was not parsed");
            }
            return new[]
            {
                BAccount.GetAccountByAccountId(key, 8000001).Company,
                string.Join(",", BPlan.GetListTree(key, RENNOTIA.Common.MyTools.SortMode.ByCpcPlanName, RENNOTIA.Common.MyTools.SortAscending.ASC).Select(p => p.CpcPlanName)),
                BKeyWord.GetKeywordIDsServer(key).Count.ToString(),
                string.Join(",", BPlan.GetListTree(key, RENNOTIA.Common.MyTools.SortMode.ByCpcPlanName, RENNOTIA.Common.MyTools.SortAscending.ASC).Select(p => (int)p.LocalState).Distinct())
            };
        }
    }

    [Collection("LocalServer")]
    public class AccountDownTests : IDisposable
    {
        private readonly StandInServer server;
        private readonly AppDomain domain;

        public AccountDownTests()
        {
            server = StandIn.Start(StandIn.Data(), true);
            domain = AppDomain.CreateDomain("bll", null, AppDomain.CurrentDomain.SetupInformation);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            server.Dispose();
        }

        [Fact]
        public void SplitDownload_ParsedIntoTheAccountDatabase()
        {
            var runner = (AccountDownRunner)domain.CreateInstanceAndUnwrap(typeof(AccountDownRunner).Assembly.FullName, typeof(AccountDownRunner).FullName);
            string dir = Path.Combine(Path.GetTempPath(), "down007_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);

            string[] result = runner.DownloadIntoDatabase(dir);

            Assert.Equal("示例花店", result[0]);
            Assert.Equal("绿植租摆,鲜花速递", result[1]);
            Assert.NotEqual("0", result[2]);
            // Downloaded rows carry no local error (the account tree shows a plan with one in the error colour).
            Assert.Equal("0", result[3]);
        }
    }
}
