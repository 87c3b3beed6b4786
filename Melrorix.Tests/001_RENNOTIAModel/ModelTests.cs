using System.Collections.Generic;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Model
{
    public class ModelTests
    {
        [Fact]
        public void IdeaSetter_MarksItsFlagAndRaisesOnlyOnChange()
        {
            var idea = new MIdea();
            var raised = new List<string>();
            idea.PropertyChanged += (s, e) => raised.Add(e.PropertyName);

            idea.Title = "t";
            idea.Title = "t";
            idea.IsMerged = true;

            Assert.Equal(new[] { "Title", "IsMerged" }, raised);
            Assert.True(idea.IsEnabled_Title);
            Assert.True(idea.IsEnabled_IsMerged);
            Assert.False(idea.IsEnabled_Description1);
        }

        [Fact]
        public void PlanSetter_OfTheCurrentValueMarksTheFlagWithoutEvent()
        {
            var plan = new MPlan();
            int events = 0;
            plan.PropertyChanged += (s, e) => events++;

            plan.Budget = 0;

            Assert.Equal(0, events);
            Assert.True(plan.IsEnabled_Budget);
            Assert.False(plan.IsEnabled_CpcPlanName);
        }

        [Fact]
        public void PlanTags_ReportAModifiedColumn()
        {
            var plan = new MPlan { BudgetTag = ColumnState.Modified };

            Assert.Contains(ColumnState.Modified, plan.GetAllTags());
            Assert.DoesNotContain(ColumnState.Modified, new MPlan().GetAllTags());
        }

        [Fact]
        public void StoredNumbers_ConvertToTheStatesTheDalCompares()
        {
            // DPlan and the validation SQL read these columns as numbers.
            Assert.Equal(ColumnState.Normal, (ColumnState)MyConvert.ToShort("0"));
            Assert.Equal(ColumnState.Modified, (ColumnState)MyConvert.ToShort("1"));
            Assert.Equal(OnlineType.Add, (OnlineType)MyConvert.ToInt("1"));
            Assert.Equal(OnlineType.Modify, (OnlineType)MyConvert.ToInt("2"));
            Assert.Equal(OnlineType.Delete, (OnlineType)MyConvert.ToInt("3"));
            Assert.Equal(1, (int)DeviceType.PC);
            Assert.Equal(2, (int)DeviceType.Mobile);
            Assert.Equal(ErrorCode.None, ErrorCode.Success);
        }

        [Fact]
        public void SchedulePriceFactors_SurviveTheStoredText()
        {
            var factors = new List<MPlan.MSchedulePriceFactors>
            {
                new MPlan.MSchedulePriceFactors { TimeId = 3, PriceFactor = 1.5 },
                new MPlan.MSchedulePriceFactors { TimeId = 4, PriceFactor = 0.8 }
            };

            string text = MPlan.MSchedulePriceFactors.GetSchedulePriceFactorsStr(factors);
            var back = MPlan.MSchedulePriceFactors.GetSchedulePriceFactors(text);

            Assert.Equal("3**1.5||4**0.8", text);
            Assert.Equal(2, back.Count);
            Assert.Equal(4, back[1].TimeId);
            Assert.Equal(0.8, back[1].PriceFactor);
            Assert.Empty(MPlan.MSchedulePriceFactors.GetSchedulePriceFactors(null));
            Assert.Equal(7 * 24, MPlan.MSchedulePriceFactors.GetAllPriceFactorsIsZero().Count);
        }

        [Fact]
        public void CrownListClone_HasItsOwnCellsAndRowCol()
        {
            var list = new MCrownList
            {
                SubchainList = new List<MCrownListSubchain>
                {
                    new MCrownListSubchain { Rank = CrownListSubchainRank.Row1Subchain1, Name = "a" },
                    new MCrownListSubchain { Rank = CrownListSubchainRank.Row2Subchain3, Name = "b" },
                    new MCrownListSubchain { Rank = CrownListSubchainRank.Row2Subchain5 }
                }
            };
            list.SetRowCol();

            var copy = (MCrownList)list.Clone();
            copy.SubchainList.Clear();

            Assert.Equal(2, list.RowCount);
            Assert.Equal(3, list.ColCount);
            Assert.Equal(3, list.SubchainList.Count);
            Assert.True(MCrownList.IsColumn3(CrownListSubchainRank.Row2Subchain3));
            Assert.Equal("第1行第2列", MCrownListSubchain.GetRankDes(CrownListSubchainRank.Row1Subchain2));
        }

        [Fact]
        public void CrownListCell_KnowsItsRowAndColumn()
        {
            var cell = new CrownListSubchain { Rank = CrownListSubchainRank.Row2Subchain3 };

            Assert.Equal(2, cell.RowIndex);
            Assert.Equal(3, cell.ColIndex);
        }

        [Fact]
        public void GroupNegativeWords_AreStoredAsJson()
        {
            var group = new Group { NegativeWordsArray = new[] { "a", "b" } };

            Assert.Equal(new[] { "a", "b" }, group.NegativeWordsArray);
            Assert.Contains("\"a\"", group.NegativeWords);
        }

        [Fact]
        public void Regions_ShowAsNamesOrAllRegions()
        {
            var codes = new List<int>();
            RegionService.Load(new List<ModelRegion> { new ModelRegion { Code = 200, ParentID = 1, Name = "北京" }, new ModelRegion { Code = 300, ParentID = 3, Name = "上海" }, new ModelRegion { Code = 800, ParentID = 5, Name = "广西" } });

            Assert.Equal("所有地区", RegionService.GetAreaToString(null));
            Assert.Equal("北京,上海", RegionService.GetAreaToString(new[] { 200, 300 }));
            Assert.True(RegionService.MyRegionValidata(ref codes, "北京，上海"));
            Assert.Equal(new[] { 200, 300 }, codes);
            Assert.False(RegionService.MyRegionValidata(ref codes, "火星"));
            Assert.Equal("广西", RegionService.UnifyOtherPlatCityName("广西壮族自治区"));
        }

        [Fact]
        public void PlanImport_RejectsAMissingNameOrABadBudget()
        {
            var errors = new List<string>();

            Assert.False(new ModelImpPlanDTO().InsertValidate(ref errors));
            Assert.False(new ModelImpPlanDTO { PlanName = "p", PlanBudget = "x" }.InsertValidate(ref errors));
            Assert.True(new ModelImpPlanDTO { PlanName = "p", PlanBudget = "100", PlanRegions = "所有地区" }.InsertValidate(ref errors));
            Assert.Equal(2, errors.Count);
        }

        [Fact]
        public void CrownCommonKeyClone_SharesNoSubchainWithTheOriginal()
        {
            var key = new MCrownCommonKey { Groupuuid = "g1", SubchainList = new List<MCrownCommonKeySubchain> { new MCrownCommonKeySubchain { Name = "n", Rank = CrownCommonKeySubchainRank.Page1Name } } };

            var copy = (MCrownCommonKey)key.Clone();
            copy.Groupuuid = "g2";
            copy.SubchainList[0].Name = "m";

            Assert.Equal("g1", key.Groupuuid);
            Assert.Equal("n", key.SubchainList[0].Name);
            Assert.Equal(CrownCommonKeySubchainRank.Page1Name, copy.SubchainList[0].Rank);
        }

        [Fact]
        public void ImageSize_SurvivesTheStoredContent()
        {
            var big = new BigImageEntity { Width = 640, Height = 200 };
            big.TransToContent();
            var bigRead = new BigImageEntity { Content = big.Content };
            bigRead.TransFromContent();

            var single = new SingleImageEntity { Width = 500, Height = 400 };
            single.TransToContent();
            var singleRead = new SingleImageEntity { Content = single.Content };
            singleRead.TransFromContent();

            Assert.Equal(new[] { 640, 200 }, new[] { bigRead.Width, bigRead.Height });
            Assert.Equal(new[] { 500, 400 }, new[] { singleRead.Width, singleRead.Height });
        }
    }
}
