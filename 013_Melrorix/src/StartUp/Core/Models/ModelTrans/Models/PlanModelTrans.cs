/*
 * Turns plan entities into PlanModel rows for display and copies one PlanModel's shown fields onto
 * another. TransEntityToModel first fills the shared base fields through TransEntity. It then
 * builds text for report figures, schedule, regions, negative words and budget from the entity,
 * using the current account's report date type and ad type. CopyModel casts both sides and hands
 * them to DoCopyModel. DoCopyModel copies field by field, then sets a merge status from the
 * entity's merged flag and the source tag when a database setting allows it.
 */
namespace Melrorix.StartUp.Core.Models.ModelTrans.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Caliburn.Micro;

    using RENNOTIA.Bll;
    using RENNOTIA.Bll.Interfaces;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;
    using RENNOTIA.Model;
    using RENNOTIA.Model.Entity;
    using static RENNOTIA.Model.MPlan;
    using RENNOTIA.Model.MelrorixEnum;

    using Melrorix.StartUp.Core.Models.Base;

    /// <summary>
    /// The plan model trans.
    /// </summary>
    public class PlanModelTrans : BaseTransFactory, IModelTrans
    {
        #region Public Methods and Operators

        /// <summary>
        /// The copy model.
        /// </summary>
        /// <param name="from">
        /// The from.
        /// </param>
        /// <param name="to">
        /// The to.
        /// </param>
        public void CopyModel(BaseMaterialModel from, BaseMaterialModel to)
        {
            // Both arguments are cast directly, so a model that is not a PlanModel throws
            // InvalidCastException instead of being skipped.
            this.DoCopyModel((PlanModel)from, (PlanModel)to);
        }

        /// <summary>
        /// The trans entity to model.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The SG.Melrorix.StartUp.Core.Models.BaseMaterialModel.
        /// </returns>
        public override BaseMaterialModel TransEntityToModel(IMaterialEntity obj)
        {
            // The as-cast gives null for anything that is not a PlanEntity, so the entity reads
            // below cannot succeed for such input.
            var entity = obj as PlanEntity;
            var model = new PlanModel();
            model.Entity = entity;

            // StatusName below reads model.Status and model.Tag, so this base step must run first
            // for its values to be used.
            TransEntity(model, entity);
            model.Name = entity.Name;
            model.StatusName = PlanValue.StatusStr(model.Status, model.Tag);
            model.MobilePriceRate = entity.MobilePriceRate.ToString();
            model.Budget = entity.Budget;
            // A zero budget shows a fixed label. Any other budget is shown as its double value, so
            // 500 shows as "500".
            model.BudgetName = entity.Budget == 0 ? "不限定额度" : MyConvert.ToDouble(entity.Budget).ToString();

            // A report date type of 1 makes impressions and CTR show "--" instead of numbers.
            int dateType = BAccount.CurrentAccount.ReportDateType;
            model.RImpression = dateType == 1 ? "--" : entity.RImpression.ToString();
            if (dateType == 1 || entity.RImpression == 0)
            {
                model.RCtr = "--";
            }
            else
            {
                // RCtr is stored scaled, so dividing by 10000 gives the percent value: 1234
                // becomes 0.1234 and shows as "0.12%". CTR also shows "--" when there are no
                // impressions.
                double ctr = Convert.ToDouble(entity.RCtr) / 10000;
                model.RCtr = ctr.ToString("0.00") + "%";
            }

            // RCpc is divided by 1,000,000 and, unlike CTR, does not depend on the date type:
            // 2500000 gives 2.5, which shows as "2.50".
            double cpc = MyTools.MyToDouble(entity.RCpc) / 1000000;
            model.RCpc = cpc.ToString("0.00");

            double cost = MyConvert.ToDouble(entity.RCost);
            // Cost is only formatted to two decimals, so 12.3 shows as "12.30".
            model.RCost = cost.ToString("0.00");
            model.RClick = entity.RClick;
            
            // 表格上显示这个
            if (BAccount.IsSmallAccountOrFullAccount("plantime_sample")
                && BAccount.CurrentAdType == MelrorixAdTypes.Pc)
            {
                // PC accounts that pass the account check for the "plantime_sample" key take
                // schedule text from the price factors. Every other account uses the JSON schedule
                // below.
                model.ScheduleStates = PlanValue.SchedulePriceFactorsStates(entity.SchedulePriceFactors);
            }
            else
            {
                // The schedule is held as JSON text. When deserialization yields null, the
                // schedule text becomes empty rather than null.
                var updateedSchedule = MyJson.Deserialize<MSchedule[]>(MyConvert.ToString(entity.Schedule));
                if (updateedSchedule != null)
                {
                    model.ScheduleStates = PlanValue.ScheduleStates(updateedSchedule);
                }
                else
                {
                    model.ScheduleStates = string.Empty;
                }
            }

            var planType = entity.PlanType; 
            model.PlanTypeStates = PlanValue.GetPlanType(planType);

            int storeCount = entity.StoreCount;
            // Store text depends on both the store count and the plan type, not on the count
            // alone.
            model.StoreStates = PlanValue.GetStore(storeCount, planType);
            
            // An IsAccountRegions value of 1 marks account-level regions. The region ids are
            // parsed from a JSON int array.
            var isAccountRegion = entity.IsAccountRegions == 1;
            var regions = MyJson.Deserialize<int[]>(MyConvert.ToString(entity.Regions));
            model.RegionsStates = PlanValue.RegionsState(isAccountRegion, regions);

            var negativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(entity.NegativeWords));
            int positiveNegative = 0;
            int exactNegative = 0;
            if (negativeWords != null)
            {
                var negativeWordList = new List<string>(negativeWords);
                // Null or empty entries are removed so they are not counted.
                negativeWordList.RemoveAll(_ => string.IsNullOrEmpty(_));
                positiveNegative = negativeWordList.Count;
            }

            var exactNegativeWords = MyJson.Deserialize<string[]>(MyConvert.ToString(entity.ExactNegativeWords));
            if (exactNegativeWords != null)
            {
                var exactNegativeWordList = new List<string>(exactNegativeWords);
                exactNegativeWordList.RemoveAll(_ => string.IsNullOrEmpty(_));
                exactNegative = exactNegativeWordList.Count;
            }

            // Gives the non-empty count of the first list, then the exact list. For example, 3 and
            // 2 gives "3:2", and a list that fails to parse counts as 0.
            model.NegativeWordsStates = positiveNegative + ":" + exactNegative;

            model.JoinUnionName = PlanValue.JoinUnionStr(entity.JoinUnion);
            model.BudgetOfflineTimeStates = string.Empty;

            return model;
        }

        /// <summary>
        /// The trans model to entity.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <returns>
        /// The SG.Melrorix.StartUp.Core.Models.IMaterialEntity.
        /// </returns>
        /// <exception cref="System.NotImplementedException">
        /// </exception>
        public override IMaterialEntity TransModelToEntity(BaseMaterialModel obj)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Methods

        /// <summary>
        /// The do copy model.
        /// </summary>
        /// <param name="from">
        /// The from.
        /// </param>
        /// <param name="to">
        /// The to.
        /// </param>
        private void DoCopyModel(PlanModel from, PlanModel to)
        {
            to.Entity = from.Entity;
            to.UUID = from.UUID;
            to.Tag = from.Tag;
            to.Status = from.Status;
            to.LocalState = from.LocalState;
            to.PauseName = from.PauseName;
            to.StatusName = from.StatusName;
            to.Name = from.Name;
            to.MobilePriceRate = from.MobilePriceRate;
            to.Budget = from.Budget;
            to.BudgetName = from.BudgetName;
            to.RImpression = from.RImpression;
            to.RCtr = from.RCtr; 
            to.RCpc = from.RCpc; 
            to.RCost = from.RCost; 
            to.RClick = from.RClick; 
            to.SchedulePriceFactorsStates = from.SchedulePriceFactorsStates;
            to.ScheduleStates = from.ScheduleStates;
            to.PlanTypeStates = from.PlanTypeStates;
            to.StoreStates = from.StoreStates;
            to.RegionsStates = from.RegionsStates;
            to.NegativeWordsStates = from.NegativeWordsStates;
            to.JoinUnion = from.JoinUnion;
            to.JoinUnionName = from.JoinUnionName;                 
            to.BudgetOfflineTimeStates = from.BudgetOfflineTimeStates;
            to.IsChecked = from.IsChecked;

            // Only Update, Delete and Add count as editing here, so AddUpdate does not.
            bool isEditing = from.Tag == OnlineType.Update || from.Tag == OnlineType.Delete || from.Tag == OnlineType.Add;
            // When the merged-state setting is off, the target's MergeStatus is not touched and
            // only its editing markers are cleared.
            if (!IoC.Get<IDbSettingBusiness>().SelectMergedState())
            {
                to.ClearEditingTag();
            }
            else
            {
                // The merge status holds two flags: 1 means merged only, 2 editing only, 3 both
                // and 0 neither. For example, a merged entity with Tag Update gives 3.
                if (from.Entity.IsMerged && !isEditing)
                {
                    to.MergeStatus = 1;
                }
                else if (!from.Entity.IsMerged && isEditing)
                {
                    to.MergeStatus = 2;
                }
                else if (from.Entity.IsMerged && isEditing)
                {
                    to.MergeStatus = 3;
                }
                else
                {
                    to.MergeStatus = 0;
                }

                // Editing markers are cleared on both branches, after MergeStatus has been set.
                to.ClearEditingTag();
            }
        }

        #endregion
    }
}
