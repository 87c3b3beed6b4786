using System;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp;
using Melrorix.StartUp.Core.Transfer.DownIncrement;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.StartUp.Core
{
    /// <summary>
    /// Whether an account's local data may take an incremental download: the checker reads the
    /// account's plans, groups, keywords and ideas through the container the program's start fills.
    /// </summary>
    [Collection("LocalServer")]
    public class DownIncrementCheckerTests
    {
        /// <summary>One account with the uploaded plan p1 (group g1) in a fresh data folder (the folder is read once per process,
        /// so each test takes an account of its own).</summary>
        internal static DBKey Seed(long AccountId)
        {
            string dir = Path.Combine(Path.GetTempPath(), "incr013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            ProgramContainer.Use();
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);

            MUser user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey key = BAccount.GetDBKey(AccountId);
            IoC.Get<IPlanBusiness>().Insert(key, new PlanEntity { UUID = "p1", Id = 11, Accountuuid = user.Useruuid, CpcPlanName = "春季计划", Tag = OnlineType.Normal });
            return key;
        }

        [Fact]
        public void AccountWithoutLocalEditsMayDownloadIncrementally()
        {
            const long AccountId = 8000131;
            Seed(AccountId);

            string errMsg;
            bool ok = new DownIncrementChecker(new MAccountState(AccountId, BAccount.CurrentAdType)).CheckLocalIncrement(out errMsg);

            Assert.True(ok);
            Assert.Equal(string.Empty, errMsg);
        }

        [Fact]
        public void KeywordWaitingForUploadBlocksTheIncrement()
        {
            const long AccountId = 8000132;
            DBKey key = Seed(AccountId);
            IoC.Get<IKeyWordBusiness>().InsertList(key, new[] { new KeyWord { UUID = "k1", Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, Name = "鲜花", Tag = OnlineType.Add } });

            string errMsg;
            bool ok = new DownIncrementChecker(new MAccountState(AccountId, BAccount.CurrentAdType)).CheckLocalIncrement(out errMsg);

            Assert.False(ok);
            Assert.Equal("本地有物料变更，请及时上传或还原后，再进行下载更新", errMsg);
        }

        [Fact]
        public void IncrementStoresAnIdeaNewToTheAccount()
        {
            const long AccountId = 8000133;
            DBKey key = Seed(AccountId);
            string csv = Path.Combine(Path.GetTempPath(), "idea013_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv, "推广计划ID,推广组ID,创意ID,创意标题,操作\r\n11,21,501,夏日鲜花,1\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            var context = new Melrorix.StartUp.Core.Transfer.Download.DownloadContext();
            context.PlanIdDic[11] = "p1";

            new Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader.IdeaDownloader(context).Save(key, new SGmodel { csvPath = csv }, null);

            var idea = (Idea)IoC.Get<IIdeaBusiness>().GetListByIds(key, new long[] { 501 }).Single();
            Assert.Equal("夏日鲜花", idea.Name);
        }

        [Fact]
        public void IncrementStoresTheNotYetEffectiveRowAsTheIdeasShadow()
        {
            const long AccountId = 8000134;
            DBKey key = Seed(AccountId);
            string csv = Path.Combine(Path.GetTempPath(), "idea013_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv, "推广计划ID,推广组ID,创意ID,创意标题,操作,是否为修改未生效物料\r\n11,21,501,夏日鲜花,1,0\r\n11,21,501,秋日鲜花,1,1\r\n", System.Text.Encoding.GetEncoding("GB2312"));
            var context = new Melrorix.StartUp.Core.Transfer.Download.DownloadContext();
            context.PlanIdDic[11] = "p1";

            new Melrorix.StartUp.Core.Transfer.DownIncrement.Downloader.IdeaDownloader(context).Save(key, new SGmodel { csvPath = csv }, null);

            var idea = (Idea)IoC.Get<IIdeaBusiness>().GetListByIds(key, new long[] { 501 }).Single();
            Assert.Equal("夏日鲜花", idea.Name);
            ShadowIdea shadow = IoC.Get<IIdeaShadowBusiness>().GetList<ShadowIdea>(key).Single();
            Assert.Equal("秋日鲜花", shadow.Title);
            Assert.Equal(idea.UUID, shadow.Ideauuid);
        }
    }
}
