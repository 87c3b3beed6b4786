using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// The business layer over a real account database in a temp folder (see the 006 tests).
    /// </summary>
    public class BllTests
    {
        private readonly DBKey key;

        public BllTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bll007_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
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
    }
}
