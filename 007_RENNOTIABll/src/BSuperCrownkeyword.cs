/*
 * Static business-layer helpers for the SuperCrownKeyword table. Most helpers build a SQL WHERE
 * fragment or statement, usually limited to DeviceType PC, and pass it to
 * Setting.iSuperCrownkeyword to read, insert, update, delete or count rows. String values go
 * through EscapeSql or JoinSql before they are placed inside quoted literals and IN lists. Shared
 * static state (currentFilters, keywordIndexList, bindingDataKey) is used by every caller:
 * AddFilters sets the filters, GetBindingDataIndex rebuilds the uuid list from a query narrowed by
 * those filters, and the batch Update removes cached rows for keywords it writes. Upload helpers
 * pick rows by Tag and localstate, and UpdateByIndexes writes values and change flags before it
 * recomputes Tag from those flags.
 */
using MyTools = RENNOTIA.Common.MyTools;
using ColumnName = RENNOTIA.Model.ColumnName;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Filter;
using RENNOTIA.API;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 超级推荐关键词的一系列方法，包括写入数据库和其他
    /// </summary>
    public partial class BSuperCrownkeyword
    {       
        /// <summary>
        /// Static map shared by all callers, keyed by keyword uuid (the batch Update removes
        /// entries by Keyworduuid). GetBindingDataIndex clears it, and the batch Update drops the
        /// entries for the keywords it writes.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Keyword uuids produced by the last GetBindingDataIndex call, in query order. When no
        /// filter is active the field is reassigned to the query result rather than refilled, so
        /// its value is whatever GetCustomQuery returned.
        /// </summary>
        public static List<string> keywordIndexList = new List<string>();

        /// <summary>
        /// Backing field for FilterEnabled. It is static, so one value is shared by all users of
        /// this class.
        /// </summary>
        private static bool filterEnabled = false;
        public static bool FilterEnabled
        {
            get { return BSuperCrownkeyword.filterEnabled; }
            set { BSuperCrownkeyword.filterEnabled = value; }
        }

        /// <summary>
        /// Active filters keyed by name. GetUuidsByFilter intersects the uuid sets returned by all
        /// of them, and a non-empty dictionary switches GetBindingDataIndex into filtered mode.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }
        /// <summary>
        /// Merges the given filters into currentFilters. A new key with a non-null filter is added,
        /// an existing key is replaced by a non-null filter or removed by a null one, and a new key
        /// with null is ignored. Example: current {A}; passing {A:null, B:f} leaves {B:f}.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> kvp in filters)
            {
                if (!currentFilters.ContainsKey(kvp.Key))
                {
                    if (kvp.Value != null)
                        currentFilters.Add(kvp.Key, kvp.Value);
                }
                else
                {
                    if (kvp.Value != null)
                        currentFilters[kvp.Key] = kvp.Value;
                    else
                        currentFilters.Remove(kvp.Key);
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal, e.g.
            // O'Neil becomes O''Neil. A null input is returned unchanged as null.
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义后以','连接
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private static string JoinSql(IEnumerable<string> values)
        {
            // Escapes each value and joins them with "','", so callers only wrap the result in ('
            // and '). Example: ["a","b'c"] gives a','b''c, and the wrapped form is ('a','b''c').
            // An empty sequence yields an empty string, so the wrapped clause becomes ('').
            // string.Join writes a null element as empty text.
            return string.Join("','", values.Select(v => EscapeSql(v)));
        }

        /// <summary>
        /// Rebuilds keywordIndexList by running the caller's sql through GetCustomQuery, whose
        /// string results are treated as keyword uuids. When filters are active, only results that
        /// also pass every filter are kept. bindingDataKey is emptied here as well.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex PCSuperCrownkeyword");
            SqlLimit sqlLimit = new SqlLimit { EndLine = 1000 };
            // Both shared collections are cleared first, so nothing from a previous call is mixed
            // into the new result.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (keywordIndexList != null && keywordIndexList.Count > 0)
            {
                keywordIndexList.Clear();
            }

            // Filtered mode: the filter sets are evaluated first, then the caller's query runs,
            // and only query results found in the filter intersection are kept, in query order.
            if (CurrentFilters.Count > 0)
            {
                    // GetUuidsByFilter runs one Exceute per filter, so this step issues one
                    // database query per active filter before the main query.
                    HashSet<string> uuids = GetUuidsByFilter(key);

                    List<string> keywordList = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql, parameters);
                    if (keywordList != null && keywordList.Count > 0)
                    {
                        // An empty intersection means no keyword passes all filters, so
                        // keywordIndexList stays empty after the clear above.
                        if (uuids.Count > 0)
                        {
                            foreach (var kUuid in keywordList)
                            {
                                if (uuids.Contains(kUuid))
                                    keywordIndexList.Add(kUuid);
                            }
                        }
                    }
            }
            else
            {
                // The list reference is replaced rather than refilled. Code still holding the
                // previous list object keeps its old contents.
                keywordIndexList = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql, parameters);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex PCSuperCrownkeyword");    
        }

        /// <summary>
        /// 获取关键词的数据集
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs">数组</param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            // Produces " where  DeviceType=<PC> and Keyworduuid in ('u1','u2')". The sort list is
            // passed through unchanged to the data layer.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('");
            sqlWhere.Append(JoinSql(indexs));
            sqlWhere.Append("')");
            return Setting.iSuperCrownkeyword.GetTableALL(key, sqlWhere.ToString(), sorts);
        }
       /// <summary>
       /// 根据关键词UUID列表获取暂停状态与指定状态不同的关键词数据
       /// </summary>
       /// <param name="key"></param>
       /// <param name="indexs"></param>
       /// <param name="pause"></param>
       /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetListPauseByIndex(DBKey key, long[] indexs, bool pause)
        {
            // The numeric uuids are turned into strings and quoted like the string variants.
            // pause=true adds pause<>1, which returns rows that are currently not paused;
            // pause=false adds pause<>0, which returns paused rows.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('");
            sqlWhere.Append(string.Join("','", Array.ConvertAll<long, string>(indexs, x => { return x.ToString(); })));
            sqlWhere.Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
        }
        /// <summary>
        /// 根据关键词UUID列表获取状态不为忽略的关键词数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        public static IList<MSuperCrownkeyword> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Keeps only rows whose Tag differs from OnlineType.Ignore, compared as the enum's
            // integer value.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('");
            sqlWhere.Append(JoinSql(indexs));
            sqlWhere.Append("') and Tag <>").Append((int)OnlineType.Ignore);
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
        }

        /// <summary>
        /// 根据关键词组UUID删除关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes every PC keyword in the given groups. The optional callback is passed
            // through to the data layer's Delete.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Groupuuid in ('")
                    .Append(JoinSql(cpcGroupuuids))
                    .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlWhere.ToString(), DeleteAsyncCallbackEvnet);
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        /// <returns></returns>
        public static MSuperCrownkeyword Insert(DBKey key, MSuperCrownkeyword model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            {
                // Sends a one-element list to the batch insert and returns its first element. Null
                // is returned when the data layer returns null or an empty list.
                List<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.Insert(key, new List<MSuperCrownkeyword>() { model }, InsertAsyncCallbackEvent);
                if (list != null && list.Count > 0)
                {
                    return list[0];
                }
            }
            return null;
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        public static void Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Batch insert. Unlike the single overload it returns nothing.
            Setting.iSuperCrownkeyword.Insert(key, list, InsertAsyncCallbackEvent);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public static void Update(DBKey key, MSuperCrownkeyword model, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // This single-row overload does not touch bindingDataKey, unlike the list overload
            // below.
            Setting.iSuperCrownkeyword.Update(key, new List<MSuperCrownkeyword>() { model }, DeviceType.PC, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public static void Update(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // Writes with DeviceType.PC, then removes each updated keyword's cached row.
            Setting.iSuperCrownkeyword.Update(key, list, DeviceType.PC, UpdateAsyncCallbackEvent);

            // Removes the cached DataRow for every updated uuid, so the shared map holds no entry
            // for a keyword that was just written.
            foreach (var model in list)
            {
                if (bindingDataKey.ContainsKey(model.Keyworduuid))
                {
                    bindingDataKey.Remove(model.Keyworduuid);
                }
            }
        }
        /// <summary>
        /// 判断是否有某列数据是否有多种状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, List<string> uuids)
        {
            // Returns true when at least one of the given uuids has a value in column col other
            // than value. col is inserted as written, while value is escaped. Example: col=Pause,
            // value "1", uuids [a,b] with b paused 0 gives true. "limit 0,1" stops the search at
            // the first match.
            StringBuilder sql = new StringBuilder("select Keyworduuid ");
            sql.Append("from [SuperCrownKeyword] where 1=1 ");
            sql.Append(" and DeviceType="+(int)DeviceType.PC);
            sql.AppendFormat(" and {0} != '{1}' and keyworduuid in ('", col, EscapeSql(value));
            sql.Append(JoinSql(uuids.ToArray()));
            sql.Append("') limit 0,1");
            // The query is passed without parameters. A null or empty result gives false.
            List<string> list = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql.ToString());
            return list != null && list.Count > 0;
        }
        /// <summary>
        /// 根据计划id删除关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Same pattern as DeleteByGroupuuids, but matches on the CpcPlanId column, comparing
            // against quoted strings.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and CpcPlanId in ('")
                    .Append(JoinSql(cpcPlanIds))
                    .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlWhere.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, String[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Although " where" has no trailing space, the next fragment starts with a space, so
            // the SQL stays well formed.
            StringBuilder sqlWhere = new StringBuilder(" where");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Planuuid in ('")
                    .Append(JoinSql(planuuids))
                    .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlWhere.ToString(), DeleteAsyncCallbackEvnet);
        }
        /// <summary>
        /// 获取关键词总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int KeywordCount(DBKey key)
        {
            // Counts PC keywords using a structured SqlWhere instead of a raw fragment.
            // Convert.ToInt32 turns the scalar into an int.
            SqlWhere state = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.DeviceType.ToString(), Value = (int)DeviceType.PC, Search = SearchSign.Equal };
            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { state }, null, null));
        }

        /// <summary>
        /// 获取未暂停的关键词总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int EnabledKeywordCount(DBKey key)
        {
            // Both conditions (Pause = 0 and DeviceType = PC) are sent as one list, so only
            // unpaused PC keywords are counted.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere backup1 = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.Pause.ToString(), Value = 0, Search = SearchSign.Equal };
            wheres.Add(backup1);
            SqlWhere state = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.DeviceType.ToString(), Value = (int)DeviceType.PC, Search = SearchSign.Equal };
            wheres.Add(state);
            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", wheres, null, null));
        }
        /// <summary>
        /// Returns PC keywords keyed by KeywordId as a string, asking the data layer only for the
        /// given columns. Rows with KeywordId 0 are skipped. If several rows share an id, the first
        /// one returned is kept.
        /// </summary>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds, ColumnName.ESuperCrownkeyword[] columns)
        {
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and KeywordId in ('")
                    .Append(JoinSql(KeywordIds))
                    .Append("')")
                    .Append(" ");
            IList<MSuperCrownkeyword> modelList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), columns: columns);
            Dictionary<string, MSuperCrownkeyword> dic = new Dictionary<string, MSuperCrownkeyword>();
            foreach (MSuperCrownkeyword model in modelList)
            {
                // A KeywordId of 0 is not used as a key, so such rows never appear in the result.
                if (model.KeywordId != 0)
                {
                    if (!dic.ContainsKey(model.KeywordId.ToString()))
                    {
                        dic.Add(model.KeywordId.ToString(), model);
                    }
                }
            }
            return dic;
        }
        /// <summary>
        /// Overload that passes null for columns.
        /// </summary>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds)
        {
            return GetKeywordByKeywordIds(key, KeywordIds, null);
        }

        /// <summary>
        /// Looks up one uuid through the list method and returns the first row found, or null when
        /// nothing matches.
        /// </summary>
        public static MSuperCrownkeyword GetKeywordByuuid(DBKey key, string uuid)
        {
            List<MSuperCrownkeyword> list = GetKeywordByUuiDs(key, new List<string>() { uuid });
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// A null or empty list returns a new empty list without querying the database.
        /// </summary>
        public static List<MSuperCrownkeyword> GetKeywordByUuiDs(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }

            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('")
                    .Append(JoinSql(ids.ToArray()))
                    .Append("')");
            List<MSuperCrownkeyword> modelList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
            return modelList;
        }
        /// <summary>
        /// The long ids are converted to strings and quoted in the IN list, as in the other
        /// variants. An empty input returns early without a query.
        /// </summary>
        public static List<MSuperCrownkeyword> GetKeywordByIDs(DBKey key, List<long> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }

            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and KeywordId in ('")
                    .Append(string.Join("','", Array.ConvertAll(ids.ToArray(), x => { return x.ToString(); })))
                    .Append("')");
            List<MSuperCrownkeyword> modelList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
            return modelList;
        }

        /// <summary>
        /// Returns every PC keyword in any of the given groups, with no grouping of the result.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and  Groupuuid in ('")
                    .Append(JoinSql(groupuuid))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
        }
        /// <summary>
        /// Single-group variant. The group uuid is escaped and compared with =.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Groupuuid ='")
                .Append(EscapeSql(groupuuid))
                .Append("'");
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString());
        }
        /// <summary>
        /// 根据推广计划UUId查找关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        /// <param name="groupUuids"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MSuperCrownkeyword>> GetKeywordsByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // A null or empty plan uuid returns an empty dictionary without a query.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownkeyword>>();
            }
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Planuuid ='")
                .Append(EscapeSql(planUuid))
                .Append("' and Groupuuid in ('")
                .Append(JoinSql(groupUuids))
                .Append("')");
            //根据groupuuid分组
            SqlGroup sqlGroup = new SqlGroup() { ColumnName = new string[] { ColumnName.ESuperCrownkeyword.Groupuuid.ToString(), ColumnName.ESuperCrownkeyword.Keyworduuid.ToString() } };
            // Result dictionary mapping each Groupuuid to the keywords in that group.
            Dictionary<string, List<MSuperCrownkeyword>> modelDic = new Dictionary<string, List<MSuperCrownkeyword>>();
            // The data layer is given a grouping on Groupuuid and Keyworduuid as well as the WHERE
            // fragment.
            IList<MSuperCrownkeyword> MSuperCrownKeywordList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), null, sqlGroup);
            // Buckets rows by Groupuuid in the order they arrive. Example: rows (g1,k1), (g2,k2),
            // (g1,k3) give {g1:[k1,k3], g2:[k2]}.
            foreach (MSuperCrownkeyword model in MSuperCrownKeywordList)
            {
                List<MSuperCrownkeyword> list = null;
                if (modelDic.ContainsKey(model.Groupuuid))
                {
                    modelDic.TryGetValue(model.Groupuuid, out list);
                }
                else
                {
                    list = new List<MSuperCrownkeyword>();
                    modelDic.Add(model.Groupuuid, list);
                }
                list.Add(model);
            }

            return modelDic;
        }
        /// <summary>
        /// 根据关键词UUIDId删除关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="kwduuids"></param>
        public static void DeleteByUuids(DBKey key, string[] kwduuids)
        {
            // Deletes PC keywords by uuid. No callback is passed here.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('")
                    .Append(JoinSql(kwduuids))
                    .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlWhere.ToString());
        }
        /// <summary>
        /// 根据关键词id删除关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="kwdIds"></param>
        public static void DeleteByIds(DBKey key, long[] kwdIds)
        {
            // Deletes PC keywords by KeywordId. The numeric ids are written as quoted strings.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and KeywordId in ('")
                    .Append(string.Join("','", Array.ConvertAll(kwdIds, x => { return x.ToString(); })))
                    .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlWhere.ToString());
        }
        /// <summary>
        /// 根据主键更新关键词状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeas"></param>
        /// <param name="tag"></param>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownkeyword> extraIdeas, OnlineType tag)
        {
            // Sets Tag directly on the caller's objects, then uses the batch Update. That call
            // writes the rows and also removes them from bindingDataKey.
            foreach (MSuperCrownkeyword item in extraIdeas)
            {
                item.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 获取需要上传的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywords(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {

            // Collects the uuids of selected plans that are not listed in failedPlan, then loads
            // their keywords that have pending changes.
            List<MSuperCrownkeyword> extraIdeaList = new List<MSuperCrownkeyword>();
            List<string> planuuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                // Keywords under a plan whose own upload failed are left out, because the plan's
                // uuid never reaches the IN list.
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    //筛选掉上传计划失败的计划以及该次上传计划下的关键词
                    planuuids.Add(plan.Planuuid);
                }
            }
            {
                // Selects PC rows in the remaining plans, outside the failed groups, with Tag Add,
                // Edit or Delete. Ignore rows are not uploaded. If every plan failed, the IN list
                // becomes ('').
                StringBuilder sqlWhere = new StringBuilder(" where ");

                sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
                sqlWhere.Append(" and  Planuuid in ('")
                        .Append(JoinSql(planuuids.ToArray()))
                        .Append("') and Groupuuid not in ('")
                        .Append(JoinSql(failedGroup.ToArray()))
                        .Append("') and Tag in (")
                        .Append(MyTools.MyToInt32(OnlineType.Add))
                        .Append(",")
                        .Append(MyTools.MyToInt32(OnlineType.Edit))
                        .Append(",")
                        .Append(MyTools.MyToInt32(OnlineType.Delete))
                        .Append(")");
                // The rows returned by the data layer are copied into the result list.
                extraIdeaList.AddRange(Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString()));
            }
            return extraIdeaList;
        }

        /// <summary>
        /// 获取需要上传的uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<string> GetUploadSuperCrownkeyworduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            // Returns only the uuids of PC keywords with exactly the given tag whose localstate
            // equals ErrorCode.None, meaning rows without a local error.
            List<MSuperCrownkeyword> extraIdeaList = new List<MSuperCrownkeyword>();
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and  Planuuid in ('")
                    .Append(JoinSql(planuuids.ToArray()))
                    .Append("') and Groupuuid not in ('")
                    .Append(JoinSql(notGroupuuids.ToArray()))
                    .Append("') and Tag =").Append((int)tag)
                    .Append(" and localstate=").Append((int)ErrorCode.None);
            extraIdeaList.AddRange(Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString()));
            return extraIdeaList.Select(r => r.Keyworduuid).ToList();
        }

        /// <summary>
        /// 获取需要上传的uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<string> GetUploadMobileSuperCrownkeyworduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            // Same query as GetUploadSuperCrownkeyworduuids, but for DeviceType.Mobile.
            List<MSuperCrownkeyword> extraIdeaList = new List<MSuperCrownkeyword>();
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.Mobile);
            sqlWhere.Append(" and  Planuuid in ('")
                    .Append(JoinSql(planuuids.ToArray()))
                    .Append("') and Groupuuid not in ('")
                    .Append(JoinSql(notGroupuuids.ToArray()))
                    .Append("') and Tag =").Append((int)tag)
                    .Append(" and localstate=").Append((int)ErrorCode.None);
            extraIdeaList.AddRange(Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString()));
            return extraIdeaList.Select(r => r.Keyworduuid).ToList();
        }

        /// <summary>
        /// 上传前判断是否超限
        /// </summary>
        /// <param name="planUUids"></param>
        /// <param name="NotInGroupUUids"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywordsCount(DBKey key, List<string> planUUids, List<string> NotInGroupUUids,DeviceType type)
        {
            // Returns matching rows rather than a number, and only the Keyworduuid, Status and
            // IsShow columns are requested. The device type comes from the caller, and rows tagged
            // Ignore are excluded.
            StringBuilder sqlWhere = new StringBuilder(" where ")
                                        .Append("   Planuuid in ('")
                                        .Append(JoinSql(planUUids.ToArray()))
                                        .Append("') and Groupuuid not in ('")
                                        .Append(JoinSql(NotInGroupUUids.ToArray()))
                                        .Append("') and Tag <>")
                                        .Append(MyTools.MyToInt32(OnlineType.Ignore))
                                        .Append(" and DeviceType =").Append((int)type);
            ColumnName.ESuperCrownkeyword[] columns = new ColumnName.ESuperCrownkeyword[] { ColumnName.ESuperCrownkeyword.Keyworduuid, ColumnName.ESuperCrownkeyword.Status, ColumnName.ESuperCrownkeyword.IsShow };
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), columns: columns);
        }
        /// <summary>
        /// 获取服务器上关键词id列表
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetKeywordIdsServer(DBKey key)
        {
            // Loads every PC keyword and collects its KeywordId in order. Zeros and duplicates are
            // kept.
            List<long> keywordIds = new List<long>();
            string sqlWhere = " Where DeviceType="+(int)DeviceType.PC;
            foreach (MSuperCrownkeyword model in Setting.iSuperCrownkeyword.GetList(key, sqlWhere))
            {
                keywordIds.Add(model.KeywordId);
            }
            return keywordIds;
        }
        /// <summary>
        /// 获取关键词总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetTotalKeywordCount(DBKey key)
        {
            // Counts PC keywords with a raw SELECT through ExecuteScalarCustom. MyToInt32 converts
            // the scalar.
            object count = Setting.iSuperCrownkeyword.ExecuteScalarCustom(key, "SELECT count(1) From SuperCrownKeyword where DeviceType="+(int)DeviceType.PC);
            return MyTools.MyToInt32(count);
        }
        /// <summary>
        /// 更新计划ID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            // Sets CpcPlanId on every PC keyword of the plan. planid is a long, so it is
            // concatenated without quotes, while the plan uuid is escaped.
            StringBuilder sql = new StringBuilder("UPDATE SuperCrownKeyword SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}' and DeviceType={1}", EscapeSql(planuuid), (int)DeviceType.PC);
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 更新关键词组ID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="grpUuidAndIdDic"></param>
        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            // Builds one semicolon-separated batch with one UPDATE per dictionary entry and runs
            // it in a single ExecuteNonQuery call. Example: {g1:5, g2:7} produces two statements.
            // An empty dictionary sends an empty string.
            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<string, long> kvp in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE SuperCrownKeyword SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", kvp.Value, EscapeSql(kvp.Key), (int)DeviceType.PC);
            }
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql.ToString());
        }

        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            // A limit with EndLine 1 asks for at most one row, because only existence matters.
            SqlLimit limit = new SqlLimit()
            {
                EndLine = 1
            };
            // The tag is written as its short value. Uuids are joined directly into the IN list.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('").Append(string.Join("','", uuids.ToArray())).Append("') and Tag = ").Append((short)tag);
            IList<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), limit: limit);
            return list != null && list.Count > 0;
        }

        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownkeywordIdList, List<int> statusList, List<int> pauseList, List<long> qualities,
            List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows,AsyncCallback AsyncUpdateQualityCallback)
        {
            // The lists are parallel: position i in each list describes the keyword id at position
            // i. An empty or null id list returns before any query.
            if (cpcSupercrownkeywordIdList == null || cpcSupercrownkeywordIdList.Count == 0)
            {
                return;
            }
            // Only the Keyworduuid and KeywordId columns are requested. The map is keyed by
            // KeywordId text, which matches the id strings passed in.
            Dictionary<string, MSuperCrownkeyword> map = BSuperCrownkeyword.GetKeywordByKeywordIds(aDbkey, cpcSupercrownkeywordIdList.ToArray(), new ColumnName.ESuperCrownkeyword[] { ColumnName.ESuperCrownkeyword.Keyworduuid, ColumnName.ESuperCrownkeyword.KeywordId });
            // The reason lists may be null or shorter than the id list, so their lengths are
            // captured to guard the index.
            int failedLength = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            int notShowLength = notshowReasons == null ? 0 : notshowReasons.Count;
            if (map != null && map.Count > 0)
            {
                // statusList, pauseList, qualities and isShows need at least as many entries as
                // the id list. Ids missing from the database are skipped, and a repeated id takes
                // its later values. Example: ids ["11","12"] with auditfailedReasons ["x"] sets
                // the reason only for id 11.
                for (int i = 0; i < cpcSupercrownkeywordIdList.Count; i++)
                {
                    var kwdId = cpcSupercrownkeywordIdList[i];
                    if (map.ContainsKey(kwdId))
                    {
                        // Only a value of 1 means paused. Every other value becomes false.
                        map[kwdId].Pause = pauseList[i] == 1;
                        map[kwdId].Status = (StatusAll)statusList[i];
                        map[kwdId].CpcQuality = qualities[i];
                        if (failedLength > i)
                        {
                            map[kwdId].AuditFailedReason = auditfailedReasons[i];
                        }
                        if (notShowLength > i)
                        {
                            map[kwdId].NotShowReason = notshowReasons[i];
                        }
                        map[kwdId].IsShow = isShows[i];
                    }
                }

                // Writes only the models that were found, calling the data layer directly, so
                // bindingDataKey is left as it is.
                Setting.iSuperCrownkeyword.Update(aDbkey, map.Values.ToList<MSuperCrownkeyword>(), DeviceType.PC, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 判断是否有不同的本地状态
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            // Returns the distinct localstate values for the given PC uuids, so a set with more
            // than one element shows mixed states.
            StringBuilder sql = new StringBuilder("select distinct localstate from SuperCrownKeyword where ");
            sql.Append(" DeviceType="+(int)DeviceType.PC);
            sql.Append(" and keyworduuid in ('");
            sql.Append(JoinSql(extraideaUuids.ToArray()));
            sql.Append("')");
            return Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// 判断是否有不是指定的本地状态
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // True when any PC keyword has a localstate numerically greater than errorCode. "limit
            // 1" keeps the result to at most one value.
            StringBuilder sql = new StringBuilder("select localstate from SuperCrownKeyword where ");
            sql.Append(" DeviceType="+(int)DeviceType.PC);
            sql.Append(" and localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            HashSet<int> list = Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sql.ToString());
            if (list.Count > 0)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 判断关键词组中是否已有关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            // True when the plan and group together hold at least one PC keyword. Both uuids are
            // escaped before being quoted.
            string sql = string.Format("select count(1) from [SuperCrownKeyword] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", EscapeSql(planuuid), EscapeSql(groupuuid),(int)DeviceType.PC);
            int count = Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(key, sql));
            return count <= 0 ? false : true;

        }

        /// <summary>
        /// 获取筛选的记录的集合
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // The first filter's uuids seed the set and each later filter intersects it. Example:
            // A gives {1,2,3} and B gives {2,3,4}, so the result is {2,3}. With no filters the set
            // is empty. Intersection does not depend on dictionary order.
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool isFirst = true;
                foreach (BaseFilter filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        uuids.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return uuids;
        }

        /// <summary>
        /// Pass-through to the data layer with the caller's conditions.
        /// </summary>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iSuperCrownkeyword.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// 获取当前最大UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            // Asks the shared generator for the current maximum under the CpcSuperCrownKeyword
            // type. NewUUID below uses the same type.
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.CpcSuperCrownKeyword);
        }

        /// <summary>
        /// 赛选出有关的列
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetListAll(DBKey key)
        {
            // No WHERE clause is applied, so rows of every device type are returned. DeviceType is
            // one of the requested columns, so callers can tell them apart.
            ColumnName.ESuperCrownkeyword[] columns = new ColumnName.ESuperCrownkeyword[] {  ColumnName.ESuperCrownkeyword.Keyworduuid,
                ColumnName.ESuperCrownkeyword.CpcPlanId, 
                ColumnName.ESuperCrownkeyword.Groupuuid,
                ColumnName.ESuperCrownkeyword.KeywordId, 
                ColumnName.ESuperCrownkeyword.GroupId, 
                ColumnName.ESuperCrownkeyword.Planuuid,
                ColumnName.ESuperCrownkeyword.Tag,
                ColumnName.ESuperCrownkeyword.LocalState,
                ColumnName.ESuperCrownkeyword.Pause,
                ColumnName.ESuperCrownkeyword.DeviceType
            };
            return Setting.iSuperCrownkeyword.GetList(key, columns: columns);
        }

        /// <summary>
        /// 赛选出有关的列
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetGroupUuids(DBKey key)
        {
            // Returns uuid and group pairs for all rows, again without a DeviceType restriction.
            ColumnName.ESuperCrownkeyword[] columns = new ColumnName.ESuperCrownkeyword[] {
                 ColumnName.ESuperCrownkeyword.Keyworduuid,
                 ColumnName.ESuperCrownkeyword.Groupuuid
            };
            return Setting.iSuperCrownkeyword.GetList(key, columns: columns);
        }

        /// <summary>
        /// 根据UUId列表获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <param name="columns"></param>
        public static IList<MSuperCrownkeyword> GetListByIndex(DBKey key, string[] indexs, ColumnName.ESuperCrownkeyword[] columns)
        {
            // Fetches PC keywords by uuid with only the requested columns. The ConvertAll call
            // copies the array one-to-one.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('");
            sqlWhere.Append(JoinSql(Array.ConvertAll<string, string>(indexs, x => { return x; })));
            sqlWhere.Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), columns: columns);
        }

        /// <summary>
        /// Runs caller-supplied SQL unchanged.
        /// </summary>
        public static void ExecuteNonQuery(DBKey key, string sql)
        {
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql); 
        }

        /// <summary>
        /// Pass-through that returns the distinct integer values of one column for the given uuids.
        /// </summary>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ColumnName.ESuperCrownkeyword column)
        {
            return Setting.iSuperCrownkeyword.GetDistinctColumnValuesByUuids(key, keywordUuids, column);
        }
        /// <summary>
        /// 根据uuids更新value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="updateValue"></param>
        /// <param name="localState"></param>
        /// <param name="uuids"></param>
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, ErrorCode localState, List<string> uuids)
        {

            // The first statement always sets localState and optionally sets price and Pause
            // together with their change flags. A flag is 0 when the new value equals the stored
            // backup and 1 otherwise. Example: price 1.5 with priceBackup 1.5 gives priceTag 0.
            StringBuilder sql = new StringBuilder("update SuperCrownKeyword set ");
            sql.Append(" localState=" + (int)localState);

            List<SqlWhere> wheres = new List<SqlWhere>();
            if (updateValue.ContainsKey("price"))
            {
                // The stored object must be a boxed double, because the unboxing cast fails for
                // other types. InvariantCulture makes the decimal separator a dot.
                double price = (double)updateValue["price"];
                sql.Append(",price=" + price.ToString(CultureInfo.InvariantCulture));
                // The price is formatted with the invariant culture a second time, inside the CASE
                // that compares it to priceBackup.
                sql.AppendFormat(CultureInfo.InvariantCulture, ",priceTag=(case {0} when priceBackup then {1} else {2} end)", price, 0, 1);
            }
            if (updateValue.ContainsKey("pause"))
            {
                //是否暂停
                int pause = ((bool)updateValue["pause"]) ? 1 : 0;
                sql.Append(",Pause=" + pause);
                sql.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)", pause, 0, 1);

                // This condition joins the first statement's WHERE, so when pause is given, rows
                // already at the target pause value get none of the first statement's changes,
                // including price and localState.
                SqlWhere pauseWhere = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.Pause.ToString(), Search = SearchSign.NotEqual, Value = pause };
                wheres.Add(pauseWhere);
            }

            // The second statement recomputes Tag from the flags. Add and Delete are kept;
            // otherwise Tag becomes Edit when priceTag or PauseTag is 1, and Ignore when both are
            // 0. Example: Ignore with priceTag 1 becomes Edit, and Edit with both flags 0 becomes
            // Ignore.
            StringBuilder tagri = new StringBuilder();
            tagri.Append("UPDATE [SuperCrownKeyword] SET tag=(case " +
                " when  tag = " + (int)OnlineType.Add + " then " + (int)OnlineType.Add +
                " when  tag = " + (int)OnlineType.Delete + " then " + (int)OnlineType.Delete +
                " when  priceTag = 1 then " + (int)OnlineType.Edit +
                " when  PauseTag = 1 then " + (int)OnlineType.Edit +
                " else " + (int)OnlineType.Ignore +
                " end)");

            // Both statements share the uuid and DeviceType conditions. The pause condition is not
            // part of the second statement, so Tag is recomputed for every given uuid.
            SqlWhere UuidWhere = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.Keyworduuid.ToString(), Search = SearchSign.In, Value = uuids.ToArray(), Connection = ConnectionSign.And };
            SqlWhere versionWhereTag = new SqlWhere() { ColumnName = ColumnName.ESuperCrownkeyword.DeviceType.ToString(), Search = SearchSign.Equal, Value = ((int)DeviceType.PC).ToString(), Connection = ConnectionSign.And };
            wheres.Add(UuidWhere);
            wheres.Add(versionWhereTag);
            // The first statement must run before the Tag statement, because the Tag statement
            // reads the flags the first statement writes.
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql.ToString(),wheres);
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, tagri.ToString(), new List<SqlWhere>() { UuidWhere, versionWhereTag });
        }

        /// <summary>
        /// 创建一组主键
        /// </summary>
        /// <returns></returns>
        public static string NewUUID(DBKey key)
        {
            // Allocates a new uuid from the generator type used by GetCurMaxUUID.
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.CpcSuperCrownKeyword);
        }

        /// <summary>
        /// 数据验收
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        public static void DataValidation(DBKey key, string[] groupuuids,string[] repeatTag)
        {
            // Passes the groups and repeat tags to the data layer's validation, fixed to
            // DeviceType.PC.
            Setting.iSuperCrownkeyword.DataValidation(key, groupuuids, repeatTag, DeviceType.PC);
        }

        /// <summary>
        /// 根据重复标记获取关键词UUID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="repeatTags"></param>
        /// <returns></returns>
        public static List<string> GetSuperCrownKeywordUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            // Returns the uuids of PC keywords whose RepeatTag is in the given set, requesting
            // only the Keyworduuid column.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and RepeatTag in ('")
                .Append(JoinSql(Array.ConvertAll<string, string>(repeatTags, x => { return x; })))
                .Append("')");
            List<MSuperCrownkeyword> modelList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), columns: new ColumnName.ESuperCrownkeyword[] { 
                ColumnName.ESuperCrownkeyword.Keyworduuid
            });
            List<string> uuidList = new List<string>();
            modelList.ForEach(i => { uuidList.Add(i.Keyworduuid); });
            return uuidList;
        }
        /// <summary>
        /// 根据关键词UUID获取重复标记
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, string[] uuids)
        {
            // Returns one RepeatTag string per matching row, in row order and without removing
            // duplicates.
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and Keyworduuid in ('").Append(JoinSql(uuids)).Append("')");
            List<MSuperCrownkeyword> modelList = Setting.iSuperCrownkeyword.GetList(key, sqlWhere.ToString(), columns: new ColumnName.ESuperCrownkeyword[] { 
                ColumnName.ESuperCrownkeyword.Keyworduuid,
                ColumnName.ESuperCrownkeyword.RepeatTag
            });
            List<string> repTagList = new List<string>();
            modelList.ForEach(i => { repTagList.Add(i.RepeatTag.ToString()); });
            return repTagList;
        }

        public static List<string> GetRestorableKeyword(DBKey key, List<string> uuids)
        {
            // A null or empty input returns an empty list without any query.
            List<string> keywordUuids = new List<string>();
            if (uuids == null || uuids.Count == 0)
            {
                return keywordUuids;
            }
            //查询待删除的关键词
            List<MSuperCrownkeyword> keywords = GetListByIndex(key, uuids.ToArray(), new ColumnName.ESuperCrownkeyword[] { ColumnName.ESuperCrownkeyword.Keyworduuid, ColumnName.ESuperCrownkeyword.KeywordId }).ToList<MSuperCrownkeyword>();
            if (keywords != null && keywords.Count > 0)
            {
                //待删除的关键词id
                List<long> kwdIds = keywords.Select(r => r.KeywordId).ToList();
                //查询待删除的关键词对应的关键词中是否有删除后还在线的
                SqlWhere kwdIdWhere = new SqlWhere() { ColumnName = EKeyWord.CpcId.ToString(), Search = SearchSign.In, Value = Array.ConvertAll<long, string>(kwdIds.ToArray(), x => { return x.ToString(); }), Connection = ConnectionSign.And };
                SqlWhere tagWhere = new SqlWhere() { ColumnName = EKeyWord.Tag.ToString(), Search = SearchSign.NotEqual, Value = (int)OnlineType.Delete, Connection = ConnectionSign.And };
                List<MKeyWord> kwds = Setting.iKeyWord.GetList(key, new List<SqlWhere>() { kwdIdWhere, tagWhere }, columns: new EKeyWord[]{EKeyWord.CpcId});
                if (kwds != null && kwds.Count > 0)
                {
                    List<long> CpcIds = kwds.Select(r => r.CpcId).ToList();
                    // Keeps the uuids whose KeywordId appears among those CpcIds. Example:
                    // keywords (u1,10) and (u2,20) with CpcIds [20] give [u2].
                    keywordUuids = keywords.Where(r => CpcIds.Contains(r.KeywordId)).Select(r => r.Keyworduuid).ToList();
                }
            }
            return keywordUuids;
        }

        /// <summary>
        /// 检查报错信息
        /// </summary>
        /// <param name="list"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> list, DeviceType type)
        {
            // The empty list created first is replaced by the data layer's result, which is
            // returned.
            List<MCheckFailedModel> model = new List<MCheckFailedModel>();
            model = Setting.iSuperCrownkeyword.getFailedlist(dbkey, list, type);
            return model;
        }

        public static List<MSuperCrownkeyword> GetSuperCrownKeywordByUUIds(DBKey dbkey, List<string> list)
        {
            // Returns null rather than an empty list for null or empty input, unlike
            // GetKeywordByUuiDs.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.PC);
            sqlWhere.Append(" and KeyworduuId in ('")
                .Append(JoinSql(Array.ConvertAll<string, string>(list.ToArray(), x => { return x.ToString(); })))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(dbkey, sqlWhere.ToString());
        }

        /// <summary>
        /// Mobile counterpart of GetSuperCrownKeywordByUUIds. Null or empty input also returns
        /// null.
        /// </summary>
        public static List<MSuperCrownkeyword> GetMobileSuperCrownKeywordByUUIds(DBKey dbkey, List<string> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }
            StringBuilder sqlWhere = new StringBuilder(" where ");
            sqlWhere.Append(" DeviceType="+(int)DeviceType.Mobile);
            sqlWhere.Append(" and KeyworduuId in ('")
                .Append(JoinSql(Array.ConvertAll<string, string>(list.ToArray(), x => { return x.ToString(); })))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(dbkey, sqlWhere.ToString());
        }


    }
}
