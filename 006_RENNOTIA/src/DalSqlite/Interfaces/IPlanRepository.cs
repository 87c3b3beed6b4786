/*
 * Declares data access for plans, with Plan aliased to PlanEntity. It covers single and list
 * queries by expression or by SQL text, custom string queries, distinct column values, upload and
 * failure lookups, single and batch updates, delete, tag checks, and plan-type change and restore.
 * Two GetFailedList overloads differ only in taking IEnumerable<string> or List<string>, and a
 * List<string> argument binds to the List form because its conversion is exact. It extends
 * IMaterialBaseRepository, so the generic material methods sit beside these plan-specific ones.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using Plan = RENNOTIA.Model.Entity.PlanEntity;

namespace RENNOTIA.DalSqlite.Interfaces
{
    public interface IPlanRepository : IMaterialBaseRepository
    {
        Plan GetSingle(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null);
        IEnumerable<Plan> GetList(DBKey dbKey, Expression<Func<Plan, bool?>> predicate=null,
                                      Expression<Func<Plan, object>> orderField = null,
                                      Expression<Func<Plan, object>> partialColumns = null);
        /// <summary>
        /// The paged SQL-text form has the same parameter list and defaults as the one in
        /// IMaterialStyleRepository.
        /// </summary>
        IEnumerable<Plan> GetList(DBKey dbKey, string whereSql, IEnumerable<string> inUUIDs, string orderSql, int startIndex = 0, int pageSize = 0, string[] partialColumns = null);
        /// <summary>
        /// Takes a whole query as text with no parameter list, and returns a sequence of strings.
        /// </summary>
        IEnumerable<string> GetCustomQuery(DBKey key,string sqlstring);
        /// <summary>
        /// 获取计划中不重复某列的个数
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="planUuids"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, IEnumerable<string> planUuids, EPlan column);
       
        /// <summary>
        /// 获取可上传的计划 (WAIT_UPLOAD)
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        IEnumerable<Plan> GetUploadPlans(DBKey dbkey);
        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// 更新计划
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="plan">计划值</param>
        /// <returns></returns>
        int Update(DBKey dbKey, Plan plan, Expression<Func<Plan, object>> updateColumns = null);

        /// <summary>
        /// 传入计划集合 批量插入 Plan集合返回计划数量
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        long InsertList(DBKey dbKey, IEnumerable<Plan> list);

        /// <summary>
        /// 传入计划集合 批量更新
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="plans"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<Plan> plans, Expression<Func<Plan, object>> updateColumns);
        /// <summary>
        /// Has the same SQL-text Count signature as IMaterialStyleRepository, with the where clause
        /// passed as text.
        /// </summary>
        long Count(DBKey dbKey, string whereSql, IEnumerable<string> unIncludeUUIDs);

        int Delete(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null);
        /// <summary>
        /// Delete(dbKey, predicate) binds to the overload above because it needs no default filled
        /// in, so this form runs only when ifCountStatus is given.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<Plan, bool?>> predicate = null, bool ifCountStatus = true);

        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, List<string> planuuids);

        /// <summary>
        /// Non-generic overload that requires uuids. The inherited IsHaveTag&lt;T&gt; makes uuids
        /// optional and needs a type argument, so a call without one binds here.
        /// </summary>
        bool IsHaveTag(DBKey dbKey, MelrorixEnum.OnlineType tag, IEnumerable<string> uuids);

        /// <summary>
        /// 计划uuid与推广类型的字典
        /// </summary>
        Dictionary<string, MelrorixEnum.PlanType> GetPlanTypeDic(DBKey dbKey);

        /// <summary>
        /// UpdatePlanType and RestorePlanType share one signature, a plan plus a source PlanType,
        /// and both return an int.
        /// </summary>
        int UpdatePlanType(DBKey dbKey, Plan plan, MelrorixEnum.PlanType sourcePlanType);

        int RestorePlanType(DBKey dbKey, Plan plan, MelrorixEnum.PlanType sourcePlanType);

        /// <summary>
        /// 还原后重新校验计划名称重复（还原前与还原后的重复标记）
        /// </summary>
        void ResetPlanRepeatTag(DBKey dbKey, string[] planuuids, string[] repeatTags, string[] resetedRepeatTags);
    }
}
