/*
 * Declares plan storage by joining the material, base, list-window and upload contracts. It covers
 * plan lookups by uuid, name, account and upload state, id and column-selective updates, plan-type
 * reads and changes, and counts. It also has a delete by id kept apart from the inherited
 * DeleteByIds. Several members repeat inherited signatures, so one public method serves both
 * declarations.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IPlanBusiness : IMaterialBusiness, IBaseBusiness, IListWindow, IUploadBusiness
    {
        long CountPlansUpload(DBKey key, IEnumerable<string> planuuids);

        IEnumerable<PlanEntity> GetPlanByUuids(DBKey key, IEnumerable<string> uuids);

        IEnumerable<PlanEntity> GetUploadPlan(DBKey key);

        int UpdatePlanID(DBKey dbKey, PlanEntity plan);

        int Update(DBKey dbKey, PlanEntity plan, Expression<System.Func<PlanEntity, object>> updateColumns=null);

        long InsertList(DBKey dbKey, IEnumerable<PlanEntity> list);

        IEnumerable<PlanEntity> GetPlansByName(DBKey key, string[] names);

        void UpdatePlanTag(List<PlanEntity> Plans);

        /// <summary>
        /// Unlike Update, updateColumns has no default here, so each caller passes a selector or an
        /// explicit null.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<PlanEntity> plans,Expression<System.Func<PlanEntity,object>> updateColumns);

        void RefreshBindingData(IEnumerable<string> affectedUuids);

        /// <summary>
        /// Repeats IMaterialBusiness.IsHaveOtherLocalState exactly.
        /// </summary>
        HashSet<int> IsHaveOtherLocalState(DBKey dbKey, IEnumerable<string> selectedUuids);

        int Insert(DBKey dbKey, PlanEntity entity);

        IEnumerable<PlanEntity> GetPlansByAccountuuid(DBKey key, string accountUUID);

        /// <summary>
        /// 得到与指定计划名称一样的计划
        /// </summary>
        List<PlanEntity> GetSameNamePlans(DBKey key, string uuid, string name);

        Dictionary<long, string> GetDicIdUUID(DBKey dbKey);

        long CountAllPlans(DBKey key);

        /// <summary>
        /// Has the same parameters as the inherited DeleteByIds under another name; which rows go
        /// with the plans is left to the implementation.
        /// </summary>
        int DeleteWithOthersByIds(DBKey dbKey, IEnumerable<long> ids);

        Dictionary<string, MelrorixEnum.PlanType> GetPlanType(DBKey dbKey, IEnumerable<string> uuid);

        bool CheckHasPlanType(DBKey dbKey,  IEnumerable<string> uuids, List<MelrorixEnum.PlanType> planTypes);

        /// <summary>
        /// Takes the plan's prior type as sourcePlanType next to the plan that carries its new
        /// state.
        /// </summary>
        int UpdatePlanType(DBKey dbKey, PlanEntity plan, MelrorixEnum.PlanType sourcePlanType);

        /// <summary>
        /// 得到与指定计划名称一样的计划
        /// </summary>
        IEnumerable<PlanEntity> GetSameNamePlans(DBKey dbKey, PlanEntity plan);

        /// <summary>
        /// Matches IListWindow.GetSearchCount, which this contract also inherits.
        /// </summary>
        long GetSearchCount(DBKey dbKey, SearchCondition condition, MelrorixEnum.IncrementMergeStatus mergedStatus);
    }
}
