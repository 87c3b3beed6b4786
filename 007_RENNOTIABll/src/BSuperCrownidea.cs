/*
 * Builds SQL WHERE clauses and statements as text for super crown ideas and hands them to
 * Setting.iSuperCrownidea to list, count, insert, update, delete and validate rows. Most queries
 * add a DeviceType clause for DeviceType.pc. Text values go through EscapeSqlText or JoinSqlText,
 * which double single quotes and join values into the inside of a quoted IN list. Two pieces of
 * static state are shared by every caller and DBKey. currentFilters, edited through AddFilters,
 * narrows the uuid list that GetBindingDataIndex writes into superCrownIdeaIndexList.
 * bindingDataKey caches a DataRow per uuid; GetBindingDataIndex clears it and the list overload of
 * Update removes entries for the rows it wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 创意
    /// </summary>
    public partial class BSuperCrownidea
    {
        /// <summary>
        /// 超级皇冠创意列表的多选筛选设置，按列名保存
        /// </summary>
        public static Dictionary<string, FilterMultiSelectType> FilterMultiSettings = new Dictionary<string, FilterMultiSelectType>();

        #region SuperCrownidea Filter
        /// <summary>
        /// Backing field for FilterEnabled; being static, one value holds for all callers and every
        /// DBKey.
        /// </summary>
        private static bool filterEnabled = false;

        public static bool FilterEnabled
        {
            get { return BSuperCrownidea.filterEnabled; }
            set { BSuperCrownidea.filterEnabled = value; }
        }
        /// <summary>
        /// Filters keyed by name and shared process-wide. AddFilters edits it, GetUuidsByFilter
        /// intersects the uuid sets its values return, and GetBindingDataIndex applies filtering
        /// only while it holds at least one entry.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        /// <summary>
        /// Returns the live dictionary, not a copy, so entries a caller adds or removes through it
        /// change what the next GetBindingDataIndex applies.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get
            {
                return BSuperCrownidea.currentFilters;
            }
        }
        /// <summary>
        /// Merges filters into currentFilters. A new key with a value is added, an existing key
        /// takes a non-null value, and an existing key given null is removed. A new key given null
        /// is ignored. Example: current {A:f1}, input {A:null, B:f2} leaves {B:f2}. Keys missing
        /// from the input are kept, so clearing every filter needs a null entry per key.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {

            foreach (var item in filters)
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
                        currentFilters.Remove(item.Key);
                    }
                }
            }
        }
        #endregion Ideas Filter

        #region 数据绑定
        /// <summary>
        /// Cache of DataRows keyed by Extraideauuid. GetBindingDataIndex clears it on each call,
        /// and the list overload of Update removes the uuids it writes.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Ordered uuids from the last GetBindingDataIndex call. The unfiltered branch there
        /// replaces this reference rather than refilling it, so a caller holding the old list
        /// object will not see new results.
        /// </summary>
        public static List<string> superCrownIdeaIndexList = new List<string>();

        /// <summary>
        /// 获取分页 PCSuperCrownidea
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // Rebuilds the index for a binding pass. It clears both static caches, runs the
            // caller's sql through GetCustomQuery, and then either keeps every uuid or only those
            // that also pass all current filters.
            Log.MyLog.Bll.Print.Debug("Begin GetBindingDataIndex PCSuperCrownidea");

            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;

            // The cache is cleared here, before the new index is built, so no DataRow from an
            // earlier query stays keyed under a uuid the new result may not contain.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }

            if (superCrownIdeaIndexList != null && superCrownIdeaIndexList.Count > 0)
            {
                superCrownIdeaIndexList.Clear();
            }
            // With filters active, the query result is intersected with the filter set. The
            // query's order is kept, because the loop walks tmp and only tests membership in the
            // HashSet.
            if (BSuperCrownidea.CurrentFilters.Count > 0)
            {
                var ids = GetUuidsByFilter(key);
                var tmp = Setting.iSuperCrownidea.GetCustomQuery(key, sql, parameters);
                // If the query returns null or nothing, or the filters match no uuid, the index
                // list stays empty after the Clear above. Example: tmp [u3,u1,u7] with ids {u1,u3}
                // gives [u3,u1].
                if (tmp != null && tmp.Count > 0 && ids.Count > 0)
                {
                    foreach (var item in tmp)
                    {
                        if (ids.Contains(item))
                        {
                            superCrownIdeaIndexList.Add(item);
                        }
                    }
                }
            }
            else
            {
                // No filters: the list becomes exactly what GetCustomQuery returns, which may be
                // null. The filtered branch checks its own result for null before use.
                superCrownIdeaIndexList = Setting.iSuperCrownidea.GetCustomQuery(key, sql, parameters);
            }

            Log.MyLog.Bll.Print.Debug("End GetBindingDataIndex PCSuperCrownidea");
        }

        /// <summary>
        /// 获取列表 PCSuperCrownidea
        /// </summary>
        /// <param name="sorts">排序信息</param>
        /// <param name="indexs">索引uuid列表</param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            //where DeviceType=1 and Extraideauuid in(A,B)
            StringBuilder sb = new StringBuilder();
            // Selects pc rows whose Extraideauuid is among indexs; the sort list goes to the data
            // layer untouched.
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            // JoinSqlText yields the inside of the quoted list. Example: indexs ["a","b'c"] gives
            // in ('a','b''c'). An empty array gives in (''), which matches only an empty-string
            // uuid.
            sb.Append(" and Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("')");

            return Setting.iSuperCrownidea.GetTableALL(key, sb.ToString(), sorts);
        }

        /// <summary>
        /// 获取暂停状态与指定状态不同的创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static IList<MSuperCrownidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            //where DeviceType=1 and Extraideauuid in(A,B) and pause<>pause
            StringBuilder wherebuilder = new StringBuilder();
            // Returns the given ideas whose stored pause differs from the argument. Example: pause
            // true appends pause<>1, so only rows whose pause is not 1 come back, which are the
            // ones a pause would change.
            wherebuilder.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            wherebuilder.Append(" and Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("')")
                .Append(" and pause<>").Append(pause ? 1 : 0);

            return Setting.iSuperCrownidea.GetList(key, wherebuilder.ToString());
        }

        /// <summary>
        /// 获取批量ideaList with restoresql
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static IList<MSuperCrownidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            //where DeviceType=1 and Extraideauuid in(A,B) and Tag !=0
            StringBuilder wherebuilder = new StringBuilder();
            // Same uuid and pc filter as above, restricted to rows whose Tag is not 0.
            wherebuilder.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            wherebuilder.Append(" and Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("')")
                .Append(" and Tag <>").Append(0);

            var ideaList = Setting.iSuperCrownidea.GetList(key, wherebuilder.ToString());
            return ideaList;
        }

        /// <summary>
        /// 数据校验
        /// </summary>
        public static void DataValidation(DBKey key, string[] groupuuids)
        {
            // Delegates validation for the given group uuids, always with the single-element
            // device array { DeviceType.pc }.
            Setting.iSuperCrownidea.DataValidation(key, groupuuids, new DeviceType[] { DeviceType.pc });
        }
        #endregion 数据绑定

        #region 通用基本方法
        /// <summary>
        /// 删除创意
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder sb = new StringBuilder();
            // Deletes pc ideas belonging to any of the given group uuids. The optional callback
            // goes straight to the data layer's Delete.
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.Append(" and Groupuuid in ('").Append(JoinSqlText(cpcGroupuuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 插入创意
        /// </summary>
        public static MSuperCrownidea Insert(DBKey key, MSuperCrownidea model, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Wraps one model in a list so the batch Insert can be reused. It returns the first
            // model the data layer hands back, or null when it returns null or an empty list.
            var models = new List<MSuperCrownidea>() { model };
            var result = Setting.iSuperCrownidea.Insert(key, models, InsertAsyncCallbackEvent);
            return result != null && result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// 插入创意
        /// </summary>
        public static void Insert(DBKey key, List<MSuperCrownidea> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Batch insert with no return value; the callback is optional here, unlike the
            // single-model overload.
            Setting.iSuperCrownidea.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public static void Update(DBKey key, MSuperCrownidea model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // Single-model update for pc. Unlike the list overload below, it does not touch
            // bindingDataKey.
            var models = new List<MSuperCrownidea>() { model };
            Setting.iSuperCrownidea.Update(key, models, DeviceType.pc, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public static void Update(DBKey key, List<MSuperCrownidea> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // Writes the list for pc, then removes each written uuid from bindingDataKey so that
            // no cached DataRow keeps the values from before the update.
            Setting.iSuperCrownidea.Update(key, list, DeviceType.pc, UpdateAsyncCallbackEvent);
            //-----------------------创意id更新问题解决开始-----------update时修改代码------
            // The grids read and fill this cache on the UI thread under its lock.
            lock (bindingDataKey)
            foreach (var item in list)
            {
                // A null Extraideauuid makes ContainsKey throw ArgumentNullException, and the
                // updates above have already been issued by then.
                if (bindingDataKey.ContainsKey(item.Extraideauuid))
                {
                    bindingDataKey.Remove(item.Extraideauuid);
                }
            }
            //-----------------------创意id更新问题解决结束-----------update时修改代码------
        }

        /// <summary>
        /// 是否除了指定创意ID的创意意外，里面是否有其他的值(在推广计划里，是否有和当前输入的创意一样的其他创意)
        /// </summary>
        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            // Asks whether any of the given ideas holds a value in col other than value. The table
            // is chosen by which enum defines col by name, and only one matching row is needed to
            // answer true.
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            // Enum.IsDefined with a string compares against member names, case-sensitively. A name
            // defined in both ESuperCrownideaPic and ESuperCrownideaSubchain is routed to the pic
            // table, because that test comes first.
            if (Enum.IsDefined(typeof(ESuperCrownideaPic), col))
            {
                sb.Append("from [SuperCrownideaPic] where 1=1 ");
            }
            else if (Enum.IsDefined(typeof(ESuperCrownideaSubchain), col))
            {
                // Subchain rows are narrowed to the given rank and get no DeviceType clause. The
                // pic branch likewise only adds the neutral 1=1.
                sb.Append("from [SuperCrownideaSubchain] where rank=" + rank);
            }
            else
            {
                // Only the main table carries DeviceType, so only this branch filters to pc.
                sb.Append("from [SuperCrownidea] where 1=1 ");
                sb.Append(" and DeviceType=" + (int)DeviceType.pc);
            }
            // Quotes in value are doubled. A null value formats as an empty string, giving col !=
            // '', which checks for anything non-empty.
            sb.AppendFormat(" and {0} != '{1}'", col, value == null ? null : value.Replace("'", "''"));
            sb.Append(" and extraideauuid in ('");
            sb.Append(JoinSqlText(uuids));
            sb.Append("')");
            // SQLite's limit 0,1 stops at the first match, so the result list has at most one uuid
            // and its count is the answer.
            sb.Append(" limit 0,1");
            var result = Setting.iSuperCrownidea.GetCustomQuery(key, sb.ToString());
            return result != null && result.Count > 0;
        }

        /// <summary>
        /// 根据计划id删除超级皇冠创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes pc ideas by plan id. The ids are compared as quoted strings through
            // JoinSqlText, like the uuid columns.
            StringBuilder sb = new StringBuilder();
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.Append(" and CpcPlanId in ('").Append(JoinSqlText(cpcPlanIds)).Append("')");
            Setting.iSuperCrownidea.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        ///  根据uuid删除super创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder showindex = new StringBuilder();
            // Deletes pc ideas whose Planuuid is in planuuids. It has the same shape as
            // DeleteByCpcPlanId but keys on the plan uuid column.
            showindex.Append(" where").Append(" DeviceType=" + (int)DeviceType.pc);
            showindex.Append(" and Planuuid in ('").Append(JoinSqlText(planuuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, showindex.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 查询创意总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int ExtraideaCount(DBKey key)
        {
            // Counts rows whose Status equals 1 through ExecuteScalar. No DeviceType condition is
            // added, so every device type is counted.
            SqlWhere wherestatus = new SqlWhere();
            wherestatus.ColumnName = ESuperCrownidea.Status.ToString();
            wherestatus.Value = 1;
            wherestatus.Search = SearchSign.Equal;
            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { wherestatus }));
        }

        /// <summary>
        /// 获取状态通过的创意数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int EnabledExtraideaCount(DBKey key)
        {
            // Passes two conditions to ExecuteScalar, Pause equal to 0 and Status equal to 1. Like
            // ExtraideaCount, it adds no DeviceType condition.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere wherepause = new SqlWhere();
            wherepause.ColumnName = ESuperCrownidea.Pause.ToString();
            wherepause.Value = 0;
            wherepause.Search = SearchSign.Equal;
            wheres.Add(wherepause);
            SqlWhere wherestatus = new SqlWhere();
            wherestatus.ColumnName = ESuperCrownidea.Status.ToString();
            wherestatus.Value = 1;
            wherestatus.Search = SearchSign.Equal;
            wheres.Add(wherestatus);
            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", wheres));
        }

        /// <summary>
        /// 根据superid 获取创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ESuperCrownidea[] columns, bool isShadow)
        {
            //where DeviceType =(int)DeviceType.pc and ExtraideaId in (idx)
            StringBuilder sb = new StringBuilder();
            // Looks up pc rows by server-side ExtraideaId and keys the result by that id as a
            // string. Only rows whose IsShadow matches isShadow are returned.
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.Append(" and ExtraideaId in ('").Append(JoinSqlText(ExtraideaIds)).Append("')");
            sb.AppendFormat(" AND IsShadow={0} ", isShadow ? 1 : 0);
            // columns goes straight to GetList. updateStatus passes three columns here, so models
            // fetched that way carry only those fields plus whatever the data layer always fills.
            var tmp = Setting.iSuperCrownidea.GetList(key, sb.ToString(), null, null, null, columns);

            var result = new Dictionary<string, MSuperCrownidea>();
            foreach (var model in tmp)
            {
                // Rows with ExtraideaId 0 are left out. If two rows share an id, the first one
                // returned wins. Example: ids 5, 5 and 0 give {"5": first row}.
                if (model.ExtraideaId != 0)
                {
                    if (!result.ContainsKey(model.ExtraideaId.ToString()))
                    {
                        result.Add(model.ExtraideaId.ToString(), model);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据superid 获取创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds)
        {
            // Convenience overload: no column restriction, and non-shadow rows only.
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null, false);
        }

        /// <summary>
        /// 根据创意uuid获取创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MSuperCrownidea GetExtraideaByID(DBKey key, string uuid)
        {
            // Returns the first match for the single uuid, or null; GetExtraideaByIDs never
            // returns null in the shown paths.
            var result = GetExtraideaByIDs(key, new List<string>() { uuid });
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// 根据创意UUID获取创意
        /// </summary>
        public static List<MSuperCrownidea> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // An empty or null id list returns a new empty list without running a query.
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownidea>();
            }

            StringBuilder sb = new StringBuilder();
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.Append(" and Extraideauuid in ('").Append(JoinSqlText(ids)).Append("')");
            return Setting.iSuperCrownidea.GetList(key, sb.ToString());
        }

        /// <summary>
        /// 根据推广组编号获取创意
        /// </summary>
        public static IList<MSuperCrownidea> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder showindex = new StringBuilder();
            showindex.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            // Same as GetExtraideaByGroupuuid but for several groups. A null array throws inside
            // JoinSqlText.
            showindex.Append(" and  Groupuuid")
                    .AppendFormat(" in ('{0}')", JoinSqlText(groupuuid));
            return Setting.iSuperCrownidea.GetList(key, showindex.ToString());
        }

        /// <summary>
        /// 根据推广组编号获取创意
        /// </summary>
        public static IList<MSuperCrownidea> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder showindex = new StringBuilder();
            showindex.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            // A null groupuuid escapes to null and formats as Groupuuid ='', so it matches only
            // empty-string groups.
            showindex.Append(" and Groupuuid")
                .AppendFormat(" ='{0}'", EscapeSqlText(groupuuid));
            return Setting.iSuperCrownidea.GetList(key, showindex.ToString());
        }

        /// <summary>
        /// 根据推广计划编号获取创意
        /// </summary>
        public static Dictionary<string, List<MSuperCrownidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // A null or empty plan uuid returns an empty map before any query is run.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownidea>>();
            }
            var result = new Dictionary<string, List<MSuperCrownidea>>();

            StringBuilder sb = new StringBuilder();
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.AppendFormat(" and Planuuid ='{0}'", EscapeSqlText(planUuid));
            sb.Append(" and Groupuuid in ('")
                      .Append(JoinSqlText(groupUuids))
                      .Append("')");
            // A grouping on Groupuuid and Extraideauuid is passed to GetList alongside the where
            // clause.
            var groups = new SqlGroup()
            {
                ColumnName = new String[]{
                    ESuperCrownidea.Groupuuid.ToString(),
                    ESuperCrownidea.Extraideauuid.ToString()
                }
            };
            var tmps = Setting.iSuperCrownidea.GetList(key, sb.ToString(), null, groups);

            // Buckets rows by Groupuuid, keeping their returned order inside each list. Example:
            // rows (g1,i1), (g2,i2), (g1,i3) give {g1:[i1,i3], g2:[i2]}. Groups with no rows get
            // no key.
            foreach (var tmp in tmps)
            {
                List<MSuperCrownidea> ideas = null;
                if (result.ContainsKey(tmp.Groupuuid))
                {
                    // TryGetValue cannot miss here, because ContainsKey was just checked, so ideas
                    // is never null when Add runs.
                    result.TryGetValue(tmp.Groupuuid, out ideas);
                }
                else
                {
                    ideas = new List<MSuperCrownidea>();
                    result.Add(tmp.Groupuuid, ideas);
                }
                ideas.Add(tmp);
            }
            return result;
        }

        /// <summary>
        /// 根据UUID删除super创意
        /// </summary>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            // Deletes pc ideas by local uuid; no callback is offered, so Delete gets its default.
            sb.Append(" and Extraideauuid")
              .Append(" in ('").Append(JoinSqlText(extraIdeaUuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, sb.ToString());
        }

        /// <summary>
        /// 根据ID删除Super创意
        /// </summary>
        public static void DeleteBySuperCrownIdeaIds(DBKey key, long[] extraIdeaUuids)
        {
            StringBuilder sb = new StringBuilder();
            // Matches Extraideaid against the numbers written as quoted strings, e.g. [3,4] gives
            // in ('3','4'). No DeviceType or IsShadow condition is added, so matching rows of
            // every kind are deleted.
            sb.Append(" where ")
              .Append("Extraideaid")
              .Append(" in ('").Append(string.Join("','", extraIdeaUuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, sb.ToString());
        }

        /// <summary>
        /// 获取可以上传的创意
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="Planuuids"></param>
        /// <param name="notGroupUUids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<long> GetUploadSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            // Returns null, not an empty list, when no plans are given, so callers must test for
            // null.
            if (Planuuids == null || Planuuids.Count == 0)
            {
                return null;
            }
            //where planuuid in ('',''...)
            var sqlWhere = new StringBuilder(" where planuuid in (");
            foreach (var Planuuid in Planuuids)
            {
                sqlWhere.Append("'" + EscapeSqlText(Planuuid) + "',");
            }
            // Each value is written followed by a comma, and the last comma is then cut off.
            // Example: ["p1","p2"] becomes in ('p1','p2').
            sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            // The exclusion clause is only written when there is at least one group to exclude.
            if (notGroupUUids != null && notGroupUUids.Count > 0)
            {
                sqlWhere.Append("and groupuuid not in (");
                foreach (var notGroupUUid in notGroupUUids)
                {
                    sqlWhere.Append("'" + EscapeSqlText(notGroupUUid) + "',");
                }
                sqlWhere.Remove(sqlWhere.Length - 1, 1).Append(")");
            }

            // Keeps non-shadow pc rows whose tag equals the requested OnlineType.
            sqlWhere.Append(" and tag =" + (int)tag)
                .Append(" and isshadow=0")
                .Append(" and DeviceType=" + (int)DeviceType.pc);

            var ideasList = Setting.iSuperCrownidea.GetList(dbkey, sqlWhere.ToString());
            // Each Extraideauuid is converted with Convert.ToInt64, so a uuid that is not an
            // integer string throws FormatException.
            return ideasList.Select(r => Convert.ToInt64(r.Extraideauuid)).ToList();
        }

        /// <summary>
        /// Shadow counterpart of GetUploadSuperIdeasCrownuuids. It builds the same plan and group
        /// lists, and also requires localstate to equal ErrorCode.ERR_SUCCESS.
        /// </summary>
        public static List<long> GetUploadShadowSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            if (Planuuids == null || Planuuids.Count == 0)
            {
                return null;
            }

            var wheres = new StringBuilder(" where planuuid in (");
            foreach (var Planuuid in Planuuids)
            {
                wheres.Append("'" + EscapeSqlText(Planuuid) + "',");
            }
            wheres.Remove(wheres.Length - 1, 1).Append(")");
            if (notGroupUUids != null && notGroupUUids.Count > 0)
            {
                wheres.Append(" and  groupuuid not in (");
                foreach (var notGroupUUid in notGroupUUids)
                {
                    wheres.Append("'" + EscapeSqlText(notGroupUUid) + "',");
                }
                wheres.Remove(wheres.Length - 1, 1).Append(")");
            }

            // isshadow=1 selects shadow rows, and the localstate condition keeps only rows whose
            // last local state is success.
            wheres.Append(" and tag =" + (int)tag)
                .Append(" and isshadow=1")
                .Append(" and DeviceType=" + (int)DeviceType.pc)
                .Append(" and localstate=" + (int)ErrorCode.ERR_SUCCESS);

            var ideasList = Setting.iSuperCrownidea.GetList(dbkey, wheres.ToString());

            return ideasList.Select(r => Convert.ToInt64(r.Extraideauuid)).ToList();
        }

        /// <summary>
        /// 根据UUID删除快照Super创意
        /// </summary>
        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            // Deletes only shadow rows (IsShadow=1) for the given uuids; the non-shadow rows with
            // those uuids remain.
            StringBuilder sb = new StringBuilder();
            sb.Append(" where ").Append(" DeviceType=" + (int)DeviceType.pc);
            sb.Append(" and Extraideauuid")
              .Append(" in ('").Append(JoinSqlText(extraIdeaUuids)).Append("') and IsShadow=1 ");
            Setting.iSuperCrownidea.Delete(key, sb.ToString());
        }

        /// <summary>
        /// 根据ID集合来更改Idea的状态并快速更新到表中
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownidea> extraIdeas, OnlineType tag)
        {
            // Sets Tag on the caller's own model objects, so the caller sees the new tag even
            // before the write.
            foreach (var item in extraIdeas)
            {
                item.Tag = tag;
            }
            // Uses the list overload of Update, so these uuids are also removed from
            // bindingDataKey.
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// Collects non-shadow pc ideas to upload from the selected plans, skipping failed plans
        /// and failed groups. Only tags 上线, 更新 and 发布测试 are kept.
        /// </summary>
        public static List<MSuperCrownidea> GetUploadSuperCrownideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            //要上传的计划
            var plans = new List<string>();
            var models = new List<MSuperCrownidea>();
            // A null planSelect or failedPlan throws here. Plans listed in failedPlan are simply
            // left out.
            foreach (var item in planSelect)
            {
                if (!failedPlan.Contains(item.Planuuid))
                {
                    plans.Add(item.Planuuid);
                }
            }

            StringBuilder wheres = new StringBuilder(" where ")
                                        .Append(" DeviceType=" + (int)DeviceType.pc);
            // If every plan failed, plans is empty and the clause becomes Planuuid in (''), which
            // returns no real rows. An empty failedGroup gives not in (''), which excludes only
            // empty-string groups.
            wheres.Append(" and  Planuuid")
            .Append(" in ('")
            .Append(JoinSqlText(plans))
            .Append("')")
            .Append(" and Groupuuid")
            .Append(" not in ('")
            .Append(JoinSqlText(failedGroup))
            .Append("')")
            .Append(" and Tag in (")
            .Append(MyTools.MyToInt32(OnlineType.上线))
            .Append(",")
            .Append(MyTools.MyToInt32(OnlineType.更新))
            .Append(",")
            .Append(MyTools.MyToInt32(OnlineType.发布测试))
            .Append(")")
            .Append(" And IsShadow=0 ");
            models.AddRange(Setting.iSuperCrownidea.GetList(key, wheres.ToString()));

            // 深度检查移除
            if (models.Count > 0)
            {
                // Rows tagged 更新 are dropped when SuperCrownideaValue.ValidateTag reports 未上线 for
                // them. Rows with other tags are always kept.
                models.RemoveAll(superIdea =>
                {
                    if (superIdea.Tag == OnlineType.更新)
                    {
                        return SuperCrownideaValue.ValidateTag(superIdea) == OnlineType.未上线;
                    }
                    return false;
                });
            }
            return models;
        }

        /// <summary>
        /// 根据最终的计划列表去获得创意列表
        /// </summary>
        public static List<MSuperCrownidea> GetUploadSuperCrownideasCount(DBKey key, List<string> planuuids, List<string> NotinGroupuuids, DeviceType type)
        {
            //Where Planuuid in ('','') and Groupuuid not in ('','') and Tag<>无变化 and IsShadow=0 and DeviceType=type 限定字段查询
            StringBuilder planwhere = new StringBuilder(" where ")
                                    .Append(" Planuuid")
                                    .Append(" in ('")
                                    .Append(JoinSqlText(planuuids))
                                    .Append("')")
                                    .Append(" and Groupuuid")
                                    .Append(" not in ('")
                                    .Append(JoinSqlText(NotinGroupuuids))
                                    .Append("')")
                                    .Append(" and Tag")
                                    .Append(" <>")
                                    .Append(MyTools.MyToInt32(OnlineType.无变化))
                                    .Append(" And IsShadow=0 ")
                                    .Append(" And DeviceType=" + (int)type);
            // Only these three columns are requested, and the device type comes from the argument
            // rather than being fixed to pc. Rows tagged 无变化 and all shadow rows are excluded.
            ESuperCrownidea[] columns = new ESuperCrownidea[] { 
                ESuperCrownidea.Extraideauuid 
                ,ESuperCrownidea.Tag
                ,ESuperCrownidea.DeviceType
            };

            return Setting.iSuperCrownidea.GetList(key, planwhere.ToString(), null, null, null, columns);
        }
        /// <summary>
        /// Shadow counterpart of GetUploadSuperCrownideas. It applies the same failed-plan and
        /// failed-group exclusion, keeps only shadow rows tagged 发布测试, and does no ValidateTag
        /// pass.
        /// </summary>
        public static List<MSuperCrownidea> GetUploadShadowSuperCrownIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            //要上传的计划
            var plans = new List<string>();
            var models = new List<MSuperCrownidea>();
            foreach (var item in planSelect)
            {
                if (!failedPlan.Contains(item.Planuuid))
                {
                    plans.Add(item.Planuuid);
                }
            }

            StringBuilder wheres = new StringBuilder(" where ")
                               .Append(" DeviceType=" + (int)DeviceType.pc);
            wheres.Append(" and  Planuuid")
            .Append(" in ('")
            .Append(JoinSqlText(plans))
            .Append("')")
            .Append(" and Groupuuid")
            .Append(" not in ('")
            .Append(JoinSqlText(failedGroup))
            .Append("')")
            .Append(" and Tag = " + MyTools.MyToInt32(OnlineType.发布测试))
            .Append(" And IsShadow=1");

            models.AddRange(Setting.iSuperCrownidea.GetList(key, wheres.ToString()));

            return models;
        }

        /// <summary>
        /// 获取服务器最终上传成功的创意IDs
        /// </summary>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            var servers = new List<long>();
            // GetList is called with no where clause, so every row of every device type and shadow
            // state is read. Each ExtraideaId is added as is, including zeros and repeats.
            foreach (var server in Setting.iSuperCrownidea.GetList(key, null, null, null, null, null, null, null))
            {
                servers.Add(server.ExtraideaId);
            }
            return servers;
        }

        /// <summary>
        /// 获取总量
        /// </summary>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            // Counts every pc row, shadow or not, with a raw SQL statement; MyToInt32 converts the
            // scalar.
            var result = Setting.iSuperCrownidea.ExecuteScalarCustom(key, "SELECT count(1) From SuperCrownidea" +
                " where DeviceType=" + (int)DeviceType.pc);
            return MyTools.MyToInt32(result);
        }

        /// <summary>
        /// 更新计划id
        /// </summary>
        public static void UpdateExtraideaPlanId(DBKey key, String planuuid, Int64 planid, DeviceType deviceType)
        {
            // Sets CpcPlanId on every idea of the plan for the given device type in one statement.
            // planid is a number and is written unquoted.
            StringBuilder updatePlanidsql = new StringBuilder("UPDATE SuperCrownidea SET CpcPlanId = " + planid);
            updatePlanidsql.AppendFormat(" WHERE Planuuid = '{0}' and DeviceType={1}", EscapeSqlText(planuuid), (int)deviceType);
            Setting.iSuperCrownidea.ExecuteNonQuery(key, updatePlanidsql.ToString());
        }

        /// <summary>
        /// 更新相应分组的GroupId字段
        /// </summary>
        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder updateGrpIdsql = new StringBuilder();
            //update SuperCrownidea set groupid = 109 where groupuuid ='55' and DeviceType=1; update SuperCrownidea set groupid = 110 where groupuuid ='56' and DeviceType=1;
            foreach (var item in grpUuidAndIdDic)
            {
                // One UPDATE per group, each ended by a semicolon, so the whole batch goes to
                // ExecuteNonQuery as a single string. An empty dictionary sends an empty string.
                updateGrpIdsql.AppendFormat("UPDATE SuperCrownidea SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", item.Value, EscapeSqlText(item.Key), (int)DeviceType.pc);
            }
            Setting.iSuperCrownidea.ExecuteNonQuery(key, updateGrpIdsql.ToString());
        }

        /// <summary>
        /// 根据Tag判断是否有创意
        /// </summary>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            // True when at least one of the given pc ideas has exactly this tag. A SqlLimit with
            // EndLine 1 is passed, and the answer only needs a non-empty list.
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            StringBuilder wheres = new StringBuilder(" where ")
                                    .Append(" DeviceType=" + (int)DeviceType.pc);
            wheres.Append(" and Extraideauuid")
                .Append(" in ('")
                .Append(JoinSqlText(uuids))
                .Append("')" + " and Tag = " + (int)tag);
            var ideaList = Setting.iSuperCrownidea.GetList(key, wheres.ToString(), null, null, limit);
            return ideaList != null && ideaList.Count > 0;
        }

        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            // True when any shadow pc row for the given server ids has a tag other than 发布测试. The
            // ids are compared as quoted text.
            StringBuilder wheres = new StringBuilder(" where ExtraideaId")
                .Append(" in ('")
                .Append(JoinSqlText(ids))
                .Append("') and IsShadow = 1 ")
                .Append(" And DeviceType=" + (int)DeviceType.pc)
                .Append(" and Tag!=" + (int)OnlineType.发布测试);
            var ideaList = Setting.iSuperCrownidea.GetList(key, wheres.ToString(), null, null, limit);
            return ideaList != null && ideaList.Count > 0;
        }

        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<string> auditfailedReasons, bool isShadow, AsyncCallback AsyncUpdateQualityCallback)
        {
            // Applies server status results to local rows. The lists are parallel: index i of
            // statusList, pauseList and auditfailedReasons belongs to id i. A null or empty id
            // list returns at once.
            if (cpcSupercrownideaIdList == null || cpcSupercrownideaIdList.Count == 0)
            {
                return;
            }
            // Loads only uuid, id and IsShadow for the ids, filtered by isShadow, so the update
            // that follows works on these reduced models.
            var extraideaDicNoBLOB = GetExtraideaByExtraideaIds(aDbkey, cpcSupercrownideaIdList.ToArray(),
                new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid, ESuperCrownidea.ExtraideaId, ESuperCrownidea.IsShadow },
                    isShadow);
            // auditfailedReasons may be null or shorter than the id list; the guard below only
            // uses entries it actually has.
            var auditfailedreasonCount = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            if (extraideaDicNoBLOB != null && extraideaDicNoBLOB.Count > 0)
            {
                // Example: ids ["7","8"], pauseList [0,1], statusList [1,2], reasons ["x"]. Id 7
                // gets Pause false, Status (StatusAll)1 and reason "x". Id 8 gets Pause true and
                // Status (StatusAll)2, and its reason is left as is. pauseList and statusList must
                // be at least as long as the id list, or indexing throws.
                for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
                {
                    var cpcExtraideaId = cpcSupercrownideaIdList[i];
                    if (extraideaDicNoBLOB.ContainsKey(cpcExtraideaId))
                    {
                        extraideaDicNoBLOB[cpcExtraideaId].Pause = (pauseList[i] == 1);
                        extraideaDicNoBLOB[cpcExtraideaId].Status = (StatusAll)statusList[i];

                        if (auditfailedreasonCount > i)
                        {
                            extraideaDicNoBLOB[cpcExtraideaId].AuditFailedReason = auditfailedReasons[i];
                        }

                        // Both child lists are set to null on each matched model before the batch
                        // is handed to Update.
                        extraideaDicNoBLOB[cpcExtraideaId].SubchainList = null;
                        extraideaDicNoBLOB[cpcExtraideaId].PicList = null;
                    }
                }
                // Runs only when at least one id was found; every model in the dictionary came
                // from the id list, so every one was updated above.
                Setting.iSuperCrownidea.Update(aDbkey, extraideaDicNoBLOB.Values.ToList(), DeviceType.pc, AsyncUpdateQualityCallback);
            }

        }

        /// <summary>
        /// 判断是否有其他的localstate
        /// </summary>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            //拼接sql
            // select distinct localstate from .. where deviceType = 1 and extraideauuid in ('A','B') 
            StringBuilder sql = new StringBuilder("select distinct localstate from ")
                                                    .Append("SuperCrownidea where ");
            // Returns the set of distinct localstate values among the given pc ideas; an empty
            // uuid list gives in ('') and normally an empty set.
            sql.Append(" DeviceType=" + (int)DeviceType.pc);
            sql.Append(" and extraideauuid in ('");
            sql.Append(JoinSqlText(extraideaUuids));
            sql.Append("')");
            return Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// 是否计划里还有其他组里存在失败的创意
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            HashSet<int> result;
            {
                // 拼接查询语句

                //Select localstate From  ... where deviceType = 1 and localstate>errorCode limit 1;
                StringBuilder sql = new StringBuilder("select localstate from ")
                                                        .Append("SuperCrownidea where ");
                // True when any pc row has a localstate numerically greater than the given code;
                // limit 1 stops at the first such row.
                sql.Append(" DeviceType=" + (int)DeviceType.pc);
                sql.Append(" and localstate > ");
                sql.Append((int)errorCode);
                sql.Append(" limit 1");
                result = Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, sql.ToString());
            }
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否同一个推广组存在相同的创意
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            //sql select count(1) from [SuperCrownidea] where Planuuid='{0}' and Groupuuid='{1}'
            string sql = string.Format("select count(1) from [SuperCrownidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", EscapeSqlText(planuuid), EscapeSqlText(groupuuid), (int)DeviceType.pc);
            // Counts pc ideas in the group and plan pair; any count above zero returns true.
            int test = Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, sql));
            if (test > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private static string JoinSqlText(IEnumerable<string> values)
        {
            // Escapes each value and joins with ',' so callers only add the outer (' and ').
            // Example: ["a","b"] gives a','b. A null sequence throws ArgumentNullException from
            // Select.
            return string.Join("','", values.Select(v => EscapeSqlText(v)).ToArray());
        }
        #endregion 通用基本方法

        #region 快照重写方法

        public static string NewUUID(DBKey key)
        {
            // Takes the next uuid from the shared generator for the SuperCrownidea type under the
            // given key.
            return RENNOTIA.DalSqlite.Common.UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea);
        }

        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // Intersects the uuid sets returned by every current filter. Example: filters
            // returning {1,2,3} and {2,3,4} give {2,3}. With no filters the set is empty, which is
            // why GetBindingDataIndex only calls this while filters exist.
            var result = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool first = true;
                foreach (var filter in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
                        // The first filter seeds the set by union; every later one can only shrink
                        // it. If the first returns nothing, the result stays empty.
                        result.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        result.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return result;
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Passes the where list straight to the data layer and returns its distinct group
            // uuids.
            return Setting.iSuperCrownidea.GetDistinctGroupUuids(key, wheres);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            // Reads the current maximum uuid of the SuperCrownidea generator for this key.
            return RENNOTIA.DalSqlite.Common.UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.SuperCrownidea);
        }

        public static List<MSuperCrownidea> GetListAll(DBKey key)
        {
            // No where clause, so every row of every device type is returned. Only these four main
            // columns, the subchain Rank and the pic Extraideauuid are requested.
            return Setting.iSuperCrownidea.GetList(key, null, null, null, null,
               new ESuperCrownidea[] {
                    
                    ESuperCrownidea.Planuuid,
                    ESuperCrownidea.Groupuuid,
                    ESuperCrownidea.Pause,
                    ESuperCrownidea.Status
                },
               new ESuperCrownideaSubchain[] { ESuperCrownideaSubchain.Rank },
               new ESuperCrownideaPic[] { ESuperCrownideaPic.Extraideauuid }
           );
        }

        /// <summary>
        /// 查询创意所在的计划和推广组uuids (the uuid too: the read keys its rows by it)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetGroupUuids(DBKey key)
        {
            // Reads every pc row, shadow or not, with just its own uuid, group uuid and plan uuid.
            return Setting.iSuperCrownidea.GetList(key, string.Format(" Where DeviceType={0}", (int)DeviceType.pc), null, null, null,
                new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid, ESuperCrownidea.Groupuuid, ESuperCrownidea.Planuuid },
                null,
                null);
        }

        /// <summary>
        /// 根据uuids查询创意子链
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" WHERE ").Append(" DeviceType=" + (int)DeviceType.pc);
            // Restricts to non-shadow pc rows. The main table gives only the uuid, while the
            // subchain table gives uuid, rank, name and url.
            sb.Append(" and Extraideauuid IN ('").Append(JoinSqlText(uuids));
            sb.Append("') AND IsShadow=0 ");
            return Setting.iSuperCrownidea.GetList(key, sb.ToString(), null, null, null,
                new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid },
                new ESuperCrownideaSubchain[] { ESuperCrownideaSubchain.Extraideauuid, ESuperCrownideaSubchain.Rank, ESuperCrownideaSubchain.Name, ESuperCrownideaSubchain.Url },
                new ESuperCrownideaPic[] { ESuperCrownideaPic.Extraideauuid }
                );
        }

        /// <summary>
        /// 根据UUID查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MSuperCrownidea GetSuperCrownideaShadowByUuid(DBKey key, string uuid)
        {
            StringBuilder sb = new StringBuilder();
            // The subquery finds the ExtraideaId of the row with this uuid. The outer query then
            // returns shadow pc rows that share that id, and the caller gets the first or null.
            sb.Append(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid = '" + EscapeSqlText(uuid) + "')")
                   .Append(" AND IsShadow = 1")
                   .Append(" AND DeviceType=" + (int)DeviceType.pc);
            var result = Setting.iSuperCrownidea.GetList(key, sb.ToString());
            return result.Count > 0 ? result[0] : null;
        }

        /// <summary>
        /// 根据UUIDS查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaShadowByUuids(DBKey key, string[] uuids)
        {
            StringBuilder sb = new StringBuilder();
            // Same lookup as the single-uuid version over several uuids; every matching shadow row
            // is returned, not just the first.
            sb.Append(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid IN ('" + JoinSqlText(uuids) + "'))")
                   .Append(" AND IsShadow = 1")
                   .Append(" AND DeviceType=" + (int)DeviceType.pc);
            var result = Setting.iSuperCrownidea.GetList(key, sb.ToString());
            return result;
        }

        /// <summary>
        /// 查询Super皇冠快照
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaShadowByIds(DBKey key)
        {
            StringBuilder sb = new StringBuilder();
            // Returns every shadow pc row; despite the method name, no id argument narrows it.
            sb.Append(" where ")
                   .Append(" IsShadow = 1")
                   .Append(" and DeviceType=" + (int)DeviceType.pc);
            var result = Setting.iSuperCrownidea.GetList(key, sb.ToString());
            return result;
        }

        /// <summary>
        /// 根据crownuuid 查询非快照创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="crownideauuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaByuuids(DBKey key, List<long> crownideauuids, DeviceType devicetype)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" where ")
                   .Append(" IsShadow = 0")
                   .Append(" and DeviceType=" + (int)devicetype);

            sb.Append(" and Extraideauuid");
            // The long uuids are numbers, so they are joined without escaping and still quoted,
            // e.g. [10,11] gives in ('10','11').
            sb.Append(" in ('").Append(String.Join("','", crownideauuids.ToArray()));
            sb.Append("')");

            List<SqlSort> sorts = new List<SqlSort>();
            // Results come back ordered by ExtraideaId, highest first.
            sorts.Add(new SqlSort() { Order = Order.Desc, ColumnName = ESuperCrownidea.ExtraideaId.ToString() });
            var result = Setting.iSuperCrownidea.GetList(key, sb.ToString(), sorts);
            return result;
        }

        /// <summary>
        /// 检查未动
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoSuperCrownPlanAndGroup(DBKey key)
        {
            // Collects, per plan, the groups that have no pc super crown idea. Each group is
            // checked with a linear Find over all idea rows.
            var superCrownGroups = GetGroupUuids(key);
            var groups = BGroup.GetList(key, new EGroup[] { EGroup.Groupuuid, EGroup.Planuuid });

            var planGroups = new Dictionary<string, List<string>>();
            foreach (var group in groups)
            {
                // A group counts as empty when no idea row has its Groupuuid; its plan's list gets
                // the group uuid.
                var superCrownGroup = superCrownGroups.Find(r => r.Groupuuid == group.Groupuuid);
                if (superCrownGroup == null)
                {
                    if (planGroups.ContainsKey(group.Planuuid))
                    {
                        planGroups[group.Planuuid].Add(group.Groupuuid);
                    }
                    else
                    {
                        planGroups.Add(group.Planuuid, new List<string>() { group.Groupuuid });
                    }
                }
            }

            var emptylist = new List<string>();

            // Plans whose list is empty are collected first and removed after the loop, because a
            // Dictionary cannot be changed while it is being enumerated.
            foreach (var noSuperCrownPlanAndGroup in planGroups)
            {
                if (noSuperCrownPlanAndGroup.Value.Count == 0)
                {
                    emptylist.Add(noSuperCrownPlanAndGroup.Key);
                }
            }
            emptylist.ForEach(r =>
            {
                planGroups.Remove(r);
            });

            return planGroups;
        }

        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids, DeviceType type)
        {
            var models = new List<MCheckFailedModel>();
            // Returns whatever getFailedlist produces for these plans and device type; the empty
            // list created above is replaced.
            models = Setting.iSuperCrownidea.getFailedlist(dbkey, planuuids, type);
            return models;
        }

        #endregion 快照重写方法
    }
}
