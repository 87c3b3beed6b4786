using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 业务逻辑类IPlan 的摘要说明。
    /// </summary>
    public class BPlan
    {
        #region 属性

        /// <summary>
        /// Shared list of plan uuids for the current view. GetBindingDataIndex clears it or swaps
        /// in a new list, so a caller holding the old reference may see it emptied.
        /// </summary>
        public static List<String> planIndexList = new List<string>();
        /// <summary>
        /// Shared and cleared at the start of every GetBindingDataIndex call, together with
        /// planIndexList.
        /// </summary>
        public static Dictionary<string,DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        /// <summary>
        /// Holds lowercased column names, so lookups must also be lowercased. For example,
        /// "cpcplanname" matches but "CpcPlanName" does not.
        /// </summary>
        public static HashSet<string> strElemSet = new HashSet<string> {
            RENNOTIA.Model.EPlan.Planuuid.ToString().ToLower(), RENNOTIA.Model.EPlan.Accountuuid.ToString().ToLower(),
            RENNOTIA.Model.EPlan.CpcPlanName.ToString().ToLower(),
            RENNOTIA.Model.EPlan.Regions.ToString().ToLower(),
            RENNOTIA.Model.EPlan.ExcludeIps.ToString().ToLower(),
            RENNOTIA.Model.EPlan.NegativeWords.ToString().ToLower(), "extranegativenords",
            RENNOTIA.Model.EPlan.OfflineTime.ToString().ToLower(),
            RENNOTIA.Model.EPlan.Schedule.ToString().ToLower(),
            RENNOTIA.Model.EPlan.SchedulePriceFactors.ToString().ToLower()
        };
        /// <summary>
        /// Same lowercase convention as strElemSet. Membership is an exact string match against
        /// these entries.
        /// </summary>
        public static HashSet<string> numElemSet = new HashSet<string> { 
            "untionprice", 
            RENNOTIA.Model.EPlan.MobilePriceRate.ToString().ToLower(),
            RENNOTIA.Model.EPlan.RCost.ToString().ToLower(), RENNOTIA.Model.EPlan.RCpc.ToString().ToLower(), RENNOTIA.Model.EPlan.RCtr.ToString().ToLower(),
            RENNOTIA.Model.EPlan.RClick.ToString().ToLower(), RENNOTIA.Model.EPlan.RImpression.ToString().ToLower()
        };

        private static bool filterEnabled = false;
        public static bool FilterEnabled { get { return filterEnabled; } set { filterEnabled = value; } }
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters { get { return currentFilters; } }
        /// <summary>
        /// Merges filters into the shared set by key. A null value removes an existing filter of
        /// that key. A null value for a key not yet present is ignored.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (string key in filters.Keys)
            {
                if (!currentFilters.ContainsKey(key))
                {
                    if (filters[key] != null)
                        currentFilters.Add(key, filters[key]);
                }
                else
                {
                    if (filters[key] != null)
                        currentFilters[key] = filters[key];
                    else
                        currentFilters.Remove(key);
                }
            }
        }


        #region shared properties

        /// <summary>
        /// Default column set for the GetList calls in this class that read full plan rows. Adding
        /// a column here widens every one of those queries.
        /// </summary>
        private static RENNOTIA.Model.EPlan[] ePlan = new RENNOTIA.Model.EPlan[] { 
            EPlan.AccountId,
            EPlan.Accountuuid, EPlan.Planuuid, EPlan.CpcPlanId, EPlan.UnionPrice, EPlan.LocalState,                     EPlan.CpcPlanName,              EPlan.Status,                   EPlan.IsAccountRegions,
            EPlan.BudgetType,EPlan.ExcludeIps, EPlan.CpcAccount, EPlan.MobilePriceRate, EPlan.Region,                   EPlan.Budget,                   EPlan.Createtime,               EPlan.RCost,
            EPlan.RImpression, EPlan.Offlinetime, EPlan.OfflineTime, EPlan.NegativeWords, EPlan.ExactNegativeWords,    EPlan.LastModifyTime,           EPlan.UntionPrice,              EPlan.Schedule,
            EPlan.RepeatTag, EPlan.Regions, EPlan.Pause, EPlan.Tag,                                       EPlan.ShowProb,                 EPlan.RClick,                   EPlan.PlanState,
            EPlan.CurrentBudget,EPlan.SchedulePriceFactors, EPlan.JoinUnion, EPlan.RCtr, EPlan.RCpc,
            EPlan.Id, EPlan.Isparent, EPlan.Parent, EPlan.ParentID
        };

        /// <summary>
        /// 获取或设置当前选中的计划
        /// </summary>
        public static MPlan CurrentPlan { get; set; }


        #endregion

        #endregion

        #region 业务

        #region 获取

        /// <summary>
        /// 根据索引获取创意树
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Group");
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;
            // Both shared collections are emptied before the new index is built, so nothing from
            // an earlier query carries over.
            DealBingingDateKeyAndPlanIndexList();

            // The filtered path runs when at least one user filter or a plan-level special search
            // template exists. Otherwise the custom query result is used as it is.
            if (BPlan.CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Plan))
            {                
                // The set from GetUuidsByFilter is the AND of every active filter. It is empty
                // when no filter produced a seed.
                var uuids = GetUuidsByFilter(key);

                var lstCustomQueryPlanId = Setting.iPlan.GetCustomQuery(key, sql);
                // The result keeps the custom query's order but drops uuids rejected by the
                // filters. For example, a query of [p3,p1,p2] with filter set {p1,p3} gives
                // [p3,p1]. If either side is empty or null, the list becomes empty.
                if (lstCustomQueryPlanId != null && lstCustomQueryPlanId.Count > 0 && uuids.Count > 0)
                {
                    foreach (var planId in lstCustomQueryPlanId)
                    {
                        if (uuids.Contains(planId))
                        {
                            planIndexList.Add(planId);
                        }

                    }
                }
                else
                {
                    // Replaces the shared list with a new empty instance rather than reusing the
                    // cleared one.
                    planIndexList = new List<string>();
                }
            }
            else
            {
                // The shared list becomes the very list returned by the query, which may be null.
                planIndexList = Setting.iPlan.GetCustomQuery(key, sql);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Group");
        }

        private static void DealBingingDateKeyAndPlanIndexList()
        {            
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (planIndexList != null && planIndexList.Count > 0)
            {
                planIndexList.Clear();
            }
        }

        /// <summary>
        /// 获取当前列表的所有Plan
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs"></param>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {

            #region Where

            // Restricts rows to the given plan uuids through an IN clause on Planuuid.
            SqlWhere PlanIndex = new SqlWhere();
            PlanIndex.ColumnName = EPlan.Planuuid.ToString();
            PlanIndex.Search = SearchSign.In;
            PlanIndex.Value = indexs;

            #endregion

            // An empty column array is passed here, so which columns come back depends on how
            // GetTable treats an empty selection.
            return Setting.iPlan.GetTable(key, new List<SqlWhere> { PlanIndex }, sorts, null, null, new EPlan[0]);

        }

        /// <summary>
        /// 以树形图的方式获取计划，需要注意的是在该方法内直接根据树形结果设置前景色和行间距的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sortMode"></param>
        /// <param name="sortAscending"></param>
        /// <returns></returns>
        public static List<MPlan> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            var sorts = new List<SqlSort>();
            // Sort modes other than the two handled here add no sort, so rows come back in
            // whatever order the database gives.
            switch (sortMode)
            {
                // Although this mode is named after modification time, it sorts by Createtime
                // first, then by plan name.
                case MyTools.SortMode.LastModifyTime:
                    sorts.Add(new SqlSort { ColumnName = EPlan.Createtime.ToString(), Order = sortAscending == MyTools.SortAscending.True ? Order.ASC : Order.DESC });
                    sorts.Add(new SqlSort { ColumnName = EPlan.CpcPlanName.ToString(), Order = sortAscending == MyTools.SortAscending.True ? Order.ASC : Order.DESC });
                    // Accountuuid always runs opposite to the chosen direction. Ascending gives
                    // Createtime ASC, CpcPlanName ASC, Accountuuid DESC.
                    sorts.Add(new SqlSort { ColumnName = EPlan.Accountuuid.ToString(), Order = sortAscending == MyTools.SortAscending.True ? Order.DESC : Order.ASC });
                    break;
                case MyTools.SortMode.CpcPlanName:
                    sorts.Add(new SqlSort { ColumnName = EPlan.CpcPlanName.ToString(), Order = sortAscending == MyTools.SortAscending.True ? Order.ASC : Order.DESC });
                    break;
            }

            // Only the columns needed for the tree are loaded. The other MPlan fields stay at
            // their defaults.
            return Setting.iPlan.GetList(key, null, sorts, null, null, new[]{
                 EPlan.CpcPlanId,EPlan.Planuuid,EPlan.CpcPlanName,EPlan.Tag,EPlan.LocalState,EPlan.AccountId,EPlan.PlanState,EPlan.NetSplit3
            });
        }

        /// <summary>
        /// 获取一个数据集
        /// </summary>
        /// <param name="key"></param>
        /// <param name="plan"></param>
        /// <returns></returns>
        public static List<MPlan> GetList(DBKey key, EPlan[] plan)
        {
            return Setting.iPlan.GetList(key, null, null, null, null, plan);
        }
        /// <summary>
        /// 获取当前账户计划数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int PlanCount(DBKey key)
        {
            // count(1) with no condition counts every plan row in the database behind this key.
            return Convert.ToInt32(Setting.iPlan.ExecuteScalar(key, "count(1)", null, null, null, null));
        }

        /// <summary>
        /// 获取当前账户计划开关打开数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int EnabledPlanCount(DBKey key)
        {
            #region where
            SqlWhere lastModifyTimeWhere = new SqlWhere();
            lastModifyTimeWhere.ColumnName = EPlan.PlanState.ToString();
            // A plan counts as switched on when PlanState equals 0.
            lastModifyTimeWhere.Value = 0;
            lastModifyTimeWhere.Search = SearchSign.Equal;
            #endregion
            return Convert.ToInt32(Setting.iPlan.ExecuteScalar(key, "count(1)", new List<SqlWhere> { lastModifyTimeWhere }, null, null, null));
        }

        #endregion

        #region 保存

        /// <summary>
        /// 插入一个数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        public static void Insert(DBKey key, MPlan model, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iPlan.Insert(key,  new List<MPlan> { model }, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 插入一批数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public static void Insert(DBKey key, List<MPlan> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iPlan.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 编辑一个数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        public static void Update(DBKey key, MPlan model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iPlan.Update(key,  new List<MPlan> { model }, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 编辑一批数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        public static void Update(DBKey key, List<MPlan> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iPlan.Update(key, list, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupIds">Cpcgroupid数组</param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            #region Where

            // The name says group, but the filter is on CpcPlanId, the server-side plan id.
            SqlWhere CpcgroupidWhere = new SqlWhere();
            CpcgroupidWhere.ColumnName = EPlan.CpcPlanId.ToString();
            CpcgroupidWhere.Search = SearchSign.In;
            CpcgroupidWhere.Value = cpcPlanIds;
            #endregion

            // Deletes all rows whose CpcPlanId is in the array. The callback is handed to the data
            // layer unchanged.
            Setting.iPlan.Delete(key, new List<SqlWhere> { CpcgroupidWhere }, DeleteAsyncCallbackEvnet);

        }

        /// <summary>
        /// 根据Planuuid删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        public static void DeleteByPlanuuids(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
             #region Where

            // Filters on the local Planuuid rather than the server id.
            SqlWhere CpcgroupidWhere = new SqlWhere();
            CpcgroupidWhere.ColumnName = EPlan.Planuuid.ToString();
            CpcgroupidWhere.Search = SearchSign.In;
            CpcgroupidWhere.Value = planuuids;
            #endregion

            Setting.iPlan.Delete(key, new List<SqlWhere>{CpcgroupidWhere}, DeleteAsyncCallbackEvnet);
        }
        #endregion


        /// <summary>
        /// 按照索引获取列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static List<MPlan> GetListByIndex(DBKey key, string[] indexs)
        {
            #region Where

            SqlWhere PlanIndex = new SqlWhere();
            PlanIndex.ColumnName = EPlan.Planuuid.ToString();
            PlanIndex.Search = SearchSign.In;
            PlanIndex.Value = indexs;

            #endregion

            // An empty column array is passed, the same as in GetTableALL.
            List<MPlan> list = Setting.iPlan.GetList(key, new List<SqlWhere> { PlanIndex }, null, null, null, new EPlan[0]);

            

            return list;
        }



        /// <summary>
        /// 根据业务算法id取创意树
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planId"></param>
        /// <returns></returns>
        public static MPlan GetModelTree(DBKey key, string planuuid)
        {
            #region Where

            List<SqlWhere> where = new List<SqlWhere>();
            SqlWhere planId = new SqlWhere();
            planId.ColumnName = EPlan.Planuuid.ToString();
            planId.Search = SearchSign.Equal;
            planId.Value = planuuid;
            where.Add(planId);

            #endregion
            #region Sort
            // Fixes a deterministic order so the limit below picks the same row every time if the
            // uuid is ever duplicated.
            var sorts = new List<SqlSort>();

            sorts.Add(new SqlSort { ColumnName = EPlan.Createtime.ToString(), Order = Order.DESC });
            sorts.Add(new SqlSort { ColumnName = EPlan.CpcPlanName.ToString(), Order = Order.ASC });
            sorts.Add(new SqlSort { ColumnName = EPlan.Accountuuid.ToString(), Order = Order.DESC });
            #endregion
            #region Limit
            SqlLimit limit = new SqlLimit();
            limit.StartLine = 0;
            // The limit runs from row 0 to row 1, so at most one plan is read.
            limit.EndLine = 1;
            #endregion

            List<MPlan> PlanList = Setting.iPlan.GetList(key, where, sorts, null, limit, BPlan.ePlan);

            if (PlanList.Count > 0)
            {
                return PlanList[0];
            }

            return null;
        }


        /// <summary>
        /// 由CpcPlanId更新一批Plan的活动状态和超预算值
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcPlanIdList"></param>
        /// <param name="statuslist"></param>
        /// <param name="pauselist"></param>
        /// <param name="overSpendTimelist"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcPlanIdList, List<int> statusList, List<int> pauseList, AsyncCallback UpdateQualityAsyncCallbackEvnet)
        {
            // A null or empty id list writes nothing and fires no callback.
            if(cpcPlanIdList == null || cpcPlanIdList.Count == 0)
            {
                return;
            }
            // Only Planuuid and CpcPlanId are loaded. Update receives models whose other fields
            // are unset, plus the Status and Pause set below.
            List<MPlan> plans = GetPlanByIDs(aDbkey, cpcPlanIdList, new EPlan[] { EPlan.Planuuid, EPlan.CpcPlanId });
            if (plans != null && plans.Count > 0)
            {
                Dictionary<string, MPlan> plansDic = new Dictionary<string, MPlan>();
                foreach (MPlan plan in plans)
                {
                    // If two rows share a CpcPlanId, the first one returned is kept.
                    if (!plansDic.ContainsKey(plan.CpcPlanId.ToString()))
                    {
                        plansDic.Add(plan.CpcPlanId.ToString(), plan);
                    }
                }
                
                // statusList and pauseList are read in parallel with cpcPlanIdList by index. Each
                // must have at least as many entries as the id list.
                for(int index = 0; index < cpcPlanIdList.Count; index ++)
                {
                    string cpcPlanId = cpcPlanIdList[index];
                    // Ids with no matching plan are skipped without notice. Lookup keys are
                    // CpcPlanId.ToString(), so the incoming ids must use the same plain decimal
                    // form.
                    if (plansDic.ContainsKey(cpcPlanId) )
                    {
                        plansDic[cpcPlanId].Status = (MelrorixEnum.StatusAll) statusList[index];
                        // Only the value 1 means paused. Any other value, such as 0 or 2, clears
                        // Pause.
                        plansDic[cpcPlanId].Pause = pauseList[index] == 1;
                        
                    }
                }

                // Every plan found is written, including any whose id appeared only in the query
                // result.
                Update(aDbkey, plansDic.Values.ToList(), UpdateQualityAsyncCallbackEvnet);
            }
        }

        /// <summary>
        /// 根据list修改plan tag
        /// </summary>
        /// <param name="Plans"></param>
        public static void UpdatePlanTag(List<MPlan> Plans)
        {
            foreach (var plan in Plans)
            {
                if (plan.BudgetBackup == plan.Budget)
                {
                    plan.BudgetTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.BudgetTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.CpcPlanNameBackup == plan.CpcPlanName)
                {
                    plan.CpcPlanNameTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.CpcPlanNameTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.ExactNegativeWordsBackup == plan.ExactNegativeWords)
                {
                    plan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.ExcludeIpsBackup == plan.ExcludeIps)
                {
                    plan.ExcludeIpsTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.ExcludeIpsTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.JoinUnionBackup == plan.JoinUnion)
                {
                    plan.JoinUnionTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.JoinUnionTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.NegativeWordsBackup == plan.NegativeWords)
                {
                    plan.NegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.NegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.MobilePriceRateBackUp == plan.MobilePriceRate)
                {
                    plan.MobilePriceRateTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.MobilePriceRateTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.OfflineTimeBackup == plan.OfflineTime)
                {
                    plan.OfflineTimeTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.OfflineTimeTag = MelrorixEnum.ColumnState.Modify;
                }
                if (plan.PauseBackup == plan.Pause)
                {
                    plan.PauseTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.PauseTag = MelrorixEnum.ColumnState.Modify;
                }
                // Regions is compared element by element after a length check. Both Regions and
                // RegionsBackup must be non-null because Length is read.
                if (plan.RegionsBackup.Length != plan.Regions.Length)
                {
                    plan.RegionsTag = MelrorixEnum.ColumnState.Modify;
                }
                else
                {
                    plan.RegionsTag = MelrorixEnum.ColumnState.Normal;
                    // The loop runs to the end even after a difference is found. The tag stays
                    // Modify once set.
                    for (int i = 0; i < plan.RegionsBackup.Length; i++)
                    {
                        if (plan.RegionsBackup[i] != plan.Regions[i])
                        {
                            plan.RegionsTag = MelrorixEnum.ColumnState.Modify;
                        }
                    }
                }

                // Schedule and its backup must be non-null lists. They are compared by count and
                // then by position.
                if (plan.ScheduleBackup.Count != plan.Schedule.Count)
                {
                    plan.ScheduleTag = MelrorixEnum.ColumnState.Modify;
                }
                else
                {
                    plan.ScheduleTag = MelrorixEnum.ColumnState.Normal;
                    for (int i = 0; i < plan.ScheduleBackup.Count; i++)
                    {
                        if (plan.ScheduleBackup[i] != plan.Schedule[i])
                        {
                            plan.ScheduleTag = MelrorixEnum.ColumnState.Modify;
                        }
                    }
                }

                // Same positional comparison as Schedule. SchedulePriceFactors and its backup must
                // be non-null.
                if (plan.SchedulePriceFactorsBackup.Count != plan.SchedulePriceFactors.Count)
                {
                    plan.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.Modify;
                }
                else
                {
                    plan.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.Normal;
                    for (int i = 0; i < plan.SchedulePriceFactorsBackup.Count; i++)
                    {
                        if (plan.SchedulePriceFactorsBackup[i] != plan.SchedulePriceFactors[i])
                        {
                            plan.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.Modify;
                        }
                    }
                }

                if (plan.ShowProbBackup == plan.ShowProb)
                {
                    plan.ShowProbTag = MelrorixEnum.ColumnState.Normal;
                }
                else
                {
                    plan.ShowProbTag = MelrorixEnum.ColumnState.Modify;
                }

                #region

                // The row tag only goes back to Normal here when every column matches. It is never
                // raised to Modify in this method. Rows tagged Insert keep that tag even when no
                // column differs.
                if (plan.Tag != MelrorixEnum.OnlineType.Insert
                    && plan.BudgetTag == MelrorixEnum.ColumnState.Normal
                    && plan.CpcPlanNameTag == MelrorixEnum.ColumnState.Normal
                    && plan.ExactNegativeWordsTag == MelrorixEnum.ColumnState.Normal
                    && plan.ExcludeIpsTag == MelrorixEnum.ColumnState.Normal
                    && plan.JoinUnionTag == MelrorixEnum.ColumnState.Normal
                    && plan.MobilePriceRateTag == MelrorixEnum.ColumnState.Normal
                    && plan.NegativeWordsTag == MelrorixEnum.ColumnState.Normal
                    && plan.OfflineTimeTag == MelrorixEnum.ColumnState.Normal
                    && plan.PauseTag == MelrorixEnum.ColumnState.Normal
                    && plan.RegionsTag == MelrorixEnum.ColumnState.Normal
                    && plan.ScheduleTag == MelrorixEnum.ColumnState.Normal
                    && plan.SchedulePriceFactorsTag == MelrorixEnum.ColumnState.Normal
                    && plan.ShowProbTag == MelrorixEnum.ColumnState.Normal
                    )
                {
                    plan.Tag = MelrorixEnum.OnlineType.Normal;
                }
                #endregion

            }
        }

        public static void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            Setting.iPlan.DataValidation(key, planuuids, aRepTags, bRepTags, columns);
        }

        /// <summary>
        /// 获得本地数据不重复的本地记录id
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string NewUUID(DBKey key)
        {
            // The id is unique within the local plan data, not globally.
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Plan);
        }
        /// <summary>
        /// 按照过滤条件获取过滤后uuid的list
        /// </summary>
        private static HashSet<string> GetUuidsByFilter( DBKey key)
        {
            var first = true;
            var uuids = new HashSet<string>();
            if (CurrentFilters != null && CurrentFilters.Count > 0)
            {
                foreach (BaseFilter filter in CurrentFilters.Values)
                {
                    // The first flag is shared with the special-filter loop below, so special
                    // filters join the same intersection instead of starting a new set.
                    if (first)
                    {
                        first = false;
                        uuids.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(filter.Exceute(key));
                    }
                }
            }

            // When there are no user filters, the first special filter seeds the set.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Plan))
            {
                var lstSpecial = BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Plan);
                foreach (var item in lstSpecial)
                {
                    if (first)
                    {
                        first = false;
                        uuids.UnionWith(item.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(item.Exceute(key));
                    }                    
                }
            }

            // Empty when no filter of either kind exists. The caller then ends up with an empty
            // index list.
            return uuids;
        }
        #endregion


        #region 否定&精确否定关键词操作

        /// <summary>
        /// 根据表格数据获取一个DataTable从中取得否定关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroups"></param>
        /// <returns></returns>
        private static DataTable GetNegativeWords(DBKey key,string text)
        {
            SqlWhere aWhere = new SqlWhere();
            aWhere.ColumnName = EPlan.NegativeWords.ToString();
            aWhere.Search = SearchSign.LikeJson;
            aWhere.Value = text;
            DataTable dt = Setting.iPlan.GetTable(key, new List<SqlWhere> { aWhere }, null, null, null, new[]{
                EPlan.Planuuid,EPlan.CpcPlanName,EPlan.NegativeWords});
            
            if (dt == null)
                return null;
            // Keyed on Planuuid so rows can be found by plan.
            dt.PrimaryKey = new[] { dt.Columns[EPlan.Planuuid.ToString()] };
            return dt;
        }

        /// <summary>
        /// 根据表格数据获取一个DataTable从中取得精确否定关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroups"></param>
        /// <returns></returns>
        private static DataTable GetExactNegativeWords(DBKey key, string text)
        {
            SqlWhere aWhere = new SqlWhere();
            aWhere.ColumnName = EPlan.ExactNegativeWords.ToString();
            aWhere.Search = SearchSign.LikeJson;
            aWhere.Value = text;
            DataTable dt = Setting.iPlan.GetTable(key, new List<SqlWhere> { aWhere }, null, null, null, new[]{
                EPlan.Planuuid,EPlan.CpcPlanName,EPlan.ExactNegativeWords});

            if (dt == null)
                return null;
            dt.PrimaryKey = new[] { dt.Columns[EPlan.Planuuid.ToString()] };
            return dt;
        }


        /// <summary>
        ///  读取所有否定关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <param name="isPrecise"></param>
        /// <returns></returns>
        public static DataTable GetAllNegativeDatable(DBKey key, string text, bool isPrecise)
        {
            // Wrapping the text in double quotes matches a whole JSON array element. For text abc
            // the pattern is %"abc"%, so ["abc","x"] matches but ["abcd"] does not.
            var fnegativeWords = string.Format("%\"{0}\"%",text);                      //否定关键词 查询关键词
            // The plain pattern %abc% also matches substrings. The rows it returns are narrowed
            // per word below.
            string fnegativeWordsSearchTxt = string.Format("%{0}%", text);                //否定关键词 界面查询关键词

            DataTable dtNegative = new DataTable();
            dtNegative.Columns.Add(EPlan.Planuuid.ToString());
            dtNegative.Columns.Add(EPlan.NegativeWords.ToString());
            dtNegative.Columns.Add(EPlan.CpcPlanName.ToString());
            dtNegative.Columns.Add("类型");
            // The composite key (Planuuid, word) removes duplicate rows. Later additions with the
            // same key are dropped.
            dtNegative.PrimaryKey = new[] { dtNegative.Columns[EPlan.Planuuid.ToString()], dtNegative.Columns[EPlan.NegativeWords.ToString()] };
            // In precise mode the displayed word is always the search text itself, not the stored
            // element.
            if (isPrecise)
            {
                DataTable dtNegativeWords = GetNegativeWords(key, fnegativeWords);
                DataTable dtExactNegativeWords = GetExactNegativeWords(key, fnegativeWords);

                // This branch reads Rows, so both helper queries must return a table, not null.
                int negativessCount = dtNegativeWords.Rows.Count;
                int exactNegativeWords = dtExactNegativeWords.Rows.Count;

                for (int i = 0; i < negativessCount; i++)
                {
                    DataRow fDataRowVlue = dtNegative.NewRow();
                    fDataRowVlue[EPlan.Planuuid.ToString()] = dtNegativeWords.Rows[i][EPlan.Planuuid.ToString()];
                    fDataRowVlue[EPlan.CpcPlanName.ToString()] = dtNegativeWords.Rows[i][EPlan.CpcPlanName.ToString()];
                    // The stored list is not parsed in precise mode. The row only records that the
                    // plan contains text.
                    fDataRowVlue[EPlan.NegativeWords.ToString()] = text;
                    fDataRowVlue["类型"] = "否定关键词";
                    if (!dtNegative.Rows.Contains(new object[] { fDataRowVlue[EPlan.Planuuid.ToString()], fDataRowVlue[EPlan.NegativeWords.ToString()] }))
                        dtNegative.Rows.Add(fDataRowVlue);
                }

                for (int i = 0; i < exactNegativeWords; i++)
                {
                    DataRow fDataRowVlue = dtNegative.NewRow();
                    fDataRowVlue[EPlan.Planuuid.ToString()] = dtExactNegativeWords.Rows[i][EPlan.Planuuid.ToString()];
                    fDataRowVlue[EPlan.CpcPlanName.ToString()] = dtExactNegativeWords.Rows[i][EPlan.CpcPlanName.ToString()];
                    fDataRowVlue[EPlan.NegativeWords.ToString()] = text;
                    fDataRowVlue["类型"] = "精确否定关键词";
                    if (!dtNegative.Rows.Contains(new object[] { fDataRowVlue[EPlan.Planuuid.ToString()], fDataRowVlue[EPlan.NegativeWords.ToString()] }))
                        dtNegative.Rows.Add(fDataRowVlue);
                }
            }
            else
            {
                DataTable dtNegativeWords = GetNegativeWords(key, fnegativeWordsSearchTxt);
                DataTable dtExactNegativeWords = GetExactNegativeWords(key, fnegativeWordsSearchTxt);

                int negativessCount = dtNegativeWords.Rows.Count;
                int exactNegativeWords = dtExactNegativeWords.Rows.Count;

                for (int i = 0; i < negativessCount; i++)
                {
                    // Each stored value must deserialize as a JSON string array. A null or empty
                    // result skips the plan.
                    var negStr = dtNegativeWords.Rows[i]["NegativeWords"].ToString();
                    var negArr = Common.MyJson.Deserialize<string[]>(negStr);

                    if (negArr == null || negArr.Length == 0)
                        continue;

                    for (int j = 0, jlen = negArr.Length; j < jlen; j++)
                    {
                        // Contains is case-sensitive and ordinal, so the in-memory narrowing can
                        // differ from the database LIKE match.
                        if (!negArr[j].Contains(text))
                            continue;

                        DataRow fDataRowVlue = dtNegative.NewRow();
                        fDataRowVlue[EPlan.Planuuid.ToString()] = dtNegativeWords.Rows[i][EPlan.Planuuid.ToString()];
                        fDataRowVlue[EPlan.CpcPlanName.ToString()] = dtNegativeWords.Rows[i][EPlan.CpcPlanName.ToString()];
                        fDataRowVlue[EPlan.NegativeWords.ToString()] = negArr[j];
                        fDataRowVlue["类型"] = "否定关键词";
                        // Find returning null means the same as Contains returning false. The row
                        // is added only when the (plan, word) key is new.
                        if (dtNegative.Rows.Find(new object[] { fDataRowVlue[EPlan.Planuuid.ToString()], fDataRowVlue[EPlan.NegativeWords.ToString()] }) == null)
                            dtNegative.Rows.Add(fDataRowVlue);
                    }

                }

                for (int i = 0; i < exactNegativeWords; i++)
                {
                    var exactNegStr = dtExactNegativeWords.Rows[i]["ExactNegativeWords"].ToString();
                    var exactNegArr = Common.MyJson.Deserialize<string[]>(exactNegStr);

                    if (exactNegArr == null || exactNegArr.Length == 0)
                        continue;

                    for (int j = 0, jlen = exactNegArr.Length; j < jlen; j++)
                    {
                        if (!exactNegArr[j].Contains(text))
                            continue;

                        DataRow fDataRowVlue = dtNegative.NewRow();
                        // A fresh row is taken before filling it. The earlier NewRow result is not
                        // added to the table.
                        fDataRowVlue = dtNegative.NewRow();
                        fDataRowVlue[EPlan.Planuuid.ToString()] = dtExactNegativeWords.Rows[i][EPlan.Planuuid.ToString()];
                        fDataRowVlue[EPlan.CpcPlanName.ToString()] = dtExactNegativeWords.Rows[i][EPlan.CpcPlanName.ToString()];
                        fDataRowVlue[EPlan.NegativeWords.ToString()] = exactNegArr[j];
                        fDataRowVlue["类型"] = "精确否定关键词";
                        if (!dtNegative.Rows.Contains(new object[] { fDataRowVlue[EPlan.Planuuid.ToString()], fDataRowVlue[EPlan.NegativeWords.ToString()] }))
                            dtNegative.Rows.Add(fDataRowVlue);
                    }

                }
            }
            return dtNegative;
        }


        /// <summary>
        ///  根据获取负向关键词文本获取负向关键词DataTable
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DataTable GetAllNegativeDataTable(DBKey key)
        {
            List<MPlan> negativeWordsModelList = Setting.iPlan.GetList(key, null, null, null, null, new[] { 
                EPlan.Planuuid, EPlan.NegativeWords, EPlan.ExactNegativeWords, EPlan.CpcPlanName });

            DataTable dtNegative = new DataTable();
            dtNegative.Columns.Add(EPlan.Planuuid.ToString());
            dtNegative.Columns.Add(EPlan.NegativeWords.ToString());
            dtNegative.Columns.Add(EPlan.CpcPlanName.ToString());
            dtNegative.Columns.Add("类型");
            dtNegative.PrimaryKey = new[] { dtNegative.Columns[EPlan.Planuuid.ToString()], dtNegative.Columns[EPlan.NegativeWords.ToString()] };

            // A null list from the data layer is treated as no plans.
            int count = negativeWordsModelList == null ? 0 : negativeWordsModelList.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // 添加否定关键词
                    AddDtNegative(negativeWordsModelList, dtNegative, i);
                    // 添加精确否定关键词
                    AddExactNegativeWords(negativeWordsModelList, dtNegative, i);
                }
            }

            //排序
            DataRow[] _dtNegativeRows = dtNegative.Select("", "NegativeWords asc");
            // Clone copies only the schema and primary key. The sorted rows are imported so the
            // returned table is physically in word order.
            DataTable _dtNegative = dtNegative.Clone();
            _dtNegative.Clear();
            int _dtNegativeRowsCount = _dtNegativeRows.Length;
            for(int i =0;i<_dtNegativeRowsCount;i++)
            {
                _dtNegative.ImportRow(_dtNegativeRows[i]);
            }
            return _dtNegative;
        }

        /// <summary>
        /// With a null or empty uuid list no condition is added, so every plan is read.
        /// </summary>
        public static DataTable GetNegativeDataTablebyUuids(DBKey key,List<string> uuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (uuids != null && uuids.Count > 0)
            {
                SqlWhere where = new SqlWhere()
                {
                    // The column is named here as a lowercase literal rather than through EPlan.
                    // SQLite column names are matched case-insensitively.
                    ColumnName = "planuuid",
                    Search = SearchSign.In,
                    Value = uuids.ToArray()
                };
                wheres.Add(where);
            }
            List<MPlan> negativeWordsModelList = Setting.iPlan.GetList(key, wheres, null, null, null, new[] { 
                EPlan.Planuuid, EPlan.NegativeWords, EPlan.ExactNegativeWords, EPlan.CpcPlanName });

            DataTable dtNegative = new DataTable();
            dtNegative.Columns.Add(EPlan.Planuuid.ToString());
            dtNegative.Columns.Add(EPlan.NegativeWords.ToString());
            dtNegative.Columns.Add(EPlan.CpcPlanName.ToString());
            dtNegative.Columns.Add("类型");
            dtNegative.PrimaryKey = new[] { dtNegative.Columns[EPlan.Planuuid.ToString()], dtNegative.Columns[EPlan.NegativeWords.ToString()] };

            int count = negativeWordsModelList == null ? 0 : negativeWordsModelList.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // 添加否定关键词
                    AddDtNegative(negativeWordsModelList, dtNegative, i);
                    // 添加精确否定关键词
                    AddExactNegativeWords(negativeWordsModelList, dtNegative, i);
                }
            }
            // Same sort-and-copy step as GetAllNegativeDataTable.
            DataRow[] _dtNegativeRows = dtNegative.Select("", "NegativeWords asc");
            DataTable _dtNegative = dtNegative.Clone();
            _dtNegative.Clear();
            int _dtNegativeRowsCount = _dtNegativeRows.Length;
            for (int i = 0; i < _dtNegativeRowsCount; i++)
            {
                _dtNegative.ImportRow(_dtNegativeRows[i]);
            }
            return _dtNegative;
        }

        /// <summary>
        /// 添加精确否定关键词
        /// </summary>
        private static void AddExactNegativeWords(List<MPlan> plans, DataTable dtNegative, int i)
        {
            if (plans[i].ExactNegativeWords != null)
            {
                for (int j = plans[i].ExactNegativeWords.Length, k = 0; k < j; k++)
                {
                    if (!string.IsNullOrEmpty(plans[i].ExactNegativeWords[k]))
                    {
                        DataRow dataRow = dtNegative.NewRow();
                        dataRow[EPlan.Planuuid.ToString()] = plans[i].Planuuid;
                        dataRow[EPlan.NegativeWords.ToString()] = plans[i].ExactNegativeWords[k];
                        dataRow[EPlan.CpcPlanName.ToString()] = plans[i].CpcPlanName;
                        dataRow["类型"] = "精确否定关键词";
                        if (!dtNegative.Rows.Contains(new object[] { dataRow[EPlan.Planuuid.ToString()], dataRow[EPlan.NegativeWords.ToString()] }))
                            dtNegative.Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        /// 添加否定关键词
        /// </summary>
        private static void AddDtNegative(List<MPlan> plans, DataTable dtNegative, int i)
        {
            if (plans[i].NegativeWords != null)
            {
                for (int j = plans[i].NegativeWords.Length, k = 0; k < j; k++)
                {
                    if (!string.IsNullOrEmpty(plans[i].NegativeWords[k]))
                    {
                        DataRow dataRow = dtNegative.NewRow();
                        dataRow[EPlan.Planuuid.ToString()] = plans[i].Planuuid;
                        dataRow[EPlan.NegativeWords.ToString()] = plans[i].NegativeWords[k];
                        dataRow[EPlan.CpcPlanName.ToString()] = plans[i].CpcPlanName;
                        dataRow["类型"] = "否定关键词";
                        if (!dtNegative.Rows.Contains(new object[] { dataRow[EPlan.Planuuid.ToString()], dataRow[EPlan.NegativeWords.ToString()] }))
                            dtNegative.Rows.Add(dataRow);
                    }
                }
            }
        }

        /// <summary>
        ///  根据获取负向关键词文本获取负向关键词DataTable
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DataTable GetNegativebyUuids(DBKey key, string text, bool isPrecise,List<string> uuids)
        {
            //获取全部负向关键字
            DataTable dtNegative = GetAllNegativeDatable(key, text,isPrecise);
            // The uuids are joined with commas directly into the IN list of the DataTable filter
            // expression.
            string uuidstr = string.Join(",",uuids.ToArray());
            DataRow[] selectDescRows;
            if (isPrecise)
            {
                // Precise mode keeps only rows whose word equals text exactly.
                selectDescRows = dtNegative.Select(string.Format("{0} in ({1}) and NegativeWords = '{2}'", EPlan.Planuuid, uuidstr, EscapeFilterValue(text, false)));
            }
            else
            {
                // Fuzzy mode uses LIKE with the text escaped, so wildcard characters in the text
                // are matched literally.
                selectDescRows = dtNegative.Select(string.Format("{0} in ({1}) and NegativeWords Like '%{2}%'", EPlan.Planuuid, uuidstr, EscapeFilterValue(text, true)));
            }
            DataTable dtNegativedg = new DataTable();
            dtNegativedg.Columns.Add(EPlan.Planuuid.ToString());
            dtNegativedg.Columns.Add(EPlan.NegativeWords.ToString());
            dtNegativedg.Columns.Add(EPlan.CpcPlanName.ToString());
            dtNegativedg.Columns.Add("类型");
            dtNegativedg.PrimaryKey = new[] { dtNegativedg.Columns[EPlan.Planuuid.ToString()], dtNegativedg.Columns[EPlan.NegativeWords.ToString()] };
            int count = selectDescRows.Length;
            for (int i = 0; i < count; i++)
            {
                // The same (plan, word) key guards against duplicate imports.
                if(!dtNegativedg.Rows.Contains(new object[]{selectDescRows[i][EPlan.Planuuid.ToString()], selectDescRows[i][EPlan.NegativeWords.ToString()]}))
                    dtNegativedg.ImportRow(selectDescRows[i]);
            }

            return dtNegativedg;
        }

        /// <summary>
        /// 转义DataTable筛选表达式中的字符串值
        /// </summary>
        private static string EscapeFilterValue(string value, bool isLike)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder();
            foreach (char ch in value)
            {
                // Doubling the quote keeps it from closing the string literal in the expression.
                if (ch == '\'')
                    sb.Append("''");
                else if (isLike && (ch == '*' || ch == '%' || ch == '[' || ch == ']'))
                    sb.Append('[').Append(ch).Append(']');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 删除否定关键词
        /// </summary>
        /// <param name="key">db对象</param>
        /// <param name="negsDic">word:是否否定</param>
        /// <returns></returns>
        public static void DeleteNegatives(DBKey key, Dictionary<string,Dictionary<string, bool>> negsDic)
        {
            List<MPlan> plansToUpdate = DeleteNegativesInMem(key, negsDic);

            if (plansToUpdate.Count > 0)
            {
                Update(key,plansToUpdate, null);
            }
        }
        /// <summary>
        /// Removes the words in memory only. It returns every plan found for the given uuids,
        /// including plans where nothing was removed.
        /// </summary>
        private static List<MPlan> DeleteNegativesInMem(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic)
        {
            List<MPlan> plansToUpdate = new List<MPlan>();
            if (negsDic.Count > 0)
            {
                #region Where
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere planUuidWhere = new SqlWhere();
                planUuidWhere.ColumnName = EPlan.Planuuid.ToString();
                planUuidWhere.Search = SearchSign.In;
                planUuidWhere.Value = negsDic.Keys.ToArray();
                wheres.Add(planUuidWhere);
                #endregion


                // No column list is given here, so full models are read.
                List<MPlan> dbPlans = Setting.iPlan.GetList(key, wheres, null, null, null);

                if (dbPlans != null)
                {
                    // ToDictionary throws if two rows share a Planuuid.
                    Dictionary<string, MPlan> dbPlanDic = dbPlans.ToDictionary(r => r.Planuuid);

                    foreach (var negswordpair in negsDic)
                    {
                        var planuuidkey = negswordpair.Key;
                        if (dbPlanDic.ContainsKey(planuuidkey))
                        {
                            //获取传入的不为空的否定关键词列表和精确否定关键词列表
                            List<string> negsLst = dbPlanDic[planuuidkey].NegativeWords == null
                                                    ? new List<string>()
                                                    : new List<string>(dbPlanDic[planuuidkey].NegativeWords);
                            List<string> exactNegsLst = dbPlanDic[planuuidkey].ExactNegativeWords == null
                                                        ? new List<string>()
                                                        : new List<string>(dbPlanDic[planuuidkey].ExactNegativeWords);

                            foreach (var pair in negswordpair.Value)
                            {
                                // Plans tagged Insert keep that tag and get no backup, since there
                                // is no uploaded state to record.
                                if (dbPlanDic[planuuidkey].Tag != MelrorixEnum.OnlineType.Insert)
                                {
                                    if (pair.Value == true) //否定关键词
                                    {
                                        // The backup is captured only on the first change while
                                        // the column is still Normal, so repeated edits keep the
                                        // original value for Restore.
                                        if (dbPlanDic[planuuidkey].NegativeWordsTag == MelrorixEnum.ColumnState.Normal)
                                        {
                                            dbPlanDic[planuuidkey].NegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                                            dbPlanDic[planuuidkey].NegativeWordsBackup = dbPlanDic[planuuidkey].NegativeWords;
                                        }
                                    }
                                    else//精确否定关键词
                                    {
                                        if (dbPlanDic[planuuidkey].ExactNegativeWordsTag == MelrorixEnum.ColumnState.Normal)
                                        {
                                            dbPlanDic[planuuidkey].ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                                            dbPlanDic[planuuidkey].ExactNegativeWordsBackup = dbPlanDic[planuuidkey].ExactNegativeWords;
                                        }
                                    }
                                    dbPlanDic[planuuidkey].Tag = MelrorixEnum.OnlineType.Modify;
                                }

                                // Both lists are written back after each pair, so later pairs see
                                // earlier removals.
                                RemovenegsLstOrexactNegsLst(negsLst, exactNegsLst, pair);

                                dbPlanDic[planuuidkey].ExactNegativeWords = exactNegsLst.ToArray();
                                dbPlanDic[planuuidkey].NegativeWords = negsLst.ToArray();
                            }
                        }
                    }

                    plansToUpdate = dbPlanDic.Values.ToList();
                }
            }
            return plansToUpdate;
        }

        /// <summary>
        /// Removes every occurrence of the word, not just the first, from the list chosen by
        /// pair.Value.
        /// </summary>
        private static void RemovenegsLstOrexactNegsLst(List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            if (pair.Value == true) //删除否定中的关键词                    
            {
                while (negsLst.Contains(pair.Key))
                {
                    negsLst.Remove(pair.Key);
                }
            }
            else //删除精确否定中的关键词
            {
                while (exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Remove(pair.Key);
                }
            }
        } 
        /// <summary>
        /// 添加或移动关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negsDic"></param>
        /// <param name="text"></param>
        /// <param name="isNegative"></param>
        public static List<MPlan> GetUpdateNegativesPlans(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic, string text, bool isNegative)
        {
            List<MPlan> plansToUpdate = DeleteNegativesInMem(key, negsDic);
            int jlen = plansToUpdate.Count();

            for (int j = 0; j < jlen; j++)
            {
                // Only the target list gets text added. Its column tag and backup are not touched
                // here unless the delete step already set them.
                if (isNegative)
                {
                    List<string> negsLst = plansToUpdate[j].NegativeWords == null
                                            ? new List<string>()
                                            : new List<string>(plansToUpdate[j].NegativeWords);

                    if (!negsLst.Contains(text))
                    {
                        negsLst.Add(text);
                        plansToUpdate[j].NegativeWords = negsLst.ToArray();
                    }
                }
                else
                {
                    List<string> exactNegsLst = plansToUpdate[j].ExactNegativeWords == null
                                                ? new List<string>()
                                                : new List<string>(plansToUpdate[j].ExactNegativeWords);

                    if (!exactNegsLst.Contains(text))
                    {
                        exactNegsLst.Add(text);
                        plansToUpdate[j].ExactNegativeWords = exactNegsLst.ToArray();
                    }
                }
            }

            return plansToUpdate;
        }

        /// <summary>
        /// 改变精确否定和否定类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="text"></param>
        /// <param name="isNegative"></param>
        public static List<MPlan> UpdateNegsType(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic, bool toNegative)
        {
            List<MPlan> plansToUpdate = new List<MPlan>();
            if (negsDic.Count > 0)
            {
                #region Where
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere planUuidWhere = new SqlWhere();
                planUuidWhere.ColumnName = EPlan.Planuuid.ToString();
                planUuidWhere.Search = SearchSign.In;
                planUuidWhere.Value = negsDic.Keys.ToArray();
                wheres.Add(planUuidWhere);
                #endregion


                List<MPlan> dbPlans = Setting.iPlan.GetList(key, wheres, null, null, null);
                if (dbPlans != null)
                {
                    Dictionary<string, MPlan> dbPlanDic = dbPlans.ToDictionary(r => r.Planuuid);

                    foreach (var negswordpair in negsDic)
                    {
                        var planuuidkey = negswordpair.Key;
                        if (dbPlanDic.ContainsKey(planuuidkey))
                        {
                            //获取传入的不为空的否定关键词列表和精确否定关键词列表
                            List<string> negsLst = dbPlanDic[planuuidkey].NegativeWords == null
                                                    ? new List<string>()
                                                    : new List<string>(dbPlanDic[planuuidkey].NegativeWords);
                            List<string> exactNegsLst = dbPlanDic[planuuidkey].ExactNegativeWords == null
                                                        ? new List<string>()
                                                        : new List<string>(dbPlanDic[planuuidkey].ExactNegativeWords);

                            foreach (var pair in negswordpair.Value)
                            {
                                // The source column's backup is taken before its first change. The
                                // destination column's tag is not touched here.
                                if (pair.Value == true)
                                {
                                    if (dbPlanDic[planuuidkey].NegativeWordsTag == MelrorixEnum.ColumnState.Normal)
                                    {
                                        dbPlanDic[planuuidkey].NegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                                        dbPlanDic[planuuidkey].NegativeWordsBackup = dbPlanDic[planuuidkey].NegativeWords;
                                    }
                                    RemoveNegsLstAddExactNegsLst (toNegative, negsLst, exactNegsLst, pair);
                                }
                                else
                                {
                                    if (dbPlanDic[planuuidkey].ExactNegativeWordsTag == MelrorixEnum.ColumnState.Normal)
                                    {
                                        dbPlanDic[planuuidkey].ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modify;
                                        dbPlanDic[planuuidkey].ExactNegativeWordsBackup = dbPlanDic[planuuidkey].ExactNegativeWords;
                                    }
                                    RemoveExactNegsLstAddNegsLst(toNegative, negsLst, exactNegsLst, pair); 
                                }
                            }
                            // Unlike DeleteNegativesInMem, the row tag becomes Modify here even
                            // for plans tagged Insert.
                            dbPlanDic[planuuidkey].ExactNegativeWords = exactNegsLst.ToArray();
                            dbPlanDic[planuuidkey].NegativeWords = negsLst.ToArray();
                            dbPlanDic[planuuidkey].Tag = MelrorixEnum.OnlineType.Modify;
                        }
                    }
                    plansToUpdate = dbPlanDic.Values.ToList();
                }
            }
            return plansToUpdate;
        }

        /// <summary>
        /// Moves every copy of the word out of the negative list and adds it once to the exact
        /// list. It does nothing when toNegative equals pair.Value.
        /// </summary>
        private static void RemoveNegsLstAddExactNegsLst(bool toNegative, List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            if (toNegative != pair.Value) //否定 =》精确否定
            {
                while (negsLst.Contains(pair.Key))
                {
                    negsLst.Remove(pair.Key);
                }
                if (!exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Add(pair.Key);
                }
            }    
        }
        /// <summary>
        /// The reverse move: from the exact list into the negative list, with the same single-copy
        /// rule.
        /// </summary>
        private static void RemoveExactNegsLstAddNegsLst(bool toNegative, List<string> negsLst, List<string> exactNegsLst, KeyValuePair<string, bool> pair)
        {
            if (toNegative != pair.Value) //精确否定 =》否定
            {
                while (exactNegsLst.Contains(pair.Key))
                {
                    exactNegsLst.Remove(pair.Key);
                }
                if (!negsLst.Contains(pair.Key))
                {
                    negsLst.Add(pair.Key);
                }
            } 
        }

        #endregion


        /// <summary>
        /// 提交验证
        /// </summary>
        /// <param name="key"></param>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey,List<string> planuuids)
        {
            List<MCheckFailedModel> failedModels = new List<MCheckFailedModel>();

            // The list returned by GetFailedlist replaces the empty one created above.
            failedModels = Setting.iPlan.GetFailedlist(dbkey, planuuids);

            return failedModels;
        }

        /// <summary>
        /// 获取全部Plan
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MPlan> GetListAll(DBKey key)
        {
            return Setting.iPlan.GetList(key, null, null, null, null, ePlan);
        }
        /// <summary>
        /// 获取计划中自己上传的数据
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns> 
        public static List<MPlan> GetUploadPlan(DBKey key)
        {
            return Setting.iPlan.GetUploadPlans(key);
        }
        /// <summary>
        ///  获取计划中已存在数据的uuid最大值
        /// </summary>
        /// <param name="dBKey"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.Plan);
        }

        public static List<MPlan> GetPlanByUuids(DBKey key, List<string> uuids)
        {

            List<SqlWhere> wheres = new List<SqlWhere>();
            // A null list means no filter, so every plan is returned. An empty list still builds
            // an IN clause with no values.
            if (uuids == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere();
                where.ColumnName = EPlan.Planuuid.ToString();
                where.Search = SearchSign.In;
                where.Value = uuids.ToArray();
                wheres.Add(where);
            }
            return Setting.iPlan.GetList(key, wheres, null, null, null, ePlan);
        }

        /// <summary>
        /// 提交验证
        /// </summary>
        /// <param name="key"></param>
        public static List<MPlan> GetPlansUpload(DBKey key, List<string> planuuids)
        {

            List<SqlWhere> wheres = new List<SqlWhere>();
            // With a null list, all plans are returned whatever their tag. Otherwise only the
            // listed plans whose tag is not Normal are returned.
            if (planuuids == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere();
                where.ColumnName = EPlan.Planuuid.ToString();
                where.Search = SearchSign.In;
                where.Value = planuuids.ToArray();
                wheres.Add(where);

                SqlWhere tagwhere = new SqlWhere();
                tagwhere.Connection = ConnectionSign.And;
                tagwhere.ColumnName = EPlan.Tag.ToString();
                tagwhere.Search = SearchSign.NotEqual;
                tagwhere.Value = MelrorixEnum.OnlineType.Normal;
                wheres.Add(tagwhere);
            }
            var liseValue = Setting.iPlan.GetList(key, wheres, null, null, null,
                new[] { EPlan.Planuuid, EPlan.Tag, EPlan.LocalState });

            return liseValue;
        }

        /// <summary>
        /// 判断计划中是否存在大于指定状态的本地状态
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            // The query targets the plan table but is run through iIdea's local-state query. It
            // only checks whether at least one row exists.
            StringBuilder sql = new StringBuilder("select localstate from plan where localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            if (Setting.iIdea.GetCustomQueryLocalState(dBKey, sql.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> planUuids, EPlan column)
        {
            return Setting.iPlan.GetDistinctColumnValuesByUuids(dBKey, planUuids, column);
        }

        public static List<long> GetPlanIDsServer(DBKey key)
        {
            List<long> lsits = new List<long>();
            // Reads full rows only to collect CpcPlanId.
            List<MPlan> planList = Setting.iPlan.GetList(key, null, null, null, null);
            foreach (var item in planList)
            {
                lsits.Add(item.CpcPlanId);
            }
            return lsits;
        }

        public static List<MPlan> GetPlanByIDs(DBKey key, List<string> planids)
        {
            return GetPlanByIDs(key, planids, ePlan);
        }

        public static List<MPlan> GetPlanByIDs(DBKey key, List<string> planids, RENNOTIA.Model.EPlan[] columns)
        {
            #region Where
            List<SqlWhere> wheres = new List<SqlWhere>();
            // A null id list reads every plan.
            if (planids == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere();
                where.ColumnName = EPlan.CpcPlanId.ToString();
                where.Search = SearchSign.In;
                where.Value = planids.ToArray();
                wheres.Add(where);
            }
            #endregion
            return Setting.iPlan.GetList(key, wheres, null, null, null, columns);
        }

        /// <summary>
        /// Returns the first match or null.
        /// </summary>
        public static MPlan GetPlanByUuid(DBKey key, string uuid)
        {
            #region Where
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.Planuuid.ToString();
            where.Search = SearchSign.Equal;
            where.Value = uuid;
            wheres.Add(where);
            #endregion
            var model = Setting.iPlan.GetList(key, wheres, null, null, null, ePlan);
            if (model.Count > 0)
            {
                return model[0];
            }
            return null;
        }
        /// <summary>
        /// 根据plan搜狗id拿到数据库中的model
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planid"></param>
        /// <returns></returns>
        public static MPlan GetPlanByPlanId(DBKey key,long planid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.CpcPlanId.ToString();
            where.Search = SearchSign.Equal;
            where.Value = planid;
            wheres.Add(where);
            var model = Setting.iPlan.GetList(key, wheres, null, null, null, ePlan);
            if (model.Count > 0)
            {
                return model[0];
            }
            return null; 
        }

        /// <summary>
        /// 停用&&开启计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        /// <param name="isPause"></param>
        public static void UpdateStateByIDs(DBKey key, List<MPlan> plans, MelrorixEnum.OnlineType tag, AsyncCallback UpdateStateCompleted)
        {
            foreach (var plan in plans)
            {
                plan.Tag = tag;
                plan.IsEnabled_Tag = true;
            }
            BPlan.Update(key, plans, UpdateStateCompleted);
        }

        /// <summary>
        /// 根据创新名称查询出数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="originPlan"></param>
        /// <returns></returns>
        public static List<MPlan> GetSameNamePlans(DBKey key, MPlan originPlan)
        {
            #region Where
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.CpcPlanName.ToString();
            where.Search = SearchSign.Equal;
            where.Value = originPlan.CpcPlanName;
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere();
            where1.Connection = ConnectionSign.And;
            where1.ColumnName = EPlan.Planuuid.ToString();
            where1.Search = SearchSign.NotEqual;
            where1.Value =  originPlan.Planuuid;
            wheres.Add(where1);
            #endregion
            var models = Setting.iPlan.GetList(key, wheres, null,null,null,ePlan);
            return  models;
        }

        /// <summary>
        /// 得到符合重复标识的uuidlist
        /// </summary>
        /// <param name="key"></param>
        /// <param name="repeatTag"></param>
        /// <returns></returns>
        public static List<string> GetPlanUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            #region Where
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.RepeatTag.ToString();
            where.Search = SearchSign.In;
            where.Value = repeatTags;
            wheres.Add(where);
            #endregion
            var models = Setting.iPlan.GetList(key, wheres, null, null, null, new EPlan[]{EPlan.Planuuid});
            List<string> uuidList = new List<string>();
            models.ForEach(i => uuidList.Add(i.Planuuid));
            return uuidList;
        }

        /// <summary>
        /// 根据曾经名称list查找数据库的计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        public static Dictionary<string, MPlan> GetPlansByNames(DBKey key, string[] names)
        {
            // An empty array returns early so no IN clause without values is built. A null array
            // throws here.
            if (names.Length == 0)
            {
                return new Dictionary<string, MPlan>();
            }
            #region Where
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.CpcPlanName.ToString();
            where.Search = SearchSign.In;
            where.Value = names;
            wheres.Add(where);
            #endregion
            var models = Setting.iPlan.GetList(key, wheres, null, null, null,ePlan);

            Dictionary<string, MPlan> dict = new Dictionary<string, MPlan>();

            // When names repeat in the database, the first plan returned for a name is kept.
            foreach (var plan in models)
            {
                if (!dict.ContainsKey(plan.CpcPlanName))
                {
                    dict.Add(plan.CpcPlanName, plan);
                }
            }
            return dict;
        }

        /// <summary>
        /// 按照索引获取需要还原的计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static List<MPlan> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere planIndex = new SqlWhere();
            planIndex.ColumnName = EPlan.Planuuid.ToString();
            planIndex.Search = SearchSign.In;
            planIndex.Value = indexs;
            wheres.Add(planIndex);
            SqlWhere tagWhere = new SqlWhere();
            tagWhere.Connection = ConnectionSign.And;
            tagWhere.ColumnName = EPlan.Tag.ToString();
            tagWhere.Search = SearchSign.NotEqual;
            tagWhere.Value = 0;
            wheres.Add(tagWhere);
            return Setting.iPlan.GetList(key, wheres, null, null, null, new EPlan[] {
                EPlan.Planuuid, EPlan.BudgetBackup, EPlan.ExcludeIpsBackup, EPlan.JoinUnionBackup, EPlan.MobilePriceRateBackUp,
                EPlan.Tag, EPlan.TagBackup, EPlan.PauseBackup, EPlan.CpcPlanNameBackup, EPlan.RegionsBackup,
                EPlan.OfflineTimeBackup, EPlan.NegativeWordsBackup, EPlan.ExactNegativeWordsBackup, EPlan.IsAccountRegions,
                EPlan.ShowProbBackup, EPlan.ScheduleBackup, EPlan.SchedulePriceFactorsBackup });
        }

        /// <summary>
        /// 根据名称list查找数据库的计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        public static List<MPlan> GetPlansByName(DBKey key, string[] names)
        {
            if (names.Length == 0)
            {
                return new List<MPlan>();
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere();
            where.ColumnName = EPlan.CpcPlanName.ToString();
            where.Search = SearchSign.In;
            where.Value = names;
            wheres.Add(where);
            SqlLimit limit = new SqlLimit();
            limit.StartLine = 0;
            // At most one plan per requested name is expected, so the row limit equals the number
            // of names.
            limit.EndLine = names.Length;
            return Setting.iPlan.GetList(key, wheres, null, null, limit, ePlan);
        }

        /// <summary>
        /// won't send update request for other info
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restorePlans"></param>
        public static void Restore(DBKey key, List<MPlan> restorePlans, AsyncCallback RestoreCompleted)
        {
            foreach (var r in restorePlans)
            {
                if (r.Budget != r.BudgetBackup)
                {
                    r.Budget = r.BudgetBackup;
                    r.IsEnabled_Budget = true;
                    r.BudgetTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.CpcPlanName != r.CpcPlanNameBackup)
                {
                    r.CpcPlanName = r.CpcPlanNameBackup;
                    r.IsEnabled_CpcPlanName = true;
                    r.CpcPlanNameTag = MelrorixEnum.ColumnState.Normal;
                    // RepeatTag is derived from the name, so it is recalculated whenever the name
                    // is restored.
                    r.RepeatTag = ModelService.PlanValue.GetPlanRepeatTag(r.CpcPlanName);
                }
                if (r.ExactNegativeWords != r.ExactNegativeWordsBackup)
                {
                    r.ExactNegativeWords = r.ExactNegativeWordsBackup;
                    r.IsEnabled_ExactNegativeWords = true;
                    r.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.ExcludeIps != r.ExcludeIpsBackup)
                {
                    r.ExcludeIps = r.ExcludeIpsBackup;
                    r.IsEnabled_ExcludeIps = true;
                    r.ExcludeIpsTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.JoinUnion != r.JoinUnionBackup)
                {
                    r.JoinUnion = r.JoinUnionBackup;
                    r.IsEnabled_JoinUnion = true;
                    r.JoinUnionTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.NegativeWords != r.NegativeWordsBackup)
                {
                    r.NegativeWords = r.NegativeWordsBackup;
                    r.IsEnabled_NegativeWords = true;
                    r.NegativeWordsTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.OfflineTime != r.OfflineTimeBackup)
                {
                    r.OfflineTime = r.OfflineTimeBackup;
                    r.IsEnabled_OfflineTime = true;
                    r.OfflineTimeTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.Pause != r.PauseBackup)
                {
                    r.Pause = r.PauseBackup;
                    r.IsEnabled_Pause = true;
                    r.PauseTag = MelrorixEnum.ColumnState.Normal;
                }
                // Regions is compared by reference. IsAccountRegions becomes 1 when the restored
                // value is empty or null, or equal to the current account's regions.
                // BAccount.CurrentAccount must be set for that comparison.
                if (r.Regions != r.RegionsBackup)
                {
                    r.Regions = r.RegionsBackup;
                    if (r.Regions == null || r.Regions.Length < 1 || MyTools.ArrayCompare(r.Regions, BAccount.CurrentAccount.Regions))
                    {
                        r.IsAccountRegions = Convert.ToInt16(true);
                    }
                    else
                    {
                        r.IsAccountRegions = Convert.ToInt16(false);
                    }
                    r.IsEnabled_Regions = true;
                    //宽带溢价是 Region 和 MobilePricRate 的联动列
                    r.IsEnabled_MobilePriceRate = true;
                    r.RegionsTag = MelrorixEnum.ColumnState.Normal;
                    r.MobilePriceRateTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.MobilePriceRate != r.MobilePriceRateBackUp)
                {
                    r.MobilePriceRate = r.MobilePriceRateBackUp;
                    r.IsEnabled_MobilePriceRate = true;
                    r.MobilePriceRateTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.Schedule != r.ScheduleBackup)
                {
                    r.Schedule = r.ScheduleBackup;
                    r.IsEnabled_Schedule = true;
                    r.ScheduleTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.SchedulePriceFactors != r.SchedulePriceFactorsBackup)
                {
                    r.SchedulePriceFactors = r.SchedulePriceFactorsBackup;
                    r.IsEnabled_SchedulePriceFactors = true;
                    r.SchedulePriceFactorsTag = MelrorixEnum.ColumnState.Normal;
                }
                if (r.ShowProb != r.ShowProbBackup)
                {
                    r.ShowProb = r.ShowProbBackup;
                    r.IsEnabled_ShowProb = true;
                    r.ShowProbTag = MelrorixEnum.ColumnState.Normal;
                }
                // The row tag is restored last, after all the column tags.
                if (r.Tag != r.TagBackup)
                {
                    r.Tag = r.TagBackup;
                    r.IsEnabled_Tag = true;
                }
                // Every restored plan has its local state reset to Success, whether or not any
                // column changed.
                r.LocalState = MelrorixEnum.ErrorCode.Success;
            }
            BPlan.Update(key, restorePlans, RestoreCompleted);
        }

        /// <summary>
        /// Counts uploaded plans of one account, meaning rows whose tag is Normal, by reading the
        /// rows and taking the list count.
        /// </summary>
        public static int GetUploadedCount(DBKey key, long accountId)
        {
            var tagWhere = new SqlWhere();
            tagWhere.ColumnName = EPlan.Tag.ToString();
            tagWhere.Search = SearchSign.Equal;
            tagWhere.Value = Convert.ToInt32(MelrorixEnum.OnlineType.Normal);

            var accountIdWhere = new SqlWhere();
            accountIdWhere.Connection = ConnectionSign.And;
            accountIdWhere.ColumnName = EPlan.AccountId.ToString();
            accountIdWhere.Search = SearchSign.Equal;
            accountIdWhere.Value = accountId;

            return Setting.iPlan.GetList(key, new List<SqlWhere> { tagWhere, accountIdWhere }, null, null, null).Count;
        }

        /// <summary>
        /// 根据账户uuid获取计划
        /// </summary>
        public static List<MPlan> GetPlanByAccountuuid(DBKey key, string uuid)
        {
            var wheres = new List<SqlWhere>();
            var uuidWhere = new SqlWhere();
            uuidWhere.ColumnName = EPlan.Accountuuid.ToString();
            uuidWhere.Search = SearchSign.Equal;
            uuidWhere.Value = uuid;
            wheres.Add(uuidWhere);
            return Setting.iPlan.GetList(key, wheres, null, null, null,ePlan);
        }

        /// <summary>
        /// 根据账户id获取
        /// </summary>
        public static List<MPlan> GetPlanByAccountID(DBKey key, long accountId)
        {
            var wheres = new List<SqlWhere>();
            var idWhere = new SqlWhere();
            idWhere.ColumnName = EPlan.AccountId.ToString();
            idWhere.Search = SearchSign.Equal;
            idWhere.Value = accountId;
            wheres.Add(idWhere);
            return Setting.iPlan.GetList(key, wheres, null, null, null, ePlan);
        }


        /// <summary>
        /// 更新报表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="report"></param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            List<MPlan> plans = new List<MPlan>();
            foreach (var r in report)
            {
                // One database read per report row.
                MPlan plan = BPlan.GetPlanByPlanId(key, r.PlanID);
                plan.RClick = r.RClick;
                plan.RCost = r.RCost;
                plan.RCpc = r.RCpc;
                plan.RCtr = Convert.ToDouble(r.RCtr);
                plan.RImpression = r.RImpression;

                plans.Add(plan);
            }
            // All plans are written in a single update after the loop.
            Update(key, plans, null);
        }
    }
}
