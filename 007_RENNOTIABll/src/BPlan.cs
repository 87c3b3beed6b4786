/*
 * Static data layer for promotion plans that turns each request into SqlWhere, SqlSort and
 * SqlLimit values and passes them to Setting.iPlan, which reads and writes the database chosen by
 * a DBKey. State is shared across calls: AddFilters maintains currentFilters, and
 * GetBindingDataIndex leaves its ids in planIndexList, keeping only those GetUuidsByFilter also
 * returns when filters are active. Editable columns carry a Backup copy and a column Tag, which
 * UpdatePlanTag and Restore compare or copy before Update writes the models. Imported table rows
 * become DTOs in GetPlanImportDTO, are checked and inserted or applied by the two import methods,
 * and are reported back by ConvertImpDTOToDataTable.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using RENNOTIA.Common;
using System.Collections.Generic;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.Bll.ModelService;
using System.Data;
using System.Diagnostics;
using System.Linq;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model.Common;

namespace RENNOTIA.Bll
{
    public partial class BPlan
    {
        /// <summary>
        /// Only stores the flag. GetBindingDataIndex decides whether to filter from
        /// currentFilters.Count and the account's platform-type filter template, not from this
        /// value, so setting it to true does not by itself narrow any result here.
        /// </summary>
        public static bool FilterEnabled { get { return filterEnabled; } set { filterEnabled = value; } }
        /// <summary>
        /// Returns the live static dictionary rather than a copy, so a caller that adds or removes
        /// entries through it changes the filters that the next GetBindingDataIndex call applies,
        /// just as AddFilters would.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters { get{ return currentFilters;} }
        // 添加搜索条件
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // Each entry is an upsert keyed by filter type: a non-null value adds or replaces, a
            // null value removes an existing key and is ignored for an absent one. Example:
            // current {A:f1, B:f2}, input {B:null, C:f3} leaves {A:f1, C:f3}; input {D:null}
            // changes nothing.
            foreach (KeyValuePair<string, BaseFilter> filter in filters)
            {
                if (!currentFilters.ContainsKey(filter.Key))
                {// 不存在的类型
                    if (filter.Value != null)
                    {// filter本身不为null,新增
                        currentFilters.Add(filter.Key, filter.Value);
                    }
                }
                else
                {
                    if (filter.Value != null)
                    {// filter本身不为null,修改
                        currentFilters[filter.Key] = filter.Value;
                    }
                    else
                    {// filter本身为null,删除
                        currentFilters.Remove(filter.Key);
                    }

                }
            }
        }

        /// <summary>
        /// Shared result of GetBindingDataIndex: the plan ids the query returned, in query order,
        /// narrowed to the filter set when filters are active. It is cleared at the start of each
        /// call and can also be replaced by a new list object, so a reference taken before a call
        /// may not see the next result.
        /// </summary>
        public static List<string> planIndexList = new List<string>();
        /// <summary>
        /// GetBindingDataIndex clears this map at the start of each call but puts nothing into it,
        /// so after that call it is empty until something else fills it.
        /// </summary>
        public static Dictionary<string,DataRow> bindingDataKey = new Dictionary<string,DataRow>();

        /// <summary>
        /// Lower-cased names of text-valued plan columns, built from EPlan names with
        /// ToString().ToLower(), plus one name written out as a literal. HashSet&lt;string&gt;
        /// compares with case, so a lookup must use a lower-cased column name to match an entry
        /// here.
        /// </summary>
        public static HashSet<string> strElemSet = new HashSet<string>()
        {
            EPlan.Planuuid.ToString().ToLower(),
            EPlan.Accountuuid.ToString().ToLower(),
            EPlan.CpcPlanName.ToString().ToLower(),
            EPlan.Regions.ToString().ToLower(),
            EPlan.ExcludeIps.ToString().ToLower(),
            EPlan.NegativeWords.ToString().ToLower(),                      
            "extranegativenords",                              
            EPlan.OfflineTime.ToString().ToLower(),
            EPlan.Schedule.ToString().ToLower(),                                     
        };
        /// <summary>
        /// Lower-cased names of the numeric plan columns (price, rate and the report figures),
        /// built the same way as strElemSet, so the same lower-case rule holds for lookups.
        /// </summary>
        public static HashSet<string> numElemSet = new HashSet<string>()
        {
            EPlan.UntionPrice.ToString().ToLower(),                                     
            EPlan.MobilePriceRate.ToString().ToLower(),                                     
            EPlan.RCost.ToString().ToLower(),  
            EPlan.RCpc.ToString().ToLower(),                                     
            EPlan.RCtr.ToString().ToLower(),  
            EPlan.RClick.ToString().ToLower(),                                     
            EPlan.RImpression.ToString().ToLower(),
        };               
        /// <summary>
        /// Backing field for FilterEnabled; it starts false and is shared by all callers because it
        /// is static.
        /// </summary>
        static bool filterEnabled = false;
        /// <summary>
        /// Filters keyed by a caller-chosen string. AddFilters keeps it, GetBindingDataIndex checks
        /// its Count, and GetUuidsByFilter intersects the uuid sets its filters return. Being
        /// static, one set of filters applies to every DBKey this class is called with.
        /// </summary>
        static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        /// <summary>
        /// 获取推广计划绑定DataTableIndex
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        public static void GetBindingDataIndex(DBKey key,string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // The Begin and End debug entries bracket the whole query and filtering, so the gap
            // between their log timestamps is the time this index build took.
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Group");
            SqlLimit limit = new SqlLimit() { EndLine = 1000 };
            //initialize
            if (bindingDataKey != null && bindingDataKey.Count > 0)
                bindingDataKey.Clear();
            // Both shared collections are emptied before the new result is built; afterwards
            // planIndexList is appended to on the filtered path and replaced on the other paths.
            if (planIndexList != null && planIndexList.Count > 0)
                planIndexList.Clear();

            // 自带搜索 或 自定义搜索 或 自定义搜索模板不为空 (放入用户设置值中文 ，，，目前只是产品名称)
            if (currentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.EMPlatformType))
            {
                // 因为检索条件存在Task,async模式下，当此方法执行时，条件查询还没有全部执行完毕
                var uuids = GetUuidsByFilter(key);
                // The filter uuid set is built before the custom query runs. The query takes the
                // caller's SQL text and optional SQLite parameters and yields plan ids as strings
                // in the order the SQL returns them.
                var tmp = Setting.iPlan.GetCustomQuery(key, sql, parameters);
                // Either side empty gives an empty index: no query rows, or filters that matched
                // nothing, for example two filters whose results share no uuid and so intersect to
                // an empty set. A null query result also lands in the else branch, so on this path
                // planIndexList is never null.
                if (tmp != null && tmp.Count > 0 && uuids.Count > 0)
                {
                    // Keeps query order and only tests membership, so the result is the query list
                    // filtered by the filter set, with any duplicates in the query list kept.
                    // Example: query [p3, p1, p2] and filter set {p1, p3} give [p3, p1].
                    foreach(var s in tmp)
                    {
                        if (uuids.Contains(s))
                        {
                            planIndexList.Add(s);
                        }
                    }
                    

                }
                else
                {
                    // A new empty list replaces the cleared one; a reference to the old list taken
                    // before this call stays empty as well.
                    planIndexList = new List<string>();
                }
            }
            else
            {
                // With no filter and no template the query result becomes the index directly;
                // unlike the filtered branch it is used without a null or count check.
                planIndexList = Setting.iPlan.GetCustomQuery(key, sql, parameters);
            }
            // The End entry is written only after planIndexList holds its final contents for this
            // call.
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Group");
        }
        /// <summary>
        /// 获取推广计划列表，根据指定的搜索条件, 如果filters中的过滤条件为null,那么返回所有的推广计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            // One IN condition on Planuuid: only rows whose uuid appears in indexs come back,
            // sorted by sorts. The order of the ids in indexs does not order the result; sorts
            // does.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            // Returns a DataTable rather than models, with no column list passed, so the table's
            // columns are whatever GetTable yields without a selection.
            return Setting.iPlan.GetTable(key, new List<SqlWhere>() { where }, sorts);
        }

        /// <summary>
        /// 当前扩展计划
        /// </summary>
        public static MPlan CurrentPlan { get; set; }


        #region 获推广方案信息
        /// <summary>
        /// 获取推广方案的FavoriteList生成树型结构
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MPlan> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            // A sortMode other than the two handled cases leaves this list empty, so GetList
            // receives no sort keys at all.
            List<SqlSort> sorts = new List<SqlSort>();

            switch (sortMode)
            {
                // Name is the first key; UpdateTime only orders plans whose names are equal and
                // always runs opposite to the chosen direction. Example: ASC gives names A to Z
                // and, within one name, the newest UpdateTime first; DESC gives Z to A and the
                // oldest first.
                case MyTools.SortMode.ByUserDefined:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EPlan.CpcPlanName.ToString(),
                        Order = (sortAscending == MyTools.SortAscending.ASC ? Order.ASC : Order.DESC)
                    });
                    // Second key: ASC picks Order.DESC here and DESC picks Order.ASC, the reverse
                    // of the name key above.
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EPlan.UpdateTime.ToString(),
                        Order = (sortAscending == MyTools.SortAscending.ASC ? Order.DESC : Order.ASC)//最近上传的计划放在最上面
                    });
                    break;
                // Name is the only key in this mode, in the requested direction.
                case MyTools.SortMode.ByCpcPlanName:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EPlan.CpcPlanName.ToString(),
                        Order = (sortAscending == MyTools.SortAscending.ASC ? Order.ASC : Order.DESC)
                    });
                    break;
            }
            // Only six columns are read (uuid, name, Tag, LocalState, AccountID, Pause), so the
            // returned MPlan objects carry just those values from the database.
            return Setting.iPlan.GetList(key, null, sorts, null, null, EPlan.Planuuid,EPlan.CpcPlanName,
                EPlan.Tag,EPlan.LocalState,EPlan.AccountID,EPlan.Pause);
        }

        /// <summary>
        /// Passes no condition, sort, group or limit, so every plan in the database selected by key
        /// is returned, with only the columns the caller lists read from it.
        /// </summary>
        public static List<MPlan> GetList(DBKey key, EPlan[] plan)
        {
            return Setting.iPlan.GetList(key, null, null, null, null, plan);
        }

        /// <summary>
        /// 获取推广计划的个数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int PlanCount(DBKey key)
        {
            // count(1) over the plan rows of the key's database; ExecuteScalar returns an object,
            // which Convert.ToInt32 turns into the count.
            return Convert.ToInt32(Setting.iPlan.ExecuteScalar(key, "count(1)"));
        }
        public static int EnabledPlanCount(DBKey key)
        {
            // Counts only rows whose Pause column equals 0; plans with any other Pause value are
            // left out of the count.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Pause.ToString(),
                Value = 0,
                Search = SearchSign.Equal
            };
            return Convert.ToInt32(Setting.iPlan.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { where }));
        }

        /// <summary>
        /// Looks up one plan by uuid with the full column list. The two sort keys and the one-row
        /// limit choose a single row if several share the uuid: the lowest name first, then the
        /// newest UpdateTime.
        /// </summary>
        public static MPlan GetModelTree(DBKey key, string planuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuid
            };
            wheres.Add(where);

            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort()
            {
                ColumnName = EPlan.CpcPlanName.ToString(),
                Order = Order.ASC
            });
            sorts.Add(new SqlSort()
            {
                ColumnName = EPlan.UpdateTime.ToString(),
                Order = Order.DESC
            });
            // StartLine 0 and EndLine 1 keep at most one row, so the list below has zero or one
            // entry.
            SqlLimit limit = new SqlLimit()
            {
                StartLine = 0,
                EndLine = 1
            };

            // This column list, repeated in several lookups below, reads nearly every stored field
            // including each value's Backup and column Tag that UpdatePlanTag and Restore compare;
            // RepeatTag, UpdateTime, CreateTime and UntionPrice are not in it.
            List<MPlan> listPlan = Setting.iPlan.GetList(key, wheres, sorts, null, limit,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
              
            // Returns null, not an exception, when no plan has that uuid.
            return listPlan.Count > 0 ? listPlan[0] : null;
        }
        #endregion
        /// <summary>
        /// Same IN condition as GetTableALL but returns models, and passes no column list, sort or
        /// limit.
        /// </summary>
        public static List<MPlan> GetListByIndex(DBKey key, string[] indexs)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            return Setting.iPlan.GetList(key, new List<SqlWhere>() { where });
        }
        #region 方法: 增删改server和本地
        /// <summary>
        /// 新增计划
        /// </summary>
        /// <param name="account"></param>
        public static void Insert(DBKey key, MPlan model, System.AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Wraps the single model in a one-element list so single and batch inserts go through
            // the same iPlan.Insert call; the callback is handed on unchanged and may be null.
            Setting.iPlan.Insert(key, new List<MPlan>() { model }, InsertAsyncCallbackEvent);
        }



        /// <summary>
        /// 新增计划
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="list">对象集合</param>
        /// <param name="InsertAsyncCallbackEvent">回调方法代理</param>
        public static void Insert(DBKey key, List<MPlan> list, System.AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Batch form: the whole list goes to iPlan.Insert in one call with the optional
            // callback.
            Setting.iPlan.Insert(key, list, InsertAsyncCallbackEvent);
        }


        /// <summary>
        /// 修改计划
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="model">对象</param>
        /// <param name="UpdateAsyncCallbackEvnet">回调方法代理</param>
        public static void Update(DBKey key, MPlan model, System.AsyncCallback UpdateAsyncCallbackEvnet = null)
        {
            // Same wrapping as the single Insert: one-element list, callback passed on unchanged.
            Setting.iPlan.Update(key, new List<MPlan>() { model }, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 修改计划
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="list">对象集合</param>
        /// <param name="UpdateAsyncCallbackEvnet">回调方法代理</param>
        public static void Update(DBKey key, List<MPlan> list, System.AsyncCallback UpdateAsyncCallbackEvnet = null)
        {
            Setting.iPlan.Update(key, list, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="cpcPlanIds">计划id集合</param>
        /// <param name="DeleteAsyncCallbackEvnet">回调方法代理</param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, System.AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes every row whose CpcPlanId is in the array. ImportPlanFromExcel gives new
            // plans CpcPlanId 0, so an array containing 0 matches all of those rows at once.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.CpcPlanId.ToString(),
                Search = SearchSign.In,
                Value = cpcPlanIds
            };

            Setting.iPlan.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="planuuids">计划uuid集合</param>
        /// <param name="DeleteAsyncCallbackEvnet">回调方法代理</param>
        public static void DeleteByPlanuuids(DBKey key, string[] planuuids, System.AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Same delete shape matched on Planuuid instead; each imported plan gets its Planuuid
            // from NewUUID.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids
            };

            Setting.iPlan.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
        }

        #endregion

        #region 方法：获取指定uuid推广计划列表
        /// <summary>
        /// 获取指定uuid推广计划列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids">推广计划的uuid集合</param>
        /// <returns></returns>
        public static List<MPlan> GetPlanByUuids(DBKey key, List<string> uuids)
        {
            // The list starts empty and is either set to null or given one IN condition.
            List<SqlWhere> wheres = new List<SqlWhere>();
            // A null uuid list passes null conditions to GetList, which differs from an empty
            // list: an empty list still builds an IN condition with zero values.
            if (uuids == null)
                wheres = null;
            else
            {
                SqlWhere where = new SqlWhere()
                {
                    ColumnName = EPlan.Planuuid.ToString(),
                    Search = SearchSign.In,
                    Value = uuids.ToArray()
                };
                wheres.Add(where);
            }

            // Reads the same full column set as GetModelTree, with no sort or limit.
            return Setting.iPlan.GetList(key, wheres, null, null, null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
        }
        #endregion

        #region 方法：获取待上传的推广计划列表
        /// <summary>
        /// 获取待上传的推广计划列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids">推广计划的uuid集合</param>
        /// <returns></returns>
        public static List<MPlan> GetPlansUpload(DBKey key, List<string> planuuids)
        {
            // With a list, keeps only the listed plans whose Tag is not Sync and reads just
            // Planuuid, Tag and LocalState.
            List<SqlWhere> wheres = new List<SqlWhere>();
            // A null list passes null conditions, so the Tag test below is dropped along with the
            // uuid test.
            if (planuuids == null)
                wheres = null;
            else
            {
                SqlWhere where = new SqlWhere()
                {
                    ColumnName = EPlan.Planuuid.ToString(),
                    Search = SearchSign.In,
                    Value = planuuids.ToArray()
                };
                wheres.Add(where);

                // ConnectionSign.And joins this to the IN condition. The enum value is passed
                // as-is here, whereas GetUploadedCount converts Sync to int before using it.
                SqlWhere where1 = new SqlWhere()
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EPlan.Tag.ToString(),
                    Search = SearchSign.NotEqual,
                    Value = MelrorixEnum.OnlineType.Sync
                };
                wheres.Add(where1);
            }

            // Only three columns are read, so the models returned are enough for checking tag and
            // local state but not for writing other fields back.
            return Setting.iPlan.GetList(key, wheres, null, null, null, EPlan.Planuuid, EPlan.Tag, EPlan.LocalState);
        }
        #endregion

        #region 方法：获取计划是否存在十条写入失败数据
        /// <summary>
        /// 获取计划中是否存在大于指定错误码的本地状态
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode">错误码</param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            // Builds raw SQL with the error code's integer value and limit 1, since only existence
            // matters. Example: a code whose int value is 3 gives "select localstate from plan
            // where localstate > 3 limit 1". The text names the plan table itself and is run
            // through Setting.iIdea's local-state query helper.
            StringBuilder sb = new StringBuilder("select localstate from plan where localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" limit 1");
            HashSet<int> errorCodeHashSet = Setting.iIdea.GetCustomQueryLocalState(dBKey, sb.ToString());
            // Any returned state means at least one plan has a local state above the code; the
            // limit keeps the set to at most one value.
            if (errorCodeHashSet.Count > 0) return true;

            return false;
        }
        #endregion 方法：获取计划是否存在十条写入失败数据
        /// <summary>
        /// 根据计划uuids和列名 给出distinct的值 集合
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="planUuids"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> planUuids, EPlan column)
        {
            // Passes the uuids and the column straight to iPlan and returns its set of distinct
            // integer values.
            return Setting.iPlan.GetDistinctColumnValuesByUuids(dBKey, planUuids, column);
        }

        /// <summary>
        /// 获取推广计划列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planids"></param>
        /// <returns></returns>
        public static List<MPlan> GetPlanByIDs(DBKey key, List<string> planids)
        {
            // Fills in the full column list and delegates to the three-argument overload, which
            // matches on CpcPlanId.
            return GetPlanByIDs(key, planids, new EPlan[] {
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup });
        }
        /// <summary>
        /// 获取推广计划列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planids"></param>
        /// <returns></returns>
        public static List<MPlan> GetPlanByIDs(DBKey key, List<string> planids, EPlan[] columns)
        {
            // Matches on CpcPlanId, not Planuuid, passing the ids as strings; a null list means no
            // condition at all.
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (planids == null)
                wheres = null;
            else
            {
                SqlWhere where = new SqlWhere()
                {
                    // The column is CpcPlanId even though the values arrive as strings; the IN
                    // values are the array made from planids.
                    ColumnName = EPlan.CpcPlanId.ToString(),
                    Search = SearchSign.In,
                    Value = planids.ToArray()
                };
                wheres.Add(where);
            }

            return Setting.iPlan.GetList(key, wheres, null, null, null, columns);
        }


        /// <summary>
        /// 根据uuid获取推广计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MPlan GetPlanByID(DBKey key, string uuid)
        {
            // Matches on Planuuid with the full column list and returns the first row or null.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = uuid
            };
            wheres.Add(where);
            List<MPlan> listPlan = Setting.iPlan.GetList(key, wheres, null, null, null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
            return listPlan.Count > 0 ? listPlan[0] : null;
        }

        /// <summary>
        /// 根据计划id获取推广计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planid"></param>
        /// <returns></returns>
        public static MPlan GetPlanByPlanId(DBKey key, long planid)
        {
            // Matches on the numeric CpcPlanId. Imported plans all start with CpcPlanId 0, so for
            // id 0 several rows can match and the first one GetList returns is used.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.CpcPlanId.ToString(),
                Search = SearchSign.Equal,
                Value = planid
            };
            wheres.Add(where);
            List<MPlan> listPlan = Setting.iPlan.GetList(key, wheres, null, null, null, 
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
            return listPlan.Count > 0 ? listPlan[0] : null;
        }

        /// <summary>
        /// 修改推广计划状态标识
        /// </summary>
        /// <param name="key">索引</param>
        /// <param name="plans">推广计划列表</param>
        /// <param name="tag">推广计划标识</param>
        public static void UpdateStateByIDs(DBKey key, List<MPlan> plans, MelrorixEnum.OnlineType tag, System.AsyncCallback UpdateStateCompleted = null)
        {
            // Sets Tag on each model in memory and sets IsEnabled_Tag, the same flag Restore sets
            // when it changes Tag, then writes the whole list in one Update. The caller's objects
            // are the ones modified.
            foreach (MPlan plan in plans)
            {
                plan.Tag = tag;
                plan.IsEnabled_Tag = true;
            }
            // One Update for all plans; the optional callback is handed on to iPlan.Update.
            Update(key, plans, UpdateStateCompleted);

        }

        /// <summary>
        /// gets the same name plans
        /// </summary>
        /// <param name="key"></param>
        /// <param name="originPlan"></param>
        /// <returns></returns>
        public static List<MPlan> GetSameNamePlans(DBKey key, MPlan originPlan)
        {
            // Finds other plans with exactly the same CpcPlanName; the second condition leaves the
            // origin plan out. Example: plans A(uuid1, 'x') and B(uuid2, 'x') with origin A return
            // [B].
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.CpcPlanName.ToString(),
                Search = SearchSign.Equal,
                Value = originPlan.CpcPlanName
            };
            wheres.Add(where);

            // Planuuid <> origin uuid, joined with And, so the origin itself is never in the
            // result.
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.NotEqual,
                Value = originPlan.Planuuid
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres, null, null, null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
        }


        /// <summary>
        /// gets the same name plans
        /// </summary>
        /// <param name="key"></param>
        /// <param name="originPlan"></param>
        /// <returns></returns>
        public static List<MPlan> GetSameNamePlansByRepeatTag(DBKey key, MPlan originPlan)
        {
            // Same shape as GetSameNamePlans, but matches the RepeatTag value that import and
            // Restore derive from the name with PlanValue.GetPlanRepeatTag, so matching is on that
            // derived value, not on the raw name.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.RepeatTag.ToString(),
                Search = SearchSign.Equal,
                Value = originPlan.RepeatTag
            };
            wheres.Add(where);

            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.NotEqual,
                Value = originPlan.Planuuid
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres, null, null, null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
        }
        /// <summary>
        /// Reads only Planuuid for plans whose RepeatTag is in the array and returns the uuids in
        /// GetList order; each matching plan adds one entry.
        /// </summary>
        public static List<string> GetPlanUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.RepeatTag.ToString(),
                Search = SearchSign.In,
                Value = repeatTags
            };
            List<MPlan> Plans = Setting.iPlan.GetList(key, new List<SqlWhere>() { where }, null, null, null, EPlan.Planuuid);

            List<string> uuidList = new List<string>();
            // The list holds one uuid per loaded plan, in the order GetList returned them.
            Plans.ForEach(i => uuidList.Add(i.Planuuid));
            return uuidList;

        }
        public static Dictionary<string, MPlan> GetPlansByNames(DBKey key, string[] names)
        {
            // An empty array returns an empty map at once, so no IN condition with zero values is
            // sent.
            if (names.Length == 0) { return new Dictionary<string, MPlan>(); }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.CpcPlanName.ToString(),
                Search = SearchSign.In,
                Value = names
            };
            wheres.Add(where);
            List<MPlan> plans = Setting.iPlan.GetList(key, wheres,null,null,null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup
                );

            // Builds a name-to-plan map for lookup by name.
            Dictionary<string, MPlan> dic = new Dictionary<string, MPlan>();
            foreach (MPlan m in plans)
            {
                // When several plans share a name, the first one GetList returns is kept and later
                // ones are dropped, so the map has at most one plan per name.
                if (!dic.ContainsKey(m.CpcPlanName))
                {
                    dic.Add(m.CpcPlanName, m);
                }
            }
            return dic;
        }
        /// <summary>
        /// 根据部分uuid获取数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static List<MPlan> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            wheres.Add(where);

            // Only plans whose Tag is not 0 are loaded, whole rows: Restore compares each column
            // with its backup.
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EPlan.Tag.ToString(),
                Search = SearchSign.NotEqual,
                Value = 0
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres, null, null, null);
        }


        public static List<MPlan> GetPlansByName(DBKey key, string[] names)
        {
            // An empty array returns an empty list without a query.
            if (names.Length == 0) { return new List<MPlan>(); };
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.CpcPlanName.ToString(),
                Search = SearchSign.In,
                Value = names
            };
            wheres.Add(where);
            // Caps the rows at one per requested name with no sort. Example: three names give at
            // most three rows.
            SqlLimit limit = new SqlLimit()
            {
                StartLine = 0,
                EndLine = names.Length
            };
            return Setting.iPlan.GetList(key, wheres, null, null, limit,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup
                 );
        }
        /// <summary>
        /// 还原方案
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restorePlans"></param>
        /// <param name="RestoreCompleted"></param>
        public static void Restore(DBKey key, List<MPlan> restorePlans, System.AsyncCallback RestoreCompleted = null)
        {
            // For each plan, every column whose value differs from its Backup is copied back from
            // Backup, its IsEnabled_ flag is set and its column Tag becomes NotModified. Columns
            // that already equal their Backup are left as they are, flags included.
            foreach (MPlan plan in restorePlans)
            {
                if (plan.Budget != plan.BudgetBackup)
                {
                    plan.Budget = plan.BudgetBackup;
                    plan.IsEnabled_Budget = true;
                    plan.BudgetTag = MelrorixEnum.ColumnState.NotModified;
                }

                // Restoring the name also recomputes RepeatTag from the restored name, keeping it
                // in step with CpcPlanName the way import sets it.
                if (plan.CpcPlanName != plan.CpcPlanNameBackup)
                {
                    plan.CpcPlanName = plan.CpcPlanNameBackup;
                    plan.IsEnabled_CpcPlanName = true;
                    plan.CpcPlanNameTag = MelrorixEnum.ColumnState.NotModified;
                    // RepeatTag is derived with the same PlanValue helper ImportPlanFromExcel uses
                    // for new plans.
                    plan.RepeatTag = ModelService.PlanValue.GetPlanRepeatTag(plan.CpcPlanName);
                }

                // Array columns are compared with !=, which for arrays compares references, so a
                // Backup array with equal content but a different instance is still copied back
                // and flagged.
                if (plan.ExactNegativeWords != plan.ExactNegativeWordsBackup)
                {
                    plan.ExactNegativeWords = plan.ExactNegativeWordsBackup;
                    plan.IsEnabled_ExactNegativeWords = true;
                    plan.ExactNegativeWordsTag = MelrorixEnum.ColumnState.NotModified;
                }

                if (plan.ExcludeIps != plan.ExcludeIpsBackup)
                {
                    plan.ExcludeIps = plan.ExcludeIpsBackup;
                    plan.IsEnabled_ExcludeIps = true;
                    plan.ExcludeIpsTag = MelrorixEnum.ColumnState.NotModified;
                }

                if (plan.JoinUnion != plan.JoinUnionBackup)
                {
                    plan.JoinUnion = plan.JoinUnionBackup;
                    plan.IsEnabled_JoinUnion = true;
                    plan.JoinUnionTag = MelrorixEnum.ColumnState.NotModified;
                }

                if (plan.NegativeWords != plan.NegativeWordsBackup)
                {
                    plan.NegativeWords = plan.NegativeWordsBackup;
                    plan.IsEnabled_NegativeWords = true;
                    plan.NegativeWordsTag = MelrorixEnum.ColumnState.NotModified;
                }

                // OfflineTime is compared with !=, so for a list the Backup is copied back
                // whenever the two are different instances.
                if (plan.OfflineTime != plan.OfflineTimeBackup)
                {
                    plan.OfflineTime = plan.OfflineTimeBackup;
                    plan.IsEnabled_OfflineTime = true;
                    plan.OfflineTimeTag = MelrorixEnum.ColumnState.NotModified;
                }

                if (plan.Pause != plan.PauseBackup)
                {
                    plan.Pause = plan.PauseBackup;
                    plan.IsEnabled_Pause = true;
                    plan.PauseTag = MelrorixEnum.ColumnState.NotModified;
                }

                // Restoring Regions also recomputes IsAccountRegions, because the plan may now
                // follow or leave the account's regions.
                if (plan.Regions != plan.RegionsBackup)
                {
                    plan.Regions = plan.RegionsBackup;
                    // 1 when the restored array is null, empty, or equal per MyTools.ArrayCompare
                    // to the current account's Regions, else 0. Example: a Backup of [] gives 1.
                    // BAccount.CurrentAccount must be set for the comparison to run.
                    if (plan.Regions == null || plan.Regions.Length < 1 || MyTools.ArrayCompare(plan.Regions, BAccount.CurrentAccount.Regions))
                    {
                        plan.IsAccountRegions = Convert.ToInt16(true);
                    }
                    else
                    {
                        plan.IsAccountRegions = Convert.ToInt16(false);
                    }
                    plan.IsEnabled_Regions = true;
                    
                    // A region restore also flags MobilePriceRate and resets its column Tag, even
                    // when the rate itself already matched its Backup.
                    plan.IsEnabled_MobilePriceRate = true;
                    plan.RegionsTag = MelrorixEnum.ColumnState.NotModified;
                    plan.MobilePriceRateTag = MelrorixEnum.ColumnState.NotModified;
                }

                // Runs after the region block, so when both differ the rate is copied back here as
                // well.
                if(plan.MobilePriceRate != plan.MobilePriceRateBackUp)
                {   
                    plan.MobilePriceRate = plan.MobilePriceRateBackUp;
                    plan.IsEnabled_MobilePriceRate = true;
                    plan.MobilePriceRateTag = MelrorixEnum.ColumnState.NotModified;
                }

                if (plan.Schedule != plan.ScheduleBackup)
                {
                    plan.Schedule = plan.ScheduleBackup;
                    plan.IsEnabled_Schedule = true;
                    plan.ScheduleTag = MelrorixEnum.ColumnState.NotModified;
                }
                if (plan.ShowProb != plan.ShowProbBackup)
                {
                    plan.ShowProb = plan.ShowProbBackup;
                    plan.IsEnabled_ShowProb = true;
                    plan.ShowProbTag = MelrorixEnum.ColumnState.NotModified;
                }

                // Tag has no column-state field; only the value and IsEnabled_Tag are restored.
                if (plan.Tag != plan.TagBackup)
                {
                    plan.Tag = plan.TagBackup;
                    plan.IsEnabled_Tag = true;
                }
                // LocalState is reset to NotHandled on every plan in the list, changed or not, and
                // then all plans are written in one Update with the optional callback.
                plan.LocalState = MelrorixEnum.ErrorCode.NotHandled;
            }
            Update(key, restorePlans, RestoreCompleted);
        }

        /// <summary>
        /// get uploaded plan count
        /// </summary>
        /// <param name="key"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static int GetUploadedCount(DBKey key, long accountId)
        {
            // Counts plans with Tag equal to Sync for one AccountID; the count is the length of
            // the loaded list rather than a count(1) scalar.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                // Sync is converted to int here before it is used as the condition value.
                ColumnName = EPlan.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = Convert.ToInt32(MelrorixEnum.OnlineType.Sync)
            };
            wheres.Add(where);

            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EPlan.AccountID.ToString(),
                Search = SearchSign.Equal,
                Value = accountId
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres).Count;
        }

        /// <summary>
        /// gets plans
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static List<MPlan> GetPlanByAccountuuid(DBKey key, string uuid)
        {
            // Matches the account's uuid with the full column list; GetPlanByAccountID does the
            // same with the numeric AccountID.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EPlan.Accountuuid.ToString(),
                Search = SearchSign.Equal,
                Value = uuid
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres,null,null,null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
        }

        /// <summary>
        /// gets plans
        /// </summary>
        /// <param name="key"></param>
        /// <param name="accountId"></param>
        /// <returns></returns>
        public static List<MPlan> GetPlanByAccountID(DBKey key, long accountId)
        {
            // Same full column list as GetPlanByAccountuuid, matched on AccountID instead.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EPlan.AccountID.ToString(),
                Search = SearchSign.Equal,
                Value = accountId
            };
            wheres.Add(where1);
            return Setting.iPlan.GetList(key, wheres, null, null, null,
                EPlan.AccountID, EPlan.Accountuuid, EPlan.Budget, EPlan.BudgetBackup, EPlan.BudgetTag, EPlan.CpcPlanId,
                EPlan.CpcPlanName, EPlan.CpcPlanNameBackup, EPlan.CpcPlanNameTag,
                EPlan.ExactNegativeWords, EPlan.ExactNegativeWordsBackup, EPlan.ExactNegativeWordsTag,
                EPlan.ExcludeIps, EPlan.ExcludeIpsBackup, EPlan.ExcludeIpsTag, EPlan.IsAccountRegions,
                EPlan.JoinUnion, EPlan.JoinUnionBackup, EPlan.JoinUnionTag, EPlan.LocalState,
                EPlan.NegativeWords, EPlan.NegativeWordsBackup, EPlan.NegativeWordsTag,
                EPlan.OfflineTime, EPlan.OfflineTimeBackup, EPlan.OfflineTimeTag,
                EPlan.Pause, EPlan.PauseBackup, EPlan.PauseTag, EPlan.Planuuid,
                EPlan.RClick, EPlan.RCost, EPlan.RCpc, EPlan.RCtr,
                EPlan.Regions, EPlan.RegionsBackup, EPlan.RegionsTag,
                EPlan.Schedule, EPlan.ScheduleBackup, EPlan.ScheduleTag, EPlan.RImpression,
                EPlan.ShowProb, EPlan.ShowProbBackup, EPlan.ShowProbTag,
                EPlan.MobilePriceRate, EPlan.MobilePriceRateBackUp, EPlan.MobilePriceRateTag,
                EPlan.Status, EPlan.Tag, EPlan.TagBackup);
        }
        /// <summary>
        /// 更新推广计划统计数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="report"></param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            // For each report row the plan is loaded by its numeric id, its five report figures
            // are overwritten and it is collected; one Update then writes all collected plans. Two
            // rows with the same PlanID load two separate objects and both are written.
            List<MPlan> plans = new List<MPlan>();
            MPlan uploadplan;
            foreach (MReportDay r in report)
            {
                // GetPlanByPlanId returns the first match for the id, so for a shared id the
                // figures go to that one plan.
                uploadplan = GetPlanByPlanId(key, r.PlanID);  
                uploadplan.RClick = r.RClick;
                uploadplan.RCost = r.RCost;
                uploadplan.RCpc = r.RCpc;
                // The cast to double is needed because the report's RCtr is not a double while the
                // plan's is.
                uploadplan.RCtr = (double)r.RCtr;
                uploadplan.RImpression = r.RImpression;                
                plans.Add(uploadplan);
            }
            // One Update for all collected plans, with no callback.
            Update(key, plans, null);
        }
        #region 导入
        /// <summary>
        /// 将推广计划导入DTO集合新增入库
        /// </summary>
        /// <param name="liPlans">导入DTO集合</param>
        /// <returns></returns>
        public static List<ModelImpPlanDTO> ImportPlanFromExcel(DBKey key, List<ModelImpPlanDTO> liPlans, ref ImportResultDTO imp, System.AsyncCallback Import_Callback)
        {
            bool ImportAccountRet = true;
            // A null list sets the failure text and returns null without touching the database.
            if (liPlans == null)
            {
                ImportAccountRet = false;
                imp.OpResult = ImportAccountRet ? "导入成功" : "导入失败";
                return null;
            }
            int inserted = 0;
            Stopwatch stopwatch = new Stopwatch();
            List<MPlan> plans = new List<MPlan>();
            // The target account comes from imp.AccountID; its uuid and Regions feed every new
            // plan built below.
            MAccount account = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(imp.AccountID));

            stopwatch.Reset();
            stopwatch.Start();
            ImportAsyncCallbackEvnetResult importResult = new ImportAsyncCallbackEvnetResult() { Totality = liPlans.Count };
            int i = 0;
            // All sheet names are collected once so existing plans can be checked with one
            // GetPlansByName query and set lookups, not a query per row.
            HashSet<string> planNames = new HashSet<string>();
            foreach (ModelImpPlanDTO model in liPlans)
            {
                planNames.Add(model.PlanName);
            }
            List<MPlan> list = new List<MPlan>();
            // Only the names of the loaded plans are kept in hashSetPlan; the plan objects
            // themselves are dropped right after.
            list = GetPlansByName(key, planNames.ToArray());
            HashSet<string> hashSetPlan = new HashSet<string>();
            foreach (MPlan model in list)
            {
                hashSetPlan.Add(model.CpcPlanName);
            }
            list.Clear();
            list = null;
            foreach (ModelImpPlanDTO planImp in liPlans)
            {
                //进度条
                importResult.CurrentNumber = ++i;
                // Progress is reported before each row is checked, with CurrentNumber running from
                // 1 to Totality, so rejected rows still move the progress on.
                Import_Callback(new RENNOTIA.Model.Common.MyAsyncResult(importResult));

                // The small-account check is made for every row with the same account id and the
                // "region_city" argument, and its answer is stored on the DTO before validation.
                planImp.IsSmallAccount = BAccount.IsSmallAccountOrFullAccount(account.AccountID, "region_city");
                List<string> validateErrList = new List<string>();
                // Duplicate checks run only when a name is present; a row with an empty name goes
                // straight on to the region step and InsertValidate.
                if (!string.IsNullOrEmpty(planImp.PlanName))
                {
                    // First rejects names already in the database, then names that earlier rows in
                    // the pending batch have queued. Example: a sheet with 'a' twice and no 'a' in
                    // the account adds the first row and fails the second.
                    if (hashSetPlan.Contains(planImp.PlanName))
                    {
                        planImp.ImportResult = false;
                        planImp.FailedReason = "与账户内计划名称重复";
                        continue;
                    }
                    // Compares the row's name with each plan queued in the current batch list.
                    if (plans.Exists(model => model.CpcPlanName.Equals(planImp.PlanName)))
                    {
                        planImp.ImportResult = false;
                        planImp.FailedReason = "计划已存在";
                        continue;
                    }

                    //不限定预算
                    if (string.IsNullOrEmpty(planImp.PlanBudget))
                    {
                        // An empty budget is replaced with the same no-limit text that
                        // ModifyPlanFromExcel compares against; here the text later goes through
                        // MyTools.MyToDouble when the plan is built.
                        planImp.PlanBudget = "不限定额度";
                    }
                }

                // The account-regions placeholder text and an empty cell both become the account's
                // region string, so validation and the IsAccountRegions test below work on real
                // regions.
                if (planImp.PlanRegions == "使用账户投放地区" || planImp.PlanRegions == string.Empty)
                {
                    planImp.PlanRegions = RegionService.GetAreaToString(account.Regions);
                }

                // Validation errors are joined with ';' into FailedReason, e.g. two messages
                // become "m1;m2", and the row is skipped.
                if (!planImp.InsertValidate(ref validateErrList))
                {
                    planImp.ImportResult = false;
                    planImp.FailedReason = String.Join(";", validateErrList.ToArray());
                    continue;
                }
                // key.Key is set to the chosen account id before NewUUID and Insert use key below.
                key.Key = imp.AccountID;//根据界面选择的账户插入account

                // New plans start with Tag NoSync, LocalState NotHandled, CpcPlanId 0 and ShowProb
                // 0, and no Backup fields are assigned here. IsAccountRegions is 1 when the row's
                // region string equals the account's, which holds for rows whose placeholder was
                // replaced above.
                plans.Add(new MPlan()
                {
                    AccountID = Convert.ToInt64(imp.AccountID),
                    Accountuuid = account.Accountuuid,
                    Planuuid = NewUUID(key),
                    Budget = MyTools.MyToDouble(planImp.PlanBudget),
                    CpcPlanName = planImp.PlanName,
                    CreateTime = DateTime.Now,
                    JoinUnion = (planImp.JoinUnion == "否" ? false : true),
                    OfflineTime = planImp.BudgetOfflineTime,
                    Pause = planImp.Pause,
                    Schedule = planImp.Schedule,
                    ShowProb = 0,
                    Status = (MelrorixEnum.StatusAll)planImp.Status,
                    Tag = MelrorixEnum.OnlineType.NoSync,
                    UpdateTime = DateTime.Now,
                    CpcPlanId = 0,
                    UntionPrice = 0,
                    IsAccountRegions = Convert.ToInt16(planImp.PlanRegions == RegionService.GetAreaToString(account.Regions)),
                    Regions = planImp.RegionID.ToArray(),
                    MobilePriceRate = planImp.MobilePriceRate,
                    ExactNegativeWords = planImp.ExactNegativeWords,
                    NegativeWords = planImp.NegativeWords,
                    LocalState = MelrorixEnum.ErrorCode.NotHandled,
                    RepeatTag = ModelService.PlanValue.GetPlanRepeatTag(planImp.PlanName)
                });
                // Writes in batches: whenever the pending list reaches 10000 it is inserted and
                // cleared, so at most 10000 new plans wait in memory. Because the list is cleared,
                // the count reaches 10000 again only after another 10000 rows pass validation.
                if (plans.Count % 10000 == 0)
                {
                    Insert(key, plans, null);
                    inserted += plans.Count;
                    plans.Clear();
                }
            }

            // Flushes the last partial batch. Example: 25000 valid rows give inserts of 10000,
            // 10000 and 5000.
            if (plans.Count > 0)
            {
                Insert(key, plans, null);
                inserted += plans.Count;
                plans.Clear();
            }

            stopwatch.Stop();
            // The log gives the inserted count and the elapsed milliseconds for parsing plus
            // inserts.
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的推广计划：{0}个，{1}毫秒", inserted, stopwatch.ElapsedMilliseconds));

            stopwatch = null;
            // Compares inserted rows with all rows read: all inserted gives the success text, none
            // gives the failure text, anything in between the partial text. Example: 10 rows with
            // 2 rejected gives the partial text.
            if (inserted == liPlans.Count)
                imp.OpResult = "导入成功";
            else if (inserted == 0)
                imp.OpResult = "导入失败";
            else
                imp.OpResult = "部分失败";
            // Returns the same DTO list, with ImportResult false and FailedReason filled for each
            // rejected row.
            return liPlans;
        }

        /// <summary>
        /// 根据推广计划导入DTO集合修改已有推广计划
        /// </summary>
        /// <param name="liPlans">导入DTO集合</param>
        /// <returns></returns>
        public static List<ModelImpPlanDTO> ModifyPlanFromExcel(DBKey key, List<ModelImpPlanDTO> liPlans, ref ImportResultDTO imp, System.AsyncCallback Import_Callback)
        {
            bool ImportAccountRet = true;
            // Same null handling as ImportPlanFromExcel: failure text, null result, no database
            // work.
            if (liPlans == null)
            {
                ImportAccountRet = false;
                imp.OpResult = ImportAccountRet ? "导入成功" : "导入失败";
                return null;
            }

            ImportAsyncCallbackEvnetResult importResult = new ImportAsyncCallbackEvnetResult() { Totality = liPlans.Count };
            // The account from imp.AccountID is used for the small-account check for each row.
            MAccount account = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(imp.AccountID));

            // A second account is read from key.Key; its Regions resolve the account-regions
            // placeholder below. The two are the same account only when both ids agree.
            MAccount accountData = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key));
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();
            List<MPlan> needUpdate = new List<MPlan>();

            int i = 0;
            HashSet<string> planNames = new HashSet<string>();
            foreach (ModelImpPlanDTO deliever in liPlans)
            {
                // Names are collected without duplicates before the single GetPlansByName query.
                if (!planNames.Contains(deliever.PlanName))
                {
                    planNames.Add(deliever.PlanName);
                }
            }
            List<MPlan> list = new List<MPlan>();
            // list keeps the loaded MPlan objects; the matching ones are edited in place and
            // written back at the end.
            list = GetPlansByName(key, planNames.ToArray());
            HashSet<string> hashSetPlan = new HashSet<string>();
            foreach (MPlan model in list)
            {
                if (!hashSetPlan.Contains(model.CpcPlanName))
                {
                    hashSetPlan.Add(model.CpcPlanName);
                }
            }
            foreach (ModelImpPlanDTO planImp in liPlans)
            {
                //进度条
                importResult.CurrentNumber = ++i;
                Import_Callback(new RENNOTIA.Model.Common.MyAsyncResult(importResult));

                planImp.IsSmallAccount = BAccount.IsSmallAccountOrFullAccount(account.AccountID, "region_city");
                // An empty name marks the row failed; the else branch is skipped, so nothing is
                // changed for that row.
                if (string.IsNullOrEmpty(planImp.PlanName))
                {
                    ImportAccountRet = false;
                    planImp.ImportResult = false;
                    planImp.FailedReason = "推广计划未填写";
                }
                else
                {
                    List<string> validateErrList = new List<string>();
                    // A name not found among the loaded plans fails the row; this method never
                    // creates plans.
                    if (!hashSetPlan.Contains(planImp.PlanName))
                    {
                        ImportAccountRet = false;
                        planImp.ImportResult = false;
                        planImp.FailedReason = "推广计划不存在";
                        continue;
                    }

                    // The placeholder is replaced with the key account's region string so
                    // InsertValidate sees real regions; accountRegions remembers the choice for
                    // the region step below.
                    bool accountRegions = planImp.PlanRegions == "使用账户投放地区";
                    if (accountRegions)
                    {
                        planImp.PlanRegions = RegionService.GetAreaToString(accountData.Regions);
                    }

                    // Failed validation marks the row and skips it; errors are joined with ';' as
                    // in ImportPlanFromExcel.
                    if (!planImp.InsertValidate(ref validateErrList))
                    {
                        ImportAccountRet = false;
                        planImp.ImportResult = false;
                        planImp.FailedReason = String.Join(";", validateErrList.ToArray());
                        continue;
                    }


                    // Find returns the first loaded plan with that name, so only that plan is
                    // changed when several share a name. Later rows with the same name edit the
                    // same object again, and the last row's values win.
                    MPlan model = list.Find(m => m.CpcPlanName.Equals(planImp.PlanName));
                    model.Budget = 0;
                    // The no-limit text maps to a budget of 0; any other text goes through
                    // MyToDouble. Example: "100" gives 100, the no-limit text gives 0.
                    model.Budget = MyTools.MyToDouble(planImp.PlanBudget.Equals("不限定额度") ? "0" : planImp.PlanBudget);
                    model.JoinUnion = (planImp.JoinUnion == "否" ? false : true);
                    model.UpdateTime = DateTime.Now;
                    // Only the exact literal compared on the line above gives JoinUnion false; any
                    // other text, an empty cell included, gives true.
                    model.MobilePriceRate = planImp.MobilePriceRate;
                    // IsAccountRegions is only ever cleared here. A row that uses the placeholder
                    // keeps the regions and the flag the plan already had.
                    if (!accountRegions)
                    {
                        model.Regions = planImp.RegionID.ToArray();
                        model.IsAccountRegions = Convert.ToInt16(false);
                    }
                    // NoSync plans keep their tag, and only plans that are NoSync or end up
                    // NeedUpdate are collected. Any other plan is left out of the write and keeps
                    // ImportResult as it came from the sheet.
                    if (MelrorixEnum.OnlineType.NoSync != model.Tag)
                    {
                        model.Tag = ModelService.PlanValue.ValidateTag(model);
                    }

                    if (model.Tag == MelrorixEnum.OnlineType.NeedUpdate || model.Tag == MelrorixEnum.OnlineType.NoSync)
                    {
                        needUpdate.Add(model);
                        planImp.ImportResult = true;
                    }
                }
            }
            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的推广计划：{0}个，{1}毫秒", liPlans.Count, stopwatch.ElapsedMilliseconds));

            stopwatch.Reset();
            stopwatch.Start();
            // UpdatePlanTag sets each column Tag from value-versus-Backup checks and can switch a
            // plan back to Sync when nothing differs; it runs before Update so the computed tags
            // are written with the values.
            UpdatePlanTag(needUpdate);

            // One Update for all collected plans, with no callback.
            Update(key, needUpdate, null);

            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库修改的推广计划：{0}个，{1}毫秒", liPlans.Count, stopwatch.ElapsedMilliseconds));
            stopwatch = null;
            // There is no partial result here: any failed row makes the whole import report the
            // failure text.
            imp.OpResult = ImportAccountRet ? "导入成功" : "导入失败";
            return liPlans;
        }

        /// <summary>
        /// 将dto集合转化为datatable
        /// </summary>
        /// <param name="liPlan"></param>
        /// <returns></returns>
        public static DataTable ConvertImpDTOToDataTable(List<ModelImpPlanDTO> liPlan)
        {
            // Columns are added in a fixed order filled from PlanName, PlanBudget, PlanRegions,
            // MobilePriceRate and JoinUnion, then the result and reason columns; this order is not
            // the column order GetPlanImportDTO reads by position.
            DataTable dt = new DataTable("推广计划");
            dt.Columns.Add("推广计划名称(必填)", typeof(string));
            dt.Columns.Add("推广计划每日预算(选填)", typeof(string));
            dt.Columns.Add("推广计划投放地区(选填)", typeof(string));
            //新增投放设备
            dt.Columns.Add("推广计划移动出价比例(必填)", typeof(string));
            dt.Columns.Add("是否内容关联(选填)", typeof(string));
            dt.Columns.Add("导入结果", typeof(string));
            dt.Columns.Add("失败原因", typeof(string));

            // A null list returns null rather than an empty table with headers.
            if (liPlan != null)
            {
                DataRow dr;
                foreach (ModelImpPlanDTO model in liPlan)
                {
                    dr = dt.NewRow();
                    dr["推广计划名称(必填)"] = model.PlanName;


                    dr["推广计划每日预算(选填)"] = model.PlanBudget;
                    dr["推广计划投放地区(选填)"] = model.PlanRegions;
                    //新增移动设备出价比例
                    dr["推广计划移动出价比例(必填)"] = model.MobilePriceRate;
                    dr["是否内容关联(选填)"] = model.JoinUnion;

                    // Each DTO's ImportResult picks the success or failure text for its row.
                    dr["导入结果"] = model.ImportResult ? "导入成功" : "导入失败";
                    // The reason cell is blank for successful rows, so any FailedReason left on
                    // such a row is not shown.
                    dr["失败原因"] = model.ImportResult ? "" : model.FailedReason;
                    dt.Rows.Add(dr);
                }
                return dt;
            }
            else
                return null;
        }

        /// <summary>
        /// 解析excel数据表返回推广计划导入DTO集合
        /// </summary>
        /// <param name="dtPlan">excel数据表</param>
        /// <returns>推广计划导入DTO集合</returns>
        public static List<ModelImpPlanDTO> GetPlanImportDTO(DataTable dtPlan)
        {
            // Reads columns by position: 0 name, 1 budget, 2 regions, 3 JoinUnion text, 4 mobile
            // price rate; header names are not checked.
            string regionstr = string.Empty;
            List<ModelImpPlanDTO> impAccounts = new List<ModelImpPlanDTO>();
            if (dtPlan != null && dtPlan.Rows.Count > 0)
            {
                foreach (DataRow dr in dtPlan.Rows)
                {
                    // Text cells are converted from full-width to half-width and then passed
                    // through MyConvert.ReplaceChar; the name is trimmed and passed through
                    // MyTools.ReplaceSpace instead of the width conversion.
                    regionstr = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[2].ToString()));
                    // An empty rate cell gives 1.00. Each DTO starts with ImportResult true, Pause
                    // false, Status 11, empty word arrays and empty schedule and offline-time
                    // lists, which the import methods then fill or validate.
                    impAccounts.Add(new ModelImpPlanDTO()
                    {
                        JoinUnion = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[3].ToString())),
                        PlanBudget = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[1].ToString())),
                        PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(dr[0].ToString().Trim())),
                        PlanRegions = regionstr,
                        //新增移动设备出价比例
                        MobilePriceRate = string.IsNullOrEmpty(dr[4].ToString()) == true ? 1.00 : MyConvert.ToDouble(MyConvert.ConvertFullToHalf(dr[4].ToString())),
                        BudgetOfflineTime = new List<MPlan.MOfflineTime>(),
                        ExactNegativeWords = new string[] { },
                        FailedReason = string.Empty,
                        ImportResult = true,
                        NegativeWords = new string[] { },
                        Pause = false,
                        Schedule = new List<MPlan.MSchedule>(),
                        Status = 11
                    });
                }
            }

            // A null or empty table yields an empty list, never null.
            return impAccounts;
        }
        #endregion

        #region 封装方法：排重
        /// <summary>
        /// 获取同步后已有的计划id，用以添加账户时筛重
        /// </summary>
        /// <returns></returns>
        public static List<long> GetPlanIDsServer(DBKey key)
        {
            // Loads every plan with no column list and returns their CpcPlanId values in GetList
            // order; duplicates, such as several 0 ids, are kept.
            List<long> ids = new List<long>();
            List<MPlan> list = Setting.iPlan.GetList(key);

            foreach (MPlan model in list)
            {
                ids.Add(model.CpcPlanId);
            }
            return ids;
        }
        #endregion
        #region 暂停启用
        //预更新状态字段
        public static void updateStatus(DBKey aDbkey, List<string> cpcPlanIdList, List<int> statusList, List<int> pauseList,
          System.AsyncCallback UpdateQualityAsyncCallbackEvnet)
        {
            // The three lists are parallel: index i of statusList and pauseList belongs to
            // cpcPlanIdList[i]. A null or empty id list returns before any query.
            if (cpcPlanIdList == null || cpcPlanIdList.Count == 0)
                return;
            // Only Planuuid and CpcPlanId are read, so the models written back carry just those
            // plus the Status and Pause set below.
            List<MPlan> planList = GetPlanByIDs(aDbkey, cpcPlanIdList, new EPlan[] { EPlan.Planuuid, EPlan.CpcPlanId }
               );
            if (planList != null && planList.Count > 0)
            {
                Dictionary<string, MPlan> modelsDic = new Dictionary<string, MPlan>();
                foreach (MPlan model in planList)
                {
                    // Keyed by the id's string form so it matches the string ids passed in; the
                    // first plan with a given id wins.
                    if (!modelsDic.ContainsKey(model.CpcPlanId.ToString()))
                    {
                        modelsDic.Add(model.CpcPlanId.ToString(), model);
                    }
                }
                string cpcPlanId = string.Empty;
                // Ids with no matching plan are skipped. Example: ids ['7', '9'], status [s1, s2],
                // pause [1, 0] give plan 7 paused with s1 and plan 9 not paused with s2.
                for (int i = 0; i < cpcPlanIdList.Count; i++)
                {
                    cpcPlanId = cpcPlanIdList[i];
                    if (modelsDic.ContainsKey(cpcPlanId))
                    {
                        modelsDic[cpcPlanId].Status = (MelrorixEnum.StatusAll)statusList[i];
                        // Only the value 1 means paused; any other value means not paused.
                        modelsDic[cpcPlanId].Pause = pauseList[i] == 1 ? true : false;
                    }
                }
                // All matched plans are written in one Update with the caller's callback.
                Update(aDbkey, modelsDic.Values.ToList(), UpdateQualityAsyncCallbackEvnet);
            }
        }
        #endregion

        #region 根据计划变化 更新计划TAG

        /// <summary>
        /// L列显示状态
        /// </summary>
        /// <param name="Plans"></param>
        public static void UpdatePlanTag(List<MPlan> Plans)
        {

            // Recomputes every column state from value versus Backup without looking at earlier
            // states, so calling it twice in a row gives the same states. Scalar columns use ==,
            // word arrays use SameItems, and Regions and Schedule are compared element by element
            // in order.
            foreach (MPlan model in Plans)
            {
                if (model.BudgetBackup == model.Budget)
                {
                    model.BudgetTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.BudgetTag = MelrorixEnum.ColumnState.Modified;
                }

                if (model.CpcPlanNameBackup == model.CpcPlanName)
                {
                    model.CpcPlanNameTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.CpcPlanNameTag = MelrorixEnum.ColumnState.Modified;
                }

                // SameItems treats two null arrays as equal and compares content in order, so a
                // copied array with the same words counts as NotModified.
                if (SameItems(model.ExactNegativeWordsBackup, model.ExactNegativeWords))
                {
                    model.ExactNegativeWordsTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                }

                if (SameItems(model.ExcludeIpsBackup, model.ExcludeIps))
                {
                    model.ExcludeIpsTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.ExcludeIpsTag = MelrorixEnum.ColumnState.Modified;
                }

                if (model.JoinUnionBackup == model.JoinUnion)
                {
                    model.JoinUnionTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.JoinUnionTag = MelrorixEnum.ColumnState.Modified;
                }

                if (SameItems(model.NegativeWordsBackup, model.NegativeWords))
                {
                    model.NegativeWordsTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.NegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                }
                
                if (model.MobilePriceRateBackUp == model.MobilePriceRate)
                {
                    model.MobilePriceRateTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.MobilePriceRateTag = MelrorixEnum.ColumnState.Modified;
                }
                
                // OfflineTime is compared with ==, which for a list compares references, so two
                // separate lists with equal content count as Modified.
                if (model.OfflineTimeBackup == model.OfflineTime)
                {
                    model.OfflineTimeTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.OfflineTimeTag = MelrorixEnum.ColumnState.Modified;
                }

                if (model.PauseBackup == model.Pause)
                {
                    model.PauseTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.PauseTag = MelrorixEnum.ColumnState.Modified;
                }

                // Regions are compared by position: [1, 2] against [2, 1] is Modified even though
                // the same regions are present. Both arrays must be non-null here.
                if (model.RegionsBackup.Length != model.Regions.Length)
                {
                    model.RegionsTag = MelrorixEnum.ColumnState.Modified;
                }
                else
                {
                    model.RegionsTag = MelrorixEnum.ColumnState.NotModified;
                    for (int n = 0; n < model.RegionsBackup.Length; n++)
                    {
                        if (model.RegionsBackup[n] != model.Regions[n])
                        {
                            model.RegionsTag = MelrorixEnum.ColumnState.Modified;
                        }
                    }
                }

                // Schedule uses the same positional comparison; items are compared with !=, so the
                // result follows how MSchedule defines equality.
                if (model.ScheduleBackup.Count != model.Schedule.Count)
                {
                    model.ScheduleTag = MelrorixEnum.ColumnState.Modified;
                }
                else
                {
                    model.ScheduleTag = MelrorixEnum.ColumnState.NotModified;
                    for (int n = 0; n < model.ScheduleBackup.Count; n++)
                    {
                        if (model.ScheduleBackup[n] != model.Schedule[n])
                        {
                            model.ScheduleTag = MelrorixEnum.ColumnState.Modified;
                        }
                    }
                }

                // ShowProb is a plain == comparison with its Backup.
                if (model.ShowProbBackup == model.ShowProb)
                {
                    model.ShowProbTag = MelrorixEnum.ColumnState.NotModified;
                }
                else
                {
                    model.ShowProbTag = MelrorixEnum.ColumnState.Modified;
                }
                // Only a plan that is not NoSync and has all twelve column states NotModified is
                // switched to Sync. Any other plan keeps its current Tag, and NoSync plans never
                // change here.
                if (model.Tag != MelrorixEnum.OnlineType.NoSync &&
                    model.BudgetTag == MelrorixEnum.ColumnState.NotModified &&
                    model.CpcPlanNameTag == MelrorixEnum.ColumnState.NotModified &&
                    model.ExactNegativeWordsTag == MelrorixEnum.ColumnState.NotModified &&
                    model.ExcludeIpsTag == MelrorixEnum.ColumnState.NotModified &&
                    model.JoinUnionTag == MelrorixEnum.ColumnState.NotModified &&
                    model.MobilePriceRateTag == MelrorixEnum.ColumnState.NotModified &&
                    model.NegativeWordsTag == MelrorixEnum.ColumnState.NotModified &&
                    model.OfflineTimeTag == MelrorixEnum.ColumnState.NotModified &&
                    model.PauseTag == MelrorixEnum.ColumnState.NotModified &&
                    model.RegionsTag == MelrorixEnum.ColumnState.NotModified &&
                    model.ScheduleTag == MelrorixEnum.ColumnState.NotModified &&
                    model.ShowProbTag == MelrorixEnum.ColumnState.NotModified)
                    model.Tag = MelrorixEnum.OnlineType.Sync;
            }
        }

        /// <summary>
        /// Compares two sequences for UpdatePlanTag: two nulls are equal, one null is not,
        /// otherwise items are compared in order with SequenceEqual. Example: null against [] is
        /// different, and ['a', 'b'] against ['b', 'a'] is different.
        /// </summary>
        private static bool SameItems<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            // Only when both are null does this return true; a single null returns false.
            if (a == null || b == null)
                return a == null && b == null;
            // Same items in the same order; lengths must match as well.
            return a.SequenceEqual(b);
        }
        #endregion
        #region 数据校验规则包括唯一性 列 与数据 中重复  数据跨方案吧
        /// <summary>
        /// 数据校验规则包括唯一性 列 与数据 中重复  数据不能跨方案
        /// </summary>
        /// <param name="planuuids"></param>
        /// <param name="aRepTags"></param>
        /// <param name="bRepTags"></param>
        /// <param name="columns"></param>
        public static void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // Passes the uuids, both RepeatTag arrays and the columns straight to
            // iPlan.DataValidation.
            Setting.iPlan.DataValidation(key, planuuids, aRepTags, bRepTags, columns);
        }
        #endregion 数据校验规则包括唯一性 列 与数据 中重复  数据不能跨方案
        #region 关键词否定 工具
        /// <summary>
        /// 新建uuid  推广计划 type=2
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string NewUUID(DBKey key)
        {
            // Each call asks UUIDGenerator for the next Plan-type id for key's database, so
            // ImportPlanFromExcel makes one call per new plan.
            return RENNOTIA.DalSqlite.Common.UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Plan);
        }

        #endregion
        #region 所有的条件支持
        #region 所有的条件组合
        /// <summary>
        /// The first filter, from either source, seeds the set by union into the empty set and each
        /// later one intersects, so the result is the uuids every filter returned. Example: filters
        /// returning {a, b, c} and {b, c, d} give {b, c}. With no filters at all the set stays
        /// empty.
        /// </summary>
        private static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            bool isFirstFilter = true;
            HashSet<string> fset = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                foreach (var filter in currentFilters.Values)
                {
                    if (isFirstFilter)
                    {
                        isFirstFilter = false;
                        // Union into an empty set is a copy of the first filter's result.
                        fset.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        // Each later filter can only shrink the set; a filter returning nothing
                        // empties it for good.
                        fset.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            // Template filters for EMPlatformType are applied after currentFilters and join the
            // same intersection; when currentFilters is empty the first template filter seeds the
            // set.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.EMPlatformType))
            {
                foreach (BaseFilter filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.EMPlatformType))
                {
                    if (isFirstFilter)
                    {
                        isFirstFilter = false;
                        fset.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        fset.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return fset;
        }


        #endregion
        #endregion
        #region 关键词否定 组件
        /// <summary>
        /// 获取否定词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static DataTable GetNegativeWords(DBKey key, string text)
        {
            // text is used as the LIKE pattern as given, so callers supply any % wildcards; only
            // uuid, name and the negative-word column are read.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.NegativeWords.ToString(),
                Search = SearchSign.Like,
                Value = text
            };
            DataTable data = Setting.iPlan.GetTable(key, new List<SqlWhere>() { where }, null, null, null, EPlan.Planuuid, EPlan.CpcPlanName, EPlan.NegativeWords);
            // A null table from GetTable is passed on as null.
            if (data == null) { return null; }
            // Planuuid becomes the primary key of the returned table, one key column per plan.
            data.PrimaryKey = new DataColumn[] { data.Columns[EPlan.Planuuid.ToString()] };
            return data;
        }

        /// <summary>
        /// 获取精确否定词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static DataTable GetExactNegativeWords(DBKey key, string text)
        {
            // Same as GetNegativeWords for the exact-negative column, with the same pattern and
            // key rules.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EPlan.ExactNegativeWords.ToString(),
                Search = SearchSign.Like,
                Value = text
            };
            DataTable data = Setting.iPlan.GetTable(key, new List<SqlWhere>() { where }, null, null, null, EPlan.Planuuid, EPlan.CpcPlanName, EPlan.ExactNegativeWords);
            if (data == null) { return null; }
            data.PrimaryKey = new DataColumn[] { data.Columns[EPlan.Planuuid.ToString()] };
            return data;
        }
        /// <summary>
        /// 获取计划下的所有关键词否定词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <param name="isPrecise">是否全词匹配</param>
        /// <returns></returns>
        public static DataTable GetAllNegativeDatable(DBKey key, string text, bool isPrecise)
        {
            // Precise mode wraps text in quotes inside the pattern, so it matches one whole
            // element of the stored JSON array; fuzzy mode matches text anywhere. Example: text
            // shoe gives %"shoe"% and %shoe%.
            string strPrecise = string.Format("%\"{0}\"%", text);
            string strFuzzy = string.Format("%{0}%", text);
            DataTable table = new DataTable();
            table.Columns.Add(EPlan.Planuuid.ToString());
            table.Columns.Add(EPlan.NegativeWords.ToString());
            table.Columns.Add(EPlan.CpcPlanName.ToString());
            table.Columns.Add("类型");
            // The composite key (plan uuid, word) allows one row per word per plan; the word
            // column holds both kinds and the type column tells them apart.
            table.PrimaryKey = new DataColumn[] { table.Columns[EPlan.Planuuid.ToString()], table.Columns[EPlan.NegativeWords.ToString()] };
            // In precise mode each row gets text itself as the word, without parsing the array,
            // since the quoted pattern already required an exact element.
            if (isPrecise)
            {
                DataTable data = GetNegativeWords(key, strPrecise);
                DataTable exactData = GetExactNegativeWords(key, strPrecise);
                int nCount = data.Rows.Count;
                int nExactCount = exactData.Rows.Count;
                for (int n = 0; n < nCount; n++)
                {
                    DataRow row = table.NewRow();
                    row[EPlan.Planuuid.ToString()] = data.Rows[n][EPlan.Planuuid.ToString()];
                    row[EPlan.CpcPlanName.ToString()] = data.Rows[n][EPlan.CpcPlanName.ToString()];
                    row[EPlan.NegativeWords.ToString()] = text;
                    row["类型"] = "否定关键词";
                    // Negative words are added before exact ones, so a word that is both in one
                    // plan keeps the negative row and its exact row is skipped.
                    if (!table.Rows.Contains(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] }))
                    {
                        table.Rows.Add(row);
                    }
                }
                for (int n = 0; n < nExactCount; n++)
                {
                    DataRow row = table.NewRow();
                    row[EPlan.Planuuid.ToString()] = exactData.Rows[n][EPlan.Planuuid.ToString()];
                    row[EPlan.CpcPlanName.ToString()] = exactData.Rows[n][EPlan.CpcPlanName.ToString()];
                    row[EPlan.NegativeWords.ToString()] = text;
                    row["类型"] = "精确否定关键词";
                    // The same key check keeps an exact word out when that plan already has it as
                    // a negative word.
                    if (!table.Rows.Contains(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] }))
                    {
                        table.Rows.Add(row);
                    }
                }

            }
            else
            {
                // Fuzzy mode first narrows plans with LIKE and then checks each stored word below.
                DataTable data = GetNegativeWords(key, strFuzzy);
                DataTable exactData = GetExactNegativeWords(key, strFuzzy);
                int nCount = data.Rows.Count;
                int nExactCount = exactData.Rows.Count;
                for (int n = 0; n < nCount; n++)
                {
                    // Each stored array is parsed and every element containing text becomes its
                    // own row. Example: text sh and ['shoe', 'ship', 'cap'] give rows shoe and
                    // ship.
                    string[] aNegWords = MyJson.Deserialize<string[]>(data.Rows[n]["NegativeWords"].ToString());
                    if (aNegWords != null && aNegWords.Length > 0)
                    {
                        int nNegWordsLen = aNegWords.Length;
                        for (int i = 0; i < nNegWordsLen; i++)
                        {
                            // string.Contains here is an ordinal, case-sensitive test on each
                            // element.
                            if (aNegWords[i].Contains(text))
                            {
                                DataRow row = table.NewRow();
                                row[EPlan.Planuuid.ToString()] = data.Rows[n][EPlan.Planuuid.ToString()];
                                row[EPlan.CpcPlanName.ToString()] = data.Rows[n][EPlan.CpcPlanName.ToString()];
                                row[EPlan.NegativeWords.ToString()] = aNegWords[i];
                                row["类型"] = "否定关键词";
                                // Find with the composite key returns null when the pair is new,
                                // which is the same test Contains makes in the other loops.
                                DataRow rowFind = table.Rows.Find(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] });
                                if (rowFind == null)
                                {
                                    table.Rows.Add(row);
                                }



                            }
                        }
                    }
                }
                for (int n = 0; n < nExactCount; n++)
                {
                    // Same expansion for exact words; a pair already added as a negative word is
                    // skipped.
                    string[] aNegWords = MyJson.Deserialize<string[]>(exactData.Rows[n]["ExactNegativeWords"].ToString());
                    if (aNegWords != null && aNegWords.Length > 0)
                    {
                        int nNegWordsLen = aNegWords.Length;
                        for (int i = 0; i < nNegWordsLen; i++)
                        {
                            if (aNegWords[i].Contains(text))
                            {
                                DataRow row = table.NewRow();
                                row[EPlan.Planuuid.ToString()] = exactData.Rows[n][EPlan.Planuuid.ToString()];
                                row[EPlan.CpcPlanName.ToString()] = exactData.Rows[n][EPlan.CpcPlanName.ToString()];
                                row[EPlan.NegativeWords.ToString()] = aNegWords[i];
                                row["类型"] = "精确否定关键词";
                                if (!table.Rows.Contains(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] }))
                                {
                                    table.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
            }
            // Rows come out in insertion order: plans in query order, negative words before exact
            // ones.
            return table;
        }
        /// <summary>
        /// 获取全部的否定词 以列表方式返回
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static DataTable GetAllNegativeDataTable(DBKey key)
        {
            // Reads only uuid, both word arrays and name for every plan, then writes one row per
            // non-empty word, negative words first, so a word in both lists appears once, typed as
            // negative.
            List<MPlan> models = Setting.iPlan.GetList(key, null, null, null, null, EPlan.Planuuid, EPlan.NegativeWords, EPlan.ExactNegativeWords, EPlan.CpcPlanName);
            DataTable table = new DataTable();
            table.Columns.Add(EPlan.Planuuid.ToString());
            table.Columns.Add(EPlan.NegativeWords.ToString());
            table.Columns.Add(EPlan.CpcPlanName.ToString());
            table.Columns.Add("类型");
            table.PrimaryKey = new DataColumn[] { table.Columns[EPlan.Planuuid.ToString()], table.Columns[EPlan.NegativeWords.ToString()] };
            // A null model list is treated as zero plans, giving an empty table with the four
            // columns.
            int nCount = models == null ? 0 : models.Count;
            if (nCount > 0)
            {
                for (int n = 0; n < nCount; n++)
                {
                    if (models[n].NegativeWords != null)
                    {
                        int nNegLen = models[n].NegativeWords.Length;
                        for (int i = 0; i < nNegLen; i++)
                        {
                            // Null or empty entries in the array are skipped rather than added as
                            // blank words.
                            if (string.IsNullOrEmpty(models[n].NegativeWords[i])) { continue; }
                            DataRow row = table.NewRow();
                            row[EPlan.Planuuid.ToString()] = models[n].Planuuid;
                            row[EPlan.NegativeWords.ToString()] = models[n].NegativeWords[i];
                            row[EPlan.CpcPlanName.ToString()] = models[n].CpcPlanName;
                            row["类型"] = "否定关键词";
                            if (!table.Rows.Contains(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] }))
                            {
                                table.Rows.Add(row);
                            }
                        }
                    }
                    if (models[n].ExactNegativeWords != null)
                    {
                        int nExactNegLen = models[n].ExactNegativeWords.Length;
                        for (int i = 0; i < nExactNegLen; i++)
                        {
                            if (string.IsNullOrEmpty(models[n].ExactNegativeWords[i])) { continue; }
                            DataRow row1 = table.NewRow();
                            row1[EPlan.Planuuid.ToString()] = models[n].Planuuid;
                            row1[EPlan.NegativeWords.ToString()] = models[n].ExactNegativeWords[i];
                            row1[EPlan.CpcPlanName.ToString()] = models[n].CpcPlanName;
                            row1["类型"] = "精确否定关键词";
                            if (!table.Rows.Contains(new object[] { row1[EPlan.Planuuid.ToString()], row1[EPlan.NegativeWords.ToString()] }))
                            {
                                table.Rows.Add(row1);
                            }
                        }
                    }

                }
            }
            //datatable中默认强制返回报表 字典顺序
            DataRow[] drarrs = table.Select("", EPlan.NegativeWords.ToString() + " asc");
            // Select with an empty filter and an ascending sort on the word column yields all rows
            // sorted by word; they are imported into a cloned table, whose schema and key come
            // from Clone, so its row order follows that sort.
            DataTable newTable = table.Clone();
            newTable.Clear();
            int nCount2 = drarrs.Length;
            for (int n = 0; n < nCount2; n++)
            {
                newTable.ImportRow(drarrs[n]);
            }
            return newTable;
        }
        /// <summary>
        /// 根据部分planuuid获取关键词否定词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static DataTable GetNegativeDataTablebyUuids(DBKey key, List<string> uuids)
        {
            // A null or empty uuid list adds no condition to wheres; otherwise only the listed
            // plans are read.
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (uuids != null && uuids.Count > 0)
            {
                SqlWhere where = new SqlWhere()
                {
                    // The column name is written as the literal "planuuid" here rather than taken
                    // from EPlan.
                    ColumnName = "planuuid",
                    Search = SearchSign.In,
                    Value = uuids.ToArray()
                };
                wheres.Add(where);
            }
            // From here rows are built, de-duplicated and sorted exactly as in
            // GetAllNegativeDataTable.
            List<MPlan> models = Setting.iPlan.GetList(key, wheres, null, null, null, EPlan.Planuuid, EPlan.NegativeWords, EPlan.ExactNegativeWords, EPlan.CpcPlanName);
            DataTable table = new DataTable();
            table.Columns.Add(EPlan.Planuuid.ToString());
            table.Columns.Add(EPlan.NegativeWords.ToString());
            table.Columns.Add(EPlan.CpcPlanName.ToString());
            table.Columns.Add("类型");
            table.PrimaryKey = new DataColumn[] { table.Columns[EPlan.Planuuid.ToString()], table.Columns[EPlan.NegativeWords.ToString()] };
            int nCount = models == null ? 0 : models.Count;
            if (nCount > 0)
            {
                for (int n = 0; n < nCount; n++)
                {
                    if (models[n].NegativeWords != null)
                    {
                        int nNegLen = models[n].NegativeWords.Length;
                        for (int i = 0; i < nNegLen; i++)
                        {
                            if (string.IsNullOrEmpty(models[n].NegativeWords[i])) { continue; }
                            DataRow row = table.NewRow();
                            row[EPlan.Planuuid.ToString()] = models[n].Planuuid;
                            row[EPlan.NegativeWords.ToString()] = models[n].NegativeWords[i];
                            row[EPlan.CpcPlanName.ToString()] = models[n].CpcPlanName;
                            row["类型"] = "否定关键词";
                            if (!table.Rows.Contains(new object[] { row[EPlan.Planuuid.ToString()], row[EPlan.NegativeWords.ToString()] }))
                            {
                                table.Rows.Add(row);
                            }
                        }
                    }
                    if (models[n].ExactNegativeWords != null)
                    {
                        int nExactNegLen = models[n].ExactNegativeWords.Length;
                        for (int i = 0; i < nExactNegLen; i++)
                        {
                            if (string.IsNullOrEmpty(models[n].ExactNegativeWords[i])) { continue; }
                            DataRow row1 = table.NewRow();
                            row1[EPlan.Planuuid.ToString()] = models[n].Planuuid;
                            row1[EPlan.NegativeWords.ToString()] = models[n].ExactNegativeWords[i];
                            row1[EPlan.CpcPlanName.ToString()] = models[n].CpcPlanName;
                            row1["类型"] = "精确否定关键词";
                            if (!table.Rows.Contains(new object[] { row1[EPlan.Planuuid.ToString()], row1[EPlan.NegativeWords.ToString()] }))
                            {
                                table.Rows.Add(row1);
                            }
                        }
                    }

                }
            }

            DataRow[] drarrs = table.Select("", EPlan.NegativeWords.ToString() + " asc");
            DataTable newTable = table.Clone();
            newTable.Clear();
            int nCount2 = drarrs.Length;
            for (int n = 0; n < nCount2; n++)
            {
                newTable.ImportRow(drarrs[n]);
            }
            return newTable;
        }

        /// <summary>
        ///  过滤相关的否定词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="text"></param>
        /// <param name="isPrecise"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static DataTable GetNegativebyUuids(DBKey key, string text, bool isPrecise, List<string> uuids)
        {
            // Starts from GetAllNegativeDatable, so both word kinds across all plans are searched
            // first, then a DataTable expression narrows the rows to the given uuids.
            DataTable table = GetAllNegativeDatable(key, text, isPrecise);

            // The uuids are joined with commas and placed unquoted in the IN list of the Select
            // expression.
            string planuuids = string.Join(",", uuids.ToArray());
            // Single quotes in text are doubled so it can sit inside the quoted literal of the
            // expression. Example: O'Brien becomes O''Brien; a null text becomes empty.
            string escapedText = (text ?? string.Empty).Replace("'", "''");
            DataRow[] results;
            // Precise mode requires the word to equal text; fuzzy mode uses Like with wildcards on
            // both sides, mirroring how GetAllNegativeDatable built its rows.
            if (isPrecise)
                results = table.Select(string.Format("{0} in ({1}) and {2} = '{3}'", EPlan.Planuuid, planuuids, EPlan.NegativeWords, escapedText));
            else
                results = table.Select(string.Format("{0} in ({1}) and {2} Like '%{3}%'", EPlan.Planuuid, planuuids, EPlan.NegativeWords, escapedText));

            // A new table with the same four columns and composite key receives the matches.
            DataTable newTable = new DataTable();
            newTable.Columns.Add(EPlan.Planuuid.ToString());
            newTable.Columns.Add(EPlan.NegativeWords.ToString());
            newTable.Columns.Add(EPlan.CpcPlanName.ToString());
            newTable.Columns.Add("类型");
            newTable.PrimaryKey = new DataColumn[] { newTable.Columns[EPlan.Planuuid.ToString()], newTable.Columns[EPlan.NegativeWords.ToString()] };

            int nCount = results.Length;
            for (int n = 0; n < nCount; n++)
            {
                // ImportRow copies each matched row, and the key check drops repeats of the same
                // uuid and word.
                if (!newTable.Rows.Contains(new object[] { results[n][EPlan.Planuuid.ToString()], results[n][EPlan.NegativeWords.ToString()] }))
                {
                    newTable.ImportRow(results[n]);
                }
            }
            return newTable;
        }
        /// <summary>
        /// 删除某一项类否定关键词 从db获取 然后修改值 然后判断 其他 然后更新
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negsDic"></param>
        public static void DeleteNegatives(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic)
        {
            // The edits are made in memory first, and Update is called only when at least one plan
            // was loaded.
            List<MPlan> needUpdate = DeleteNegativesInMem(key, negsDic);
            if (needUpdate.Count > 0)
            {
                Update(key, needUpdate, null);
            }
        }

        /// <summary>
        /// negsDic maps a plan uuid to the words to remove, each with true for the negative list
        /// and false for the exact list. Example: {uuid1: {'a': true, 'b': false}} removes 'a' from
        /// uuid1's negative words and 'b' from its exact words.
        /// </summary>
        private static List<MPlan> DeleteNegativesInMem(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic)
        {
            List<MPlan> needUpdate = new List<MPlan>();
            if (negsDic.Count > 0)
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = new SqlWhere()
                {
                    ColumnName = EPlan.Planuuid.ToString(),
                    Search = SearchSign.In,
                    Value = negsDic.Keys.ToArray()
                };
                wheres.Add(where);
                // The plans are loaded whole with one IN query on the dictionary keys; uuids with
                // no plan are skipped below.
                List<MPlan> list = Setting.iPlan.GetList(key, new List<SqlWhere>() { where });
                if (list != null)
                {
                    // Keyed by Planuuid so each entry of negsDic finds its plan directly.
                    Dictionary<string, MPlan> modelsDic = list.ToDictionary(r => r.Planuuid);
                    foreach (KeyValuePair<string, Dictionary<string, bool>> kv in negsDic)
                    {
                        string planuuid = kv.Key;
                        if (modelsDic.ContainsKey(planuuid))
                        {
                            // Working copies of both arrays; they are written back onto the model
                            // after each word, so the model matches the lists throughout the loop.
                            List<string> neglist = modelsDic[planuuid].NegativeWords == null ? new List<string>() : new List<string>(modelsDic[planuuid].NegativeWords);
                            List<string> exactNeglist = modelsDic[planuuid].ExactNegativeWords == null ? new List<string>() : new List<string>(modelsDic[planuuid].ExactNegativeWords);
                            foreach (KeyValuePair<string, bool> negative in kv.Value)
                            {
                                // For a plan whose Tag is not NoSync, the first change to a column
                                // moves its state to Modified and saves the current array as its
                                // Backup, then Tag becomes NeedUpdate; NoSync plans get only the
                                // removal.
                                if (modelsDic[planuuid].Tag != MelrorixEnum.OnlineType.NoSync)
                                {
                                    if (negative.Value)
                                    {
                                        if (modelsDic[planuuid].NegativeWordsTag == MelrorixEnum.ColumnState.NotModified)
                                        {
                                            modelsDic[planuuid].NegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                                            modelsDic[planuuid].NegativeWordsBackup = modelsDic[planuuid].NegativeWords;
                                        }

                                    }
                                    else
                                    {
                                        if (modelsDic[planuuid].ExactNegativeWordsTag == MelrorixEnum.ColumnState.NotModified)
                                        {
                                            modelsDic[planuuid].ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                                            modelsDic[planuuid].ExactNegativeWordsBackup = modelsDic[planuuid].ExactNegativeWords;
                                        }
                                    }
                                    // Set once per word, so any plan with at least one word in
                                    // negsDic and a Tag other than NoSync ends as NeedUpdate.
                                    modelsDic[planuuid].Tag = MelrorixEnum.OnlineType.NeedUpdate;
                                }
                                if (negative.Value)
                                {
                                    // Every copy of the word is removed, not only the first; a
                                    // word absent from the list leaves it unchanged.
                                    while (neglist.Contains(negative.Key))
                                    {
                                        neglist.Remove(negative.Key);
                                    }
                                }
                                else
                                {
                                    while (exactNeglist.Contains(negative.Key))
                                    {
                                        exactNeglist.Remove(negative.Key);
                                    }
                                }
                                // Both arrays are written back after each word, even the one this
                                // word did not touch.
                                modelsDic[planuuid].ExactNegativeWords = exactNeglist.ToArray();
                                modelsDic[planuuid].NegativeWords = neglist.ToArray();
                            }
                        }
                    }
                    // Every loaded plan is returned, even one where none of its words were found
                    // in its lists.
                    needUpdate = modelsDic.Values.ToList();
                }
            }
            return needUpdate;
        }
        //判断是否更改成功 用于关键词修改
        public static List<MPlan> GetUpdateNegativesPlans(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic, string text, bool isNegative)
        {
            // Removes the words in negsDic, then adds text to each returned plan, to the negative
            // list when isNegative is true and otherwise to the exact list, skipping it when
            // already present. Example: {uuid: {'a': true}}, text 'b', isNegative true turns ['a',
            // 'c'] into ['c', 'b']. Nothing is written to the database here.
            List<MPlan> needUpdate = DeleteNegativesInMem(key, negsDic);
            int nCount = needUpdate.Count;
            for (int n = 0; n < nCount; n++)
            {
                if (isNegative)
                {
                    List<string> neglist = needUpdate[n].NegativeWords == null ? new List<string>() : new List<string>(needUpdate[n].NegativeWords);
                    if (!neglist.Contains(text))
                    {
                        neglist.Add(text);
                        needUpdate[n].NegativeWords = neglist.ToArray();
                    }
                }
                else
                {
                    List<string> exactNeglist = needUpdate[n].ExactNegativeWords == null ? new List<string>() : new List<string>(needUpdate[n].ExactNegativeWords);
                    if (!exactNeglist.Contains(text))
                    {
                        exactNeglist.Add(text);
                        needUpdate[n].ExactNegativeWords = exactNeglist.ToArray();
                    }
                }
            }
            return needUpdate;
        }
        /// <summary>
        /// Moves words between the two lists. A word flagged true is in the negative list; when
        /// toNegative differs from its flag it leaves that list and is added once to the other.
        /// Example: toNegative false with {'a': true} moves 'a' to exact words, while {'b': false}
        /// stays put.
        /// </summary>
        public static List<MPlan> UpdateNegsType(DBKey key, Dictionary<string, Dictionary<string, bool>> negsDic, bool toNegative)
        {
            List<MPlan> needUpdate = new List<MPlan>();
            if (negsDic.Count > 0)
            {
                List<SqlWhere> wheres = new List<SqlWhere>();
                SqlWhere where = new SqlWhere()
                {
                    ColumnName = EPlan.Planuuid.ToString(),
                    Search = SearchSign.In,
                    Value = negsDic.Keys.ToArray()
                };
                wheres.Add(where);
                List<MPlan> list = Setting.iPlan.GetList(key, new List<SqlWhere>() { where });
                if (list != null)
                {
                    Dictionary<string, MPlan> modelsDic = list.ToDictionary(r => r.Planuuid);
                    foreach (KeyValuePair<string, Dictionary<string, bool>> kv in negsDic)
                    {
                        string planuuid = kv.Key;
                        if (modelsDic.ContainsKey(planuuid))
                        {
                            List<string> neglist = modelsDic[planuuid].NegativeWords == null ? new List<string>() : new List<string>(modelsDic[planuuid].NegativeWords);
                            List<string> exactNeglist = modelsDic[planuuid].ExactNegativeWords == null ? new List<string>() : new List<string>(modelsDic[planuuid].ExactNegativeWords);


                            // Each word first saves the Backup of its own column on the first
                            // change, even when the word ends up not moving, and this happens for
                            // NoSync plans too.
                            foreach (KeyValuePair<string, bool> negative in kv.Value)
                            {
                                if (negative.Value)
                                {
                                    if (modelsDic[planuuid].NegativeWordsTag == MelrorixEnum.ColumnState.NotModified)
                                    {
                                        modelsDic[planuuid].NegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                                        modelsDic[planuuid].NegativeWordsBackup = modelsDic[planuuid].NegativeWords;
                                    }
                                    // Equal flags mean the word is already in the target list, so
                                    // nothing moves.
                                    if (toNegative != negative.Value)
                                    {
                                        while (neglist.Contains(negative.Key))
                                        {
                                            neglist.Remove(negative.Key);
                                        }
                                        if (!exactNeglist.Contains(negative.Key))
                                        {
                                            exactNeglist.Add(negative.Key);
                                        }
                                    }

                                }
                                else
                                {
                                    if (modelsDic[planuuid].ExactNegativeWordsTag == MelrorixEnum.ColumnState.NotModified)
                                    {
                                        modelsDic[planuuid].ExactNegativeWordsTag = MelrorixEnum.ColumnState.Modified;
                                        modelsDic[planuuid].ExactNegativeWordsBackup = modelsDic[planuuid].ExactNegativeWords;
                                    }
                                    if (toNegative != negative.Value)
                                    {
                                        while (exactNeglist.Contains(negative.Key))
                                        {
                                            exactNeglist.Remove(negative.Key);
                                        }
                                        if (!neglist.Contains(negative.Key))
                                        {
                                            neglist.Add(negative.Key);
                                        }
                                    }
                                }

                            }
                            modelsDic[planuuid].ExactNegativeWords = exactNeglist.ToArray();
                            modelsDic[planuuid].NegativeWords = neglist.ToArray();
                            // Every matched plan, NoSync ones included, is set to NeedUpdate after
                            // its lists are written back.
                            modelsDic[planuuid].Tag = MelrorixEnum.OnlineType.NeedUpdate;
                        }
                    }
                    // Returns the modified models without writing them; Update has to be called
                    // with them for the change to be stored.
                    needUpdate = modelsDic.Values.ToList();
                }
            }
            return needUpdate;
        }
        #endregion

        #region 检测失败修改/删除
        /// <summary>
        /// 获取检测失败的推广计划
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            // The empty list created first is replaced by the result of iPlan.GetFailedlist for
            // the given uuids.
            List<MCheckFailedModel> lsAccount = new List<MCheckFailedModel>();
            lsAccount = Setting.iPlan.GetFailedlist(dbkey, planuuids);

            return lsAccount;
        }
        #endregion

        #region 新版本插入时使用本方法获取所有计划信息获取唯一uuid
        /// <summary>
        /// 获取所有推广计划
        /// </summary>
        /// <returns></returns>
        public static List<MPlan> GetListAll(DBKey key)
        {
            // Loads every plan with the values and their Backup copies, plus UpdateTime,
            // CreateTime and UntionPrice; Tag, LocalState, the per-column Tag fields and the
            // account fields are not read.
            return Setting.iPlan.GetList(key, null, null, null, null
              , EPlan.Planuuid, EPlan.CpcPlanId, EPlan.CpcPlanName,
                  EPlan.Budget, EPlan.MobilePriceRate, EPlan.Pause, EPlan.JoinUnion, EPlan.UntionPrice, EPlan.Status,
                  EPlan.Regions, EPlan.Schedule, EPlan.ExcludeIps, EPlan.NegativeWords, EPlan.ExactNegativeWords,
                  EPlan.OfflineTime, EPlan.ShowProb, EPlan.IsAccountRegions, EPlan.UpdateTime, EPlan.CreateTime,
                  EPlan.RCost, EPlan.RCpc, EPlan.RClick, EPlan.RImpression, EPlan.RCtr,
                  EPlan.TagBackup, EPlan.BudgetBackup, EPlan.MobilePriceRateBackUp, EPlan.PauseBackup, EPlan.JoinUnionBackup,
                  EPlan.RegionsBackup, EPlan.ScheduleBackup, EPlan.ExcludeIpsBackup, EPlan.NegativeWordsBackup,
                  EPlan.ExactNegativeWordsBackup, EPlan.CpcPlanNameBackup, EPlan.OfflineTimeBackup, EPlan.ShowProbBackup);
        }
        #region 获取并发时 数据集中的部分记录  面向版本1.4.6
        /// <summary>
        /// 获取并发时 数据集中的部分记录  面向版本1.4.6
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MPlan> GetUploadPlan(DBKey key)
        {
            // Passes straight to iPlan.GetUploadPlans and returns its list.
            return Setting.iPlan.GetUploadPlans(key);


        }
        #endregion
        /// <summary>
        /// 获取当前最大的uuid索引 type = 2
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            // Reads from the same generator and Plan type that NewUUID draws its ids from.
            return RENNOTIA.DalSqlite.Common.UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.Plan);
        }
        #endregion


    }
}
