using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melrorix.Framework;
using RENNOTIA.Bll.Implements;
using RENNOTIA.DalSqlite.Implements;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Model;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// The crown, super crown and plan business classes over a real account database in a temp folder
    /// (one collection with the other classes that point XDG_DATA_HOME at their own folder).
    /// </summary>
    [Collection("AccountDatabase")]
    public class MaterialBusinessTests
    {
        private readonly DBKey key;
        private readonly LogService log = new LogService();

        public MaterialBusinessTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bll007m_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
        }

        [Fact]
        public void MobileCrownCommonKey_BindToGroupThenRestore_KeepsBackupOfBindings()
        {
            var business = new CrownCommonKeyMobileBusiness(log, new CrownCommonKeyRepository(log), new MaterialStyleRepository(log), new MaterialStyleGrpRepository(log));
            business.InsertList(key, new[] { new CrownCommonKey { UUID = "k1", Id = 31, Planuuid = "p1", Groupuuid = "g1", DeviceType = DeviceType.Mobile,
                SubchainList = new List<CrownCommonKeySubchain>(), PicList = new List<CrownCommonKeyPic>() } });

            business.UpdateBindList(key, new[] { "k1" }, new[] { new BinderModel { Level = MaterialStyleGrpLevel.Group, Id = 5, UUID = "g1" } });
            var bound = (CrownCommonKey)business.GetListByUUIDs(key, new[] { "k1" }).Single();
            Assert.Equal(ColumnState.Modified, bound.MaterialStyleGrpTag);
            Assert.Equal("g1", bound.MaterialStyleGrpList.Single().TargetUUID);
            Assert.Equal(MaterialType.CrownCommonKeyMobile, bound.MaterialStyleGrpList.Single().MaterialType);

            business.RestoreBindList(key, new[] { "k1" });
            var restored = (CrownCommonKey)business.GetListByUUIDs(key, new[] { "k1" }).Single();
            Assert.Equal(ColumnState.NotModified, restored.MaterialStyleGrpTag);
            Assert.Null(restored.MaterialStyleGrpList);
        }

        [Fact]
        public void SuperCrownkeyword_PcAndMobileBusinesses_EachSeeOnlyTheirDevice()
        {
            var repository = new SuperCrownkeywordRepository(log);
            var pc = new SuperCrownkeywordPcBusiness(log, repository);
            var mobile = new SuperCrownkeywordMobileBusiness(log, repository);
            pc.InsertList(key, new[]
            {
                new SuperCrownkeyword { UUID = "pc1", Id = 1, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, Name = "鲜花", DeviceType = DeviceType.PC },
                new SuperCrownkeyword { UUID = "mb1", Id = 2, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, Name = "鲜花", DeviceType = DeviceType.Mobile }
            });

            Assert.Equal(new long[] { 1 }, pc.GetMaterialIdsByPlanIds(key));
            Assert.Equal(new long[] { 2 }, mobile.GetMaterialIdsByPlanIds(key));

            mobile.DeleteByCpcPlanuuid(key, new[] { "p1" });
            Assert.Equal(new long[] { 1 }, pc.GetMaterialIdsByPlanIds(key));
            Assert.Empty(mobile.GetMaterialIdsByPlanIds(key));
        }

        [Fact]
        public void PcSuperCrownidea_DeleteShadowsByIds_LeavesTheIdeaItShadows()
        {
            var business = new SuperCrownideaPcBusiness(log, new SuperCrownideaRepository(log));
            Func<string, bool, SuperCrownidea> idea = (uuid, shadow) => new SuperCrownidea { UUID = uuid, Id = 7, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11,
                IsShadow = shadow, DeviceType = DeviceType.PC, SubchainList = new List<SuperCrownideaSubchain>(), PicList = new List<SuperCrownideaPic>() };
            business.InsertList(key, new[] { idea("i1", false), idea("s1", true) });
            Assert.Equal(new long[] { 7 }, business.GetShadowMaterialIdsByPlanIds(key, new long[] { 11 }));

            business.DeleteShadowsByIds(key, new long[] { 7 });
            Assert.Empty(business.GetShadowMaterialIdsByPlanIds(key));
            Assert.Equal("i1", business.GetListByIds(key, new long[] { 7 }).Cast<SuperCrownidea>().Single().UUID);
        }

        [Fact]
        public void Plan_RestoreByUUIDs_RollsBackEditsAndDropsLocalPlans()
        {
            var business = new PlanBusiness(log, new PlanRepository(log));
            var plans = new[]
            {
                new PlanEntity { UUID = "online", Accountuuid = "a1", CpcPlanName = "夏季计划", CpcPlanNameBackup = "春季计划", CpcPlanNameTag = ColumnState.Modified,
                    Budget = 100, BudgetBackup = 100, PlanType = PlanType.Mobile, PlanTypeBackup = PlanType.Common, PlanTypeTag = ColumnState.Modified },
                new PlanEntity { UUID = "local", Accountuuid = "a1", CpcPlanName = "新计划" }
            };
            business.InsertList(key, plans);
            plans[0].Tag = OnlineType.Update;
            plans[1].Tag = OnlineType.Add;
            business.UpdateList(key, plans, m => new { m.Tag });
            List<string>[] effectPlans = null;

            Assert.True(business.RestoreByUUIDs(key, new[] { "online", "local" }, ref effectPlans));
            Assert.Equal(new[] { "online" }, effectPlans[0]);
            Assert.Equal(new[] { "local" }, effectPlans[1]);
            var plan = (PlanEntity)business.GetListByUUIDs(key, new[] { "online", "local" }).Single();
            Assert.Equal("春季计划", plan.CpcPlanName);
            Assert.Equal(OnlineType.None, plan.Tag);
            Assert.Equal(PlanType.Common, business.GetPlanType(key, new[] { "online" })["online"]);
        }

        [Fact]
        public void Plan_LocalPlansDeletedOrRestored_TakeTheirExtraIdeaShadowsAlong()
        {
            var business = new PlanBusiness(log, new PlanRepository(log));
            var plans = new[] { new PlanEntity { UUID = "deleted", Accountuuid = "a1", CpcPlanName = "新计划" }, new PlanEntity { UUID = "restored", Accountuuid = "a1", CpcPlanName = "夏季计划" } };
            business.InsertList(key, plans);
            plans[0].Tag = plans[1].Tag = OnlineType.Add;
            business.UpdateList(key, plans, m => new { m.Tag });
            RENNOTIA.Bll.BExtraShadowIdea.Insert(key, new List<MExtraShadowIdea>
            {
                new MExtraShadowIdea { Extraideauuid = "e1", ExtraideaId = 51, Planuuid = "deleted", Groupuuid = "g1", SubchainList = new List<MExtraShadowIdeaSubchain>(), PicList = new List<MExtraShadowIdeaPic>() },
                new MExtraShadowIdea { Extraideauuid = "e2", ExtraideaId = 52, Planuuid = "restored", Groupuuid = "g2", SubchainList = new List<MExtraShadowIdeaSubchain>(), PicList = new List<MExtraShadowIdeaPic>() }
            });
            List<string>[] effectPlans = null;
            Assert.Equal(new long[] { 51, 52 }, RENNOTIA.Bll.BExtraShadowIdea.GetShadowIdeaIDs(key));

            Assert.True(business.DeleteVirtualByUUIDs(key, new[] { "deleted" }, ref effectPlans));
            Assert.Equal(new long[] { 52 }, RENNOTIA.Bll.BExtraShadowIdea.GetShadowIdeaIDs(key));
            Assert.True(business.RestoreByUUIDs(key, new[] { "restored" }, ref effectPlans));
            Assert.Empty(RENNOTIA.Bll.BExtraShadowIdea.GetShadowIdeaIDs(key));
        }

        [Fact]
        public void Keyword_DeleteByGroupuuids_RemovesTheKeywordsOfTheDeletedGroup()
        {
            var business = new KeyWordBusiness(log, new KeyWordRepository(log));
            business.InsertList(key, new[]
            {
                new KeyWord { UUID = "k1", Id = 1, Planuuid = "p1", Groupuuid = "g1", GroupId = 21, Name = "鲜花速递" },
                new KeyWord { UUID = "k2", Id = 2, Planuuid = "p1", Groupuuid = "g2", GroupId = 22, Name = "同城鲜花" }
            });

            business.DeleteByGroupuuids(key, new[] { "g1" });

            Assert.Equal(new[] { "k2" }, business.GetListByUUIDs(key, new[] { "k1", "k2" }).Select(m => m.UUID));
        }

        [Fact]
        public void BigImage_ContentEditedBackWhilePaused_StaysTaggedForUpdate()
        {
            var business = new BigImageBusiness(log, new MaterialStyleRepository(log), new MaterialStyleGrpRepository(log));
            business.InsertList(key, new[] { new BigImageEntity { UUID = "b1", Id = 41, MaterialType = MaterialType.BigImage, BigPic = "a.png",
                Pause = true, PauseTag = ColumnState.Modified, Tag = OnlineType.Update } });
            var image = (BigImageEntity)business.GetListByUUIDs(key, new[] { "b1" }).Single();

            image.BigPic = "b.png";
            business.UpdateContent(key, new[] { image });
            image.BigPic = "a.png";
            business.UpdateContent(key, new[] { image });

            var saved = (BigImageEntity)business.GetListByUUIDs(key, new[] { "b1" }).Single();
            Assert.Equal(ColumnState.NotModified, saved.ContentTag);
            Assert.Equal(OnlineType.Update, saved.Tag);
        }
    }
}
