/*
 * Acts as a static business layer for ad group records in a per-user database. Most methods turn
 * their arguments into SqlWhere, SqlSort and SqlLimit lists and hand them to Setting.iGroup for
 * reads, inserts, updates and deletes. Process-wide static state (the filter dictionary, the grid
 * index lists and CurrentGroup) is shared by every caller, so AddFilters must run before
 * GetBindingDataIndex for a filter to take effect. Spreadsheet rows flow through
 * GetGroupImportDTO, then ImportGroupFromExcel or ModifyGroupFromExcel, and back out through
 * ConvertImpDTOToDataTable. Restore rolls groups back to their backup columns and, for deleted
 * groups, restores their keywords and ideas first.
 */
using MyTools = RENNOTIA.Common.MyTools;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;

using RENNOTIA.API.Melrorix;
using RENNOTIA.Log;
using RENNOTIA.Bll;
using System.Diagnostics;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Model.Common;

namespace RENNOTIA.Bll
{
    public partial class BGroup
    {
        #region 高级检索

        /// <summary>
        /// 索引列表只用于DataGridview绑定
        /// </summary>
        public static List<string> groupIndexList = new List<string>();
        /// <summary>
        /// Public and static, so every caller in the process shares this one list instance.
        /// </summary>
        public static List<string> keywordIndexList = new List<string>();

        /// <summary>
        /// GetBindingDataIndex empties this map at the start of every rebuild, so entries never
        /// outlive the query that produced them.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        //高级检索过滤模式
        private static bool filterEnabled = false;
        /// <summary>
        /// A plain flag wrapper. GetBindingDataIndex does not read it; that method decides whether
        /// to filter from CurrentFilters.Count and the account's group filter template.
        /// </summary>
        public static bool FilterEnabled  
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }

        /// <summary>
        /// Maps a filter key to a filter. GetUuidsByFilter intersects the uuid sets of all values,
        /// so the order in which filters were added does not change the result.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        /// <summary>
        /// Returns the live dictionary rather than a copy, so a caller can add or remove entries
        /// directly without going through AddFilters.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BGroup.currentFilters; }
        }

        /// <summary>
        /// 添加过滤器
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // Merges the incoming filters into currentFilters. A non-null value adds or replaces
            // the entry, a null value removes an existing key, and a null value for an unknown key
            // is ignored. Example: current {A:f1} merged with {A:null, B:f2} gives {B:f2}.
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                if (!currentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                    {
                        currentFilters.Add(item.Key, item.Value);
                    }
                }
                else
                {
                    if (item.Value != null)
                    {
                        currentFilters[item.Key] = item.Value;
                    }
                    else
                    {
                        // Passing a null filter under an existing key is the only way AddFilters
                        // removes a filter.
                        currentFilters.Remove(item.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 返回当前账户下推广组数量
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <returns>当前账户下推广组数量</returns>
        public static int GroupCount(DBKey key)
        {
            // Runs count(1) with no conditions, so the result is the number of group rows in this
            // user's database. Convert.ToInt32 turns the scalar into an int.
            return Convert.ToInt32(Setting.iGroup.ExecuteScalar(key, "count(1)", null, null, null, null));
        }
        /// <summary>
        /// 返回当前账户下启用推广组数量
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <returns>当前账户下启用推广组数量</returns>
        public static int EnabledGroupCount(DBKey key)
        {
            // A group counts as enabled when it is not paused.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Pause.ToString(), Value = 0, Search = SearchSign.Equal };
            // The only condition is Pause = 0. Paused rows are therefore excluded, regardless of
            // their Tag or LocalState.
            return Convert.ToInt32(Setting.iGroup.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { sw }, null, null, null));
        }

        /// <summary>
        /// 绑定数据索引
        /// </summary>
        /// <param name="key">用户数据库key</param>
        /// <param name="sql">sql语句</param>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // Debug markers bracket the rebuild so its duration can be read from the log.
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Group");
            // Both caches are emptied before the new query runs. Because groupIndexList is later
            // sometimes filled in place and sometimes replaced by a new list, a caller that kept
            // the old reference sees it emptied but not always refilled.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (groupIndexList != null && groupIndexList.Count > 0)
            {
                groupIndexList.Clear();
            }

            // The filtered path runs when any filter is registered or when the account has a group
            // search template. The SQL result is then narrowed to uuids that every filter accepts.
            if (CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Group))
            {
                // Computes the filter intersection before the SQL runs. An empty set here means no
                // group passes the filters.
                HashSet<string> uuids = GetUuidsByFilter(key);

                // The custom SQL returns group uuids in display order. The loop below keeps that
                // order and drops uuids missing from the filter set. Example: list [g1, g2, g3]
                // and uuids {g3, g1} give [g1, g3].
                List<string> list = Setting.iGroup.GetCustomQuery(key, sql, parameters);

                // When the query returns nothing, or the filters match nothing, the index becomes
                // an empty list. Filters that match no group therefore hide every row rather than
                // none.
                if (list != null && list.Count > 0 && uuids.Count > 0)
                {
                    foreach (string item in list)
                    {
                        if (uuids.Contains(item))
                        {
                            groupIndexList.Add(item);
                        }
                    }
                }
                else
                {
                    // Replaces the list instance instead of clearing it, so a previously captured
                    // reference still points at the older, already cleared list.
                    groupIndexList = new List<string>();
                }
            }
            else
            {
                // With no filters active, the index is exactly whatever the custom query returns,
                // including its order.
                groupIndexList = Setting.iGroup.GetCustomQuery(key, sql, parameters);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex Group");
        }

        #endregion

        /// <summary>
        /// 按索引返回数据
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="sorts">排序列表</param>
        /// <param name="indexs">索引列表</param>
        /// <returns>返回索引对应的推广组</returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            // Uses the literal column name "Groupuuid" with an IN over the given uuids. Rows come
            // back as a DataTable in the order set by the caller's sorts.
            SqlWhere sw = new SqlWhere() { ColumnName = "Groupuuid", Search = SearchSign.In, Value = indexs };
            return Setting.iGroup.GetTableALL(key, new List<SqlWhere>() { sw }, sorts, null, null);
        }

        /// <summary>
        /// Same IN-by-uuid condition as GetTableALL, but returns models and applies no sort, so row
        /// order is whatever the data layer yields.
        /// </summary>
        public static List<MGroup> GetListGroupByIndex(DBKey key, string[] indexs)
        {
            SqlWhere sw = new SqlWhere() { ColumnName = "Groupuuid", Search = SearchSign.In, Value = indexs };
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sw }, null, null, null);
        }

        /// <summary>
        /// 当前推广组
        /// </summary>
        public static MGroup CurrentGroup { get; set; }

        /// <summary>
        /// 推广计划树
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuid">推广计划 uuid</param>
        /// <param name="sortMode">排序方式</param>
        /// <param name="sortAscending">升序或降序</param>
        /// <returns></returns>
        public static List<MGroup> GetListTree(DBKey key, string planuuid, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            // Restricts the tree to groups whose Planuuid equals the given plan.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid };
            List<SqlSort> slist = new List<SqlSort>();

            // Builds the ORDER BY from the sort mode. Any mode other than AddTime or OwnName adds
            // no sort at all.
            switch (sortMode)
            {
                // With AddTime, ascending gives CreateTime Asc, GroupName Asc, then UpdateTime
                // Desc. Descending flips all three.
                case MyTools.SortMode.AddTime:
                    slist.Add(new SqlSort() { ColumnName = EGroup.CreateTime.ToString(), Order = sortAscending == MyTools.SortAscending.升序 ? Order.Asc : Order.Desc });
                    slist.Add(new SqlSort() { ColumnName = EGroup.GroupName.ToString(), Order = sortAscending == MyTools.SortAscending.升序 ? Order.Asc : Order.Desc });
                    // UpdateTime is deliberately sorted opposite to the chosen direction. It only
                    // matters when CreateTime and GroupName are equal.
                    slist.Add(new SqlSort() { ColumnName = EGroup.UpdateTime.ToString(), Order = sortAscending == MyTools.SortAscending.升序 ? Order.Desc : Order.Asc });
                    break;
                // With OwnName, the only ordering is by GroupName in the chosen direction.
                case MyTools.SortMode.OwnName:
                    slist.Add(new SqlSort() { ColumnName = EGroup.GroupName.ToString(), Order = sortAscending == MyTools.SortAscending.升序 ? Order.Asc : Order.Desc });
                    break;
                default:
                    break;
            }

            // Requests only the five columns a tree node shows. Callers should not rely on other
            // properties of these models being read from the database.
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sw }, slist, null, null, new[] { EGroup.Planuuid, EGroup.Groupuuid, EGroup.Tag, EGroup.LocalState, EGroup.GroupName });
        }

        /// <summary>
        /// 根据UID获取组数据
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="gropuuid">推广组uuid</param>
        /// <returns></returns>
        public static MGroup GetModelTree(DBKey key, string gropuuid)
        {
            // Looks up one group by uuid for a tree node, together with its plan, id, tag, state,
            // name and price.
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.Equal, Value = gropuuid };
            sqlWheres.Add(sw);

            #region 排序

            // If several rows share the uuid, these descending sorts make the newest CreateTime
            // win, then the newest UpdateTime, then the highest GroupID.
            List<SqlSort> listSorts = new List<SqlSort>();
            listSorts.Add(new SqlSort() { ColumnName = EGroup.CreateTime.ToString(), Order = Order.Desc });
            listSorts.Add(new SqlSort() { ColumnName = EGroup.UpdateTime.ToString(), Order = Order.Desc });
            listSorts.Add(new SqlSort() { ColumnName = EGroup.GroupID.ToString(), Order = Order.Desc });

            #endregion

            #region 查询数量
            // A limit from StartLine 0 to EndLine 1, combined with the sorts, keeps only the first
            // matching row.
            SqlLimit limits = new SqlLimit() { StartLine = 0, EndLine = 1 };


            #endregion

            List<MGroup> list = Setting.iGroup.GetList(key, sqlWheres, listSorts, null, limits, new[] { EGroup.Planuuid, EGroup.Groupuuid, EGroup.GroupID, EGroup.Tag, EGroup.LocalState, EGroup.GroupName, EGroup.MaxPrice });

            // Returns null when no group has that uuid, so callers must null-check.
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 返回推广计划对应推广组的数量
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <returns>返回推广计划对应推广组的数量</returns>
        public static Dictionary<string, int> GetCountGroupByColumnPlanuuid(DBKey key)
        {
            // Counts groups per Planuuid over the whole table. The dictionary key is the plan uuid
            // and the value is its group count.
            return Setting.iGroup.GetCountGroupByColumn(key, EGroup.Planuuid, null);
        }

        /// <summary>
        /// 根据计划ID获取推广组的个数
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划uuid数组</param>
        /// <returns>返回推广计划对应推广组的数量</returns>
        public static Dictionary<string, int> GroupCountByPlanuuid(DBKey key, string[] planuuids)
        {
            // Same per-plan count, restricted by an IN condition to the given plan uuids.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids };
            return Setting.iGroup.GetCountGroupByColumn(key, EGroup.Planuuid, new List<SqlWhere>() { sw });
        }

        /// <summary>
        /// 返回恢复推广组列表
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="indexs">推广组uuid列表</param>
        /// <returns></returns>
        public static List<MGroup> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Selects candidates for Restore among the given uuids.
            List<SqlWhere> sqlWhere = new List<SqlWhere>();
            SqlWhere sw = new SqlWhere() { ColumnName = "Groupuuid", Search = SearchSign.In, Value = indexs };
            sqlWhere.Add(sw);

            // Tag is not equal to 0, so only groups carrying a nonzero Tag are returned for
            // restoring.
            SqlWhere sw1 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = "Tag", Search = SearchSign.Unequal, Value = 0 };
            sqlWhere.Add(sw1);

            // Loads the tag, pause, price-tag and backup columns, plus RepeatTag and the plan
            // uuid.
            return Setting.iGroup.GetList(key, sqlWhere, null,null, null,new EGroup[] { EGroup.Planuuid, EGroup.Groupuuid, EGroup.TagBackup, EGroup.Tag, EGroup.Pause, EGroup.MaxPriceTag, EGroup.MaxPriceBackup, EGroup.GroupNameBackup, EGroup.PauseBackup, EGroup.RepeatTag });
        }

        /// <summary>
        /// 根据groupuuid列表返回推广组列表
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="indexs">推广组uuid列表</param>
        public static List<MGroup> GetListByIndex(DBKey key, string[] indexs)
        {
            // Same as GetListGroupByIndex, but the column name comes from the EGroup enum instead
            // of a literal string.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.In, Value = indexs };
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sw }, null, null, null);
        }

        /// <summary>
        /// 插入推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="model">推广组Model</param>
        /// <param name="InsertAsyncCallbackEvent">异步插入回调</param>
        public static void Insert(DBKey key, MGroup model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Wraps the single model in a one-element list so both Insert overloads share the
            // data-layer call and its callback.
            Setting.iGroup.Insert(key, new List<MGroup>() { model }, InsertAsyncCallbackEvent);
        }


        /// <summary>
        /// 插入推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="list">推广组列表</param>
        /// <param name="InsertAsyncCallbackEvent">异步插入回调</param>
        public static void Insert(DBKey key, List<MGroup> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // The list is passed through as is; ImportGroupFromExcel calls this in batches of up
            // to 10000.
            Setting.iGroup.Insert(key, list, InsertAsyncCallbackEvent);
        }
        /// <summary>
        /// 更新推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="model">推广组Model</param>
        /// <param name="UpdateAsyncCallbackEvnet">异步更新回调</param>
        public static void Update(DBKey key, MGroup model, AsyncCallback UpdateAsyncCallbackEvnet = null)
        {
            // Both Update overloads pass true as the final argument to iGroup.Update; the
            // single-model form wraps the model in a list.
            Setting.iGroup.Update(key, new List<MGroup>() { model }, UpdateAsyncCallbackEvnet, true);
        }

        /// <summary>
        /// 获取可上传的推广组UUID列表（按推广计划UUID、推广组UUID不在失败队列中）
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划UUID列表</param>
        /// <param name="notGroupuuids">不在列表中的推广组UUID列表</param>
        /// <param name="tag">增量上传，全量上传</param>
        /// <returns>可上传的推广组UUID列表</returns>
        public static List<string> GetUploadGroupUUids(DBKey key, List<string> planuuids, List<string> notGroupuuids, int tag)
        {
            // Delegates the selection of uploadable uuids (by plan, excluding notGroupuuids, by
            // tag) entirely to the data layer.
            return Setting.iGroup.GetuploadGroupUUid (key, planuuids, notGroupuuids, tag);
        }

        /// <summary>
        /// 更新推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="list">推广组列表</param>
        /// <param name="UpdateAsyncCallbackEvnet">异步更新回调</param>
        public static void Update(DBKey key, List<MGroup> list, AsyncCallback UpdateAsyncCallbackEvnet = null)
        {
            // Restore, UpdateStateByIDs, UpdateReport, ModifyGroupFromExcel and updateStatus all
            // write through this overload.
            Setting.iGroup.Update(key, list, UpdateAsyncCallbackEvnet, true);
        }

        /// <summary>
        /// 删除推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="cpcPlanIds">推广计划Id列表</param>
        /// <param name="DeleteAsyncCallbackEvnet">异步删除回调</param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes every group whose CpcPlanId is in the given server plan id list.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.CpcPlanId.ToString(), Search = SearchSign.In, Value = cpcPlanIds };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sw }, DeleteAsyncCallbackEvnet);
        }


        /// <summary>
        /// 删除推广组(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划uuid列表</param>
        /// <param name="DeleteAsyncCallbackEvnet">异步删除回调</param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Same deletion, but matched on the local Planuuid instead of the server plan id.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sw }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据uuid获取推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="uuids">推广组UUID列表</param>
        /// <returns>推广组信息</returns>
        public static List<MGroup> GetGroupByUuids(DBKey key, List<string> uuids)
        {
            // A null uuid list turns the condition list itself into null, so the query is not
            // narrowed by uuid at all.
            List<SqlWhere> eswList = new List<SqlWhere>();
            if (null == uuids)
            {
                eswList = null;
            }
            else
            {
                // Non-null uuids become an IN over Groupuuid. The wide column list below loads
                // nearly every group field, including the column tags.
                SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.In, Value = uuids.ToArray() };
                eswList.Add(esw);
            }

            // Planuuid appears twice in this column list.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.Planuuid, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.GroupNameTag, EGroup.PauseTag, EGroup.NegativeWordsTag, EGroup.ExactNegativeWordsTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);

        }

        /// <summary>
        /// 根据id获取推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="Ids">推广组ID列表</param>
        /// <returns>推广组信息</returns>
        public static List<MGroup> GetGroupByIds(DBKey key, List<string> Ids)
        {
            // Mirrors GetGroupByUuids, but matches the server GroupID, given as strings. A null
            // list again removes the condition.
            List<SqlWhere> eswList = new List<SqlWhere>();
            if (null == Ids)
            {
                eswList = null;
            }
            else
            {
                // The ids are passed as a string array against the numeric GroupID column.
                SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupID.ToString(), Search = SearchSign.In, Value = Ids.ToArray() };
                eswList.Add(esw);
            }

            // Unlike GetGroupByUuids, this column list omits GroupNameTag, PauseTag and the
            // negative-word tags.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);

        }

        /// <summary>
        /// Despite its name, matches on Groupuuid equality, not on GroupID.
        /// </summary>
        public static MGroup GetGroupByID(DBKey key, string uuid)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();

            // Equality on uuid, so at most the first matching row is returned below.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.Equal, Value = uuid };
            eswList.Add(esw);

            List<MGroup> list = Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
            // Returns the first row, or null when the uuid is unknown.
            if (list.Count > 0 )
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// Matches the numeric server GroupID. UpdateReport calls this once for every report row.
        /// </summary>
        public static MGroup GetGroupByGroupId(DBKey key, long groupId)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();

            // The value is a long, unlike GetGroupByIds, which compares with strings.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupID.ToString(), Search = SearchSign.Equal, Value = groupId };
            eswList.Add(esw);

            List<MGroup> list = Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        /// <summary>
        /// 获取该推广组对应推广计划的列表
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="selectedUuidList">推广组uuid列表</param>
        /// <returns></returns>
        public static List<MPlan> GetDistinctPlans(DBKey key, List<string> selectedUuidList)
        {
            // Null or empty selections return an empty list without touching the database.
            if (selectedUuidList == null || selectedUuidList.Count == 0)
            {
                return new List<MPlan>();
            }
            // The distinct plan uuids are computed in the data layer from the selected groups.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.In, Value = selectedUuidList.ToArray() };

            List<string> planUuids = Setting.iGroup.GetDistinctPlanUuids(key, new List<SqlWhere>() { sw });
            // Plans are then loaded by those uuids, so the result holds each plan once, however
            // many of its groups were selected.
            return BPlan.GetListByIndex(key, planUuids.ToArray());
        }

        public static Dictionary<string, List<MGroup>> GetGroupsByNames(DBKey key, string[] groupNames, string[] planUuids)
        {
            // An empty name array short-circuits to an empty dictionary.
            if (groupNames.Length == 0) return new Dictionary<string, List<MGroup>>();

            List<SqlWhere> eswList = new List<SqlWhere>();

            // Name and plan are matched independently with two IN conditions. Example: names [x]
            // with plans [p1, p2] returns group x from both plans.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupName.ToString(), Search = SearchSign.In, Value = groupNames };
            eswList.Add(esw);

            // Joined to the name condition with AND.
            esw = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planUuids };
            eswList.Add(esw);

            List<MGroup> list = Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);

            // Buckets the rows by GroupName, so groups with the same name in different plans share
            // one list.
            Dictionary<string, List<MGroup>> tempGroups = new Dictionary<string, List<MGroup>>();
            List<MGroup> groupModels;
            // The first row for a name creates its list; later rows with that name are appended to
            // it.
            foreach (var m in list)
            {
                if (tempGroups.ContainsKey(m.GroupName))
                {
                    tempGroups.TryGetValue(m.GroupName, out groupModels);
                    groupModels.Add(m);
                }
                else
                {
                    tempGroups.Add(m.GroupName, new List<MGroup>() { m });
                }
            }
            return tempGroups;
        }

        /// <summary>
        /// Returns all groups of one plan with the full column list, without sorting.
        /// </summary>
        public static List<MGroup> GetGroupByPlanuuid(DBKey key, string planuuid)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();

            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid };
            eswList.Add(esw);

            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
                , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
                , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }

        /// <summary>
        /// 获取可上传的物料组集合(Tag在已上传成功之前，按推广计划uuid)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划列表</param>
        /// <returns>可上传的推广组集合</returns>
        public static List<MGroup> GetUploadGroupsCount(DBKey key, List<string> planuuids)
        {
            // Returns the matching groups themselves; the count is the length of the returned
            // list.
            List<SqlWhere> eswList = new List<SqlWhere>();

            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids.ToArray() };
            eswList.Add(esw);

            // Excludes rows whose Tag equals OnlineType.NotExisted; every other tag value
            // qualifies.
            SqlWhere esw1 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Tag.ToString(), Search = SearchSign.Unequal, Value = MelrorixEnum.OnlineType.NotExisted };
            eswList.Add(esw1);

            // Only Groupuuid, LocalState and Tag are requested.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.Groupuuid, EGroup.LocalState, EGroup.Tag);
        }

        /// <summary>
        /// 批量获取否定词
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">计划uudi数组</param>
        /// <returns></returns>
        public static Dictionary<string,List<MGroup>> GetNegativeWordsByPlanuuid(DBKey key,List<string> planuuids)
        {
            // Loads the negative-word fields for all groups in the given plans, then buckets them
            // by plan.
            List<SqlWhere> eswList = new List<SqlWhere>();

            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids.ToArray() };
            eswList.Add(esw);

            // GroupNameBackup and PauseBackup are loaded alongside the negative words and ids.
            List<MGroup> list =  Setting.iGroup.GetList(key, eswList, null, null, null,EGroup.Planuuid,EGroup.CpcPlanId,EGroup.NegativeWords,EGroup.GroupNameBackup,EGroup.ExactNegativeWords,EGroup.PauseBackup
,EGroup.Groupuuid,EGroup.GroupID);

            Dictionary<string, List<MGroup>> dicList = new Dictionary<string, List<MGroup>>();
            // An empty or null result yields an empty dictionary rather than null.
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    // Groups are keyed by Planuuid, so each plan maps to all of its groups.
                    if (dicList.ContainsKey(item.Planuuid))
                    {
                        dicList[item.Planuuid].Add(item);
                    }
                    else
                    {
                        dicList.Add(item.Planuuid, new List<MGroup>() { item });
                    }
                }
            }

            return dicList;

        }

        /// <summary>
        /// 获取推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuid">推广计划UUID</param>
        /// <param name="columns">取列集合</param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByPlanuuid(DBKey key, string planuuid,EGroup[] columns)
        {
            // The caller chooses the columns; properties outside that set should not be relied on.
            List<SqlWhere> eswList = new List<SqlWhere>();
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid };
            eswList.Add(esw);


            // No sort or limit is applied.
            return Setting.iGroup.GetList(key, eswList, null, null, null, columns);

        }

        /// <summary>
        /// 根据计划ID批量获取推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划uuid数组</param>
        /// <param name="columns">取列集合</param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByPlanuuids(DBKey key, string[] planuuids, EGroup[] columns)
        {
            // Batch form of GetGroupByPlanuuid, using IN over plan uuids instead of equality.
            List<SqlWhere> eswList = new List<SqlWhere>();
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids };
            eswList.Add(esw);


            // The columns are again caller-chosen.
            return Setting.iGroup.GetList(key, eswList, null, null, null, columns);
        }

        /// <summary>
        /// 根据UUID串更新推广组状态
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="groups">推广组列表</param>
        /// <param name="tag">状态</param>
        /// <param name="UpdateStateCompleted">更新回调</param>
        public static void UpdateStateByIDs(DBKey key, List<MGroup> groups, MelrorixEnum.OnlineType tag, AsyncCallback UpdateStateCompleted = null)
        {
            // Mutates the caller's model objects in place before writing them back.
            foreach (var item in groups)
            {
                // Setting IsEnabled_Tag next to Tag is the same pairing Restore uses for each
                // column it changes.
                item.Tag = tag;
                item.IsEnabled_Tag = true;
            }
            // Sends the whole list in a single Update call, with the caller's callback.
            BGroup.Update(key, groups, UpdateStateCompleted);
        }

        /// <summary>
        /// 根据CpcGrpId列表删除推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="cpcGroupIds">CpcGrpId数组</param>
        /// <param name="DeleteAsyncCallbackEvnet">删除回调</param>
        public static void DeleteByGroupId(DBKey key, string[] cpcGroupIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes by server GroupID. The string ids are compared against that column through
            // IN.
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.GroupID.ToString(), Search = SearchSign.In, Value = cpcGroupIds };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sw }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据推广组UUID列表删除推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="cpcGroupuuids">cpcGroupuuids数组</param>
        /// <param name="DeleteAsyncCallbackEvnet">删除回调</param>
        public static void DeleteByGroupuuid(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes by local uuid, which also covers groups that have no server id yet (GroupID
            // 0).
            SqlWhere sw = new SqlWhere() { ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.In, Value = cpcGroupuuids };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sw }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据推广组ID批量获取推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="groupids">推广组ID数组</param>
        /// <param name="columns">推广组结构</param>
        /// <returns></returns>
        public static Dictionary<string,MGroup> GetGroupByGroupids(DBKey key, string[] groupids, EGroup[] columns)
        {
            // Returns a dictionary keyed by GroupID as a string, matching the string ids callers
            // pass in.
            List<SqlWhere> eswList = new List<SqlWhere>();
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupID.ToString(), Search = SearchSign.In, Value = groupids };
            eswList.Add(esw);

            // The column set is caller-chosen; updateStatus requests only GroupID and Groupuuid.
            List<MGroup> modelList = Setting.iGroup.GetList(key, eswList, null, null, null, columns);

            Dictionary<string, MGroup> dic = new Dictionary<string, MGroup>();
            foreach (MGroup model in modelList)
            {
                // Rows with GroupID 0 are skipped. ImportGroupFromExcel creates groups with
                // GroupID 0, so they never appear here.
                if (model.GroupID != 0)
                {
                    // Dictionary.Add throws if two rows share the same nonzero GroupID.
                    dic.Add(model.GroupID.ToString(), model);
                }
            }
            return dic;
        }

        /// <summary>
        /// Finds other groups that clash with originGroup: same name, same plan, different uuid.
        /// </summary>
        public static List<MGroup> GetSameNameGroups(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();

            // Exact name equality.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupName.ToString(), Search = SearchSign.Equal, Value = originGroup.GroupName };

            eswList.Add(esw);

            // Limits the search to the origin group's plan.
            SqlWhere esw_2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = originGroup.Planuuid };

            eswList.Add(esw_2);

            // Excludes the origin group itself, so an empty result means there is no clash.
            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.Unequal, Value = originGroup.Groupuuid };

            eswList.Add(esw2);

            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
               , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
               , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }

        /// <summary>
        /// Finds clashes through the precomputed RepeatTag rather than through name and plan.
        /// </summary>
        public static List<MGroup> GetSameNameGroupsByRepeatTag(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();

            // RepeatTag is the value GetGroupRepeatTag builds from plan uuid and group name, as
            // seen in Restore and ImportGroupFromExcel.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.RepeatTag.ToString(), Search = SearchSign.Equal, Value = originGroup.RepeatTag };

            eswList.Add(esw);

            // Excludes originGroup itself.
            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.Unequal, Value = originGroup.Groupuuid };

            eswList.Add(esw2);


            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
               , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
               , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }

        /// <summary>
        /// Uses the literal column name "RepeatTag" and requests only Groupuuid.
        /// </summary>
        public static List<string> GetGroupUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            List<SqlWhere> eswList = new List<SqlWhere>();
            SqlWhere esw = new SqlWhere() { ColumnName = "RepeatTag", Search = SearchSign.In, Value = repeatTags };
            eswList.Add(esw);

            // Only the uuid column is read.
            var groups = Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.Groupuuid);

            List<string> uuidList = new List<string>();
            // Projects each model to its uuid, keeping the data layer's order.
            groups.ForEach(i => uuidList.Add(i.Groupuuid));
            return uuidList;
        }

        /// <summary>
        /// 通过推广组名称和计划UUID获取存在的推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="names">推广组名称数组</param>
        /// <param name="planUuid">推广计划uuid</param>
        /// <returns></returns>
        public static List<MGroup> GetGroupNamesByName(DBKey key, string[] names, string planUuid)
        {
            // Without a plan uuid, returns an empty list instead of querying.
            if (String.IsNullOrEmpty(planUuid)) return new List<MGroup>();

            List<SqlWhere> eswList = new List<SqlWhere>();

            #region 批量查询

            // Matches any of the given names within that single plan.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupName.ToString(), Search = SearchSign.In, Value = names };
            eswList.Add(esw);

            esw = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planUuid };
            eswList.Add(esw);

            #endregion

            // Requests only GroupName. ImportGroupFromExcel uses the result only to test whether a
            // name already exists.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.GroupName);
        }


        /// <summary>
        /// 通过推广组名称和计划UUID获取存在的推广组
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="names">推广组名称数组</param>
        /// <param name="planUuid">推广组所在推广计划uuid</param>
        /// <returns></returns>
        public static List<MGroup> GetGroupsByName(DBKey key, string[] names, string planUuid)
        {
            // Same lookup as GetGroupNamesByName, but with full columns, because
            // ModifyGroupFromExcel edits the returned models.
            if (String.IsNullOrEmpty(planUuid)) return new List<MGroup>();

            List<SqlWhere> eswList = new List<SqlWhere>();

            #region 批量查询

            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.GroupName.ToString(), Search = SearchSign.In, Value = names };
            eswList.Add(esw);

            esw = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planUuid };
            eswList.Add(esw);

            #endregion

            // Full column list, including MaxPriceBackup, which ModifyGroupFromExcel compares
            // against the new price.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
               , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
               , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }

        /// <summary>
        /// 恢复推广组数据(异步)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="restoreGroups">需恢复的推广组列表</param>
        /// <param name="RestoreCompleted">恢复回调</param>
        public static void Restore(DBKey key, List<MGroup> restoreGroups, AsyncCallback RestoreCompleted = null)
        {
            // Reuse variables for the keyword and idea lists loaded for each deleted group.
            List<MKeyWord> keywords;
            List<MIdea> ideas;
            foreach (MGroup group in restoreGroups)
            {
                // Checked before Tag is reset further down. Only groups still marked Deleted have
                // their keywords and ideas restored first.
                if (group.Tag == MelrorixEnum.OnlineType.Deleted)
                {
                    // Keywords are fetched by group and ideas by group uuid.
                    keywords = BKeyWord.GetKeywordsByGroupId(key, group);
                    ideas = BIdea.GetIdeaByGroupuuid(key, group.Groupuuid);

                    // Child restores get a null callback, so RestoreCompleted reports only the
                    // final group update.
                    BKeyWord.Restore(key, keywords, null);
                    BIdea.Restore(key, ideas, null);
                }
                // Each column is reverted only if it differs from its backup. The IsEnabled flag
                // and a Normal column state are set for that column.
                if (group.GroupName != group.GroupNameBackup)
                {
                    // After the name is reverted, RepeatTag is recomputed, because it is derived
                    // from plan uuid and name.
                    group.GroupName = group.GroupNameBackup;
                    group.IsEnabled_GroupName = true;
                    // Clears the column-level change marker for the name.
                    group.GroupNameTag = MelrorixEnum.ColumnState.Normal;

                    //更新重复标识
                    group.RepeatTag = ModelService.GroupValue.GetGroupRepeatTag(group.Planuuid, group.GroupName);
                }
                // Reverts the price and clears MaxPriceTag when it differs from the backup.
                if (group.MaxPrice != group.MaxPriceBackup)
                {
                    group.MaxPrice = group.MaxPriceBackup;
                    group.IsEnabled_MaxPrice = true;
                    group.MaxPriceTag = MelrorixEnum.ColumnState.Normal;
                }
                // Same revert pattern for the pause flag.
                if (group.Pause != group.PauseBackup)
                {
                    group.Pause = group.PauseBackup;
                    group.IsEnabled_Pause = true;
                    group.PauseTag = MelrorixEnum.ColumnState.Normal;
                }
  
                //待删除的数据，恢复原始状态
                if (group.Tag != group.TagBackup)
                {
                    // Tag falls back to TagBackup. Example: a group tagged Deleted whose TagBackup
                    // holds its earlier tag returns to that earlier tag.
                    group.Tag = group.TagBackup;
                    group.IsEnabled_Tag = true;
                }

                // LocalState is cleared for every restored group, whether or not any column
                // changed.
                group.LocalState = MelrorixEnum.ErrorCode.None;
            }
            // All groups are written in one Update call once every model has been prepared.
            Update(key, restoreGroups, RestoreCompleted);
        }

        /// <summary>
        /// 获取修改后的推广组列表
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划列表</param>
        /// <param name="groupuuid">推广组uuid列表</param>
        public static List<MGroup> GetModifiedGroups(DBKey key, List<string> planuuids, List<string> groupuuid)
        {
            // Three conditions joined by AND: Tag not 0, plan in planuuids, and uuid not in
            // groupuuid.
            List<SqlWhere> eswList = new List<SqlWhere>();

            // A nonzero Tag marks a group as locally changed.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Tag.ToString(), Search = SearchSign.Unequal, Value = 0 };
            eswList.Add(esw);

            // Both lists are converted with ToArray, so neither may be null.
            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids.ToArray() };
            eswList.Add(esw2);

            // NOT IN excludes the uuids the caller lists, for example groups already handled.
            SqlWhere esw3 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.NotIn, Value = groupuuid.ToArray() };
            eswList.Add(esw3);

            // Requests no column list, unlike most lookups here.
            return Setting.iGroup.GetList(key, eswList, null, null, null);
        }

        /// <summary>
        /// 获取可上传的物料组集合(Tag在已上传成功之前，按推广计划uuid)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="plans">推广计划列表</param>
        /// <param name="failedPlans">上传失败的推广计划uuid列表</param>
        /// <returns>可上传的推广组集合</returns>
        public static List<MGroup> GetUploadGroupsAll(DBKey key, List<MPlan> plans, List<string> failedPlans)
        {
            // Keeps only plans not listed in failedPlans. List.Contains is linear, so the cost
            // grows with plans × failedPlans.
            List<string> partPlanuuids = new List<string>();
            foreach (var item in plans)
            {
                // Example: plans p1, p2, p3 with failed [p2] leave [p1, p3].
                if (!failedPlans.Contains(item.Planuuid))
                {
                    partPlanuuids.Add(item.Planuuid);
                }
            }

            List<SqlWhere> eswList = new List<SqlWhere>();

            // Tag must be Adding, Modified or Deleted. The enum values are cast to int and sent as
            // strings.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Tag.ToString(), Search = SearchSign.In, 
                                               Value = new string[] {((int)MelrorixEnum.OnlineType.Adding).ToString(),((int)MelrorixEnum.OnlineType.Modified).ToString()
                                                                     ,((int)MelrorixEnum.OnlineType.Deleted).ToString()} };
            eswList.Add(esw);

            // Restricted to the surviving plans.
            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = partPlanuuids.ToArray() };
            eswList.Add(esw2);

            // Full column list, including all column tags, so the caller can see which fields
            // changed.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
               , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.GroupNameTag, EGroup.PauseTag, EGroup.NegativeWordsTag, EGroup.ExactNegativeWordsTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
               , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }


        /// <summary>
        /// 获取可上传的物料组集合(客户端所有的推广组)
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuids">推广计划列表</param>
        /// <param name="groupuuids">推广组列表</param>
        /// <returns>可上传的推广组集合</returns>
        public static List<MGroup> GetUploadGroups(DBKey key, List<string> planuuids ,List<string> groupuuids)
        {
            // Same pending-tag filter as GetUploadGroupsAll, plus an exclusion list and a
            // LocalState check.
            List<SqlWhere> eswList = new List<SqlWhere>();

            // Adding, Modified and Deleted, sent as int strings.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Tag.ToString(), Search = SearchSign.In, 
                                               Value = new string[] {((int)MelrorixEnum.OnlineType.Adding).ToString(),((int)MelrorixEnum.OnlineType.Modified).ToString()
                                                                     ,((int)MelrorixEnum.OnlineType.Deleted).ToString()} };
            eswList.Add(esw);

            // Built before esw3 but added right after it; all conditions use AND, so the order
            // does not change the result.
            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.In, Value = planuuids.ToArray() };

            // Groups in groupuuids are excluded.
            SqlWhere esw3 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Groupuuid.ToString(), Search = SearchSign.NotIn, Value = groupuuids.ToArray() };
            eswList.Add(esw2);
            eswList.Add(esw3);

            // Only groups whose LocalState is ErrorCode.None qualify, so groups with a recorded
            // error are left out.
            SqlWhere esw4 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.LocalState.ToString(), Search = SearchSign.Equal, Value = MelrorixEnum.ErrorCode.None };
            eswList.Add(esw4);

            // Same wide column list as GetUploadGroupsAll.
            return Setting.iGroup.GetList(key, eswList, null, null, null, EGroup.CpcPlanId, EGroup.UpdateTime, EGroup.PauseBackup
               , EGroup.GroupID, EGroup.GroupName, EGroup.TagBackup, EGroup.Status, EGroup.Groupuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.MaxPrice, EGroup.MaxPriceBackup
, EGroup.NegativeWords, EGroup.GroupNameBackup, EGroup.ExactNegativeWords, EGroup.MaxPriceTag, EGroup.GroupNameTag, EGroup.PauseTag, EGroup.NegativeWordsTag, EGroup.ExactNegativeWordsTag, EGroup.Planuuid, EGroup.RCost, EGroup.RImpression, EGroup.RClick
               , EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.Tag, EGroup.Pause);
        }

        /// <summary>
        /// 获取指定推广计划的推广组数量
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuId">推广计划uuid</param>
        public static int GetUploadGroupCount(DBKey key, string planuuId)
        {
            // Counts the groups of one plan whose Tag equals OnlineType.NotExisted.
            List<SqlWhere> eswList = new List<SqlWhere>();

            // The enum is converted to int for the comparison value.
            SqlWhere esw = new SqlWhere() { ColumnName = EGroup.Tag.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32( (MelrorixEnum.OnlineType.NotExisted)) };
            eswList.Add(esw);

            SqlWhere esw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = EGroup.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuId };
            eswList.Add(esw2);

            // Loads the full matching rows and returns their count, rather than running a count
            // query.
            return Setting.iGroup.GetList(key,eswList,null,null,null).Count;
        }

        /// <summary>
        /// 更新活动报表
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="report">活动报表列表</param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            // Collects the groups to update, one per report row that matches an existing group.
            List<MGroup> model = new List<MGroup>();
            MGroup temp;

            foreach (var item in report)
            {
                // One database lookup per report row, by server GroupID.
                temp = GetGroupByGroupId(key, item.GroupID);
                if (temp == null)
                {
                    continue;
                }

                // Report rows whose GroupID matches no group are skipped by the continue above.
                temp.RClick = item.RClick;
                temp.RCost = item.RCost;
                temp.RCpc = item.RCpc;
                // RCtr is cast to double for the model.
                temp.RCtr = (double)item.RCtr;
                temp.RImpression = item.RImpression;
                model.Add(temp);
            }

            // All matched groups are written in one Update call, with no callback.
            Update(key, model, null);
        }

        /// <summary>
        /// 验证推广组是否重复或存在
        /// </summary>
        /// <param name="liGroups">导入推广组集合</param>
        /// <param name="imp">推广导入结果</param>
        /// <returns>修改后的推广组集合</returns>
        public static List<ModelImpGroupDTO> ImportGroupFromExcel(DBKey key, List<ModelImpGroupDTO> liGroups, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            // Tracks whether the null-input path below reports success.
            bool isSuccess = true;
            //导入集合若为空，则退出
            if (liGroups == null)
            {
                // A null list reports failure and returns null, without calling the callback.
                isSuccess = false;
                imp.OpResult = isSuccess ? "导入成功" : "导入失败";
                // Callers must handle the null return.
                return null;
            }

            //性能测试使用
            Stopwatch sw = new Stopwatch();

            //插入推广组列表
            List<MGroup> insertGroups = new List<MGroup>();

            //性能测试
            sw.Reset();
            // The stopwatch spans parsing and inserting; the total is logged at the end.
            sw.Start();

            #region 构建导入回调的消息体

            //异步回调的Result类
            ImportAsyncCallbackEvnetResult o = new ImportAsyncCallbackEvnetResult();
            //设置返回结果的总数量
            o.Totality = liGroups.Count;
            //异步导入回调的进度
            ImportAsyncCallbackEvnetResult result = o;
            //当前异步回调执行数量
            int currentTotal = 0;

            #endregion

            //获取传入计划名称串以及每个计划包含的推广组名称
            HashSet<string> cpcPlanNames = new HashSet<string>();
            // Collects each plan name and, per plan, the set of group names to import, so each
            // plan is queried once.
            Dictionary<string, HashSet<string>> dicPlanAndGroup = new Dictionary<string, HashSet<string>>();
            // HashSets drop repeated names.
            foreach (var groupImp in liGroups)
            {
                // A plan name is added once, however many rows use it.
                cpcPlanNames.Add(groupImp.PlanName);
                if (!dicPlanAndGroup.ContainsKey(groupImp.PlanName))
                {
                    dicPlanAndGroup[groupImp.PlanName] = new HashSet<string>();
                }
                // Group names are grouped under their plan name.
                dicPlanAndGroup[groupImp.PlanName].Add(groupImp.GroupName);
            }

            //获取所有计划实例
            List<MPlan> plans = BPlan.GetPlansByName(key, cpcPlanNames.ToArray());
            // ToDictionary throws if GetPlansByName returns two plans with the same CpcPlanName.
            Dictionary<string, MPlan> dicPlans = plans.ToDictionary(p => {return  p.CpcPlanName; }, p => {return p;});
            // Holds plan names found in the database, used to reject rows whose plan does not
            // exist.
            HashSet<string> existPlanName = new HashSet<string>();

            //存放已存在的推广组名称
            Dictionary<string, List<string>> dicGroups = new Dictionary<string, List<string>>();
            List<MGroup> groups;

            //获取所有存在的推广组名称
            foreach (var plan in plans)
            {
                existPlanName.Add(plan.CpcPlanName);
                // Indexes dicPlanAndGroup by the returned CpcPlanName, which must exactly equal
                // one of the imported plan names.
                groups = GetGroupNamesByName(key, dicPlanAndGroup[plan.CpcPlanName].ToArray(), plan.Planuuid);
                // Stores the names that already exist in each plan, keyed by Planuuid.
                dicGroups.Add(plan.Planuuid, groups.Select(g => g.GroupName).ToList());
                // Only the names are kept, so the model list is cleared right away.
                groups.Clear();
                groups = null;
            }
            
            //获取是否修改的状态
            bool isChecked = GroupConfig.NewGroupUpdateMode == GroupUpdateMode.NoCheck;
            // Counts rows that reach the insert list; it decides the final result text.
            int insertedTotal = 0;
            // Rows are processed in input order, and each row's ImportResult and FailedReason are
            // set in place.
            foreach (ModelImpGroupDTO groupImp in liGroups)
            {
                //当前异步回调执行数量++
                result.CurrentNumber = ++currentTotal;
                // Called for every row before any check, including rows later rejected.
                // Import_Callback is invoked directly, so it must not be null.
                Import_Callback(new MyAsyncResult(result));

                //复选框处于‘修改’状态
                MPlan plan = new MPlan();
                // Plan existence, existing-name and in-batch duplicate checks apply only when the
                // update mode is NoCheck.
                if (isChecked)
                {

                    //存在推广计划名称
                    //推广计划不存在时剔除
                    if (!existPlanName.Contains(groupImp.PlanName))
                    {
                        groupImp.ImportResult = false;
                        groupImp.FailedReason = string.Format("推广计划[{0}]不存在", groupImp.PlanName);
                        continue;
                    }

                    // Rows with unknown plans were skipped above, so this lookup finds the plan.
                    plan = dicPlans[groupImp.PlanName];

                    //推广计划已存在的推广组名称
                    //推广组存在时剔除
                    if (dicGroups != null && dicGroups.ContainsKey(plan.Planuuid))
                    {
                        // Rejects names that already exist in this plan in the database.
                        if (dicGroups[plan.Planuuid].Contains(groupImp.GroupName))
                        {
                            groupImp.ImportResult = false;
                            groupImp.FailedReason = "推广组已存在";
                            continue;
                        }
                    }
                    //检查推广组名称是否重复
                    if (insertGroups.Exists(model => model.Planuuid.Equals(plan.Planuuid) && model.GroupName.Equals(groupImp.GroupName)))
                    {
                        // Rejects a name already queued for the same plan in the pending insert
                        // list; Exists scans that list linearly.
                        groupImp.ImportResult = false;
                        groupImp.FailedReason = "推广组名称与本次上传名称重复";
                        continue;
                    }
                }

                //基本数据验证
                List<string> failedReason = new List<string>();
                // InsertValidate fills failedReason, and the reasons are joined with ";" into the
                // row's FailedReason.
                if (!groupImp.InsertValidate(ref failedReason))
                {
                    groupImp.ImportResult = false;
                    // Example: reasons ["a", "b"] become "a;b".
                    groupImp.FailedReason = string.Join(";", failedReason.ToArray());
                    continue;
                }

                //读取推广组价格
                double maxPrice = 0;
                // An empty price leaves 0.
                if (!String.IsNullOrEmpty(groupImp.GroupPrice))
                {
                    maxPrice = Convert.ToDouble(groupImp.GroupPrice);
                }

                //如果计划类型为移动老推广
                if (BAccount.CurrentAdType == MelrorixAdTypes.Wap)
                {
                    // For the Wap ad type, the price is scaled by the plan's MobilePriceRate.
                    // Example: 2.0 × 1.5 = 3.0.
                    maxPrice *= plan.MobilePriceRate;
                }
                //创建推广组实例
                insertGroups.Add(new MGroup
                {
                    CreateTime = DateTime.Now,
                    GroupName = groupImp.GroupName,
                    GroupID = 0,
                    Groupuuid = NewUUID(key),
                    Planuuid = plan.Planuuid,
                    MaxPrice = maxPrice,
                    Pause = groupImp.Pause,
                    NegativeWords = groupImp.NegativeWords,
                    ExactNegativeWords = groupImp.ExactNegativeWords,
                    CpcPlanId = plan.CpcPlanId,
                    ServerState = MelrorixEnum.ErrorCode.NoAuditState,
                    Tag = MelrorixEnum.OnlineType.Adding,
                    UpdateTime = DateTime.Now,
                    LocalState = MelrorixEnum.ErrorCode.None,

                    RepeatTag = ModelService.GroupValue.GetGroupRepeatTag(plan.Planuuid, groupImp.GroupName)
                });
                // Counted once the group is queued, before any flush.
                insertedTotal++;

                //插入10000条推广组就插入数据库
                if (insertGroups.Count % 10000 == 0)
                {
                    //推广组入库
                    Insert(key, insertGroups, null);
                    // After each 10000th queued group, the batch is inserted and the list cleared.
                    // Example: 25000 valid rows are written as 10000, 10000 and then 5000 after
                    // the loop.
                    insertGroups.Clear();
                }
            }

            //如果列表不为null，则再插入数据库一次
            if (insertGroups.Count > 0)
            {
                //推广组入库
                Insert(key, insertGroups, null);
                // Inserts the remainder that did not fill a full batch.
                insertGroups.Clear();
            }

            //性能测试
            sw.Stop();
            // Logs the number of input rows, not the number inserted.
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的推广组：{0}个，{1}毫秒", liGroups.Count, sw.ElapsedMilliseconds));

            // All rows inserted gives success, none gives failure, and anything else gives partial
            // failure. Example: 10 rows with 7 inserted report 部分失败. An empty input list reports
            // success.
            if (insertedTotal == liGroups.Count)
            {
                imp.OpResult = "导入成功";
            }
            else
            {
                // Reached only when some rows failed.
                if (insertedTotal == 0)
                {
                    imp.OpResult = "导入失败";
                }
                else
                {
                    imp.OpResult = "部分失败";
                }
            }

            // Returns the same list, now carrying a per-row result and reason.
            return liGroups;
        }

        /// <summary>
        /// 验证推广组是否重复或存在
        /// </summary>
        /// <param name="liGroups">修改推广组集合</param>
        /// <param name="imp">推广导入结果</param>
        /// <returns>修改后的推广组集合</returns>
        public static List<ModelImpGroupDTO> ModifyGroupFromExcel(DBKey key, List<ModelImpGroupDTO> liGroups, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            // Becomes false on the first failing row and is never reset.
            bool isSuccess = true;
            //导入集合为空时退出
            if (liGroups == null)
            {
                // Null input reports failure and returns null.
                isSuccess = false;
                imp.OpResult = isSuccess ? "导入成功" : "导入失败";
                return null;
            }

            //性能测试使用
            Stopwatch sw = new Stopwatch();

            //推广组修改集合
            List<MGroup> models = new List<MGroup>();

            //性能测试
            sw.Reset();
            // Times the parsing loop; the update is timed separately below.
            sw.Start();

            #region 构建导入回调的消息体

            //异步回调的Result类
            ImportAsyncCallbackEvnetResult o = new ImportAsyncCallbackEvnetResult();
            //设置返回结果的总数量
            o.Totality = liGroups.Count;
            //异步导入回调的进度
            ImportAsyncCallbackEvnetResult result = o;
            //当前异步回调执行数量
            int currentTotal = 0;

            #endregion

            //去重后推广计划和推广组名称列表
            List<string> cpcPlanNames = new List<string>();
            // Distinct plan and group names, built with List.Contains, which is linear per row.
            List<string> groupNames = new List<string>();

            // Maps each plan uuid to its existing groups whose names appear anywhere in the
            // import.
            Dictionary<string, List<MGroup>> dicGroups = new Dictionary<string, List<MGroup>>();
            // Collects the names from every row before any lookup.
            foreach (var group in liGroups)
            {
                if (!cpcPlanNames.Contains(group.PlanName))
                {
                    cpcPlanNames.Add(group.PlanName);
                }

                if (!groupNames.Contains(group.GroupName))
                {
                    groupNames.Add(group.GroupName);
                }
            }

            //获取所有计划实例
            List<MPlan> plans = new List<MPlan>();

            // One query loads every referenced plan.
            plans = BPlan.GetPlansByName(key, cpcPlanNames.ToArray());

            // Plan names found in the database.
            HashSet<string> existPlanName = new HashSet<string>();
            foreach (MPlan p in plans)
            {
                if (!existPlanName.Contains(p.CpcPlanName))
                {
                    existPlanName.Add(p.CpcPlanName);
                }
                //获取指定推广计划下推广组信息
                if (!dicGroups.ContainsKey(p.Planuuid))
                {
                    // One query per plan, each using the full list of imported group names.
                    dicGroups.Add(p.Planuuid, GetGroupsByName(key, groupNames.ToArray(), p.Planuuid));
                }
            }

            //判断是否在编辑模式
            bool isChecked = GroupConfig.NewGroupUpdateMode == GroupUpdateMode.NoCheck;

            // Replaced with a fresh instance for every row.
            MGroup targetGroup = new MGroup();
            // Rows are processed in input order.
            foreach (ModelImpGroupDTO group in liGroups)
            {
                //当前异步回调执行数量++
                result.CurrentNumber = ++currentTotal;
                // Progress is reported before any check, so rejected rows are counted too.
                // Import_Callback must not be null.
                Import_Callback(new MyAsyncResult(result));

                // A new model each row, so a failed lookup never leaves the previous row's group
                // in place.
                targetGroup = new MGroup();
                var plan = new MPlan();

                //复选框处于‘修改’状态
                if (isChecked)
                {
                    //有推广计划名称时 推广计划和推广组都必填
                    if (!String.IsNullOrEmpty(group.PlanName))
                    {
                        //有推广组名称时，判断是否存在
                        if (!existPlanName.Contains(group.PlanName))
                        {
                            // Any single failure turns the overall OpResult into failure; unlike
                            // the import, there is no partial state.
                            isSuccess = false;
                            group.ImportResult = false;
                            group.FailedReason = string.Format("推广计划[{0}]不存在", group.PlanName);
                            continue;
                        }
                        // The plan name was confirmed to exist above, so Find locates it.
                        plan = plans.Find(p => p.CpcPlanName.Equals(group.PlanName));

                        if (!String.IsNullOrEmpty(group.GroupName))
                        {

                            //有推广组名称时，判断是否存在
                            if (dicGroups != null && dicGroups.ContainsKey(plan.Planuuid))
                            {
                                // Find returns null when the plan has no group with this name.
                                targetGroup = dicGroups[plan.Planuuid].Find(g => g.GroupName.Equals(group.GroupName));
                            }
                            // A null result is reported as 推广组不存在 and the row is skipped.
                            if (targetGroup == null)
                            {
                                isSuccess = false;
                                group.ImportResult = false;
                                group.FailedReason = "推广组不存在";
                                continue;
                            }
                        }
                    }
                }

                //基本数据验证
                List<string> failren1dReason = new List<string>();
                if (!group.InsertValidate(ref failren1dReason))
                {
                    // The reasons are also appended to imp.FailedReason, directly after earlier
                    // rows' reasons with no separator.
                    imp.FailedReason += string.Join(";", failren1dReason.ToArray());
                    isSuccess = false;
                    group.ImportResult = false;
                    group.FailedReason = string.Join(";", failren1dReason.ToArray());
                    continue;
                }

                //修改价格

                targetGroup.MaxPrice = Convert.ToDouble(group.GroupPrice);
                // If the parsed price differs from MaxPriceBackup, the price column is marked
                // Modified.
                if (targetGroup.MaxPrice != targetGroup.MaxPriceBackup)
                {
                    targetGroup.MaxPriceTag = MelrorixEnum.ColumnState.Modified;
                }
                targetGroup.UpdateTime = DateTime.Now;
                // Deleted groups keep their tag; all others get a tag recomputed by ValidateTag.
                if (MelrorixEnum.OnlineType.Deleted != targetGroup.Tag)
                {
                    // ValidateTag decides the tag from the group's current fields.
                    targetGroup.Tag = ModelService.GroupValue.ValidateTag(targetGroup);
                }

                // Only groups whose tag ends up Modified are written and marked successful. Others
                // keep the ImportResult they arrived with, which GetGroupImportDTO sets to true.
                if (targetGroup.Tag == MelrorixEnum.OnlineType.Modified)
                {
                    models.Add(targetGroup);
                    group.ImportResult = true;
                }
            }

            // Logs the parse time, then restarts the stopwatch for the update.
            sw.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的推广组：{0}个，{1}毫秒", liGroups.Count, sw.ElapsedMilliseconds));
            sw.Reset();
            sw.Start();

            // Every modified group is written in a single Update call, with no callback.
            Update(key, models, null);

            sw.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的推广组：{0}个，{1}毫秒", liGroups.Count, sw.ElapsedMilliseconds));
            sw = null;

            // A single success or failure for the whole run, decided by isSuccess.
            imp.OpResult = isSuccess ? "导入成功" : "导入失败";

            // Returns the input rows with their per-row outcome.
            return liGroups;
        }

        /// <summary>
        /// 把推广组转成datatable
        /// </summary>
        /// <param name="liGroup">推广组列表</param>
        /// <returns>推广组DataTable</returns>
        public static DataTable ConvertImpDTOToDataTable(List<ModelImpGroupDTO> liGroup)
        {
            // The first three columns are in the same order that GetGroupImportDTO reads by
            // position, so this result table can be read back in.
            DataTable dt = new DataTable("推广组");
            #region 表结构

            dt.Columns.Add("推广计划名称(必填)", typeof(string));
            dt.Columns.Add("推广组(必填)", typeof(string));
            dt.Columns.Add("推广组出价(必填)", typeof(double));
            dt.Columns.Add("导入结果", typeof(string));
            dt.Columns.Add("失败原因", typeof(string));
            #endregion

            // A null list returns null instead of an empty table.
            if (liGroup != null)
            {
                DataRow dr;
                foreach (ModelImpGroupDTO model in liGroup)
                {
                    dr = dt.NewRow();
                    dr["推广计划名称(必填)"] = model.PlanName;
                    dr["推广组(必填)"] = model.GroupName;
                    // The price string is converted with MyToDouble before being stored in the
                    // double column.
                    dr["推广组出价(必填)"] = MyTools.MyToDouble(model.GroupPrice);
                    dr["导入结果"] = model.ImportResult ? "导入成功" : "导入失败";
                    // Successful rows get an empty failure reason.
                    dr["失败原因"] = model.ImportResult ? "" : model.FailedReason;
                    dt.Rows.Add(dr);
                }
            }
            else { return null; }

            // One table row per DTO, in input order.
            return dt;
        }

        /// <summary>
        /// 把datatable中的数据构造成推广组
        /// </summary>
        /// <param name="dtGroup">源数据源</param>
        /// <returns>推广组列表</returns>
        public static List<ModelImpGroupDTO> GetGroupImportDTO(DataTable dtGroup)
        {
            // Builds one DTO per table row, each starting as successful with an empty reason and
            // Pause false.
            List<ModelImpGroupDTO> ex = new List<ModelImpGroupDTO>();
            // Columns are read by position: 0 is the plan name, 1 the group name and 2 the price.
            // Header text is ignored.
            foreach (DataRow dr in dtGroup.Rows)
            {
                ex.Add(new ModelImpGroupDTO()
                {
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(dr[1].ToString().Trim())),
                    GroupPrice = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(dr[2].ToString())),
                    PlanName = MyConvert.ReplaceChar(dr[0].ToString()),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                });
            }

            // Row order is preserved.
            return ex;
        }

        /// <summary>
        /// 获取所有推广组ID
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <returns>返回推广组Id列表</returns>
        public static List<long> GetGroupIDsServer(DBKey key)
        {
            // Collects the GroupID of every group, including the 0 held by groups created locally.
            List<long> ret = new List<long>();
            // No condition, so the whole table is loaded.
            List<MGroup> lsCheckGroup = Setting.iGroup.GetList(key, null, null, null, null);
            foreach (MGroup cg in lsCheckGroup)
            {
                ret.Add(cg.GroupID);
            }
            return ret;
        }

        /// <summary>
        /// 修改推广组的推广计划ID
        /// </summary>
        /// <param name="key">用户数据库Key</param>
        /// <param name="planuuid">推广计划uuid</param>
        /// <param name="planid">推广计划Id</param>
        public static void UpdateGroupPlanId(DBKey key, string planuuid, long planid)
        {
            // Raw SQL. The long plan id is appended as a number without quotes.
            StringBuilder sb = new StringBuilder("UPDATE [Group] SET CpcPlanId = " + planid);

            // A null uuid becomes an empty string, and single quotes are doubled inside the quoted
            // literal. Example: ab'c becomes 'ab''c'.
            sb.AppendFormat(" WHERE Planuuid = '{0}'", (planuuid ?? string.Empty).Replace("'", "''"));

            // Updates every group of that plan in one statement.
            Setting.iGroup.ExecuteNonQuery(key, sb.ToString());
        }

        public static void updateStatus(DBKey aDbkey, List<string> cpcGrpIdList, List<int> statusList, List<int> pauseList, AsyncCallback UpdateQualityAsyncCallbackEvnet)
        {
            // Null or empty id lists return without querying.
            if (cpcGrpIdList == null || cpcGrpIdList.Count == 0)
            {
                return;
            }
            // Only GroupID and Groupuuid are loaded, keyed by the GroupID string.
            Dictionary<string, MGroup> dicOldByGrpId = GetGroupByGroupids(aDbkey, cpcGrpIdList.ToArray(), new EGroup[] { EGroup.GroupID, EGroup.Groupuuid });
            if (dicOldByGrpId != null && dicOldByGrpId.Count > 0)
            {
                // statusList and pauseList run parallel to cpcGrpIdList by index, so both must be
                // at least as long. Ids not found locally are skipped.
                for (int count = 0; count < cpcGrpIdList.Count; ++count)
                {
                    string grpId = cpcGrpIdList[count];
                    if (dicOldByGrpId.ContainsKey(grpId))
                    {
                        // The status is cast from int straight to the StatusAll enum.
                        dicOldByGrpId[grpId].Status = (MelrorixEnum.StatusAll)statusList[count];
                        // A value of 1 means paused; any other value means not paused.
                        dicOldByGrpId[grpId].Pause = (pauseList[count] == 1);
                    }
                }
                // Writes every loaded group, including any whose id matched no entry in the loop.
                Update(aDbkey, dicOldByGrpId.Values.ToList(), UpdateQualityAsyncCallbackEvnet);
            }
        }

        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            // Raw SQL that checks whether any group has a localstate greater than the given code;
            // limit 1 stops at the first row found.
            StringBuilder sb = new StringBuilder("select localstate from [group] where localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" limit 1");
            // The query runs through Setting.iIdea, even though it reads the group table.
            HashSet<int> sl = Setting.iIdea.GetCustomQueryLocalState(dBKey, sb.ToString());
            // Any returned value means at least one group has a higher state.
            if (sl.Count > 0)
                return true;
            return false;
        }

        public static bool isHaveOtherValue(DBKey key, string col, string value, List<string> uuids)
        {
            // EndLine 1 limits the query to at most one row, which is enough to answer yes or no.
            SqlLimit sqli = new SqlLimit() { EndLine = 1 };
            List<SqlWhere> swl = new List<SqlWhere>()
            {
                new SqlWhere(){ ColumnName=col, Search=SearchSign.Unequal,Value=value},
                new SqlWhere(){ ColumnName=EGroup.Groupuuid.ToString(),Search=SearchSign.In, Value=uuids.ToArray(), Connection=ConnectionSign.And}
            };

            // The column name is caller-supplied, and its value is compared with Unequal among the
            // given uuids. Example: col Pause with value "0" is true when any selected group is
            // paused.
            List<MGroup> gl = Setting.iGroup.GetList(key, swl, null, null, sqli, EGroup.Groupuuid);
            // Returns true when any row is found.
            return (gl != null && gl.Count > 0) ? true : false;
        }

        /// <summary>
        /// 获取推广组对应列的集合
        /// </summary>
        /// <param name="dBKey">用户数据库Key</param>
        /// <param name="groupUuids">推广组uuid列表</param>
        /// <param name="column">列</param>
        /// <returns></returns>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> groupUuids, RENNOTIA.Model.EGroup column)
        {
            // Returns the distinct int values of that column over the given groups.
            return Setting.iGroup.GetDistinctColumnValuesByUuids(dBKey, groupUuids, column);
        }


        /// <summary>
        /// 数据完整性验证
        /// </summary>
        public static void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            // Forwards all validation arguments unchanged to the data layer.
            Setting.iGroup.DataValidation(key, planuuids, aRepTags, bRepTags, columns);
        }

        public static string NewUUID(DBKey key)
        {
            // ImportGroupFromExcel draws a new uuid from here for each inserted group.
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.推广组Uuid_groupuuid);
        }

        private static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // Shared by both loops, so the first filter of either source seeds the set and every
            // later filter intersects it.
            bool isFirst = true;

            HashSet<string> uuids = new HashSet<string>();
            // Registered filters are applied first.
            if (currentFilters != null && currentFilters.Count > 0)
            {
                foreach (var filter in currentFilters.Values)
                {
                    // UnionWith on the empty set seeds it with the first filter's uuids.
                    if (isFirst)
                    {
                        isFirst = false;

                        uuids.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        // Each later filter narrows the set. Example: {a, b, c} ∩ {b, c, d} ∩
                        // template {c, e} gives {c}.
                        uuids.IntersectWith(filter.Exceute(key));
                    }
                }
            }

            // The account's group template filters are intersected with the same running set.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Group))
            {
                foreach (var filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Group))
                {
                    if (isFirst)
                    {
                        isFirst = false;

                        // Seeds the set when no registered filter ran.
                        uuids.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(filter.Exceute(key));
                    }
                }
            }

            // Returns an empty set when no filter of either kind exists or the intersection is
            // empty.
            return uuids;
        }

        /// <summary>
        /// IData_ExportImport专用
        /// </summary>
        public static List<MGroup> GetListAll(DBKey key)
        {
            // No conditions, with a fixed column set that includes the backup and report fields.
            return Setting.iGroup.GetList(key, null, null, null, null
                , EGroup.Groupuuid, EGroup.GroupID, EGroup.Planuuid, EGroup.CreateTime, EGroup.LocalState, EGroup.Tag, EGroup.RepeatTag, EGroup.Status
, EGroup.ExactNegativeWords, EGroup.GroupName, EGroup.MaxPrice, EGroup.NegativeWords
, EGroup.UpdateTime, EGroup.RImpression, EGroup.RClick
                , EGroup.RCost, EGroup.RCpc, EGroup.RCtr, EGroup.TagBackup, EGroup.Pause, EGroup.GroupNameBackup, EGroup.PauseBackup, EGroup.MaxPriceBackup, EGroup.MaxPriceTag);
        }

        /// <summary>
        /// 根据给定组合返回输出结果
        /// </summary>
        public static List<MGroup> GetList(DBKey key, params EGroup[] group)
        {
            // Loads all groups with the caller's columns.
            return Setting.iGroup.GetList(key, null, null, null, null, group);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            // Reads the generator's current maximum for the group uuid type.
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.推广组Uuid_groupuuid);
        }


        #region 质量度查询

        /// <summary>
        /// 获取推广组已删除和暂停的推广组列表
        /// </summary>
        /// <param name="dbkey">用户数据库key</param>
        ///<param name="Planuuids">推广计划uuids列表</param>
        /// <returns>已删除和暂停的推广组列表</returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> Planuuids)
        {
            // This empty list is immediately replaced by the data layer's result.
            List<MCheckFailedModel> mCheckFailedModelList = new List<MCheckFailedModel>();
            // The result comes from the data layer's failed-check query for the given plans.
            mCheckFailedModelList = Setting.iGroup.getFailedCheck(dbkey, Planuuids);
            return mCheckFailedModelList;
        }
        #endregion

    }
}
