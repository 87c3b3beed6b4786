using System;
using System.Collections.Generic;
using System.IO;
using Melrorix.Framework;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Implements;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// A long sub-link stored by its business (MaterialType.SubchainSingleLong) is validated by SubchainValue,
    /// which names the same material SINGLELONGCHAIN: the twin names share one value.
    /// </summary>
    [Collection("LocalServer")]
    public class SubchainMaterialTypeTests
    {
        [Fact]
        public void PausingAStoredLongSubchain_ValidatesItAndSavesThePause()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bll007s_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            const long AccountId = 8000171;
            BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(AccountId);
            var log = new LogService();
            var business = new SubchainSingleLongBusiness(log, new MaterialStyleRepository(log), new MaterialStyleGrpRepository(log));
            var subchain = new SubchainEntity { UUID = "s1", MaterialType = MaterialType.SubchainSingleLong, Tag = OnlineType.Normal,
                SubchainItemList = new List<SubchainItem> { new SubchainItem { Name = "鲜花", Content = "同城鲜花速递", URL = "http://example.com/a" } } };
            subchain.TransToContent();
            business.InsertList(key, new[] { subchain });

            business.UpdatePause(key, "s1", true);

            SubchainEntity paused = business.GetSingleByUUID(key, "s1");
            Assert.True(paused.Pause);
            Assert.Equal(MaterialType.LongSubchain, paused.MaterialType);
        }
    }
}
