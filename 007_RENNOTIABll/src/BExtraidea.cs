/*
 * Keeps the add-on creatives ("extra ideas") of a local SQLite account store and their subchain
 * and picture rows, mostly as static wrappers that build SQL WHERE text and pass it to
 * Setting.iExtraidea. Four static fields are shared by every caller: a filter set that
 * GetBindingDataIndex applies, the uuid index list it fills, and a per-uuid row cache that Update
 * clears. The Excel path runs in stages: the Get*ImportDTO readers turn sheet rows into DTOs,
 * Import* or Modify* check them against plans, groups and existing rows and write the accepted
 * ones, and ConvertImp*DTOToDataTable turns the same DTOs back into a result sheet. Plans and
 * groups are fetched once per batch, and progress is reported through the given callback before
 * each row is checked.
 */
using MyTools = RENNOTIA.Common.MyTools;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Model.Common;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll.Filter;
using System.Diagnostics;
using System.Text;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    public partial class BExtraidea
    {
        /// <summary>
        /// Failure text given to every row and to the summary when the account check in the import
        /// and modify methods denies the import.
        /// </summary>
        private const string SAMPLE_IMPORT_ERROR_INFO = "限制行业的用户无法导入该样式";
        /// <summary>
        /// Row cache keyed by Extraideauuid. It is static, so one map is shared by all callers.
        /// GetBindingDataIndex empties it, and Update(list) drops the entries for the models it
        /// writes.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();        
        /// <summary>
        /// Ordered Extraideauuid values from the most recent GetBindingDataIndex call. The
        /// unfiltered branch replaces the list object itself, so a reference held from an earlier
        /// call can go stale.
        /// </summary>
        public static List<string> extraIdeaIndexList = new List<string>();

        /// <summary>
        /// Plain flag exposed through FilterEnabled. GetBindingDataIndex decides whether to filter
        /// by CurrentFilters.Count, not by this flag.
        /// </summary>
        private static bool filterEnabled = false;
        /// <summary>
        /// Active filters, keyed by name. GetUuidsByFilter intersects their results, and AddFilters
        /// is the only method here that changes the set.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        public static bool FilterEnabled { get { return BExtraidea.filterEnabled; } set { BExtraidea.filterEnabled = value; } }
        public static Dictionary<string, BaseFilter> CurrentFilters { get { return BExtraidea.currentFilters; } }

        /// <summary>
        /// Merges filters into CurrentFilters by key. A non-null value adds a key or replaces it,
        /// and a null value removes an existing key. A null value for a key that is not present is
        /// ignored, so passing null is how a caller clears one filter.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var filterPair in filters)
            {
                if (!CurrentFilters.ContainsKey(filterPair.Key))
                {
                    if (filterPair.Value != null)
                    {
                        CurrentFilters.Add(filterPair.Key, filterPair.Value);
                    }                    
                }
                else
                {
                    if (filterPair.Value != null)
                    {
                        CurrentFilters[filterPair.Key] = filterPair.Value;
                    }
                    else
                    {
                        CurrentFilters.Remove(filterPair.Key);
                    }
                }
            }
        }
         
        /// <summary>
        /// Rebuilds extraIdeaIndexList from a custom query and empties the row cache first, so
        /// cached rows never outlive a new index. With no filters the query result becomes the list
        /// as returned. With filters, only uuids that both the query and every filter return are
        /// kept, in query order. For example, query [a,b,c] and filter set {c,a} give [a,c].
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Extraidea");
            // The cache is emptied before the query runs, so any row looked up after this point
            // has to be loaded again.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();
            }

            SqlLimit limits = new SqlLimit();
            limits.EndLine = 1000;

            // Filtered branch: the list was just cleared, so if either the query or the filter
            // intersection is empty it stays empty.
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuids = GetUuidsByFilter(key);
                List<string> indexLists = Setting.iExtraidea.GetCustomQuery(key, sql, parameters);
                if (indexLists != null && indexLists.Count > 0 && uuids.Count > 0)
                {
                    // The list is walked in order and the hash set is only probed, so the query's
                    // sort order survives filtering.
                    foreach (string s in indexLists)
                    {
                        if (uuids.Contains(s))
                        {
                            extraIdeaIndexList.Add(s);
                        }
                    }
                }
            }
            else
            {
                // No filters active, so the query result is used as the index directly.
                extraIdeaIndexList = Setting.iExtraidea.GetCustomQuery(key, sql, parameters);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Extraidea");
        }

        /// <summary>
        /// Loads the main-table rows whose uuid is in indexs, sorted by sorts. Each uuid is wrapped
        /// in single quotes inside an IN list.
        /// </summary>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", indexs)).Append("')");
            return Setting.iExtraidea.GetTableALL(key, where.ToString(), sorts, null, null); ;
        }
         
        /// <summary>
        /// Returns the rows in indexs whose pause column differs from the given flag. For example,
        /// pause=true builds "pause&lt;&gt;1" and so returns the rows that are not paused, which a
        /// caller can then switch to paused.
        /// </summary>
        public static IList<MExtraidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", indexs))
                .Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// Returns the rows in indexs whose Tag is not 0.
        /// </summary>
        public static IList<MExtraidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", indexs))
                .Append("') and Tag <>").Append(0);
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// Passes straight to the data layer's DataValidation for the given groups and device
        /// types.
        /// </summary>
        public static void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes)
        { 
            Setting.iExtraidea.DataValidation(key, groupuuids, deviceTypes);
        }

        /// <summary>
        /// Deletes by Groupuuid. The values are joined without quotes, unlike the quoted Planuuid
        /// and Extraideauuid variants, so each element goes into the SQL text exactly as given.
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid in (").Append(String.Join(",", cpcGroupuuids)).Append(")");
            Setting.iExtraidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Inserts one model through the list insert. Returns the first returned model, or null
        /// when the data layer returns nothing.
        /// </summary>
        public static MExtraidea Insert(DBKey key, MExtraidea model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            List<MExtraidea> insertResultList = Setting.iExtraidea.Insert(key, new List<MExtraidea>() { model }, InsertAsyncCallbackEvent);

            return insertResultList != null && insertResultList.Count > 0 ? insertResultList[0] : null;
        }

        public static void Insert(DBKey key, List<MExtraidea> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            Setting.iExtraidea.Insert(key, list, InsertAsyncCallbackEvent);
        }

        public static void Update(DBKey key, MExtraidea model, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iExtraidea.Update(key, new List<MExtraidea>() { model }, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// Writes the models, then drops each one's uuid from bindingDataKey so the next read takes
        /// the new values from the database.
        /// </summary>
        public static void Update(DBKey key, List<MExtraidea> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iExtraidea.Update(key, list, UpdateAsyncCallbackEvent);

            foreach (MExtraidea model in list)
            {
                if (bindingDataKey.ContainsKey(model.Extraideauuid))
                {
                    bindingDataKey.Remove(model.Extraideauuid);
                }
            }
        }

        /// <summary>
        /// Tells whether any row among uuids holds a value in column col other than value. col must
        /// be a member name of one of three enums, which picks the table. The enums are tested in
        /// the order picture, subchain, main, so a name defined in more than one resolves to the
        /// first. Only subchain lookups are limited to the given rank. For example, col "Name",
        /// value "A" and rank 2 ask whether any listed idea's second subchain is named something
        /// other than "A".
        /// </summary>
        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            StringBuilder sql = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(EExtraideaPic), col))
            {
                sql.Append("from [ExtraideaPic] where 1=1 ");
            }
            else if (Enum.IsDefined(typeof(EExtraideaSubchain), col))
            {
                sql.Append("from [ExtraideaSubchain] where rank=" + rank);
            }
            else if (Enum.IsDefined(typeof(EExtraidea), col))
            {
                sql.Append("from [Extraidea] where 1=1 ");
            }
            else
            {
                // A col that is not defined in any of the three enums is rejected before any SQL
                // is built.
                throw new ArgumentException("Unknown column: " + col, "col");
            }
            // Single quotes in value and in each uuid are doubled so they stay inside their SQL
            // string literals. A null value is compared as the empty string. In SQLite "!=" yields
            // NULL when the column is NULL, so such rows never count as differing.
            sql.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, (value ?? string.Empty).Replace("'", "''"));
            sql.Append(string.Join("','", uuids.Select(u => (u ?? string.Empty).Replace("'", "''")).ToArray()));
            // "limit 0,1" stops at the first differing row, because the caller only needs to know
            // whether one exists.
            sql.Append("') limit 0,1");
            List<string> list = Setting.iExtraidea.GetCustomQuery(key, sql.ToString());
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Deletes by CpcPlanId. The ids are joined without quotes, so they go into the SQL text as
        /// given.
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder where = new StringBuilder(" where CpcPlanId in (").Append(String.Join(",", cpcPlanIds)).Append(")");
            Setting.iExtraidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Deletes every row whose Planuuid is in planuuids. Each value is quoted in the IN list.
        /// </summary>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(String.Join("','", planuuids)).Append("')");
            Setting.iExtraidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }
         
        /// <summary>
        /// Counts all rows with a scalar count(1) and no WHERE, sort or group.
        /// </summary>
        public static int ExtraideaCount(DBKey key)
        {
            return Convert.ToInt32(Setting.iExtraidea.ExecuteScalar(key, "count(1)", null, null, null, null));
        }

        /// <summary>
        /// Counts rows whose Pause column equals 0, using a structured SqlWhere instead of raw SQL
        /// text.
        /// </summary>
        public static int EnabledExtraideaCount(DBKey key)
        {
            SqlWhere enableWhere = new SqlWhere
            {
                ColumnName = EExtraidea.Pause.ToString(),
                Value = 0,
                Search = SearchSign.Equal
            };
            return Convert.ToInt32(Setting.iExtraidea.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { enableWhere }, null, null, null));
        }

        /// <summary>
        /// Loads rows by the server-side ExtraideaId and keys the result by that id as a string.
        /// Ids that do not parse as long are dropped before the SQL is built. Rows with id 0 are
        /// skipped, and a duplicate id among the returned rows makes Dictionary.Add throw. The key
        /// is the parsed number's ToString, so an input such as "0123" matches row 123 but is keyed
        /// "123"; callers that look up with their own strings only find canonical forms.
        /// </summary>
        public static Dictionary<string, MExtraidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, EExtraidea[] columns)
        {
            string[] numericIds = ExtraideaIds.Where(id => { long number; return long.TryParse(id, out number); }).ToArray();
            StringBuilder where = new StringBuilder(" where ExtraideaId in (").Append(String.Join(",", numericIds)).Append(")");
            IList<MExtraidea> resultList = Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MExtraidea> resultDic = new Dictionary<string, MExtraidea>();
            foreach (MExtraidea model in resultList)
            {
                if (model.ExtraideaId != 0)
                {
                    resultDic.Add(model.ExtraideaId.ToString(), model);
                }
            }
            return resultDic;
        }
        /// <summary>
        /// Loads rows by uuid with the chosen columns. The uuids are joined without quotes.
        /// </summary>
        public static List<MExtraidea> GetExtraideaByExtraideauuids(DBKey key, string[] ExtraideauuIds, EExtraidea[] columns)
        {
            StringBuilder where = new StringBuilder(" where ExtraideauuId in (").Append(String.Join(",", ExtraideauuIds)).Append(")");
            List<MExtraidea> resultList = Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, columns, null, null);
            return resultList;
        }

        /// <summary>
        /// Loads every row with only the Extraideauuid column filled.
        /// </summary>
        public static List<MExtraidea> GetAllExtrauuids(DBKey key)
        {
            return Setting.iExtraidea.GetList(key, null, null, null, null, new EExtraidea[] { EExtraidea.Extraideauuid }, null, null);
        }

        /// <summary>
        /// Same lookup as the overload above, with a null column list passed to GetList.
        /// </summary>
        public static Dictionary<string, MExtraidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds)
        {
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null);
        }

        /// <summary>
        /// Single-uuid lookup through GetExtraideaByIDs. Returns the first match, or null when none
        /// is found.
        /// </summary>
        public static MExtraidea GetExtraideaByID(DBKey key, string uuid)
        {
            List<MExtraidea> list = GetExtraideaByIDs(key, new List<string>() { uuid });

            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// A null or empty id list returns an empty list at once instead of running a query with an
        /// empty IN clause.
        /// </summary>
        public static List<MExtraidea> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MExtraidea>();
            }

            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", ids.ToArray())).Append("')");
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// Loads every row whose Groupuuid is in the array, with each value quoted.
        /// </summary>
        public static IList<MExtraidea> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid in ('").Append(String.Join("','", groupuuid)).Append("')");
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// Same group lookup, narrowed to rows whose tag column equals the numeric value of tag.
        /// </summary>
        public static List<MExtraidea> GetExtraideaByGroupuuids(DBKey key, List<string> groupuuid, MelrorixEnum.OnlineType tag)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid in ('").Append(String.Join("','", groupuuid)).Append("')").Append(" and tag =" + (int)tag);
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null); ;
        }

        /// <summary>
        /// Loads the rows of one group. groupuuid is placed between quotes without escaping.
        /// </summary>
        public static IList<MExtraidea> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid ='").Append(groupuuid).Append("'");
            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// 一次性根据planUuid和几个groupUuid查询出相应的附加创意 当planUuid为空时返回空数据
        /// </summary>
        public static Dictionary<string, List<MExtraidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // An empty planUuid is answered with an empty map before any query runs.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MExtraidea>>();
            }
            StringBuilder where = new StringBuilder(" where Planuuid ='").Append(planUuid).Append("' and Groupuuid in ('").Append(String.Join("','", groupUuids)).Append("')");            
            // Passes a grouping on Groupuuid and Extraideauuid to GetList, so each idea uuid
            // within a group appears in the result once.
            SqlGroup group = new SqlGroup() { ColumnName = new string[2] { EExtraidea.Groupuuid.ToString(), EExtraidea.Extraideauuid.ToString() } };
            Dictionary<string, List<MExtraidea>> resultMap = new Dictionary<string, List<MExtraidea>>();
            IList<MExtraidea> resultList = Setting.iExtraidea.GetList(key, where.ToString(), null, group, null);            
            // Buckets the rows by Groupuuid in the order they are returned. A requested group with
            // no ideas has no key in the map, so callers must not expect an entry for every
            // groupUuid.
            foreach (MExtraidea idea in resultList)
            {
                List<MExtraidea> ideaTmp = null;
                if (resultMap.ContainsKey(idea.Groupuuid))
                {
                    resultMap.TryGetValue(idea.Groupuuid, out ideaTmp);
                }
                else
                {
                    ideaTmp = new List<MExtraidea>();
                    resultMap.Add(idea.Groupuuid, ideaTmp);
                }
                ideaTmp.Add(idea);
            } 
            return resultMap;
        }
        /// <summary>
        /// Same as the overload above, with a DeviceType filter placed ahead of the plan and group
        /// conditions, so PC and mobile ideas of one group can be fetched apart.
        /// </summary>
        public static Dictionary<string, List<MExtraidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids,MelrorixEnum.DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MExtraidea>>();
            }
            StringBuilder where = new StringBuilder(" where ").Append("DeviceType = ").Append((int)deviceType).Append(" and ")
                .Append("Planuuid ='").Append(planUuid).Append("' and Groupuuid in ('").Append(String.Join("','", groupUuids)).Append("')");
            SqlGroup group = new SqlGroup() { ColumnName = new string[2] { EExtraidea.Groupuuid.ToString(), EExtraidea.Extraideauuid.ToString() } };
            Dictionary<string, List<MExtraidea>> resultMap = new Dictionary<string, List<MExtraidea>>();
            IList<MExtraidea> resultList = Setting.iExtraidea.GetList(key, where.ToString(), null, group, null);
            foreach (MExtraidea idea in resultList)
            {
                List<MExtraidea> ideaTmp = null;
                if (resultMap.ContainsKey(idea.Groupuuid))
                {
                    resultMap.TryGetValue(idea.Groupuuid, out ideaTmp);
                }
                else
                {
                    ideaTmp = new List<MExtraidea>();
                    resultMap.Add(idea.Groupuuid, ideaTmp);
                }
                ideaTmp.Add(idea);
            }
            return resultMap;
        }
        /// <summary>
        /// Deletes the given uuids with no callback.
        /// </summary>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", extraIdeaUuids)).Append("')");
            Setting.iExtraidea.Delete(key, where.ToString(), null);
        }

        /// <summary>
        /// Sets Tag on each passed model in place, then saves them through Update(list), which also
        /// evicts them from the cache. The caller's objects keep the new tag afterwards.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MExtraidea> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            foreach (MExtraidea model in extraIdeas)
            {
                model.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

         
        /// <summary>
        /// Gathers ideas ready for upload. Plans in failedPlan are left out, groups in failedGroup
        /// are excluded, and only rows whose Tag is TagModified, Tagd2CPause or TagRestore are
        /// kept. If every plan failed the IN list is "('')", which only matches an empty Planuuid.
        /// </summary>
        public static List<MExtraidea> GetUploadExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MExtraidea> list = new List<MExtraidea>();
            List<string> planData = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planData.Add(plan.Planuuid);
                }
            }
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(String.Join("','", planData.ToArray()))
                .Append("') and Groupuuid not in ('").Append(String.Join("','", failedGroup.ToArray())).Append("') and Tag in (")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.TagModified)).Append(",").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Tagd2CPause))
                .Append(",").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.TagRestore)).Append(")");
            list.AddRange(Setting.iExtraidea.GetList(key, where.ToString(), null, null, null));
            return list;
        }

        /// <summary>
        /// Returns the uuids of rows with the given tag and localstate 0 in the listed plans,
        /// leaving out the listed groups. A null or empty planuuids returns null, not an empty
        /// list, so callers must check for null.
        /// </summary>
        public static List<string> GetUploaduuIds(DBKey key, List<string> planuuids, List<string> groupuuids, MelrorixEnum.OnlineType tag)
        {
            List<MExtraidea> list = new List<MExtraidea>();
            if (planuuids == null || planuuids.Count == 0)
            {
                return null;
            }
            StringBuilder where = new StringBuilder();
            where.Append("where tag=" + (int)tag + " and localstate=0 and planuuid in (");
            foreach (string planuuid in planuuids)
            {
                where.Append(planuuid + ",");
            }
            where.Remove(where.Length - 1, 1).Append(")");
            // The group exclusion is added only when groups are given, which avoids an empty "not
            // in ()".
            if (groupuuids != null && groupuuids.Count > 0)
            {
                where.Append(" and groupuuid not in (");
                foreach (string guuid in groupuuids)
                {
                    where.Append(guuid + ",");
                }
                where.Remove(where.Length - 1, 1).Append(")");
            }
            list = Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, new EExtraidea[] { EExtraidea.Extraideauuid }, null, null);
            // Only the uuid column was requested, so only that column is read from each result
            // row.
            return list.Select(r => r.Extraideauuid.ToString()).ToList();
        }

        /// <summary>
        /// Loads the rows for the given uuids, sorted ascending by ExtraideaId. A null or empty
        /// input returns null. The uuids are comma-joined without quotes, the same way as in
        /// GetUploaduuIds.
        /// </summary>
        public static List<MExtraidea> GetUploadByExtrauuids(DBKey key, List<string> extrauuids)
        {
            List<MExtraidea> list = new List<MExtraidea>();
            if (extrauuids == null || extrauuids.Count == 0)
            {
                return null;
            }
            StringBuilder where = new StringBuilder();
            where.Append("where Extraideauuid  in (");
            foreach (string extrauuid in extrauuids)
            {
                where.Append(extrauuid + ",");
            }
            where.Remove(where.Length - 1, 1).Append(")");
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort() { Order = Order.ASC, ColumnName = EExtraidea.ExtraideaId.ToString() });
            return Setting.iExtraidea.GetList(key, where.ToString(), sorts, null, null);
        }

        /// <summary>
        /// Returns, rather than counts, the rows in the given plans and outside NotInGroupUUids
        /// whose Tag is not Tag0Upload. Only uuid, CpcPlanId and GroupId are loaded, so callers
        /// count or group the list themselves.
        /// </summary>
        public static List<MExtraidea> GetUploadLExtraIDeaCount(DBKey dbkey, List<string> planUUids, List<string> NotInGroupUUids)
        {
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(String.Join("','", planUUids.ToArray())).Append("') and Groupuuid not in ('").Append(String.Join("','", NotInGroupUUids.ToArray())).Append("') and Tag <> ").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Tag0Upload));
            EExtraidea[] list = new EExtraidea[3] { EExtraidea.Extraideauuid, EExtraidea.CpcPlanId, EExtraidea.GroupId };
            return Setting.iExtraidea.GetList(dbkey, where.ToString(), null, null, null, list, null, null); ;
        }

        /// <summary>
        /// Collects ExtraideaId from every row. Full rows are loaded with no column list, and
        /// local-only rows add their id as stored, 0 where nothing was assigned.
        /// </summary>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            List<long> list = new List<long>();
            List<MExtraidea> ExtraideaList = Setting.iExtraidea.GetList(key, null, null, null, null);
            foreach (MExtraidea gm in ExtraideaList)
            {
                list.Add(gm.ExtraideaId);
            }
            return list;
        }

        /// <summary>
        /// Counts the rows with a literal SQL statement instead of the structured ExecuteScalar
        /// used by ExtraideaCount.
        /// </summary>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            object result = Setting.iExtraidea.ExecuteScalarCustom(key, "SELECT count(1) From Extraidea");
            return MyTools.MyToInt32(result);
        }

        /// <summary>
        /// Sets CpcPlanId on every idea of one plan, for example once the plan has received a
        /// server id. planuuid is placed between quotes as given.
        /// </summary>
        public static void UpdateExtraideaPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE Extraidea SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}'", planuuid);
            Setting.iExtraidea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Builds one "UPDATE ...;" statement per pair and sends them all in a single
        /// ExecuteNonQuery call, so one call changes the GroupId of many groups. An empty
        /// dictionary sends an empty string.
        /// </summary>
        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (var pair in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE Extraidea SET GroupId = {0} WHERE Groupuuid = '{1}';", pair.Value, pair.Key);
            }
            Setting.iExtraidea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Checks with a one-row limit whether any of the given uuids carries the tag. The tag is
        /// written as its short value.
        /// </summary>
        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", uuids.ToArray())).Append("') and Tag = " + (short)tag);
            IList<MExtraidea> list = Setting.iExtraidea.GetList(key, where.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Applies server status results to local rows. The value lists are parallel to
        /// cpcExtraideaIdList: index i of each list belongs to id i, so every list must be at least
        /// as long as the id list. Rows are matched by the server id through
        /// GetExtraideaByExtraideaIds, and ids with no local row are skipped.
        /// </summary>
        public static void updateStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> subchainStatusList, List<int> picStatusList,
            List<int> pauseList, List<int> validateList, List<string> subchainAuditFailedReasonList, List<string> picAuditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }

            // Only uuid and id are loaded, so every other field of these models keeps the model's
            // default until the assignments below fill it.
            Dictionary<string, MExtraidea> dicExtraidea = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new EExtraidea[] { EExtraidea.Extraideauuid, EExtraidea.ExtraideaId });
            if (dicExtraidea != null && dicExtraidea.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    // The lookup uses the caller's string, so an id the dictionary keys in a
                    // different form, such as with leading zeros, is not found and left unchanged.
                    if (dicExtraidea.ContainsKey(cpcExtraideaId))
                    {
                        //赋值状态,这里保存修改状态到数据库
                        dicExtraidea[cpcExtraideaId].Pause = pauseList[i] == 1;
                        dicExtraidea[cpcExtraideaId].Validity = validateList[i];
                        dicExtraidea[cpcExtraideaId].PicStatus = (MelrorixEnum.StatusAll)picStatusList[i];
                        dicExtraidea[cpcExtraideaId].SubchainStatus = (MelrorixEnum.StatusAll)subchainStatusList[i];
                        dicExtraidea[cpcExtraideaId].SubchainAuditFailedReason = subchainAuditFailedReasonList[i];
                        dicExtraidea[cpcExtraideaId].PicAuditFailedReason = picAuditFailedReasonList[i];
                        //附加创意的Subchain和pic状态不能由一次更新控制，分两次。
                        dicExtraidea[cpcExtraideaId].SubchainList = null;
                        dicExtraidea[cpcExtraideaId].PicList = null;
                    }
                }
                // The whole dictionary is written in one call with the caller's callback. Update
                // here goes straight to the data layer, so bindingDataKey is not evicted.
                Setting.iExtraidea.Update(aDbkey, dicExtraidea.Values.ToList(), AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// Returns the distinct localstate values found among the given uuids. An empty set means
        /// none of them exist.
        /// </summary>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sql = new StringBuilder("select distinct localstate from extraidea where extraideauuid in ('");
            sql.Append(String.Join("','", extraideaUuids.ToArray()));
            sql.Append("')");

            return Setting.iExtraidea.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// Tells whether any row's localstate is greater than the numeric value of errorCode.
        /// "limit 1" makes the query stop at the first such row.
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            StringBuilder sql = new StringBuilder("select localstate from extraidea where localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");

            HashSet<int> result = Setting.iExtraidea.GetCustomQueryLocalState(dBKey, sql.ToString());
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each row of a PC sheet by column position, not by header: 0 plan, 1 group, 2-11
        /// five pairs of subchain name and URL, 12 picture path, 13 picture URL. Subchain names are
        /// space-normalized, converted to half-width and from traditional to simplified Chinese,
        /// then cleaned by ReplaceChar. URLs are made half-width and have the ideographic full stop
        /// replaced with '.'. The picture path is only trimmed, so it stays a usable file path.
        /// Each DTO starts as a success with no failure text, and later stages set it to failed
        /// when needed.
        /// </summary>
        public static List<ModelImpPCExtraideaDTO> GetPCExtraideaImportDTO(DataTable dtExtraidea)
        {
            List<ModelImpPCExtraideaDTO> list = new List<ModelImpPCExtraideaDTO>();
            foreach (DataRow row in dtExtraidea.Rows)
            {
                list.Add(new ModelImpPCExtraideaDTO()
                {
                    PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[0].ToString().Trim())),
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[1].ToString().Trim())),
                    SubchainName1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[2].ToString().Trim())))),
                    SubchainUrl1 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[3].ToString().Trim()))).Replace('。', '.'),
                    SubchainName2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[4].ToString().Trim())))),
                    SubchainUrl2 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[5].ToString().Trim()))).Replace('。', '.'),
                    SubchainName3 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[6].ToString().Trim())))),
                    SubchainUrl3 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[7].ToString().Trim()))).Replace('。', '.'),
                    SubchainName4 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[8].ToString().Trim())))),
                    SubchainUrl4 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[9].ToString().Trim()))).Replace('。', '.'),
                    SubchainName5 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[10].ToString().Trim())))),
                    SubchainUrl5 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[11].ToString().Trim()))).Replace('。', '.'),
                    Pic = row[12].ToString().Trim(),
                    PicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[13].ToString().Trim()))).Replace('。', '.'),
                    FailedReason = "",
                    ImportResult = true,
                    Pause = false
                });
            }
            return list;
        }

        /// <summary>
        /// Mobile counterpart of the PC reader: columns 0-9 hold four subchain pairs, 10 the
        /// picture path and 11 the picture URL. SubchainName5 and SubchainUrl5 are never set here.
        /// </summary>
        public static List<ModelImpMobileExtraideaDTO> GetMobileExtraideaImportDTO(DataTable dtExtraidea)
        {
            List<ModelImpMobileExtraideaDTO> list = new List<ModelImpMobileExtraideaDTO>();
            foreach (DataRow row in dtExtraidea.Rows)
            {
                list.Add(new ModelImpMobileExtraideaDTO()
                {
                    PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[0].ToString().Trim())),
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[1].ToString().Trim())),
                    SubchainName1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[2].ToString().Trim())))),
                    SubchainUrl1 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[3].ToString().Trim()))).Replace('。', '.'),
                    SubchainName2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[4].ToString().Trim())))),
                    SubchainUrl2 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[5].ToString().Trim()))).Replace('。', '.'),
                    SubchainName3 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[6].ToString().Trim())))),
                    SubchainUrl3 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[7].ToString().Trim()))).Replace('。', '.'),
                    SubchainName4 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[8].ToString().Trim())))),
                    SubchainUrl4 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[9].ToString().Trim()))).Replace('。', '.'),
                    Pic = row[10].ToString().Trim(),
                    PicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[11].ToString().Trim()))).Replace('。', '.'),
                    FailedReason = "",
                    ImportResult = true,
                    Pause = false
                });
            }
            return list;
        }


        /// <summary>
        /// Reader for the PC update sheet. Column 0 carries the ExtraIdeaId and is not trimmed, 1-2
        /// plan and group, 3-12 five subchain pairs, 13 a preview picture URL, 14 the picture path
        /// and 15 the picture URL. Every other column is shifted one to the right compared with the
        /// insert sheet.
        /// </summary>
        public static List<ModelImpPCExtraideaDTO> GetPCExtraideaImportUpdateDTO(DataTable dtExtraidea)
        {
            List<ModelImpPCExtraideaDTO> list = new List<ModelImpPCExtraideaDTO>();
            foreach (DataRow row in dtExtraidea.Rows)
            {
                list.Add(new ModelImpPCExtraideaDTO()
                {
                    ExtraIdeaId = MyConvert.ReplaceChar(row[0].ToString()),
                    PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[1].ToString().Trim())),
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[2].ToString().Trim())),
                    SubchainName1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[3].ToString().Trim())))),
                    SubchainUrl1 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[4].ToString().Trim()))).Replace('。', '.'),
                    SubchainName2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[5].ToString().Trim())))),
                    SubchainUrl2 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[6].ToString().Trim()))).Replace('。', '.'),
                    SubchainName3 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[7].ToString().Trim())))),
                    SubchainUrl3 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[8].ToString().Trim()))).Replace('。', '.'),
                    SubchainName4 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[9].ToString().Trim())))),
                    SubchainUrl4 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[10].ToString().Trim()))).Replace('。', '.'),
                    SubchainName5 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[11].ToString().Trim())))),
                    SubchainUrl5 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[12].ToString().Trim()))).Replace('。', '.'),
                    PreviewPicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[13].ToString().Trim()))).Replace('。', '.'),
                    Pic = row[14].ToString().Trim(),
                    PicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[15].ToString().Trim()))).Replace('。', '.'),
                    FailedReason = "",
                    ImportResult = true,
                    Pause = false
                });
            }
            return list;
        }

        /// <summary>
        /// Reader for the mobile update sheet: 0 id, 1-2 plan and group, 3-10 four subchain pairs,
        /// 11 preview picture URL, 12 picture path, 13 picture URL.
        /// </summary>
        public static List<ModelImpMobileExtraideaDTO> GetMobileExtraideaImportUpdateDTO(DataTable dtExtraidea)
        {
            List<ModelImpMobileExtraideaDTO> list = new List<ModelImpMobileExtraideaDTO>();
            foreach (DataRow row in dtExtraidea.Rows)
            {
                list.Add(new ModelImpMobileExtraideaDTO()
                {
                    ExtraIdeaId = MyConvert.ReplaceChar(row[0].ToString()),
                    PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[1].ToString().Trim())),
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(row[2].ToString().Trim())),
                    SubchainName1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[3].ToString().Trim())))),
                    SubchainUrl1 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[4].ToString().Trim()))).Replace('。', '.'),
                    SubchainName2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[5].ToString().Trim())))),
                    SubchainUrl2 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[6].ToString().Trim()))).Replace('。', '.'),
                    SubchainName3 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[7].ToString().Trim())))),
                    SubchainUrl3 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[8].ToString().Trim()))).Replace('。', '.'),
                    SubchainName4 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[9].ToString().Trim())))),
                    SubchainUrl4 = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[10].ToString().Trim()))).Replace('。', '.'),
                    PreviewPicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[11].ToString().Trim()))).Replace('。', '.'),
                    Pic = row[12].ToString().Trim(),
                    PicUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(row[13].ToString().Trim()))).Replace('。', '.'),
                    FailedReason = "",
                    ImportResult = true,
                    Pause = false
                });
            }
            return list;
        }

        #region 导入更新附加创意

        /// <summary>
        /// Creates new PC ideas from validated DTOs and returns the same list with each DTO's
        /// ImportResult and FailedReason set. imp.FailedReason collects every row's reasons, and
        /// imp.OpResult is success only if no row failed. Import_Callback is called once per row
        /// before that row is checked, so progress counts rows seen, not rows saved. Rows that pass
        /// are written in blocks of 10000 and then in a final call.
        /// </summary>
        public static List<ModelImpPCExtraideaDTO> ImportPCExtraideaFromExcel(DBKey key, List<ModelImpPCExtraideaDTO> liExtraideas, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {

            // The account check runs before anything else. When it fails, every row is marked
            // failed with the same message and nothing is written.
            bool isImport = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample");
            if (!isImport)
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;

                foreach (var extraideaDTO in liExtraideas)
                {
                    extraideaDTO.ImportResult = false;
                    extraideaDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                }
                return liExtraideas;
            }

            bool result = true;
            if (liExtraideas == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return null;
            }

            List<MExtraidea> liExtidea = new List<MExtraidea>();
            HashSet<string> insertIdeaGroup = new HashSet<string>();
            string[] domainUrls = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            ImportAsyncCallbackEvnetResult importModel = new ImportAsyncCallbackEvnetResult();

            importModel.Totality = liExtraideas.Count;

            int cur = 0;

            List<string> listPlanName = new List<string>();
            List<string> listGroupName = new List<string>();
            List<string> listPlanuuid = new List<string>();

            Dictionary<string, List<MGroup>> dicGroup = new Dictionary<string, List<MGroup>>();

            // Distinct plan and group names are collected first, so plans need one query and
            // groups one query per plan, instead of queries for every row.
            foreach (var extraideaImp in liExtraideas)
            {
                if (!listPlanName.Contains(extraideaImp.PlanName))
                {
                    listPlanName.Add(extraideaImp.PlanName);
                }
                if (!listGroupName.Contains(extraideaImp.GroupName))
                {
                    listGroupName.Add(extraideaImp.GroupName);
                }
            }

            List<MPlan> liPlan = new List<MPlan>();
            liPlan = BPlan.GetPlansByName(key, listPlanName.ToArray());
            HashSet<string> hsPlanNames = new HashSet<string>();

            // Each found plan gets its list of groups, matched by all collected group names within
            // that plan. So a row only finds its group if the group lives under the plan the row
            // names.
            foreach (var plan in liPlan)
            {
                if (!hsPlanNames.Contains(plan.CpcPlanName))
                {
                    hsPlanNames.Add(plan.CpcPlanName);
                }
                if (!dicGroup.ContainsKey(plan.Planuuid))
                {
                    dicGroup.Add(plan.Planuuid, BGroup.GetGroupsByName(key, listGroupName.ToArray(), plan.Planuuid));
                }
            }

            foreach (var extraideaImp in liExtraideas)
            {
                MPlan planTmp = new MPlan();
                MGroup groupTmp = new MGroup();

                // Progress is reported before any check, so a row that fails still advances
                // CurrentNumber.
                ++importModel.CurrentNumber;
                cur++;
                Import_Callback(new MyAsyncResult(importModel));

                List<string> sbErrorInfo = new List<string>();

                //额外验证图片是否可上传，完善请求模型
                extraideaImp.DomainUrls = domainUrls;
                // DomainUrls has to be set before InsertValidate, because the validation reads it
                // from the DTO.
                if (!extraideaImp.InsertValidate(ref sbErrorInfo))
                {
                    result = false;
                    imp.FailedReason += string.Join(";", sbErrorInfo.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", sbErrorInfo.ToArray());
                    continue;
                }
                if (!hsPlanNames.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    continue;
                }
                else
                {
                    // If two plans share a name, the first one in liPlan is used.
                    planTmp = liPlan.Find(m => m.CpcPlanName.Equals(extraideaImp.PlanName));
                }

                // Every plan in liPlan got an entry in dicGroup above, so this lookup finds one
                // for any plan reached here, and groupTmp becomes null only when the group name is
                // missing under that plan.
                if (dicGroup.ContainsKey(planTmp.Planuuid))
                {
                    List<MGroup> liGroup = dicGroup[planTmp.Planuuid];
                    groupTmp = liGroup.Find(g => g.GroupName.Equals(extraideaImp.GroupName));
                }

                if (groupTmp == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    continue;
                }
                //验证一个推广组下，只能存在一种样式  现根据推广组UUid验证是否有创意，有就不允许添加
                string uuidIdea = string.Format("{0}|{1}", planTmp.Planuuid, groupTmp.Groupuuid);
                bool isHaveIdea = IsHaveSameIdeaInOneGroup(key, planTmp.Planuuid, groupTmp.Groupuuid, MelrorixEnum.DeviceType.PC);
                if (isHaveIdea || insertIdeaGroup.Contains(uuidIdea))
                {
                    imp.FailedReason += "每一个推广组下最多添加1个附加创意;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "每一个推广组下最多添加1个附加创意";
                    continue;
                }
                // The key is recorded only after all checks pass, so a rejected row does not block
                // a later row for the same group.
                insertIdeaGroup.Add(uuidIdea);

                MExtraidea modelExtraidea = new MExtraidea();
                // Each new idea gets a local uuid and ExtraideaId 0 (no server id yet). The
                // TagModified tag marks it for upload, as GetUploadExtraideas shows.
                modelExtraidea.Extraideauuid = NewUUID(key);
                modelExtraidea.ExtraideaId = 0;
                modelExtraidea.CpcPlanId = planTmp.CpcPlanId;
                modelExtraidea.Planuuid = planTmp.Planuuid;
                modelExtraidea.Groupuuid = groupTmp.Groupuuid;
                modelExtraidea.GroupId = groupTmp.GroupID;
                modelExtraidea.Tag = MelrorixEnum.OnlineType.TagModified;
                modelExtraidea.LocalState = (int)MelrorixEnum.ErrorCode.Success;

                modelExtraidea.Pause = extraideaImp.Pause;
                modelExtraidea.PauseTag = MelrorixEnum.ColumnState.eUpdated;
                modelExtraidea.CreateTime = DateTime.Now;
                modelExtraidea.UpdateTime = DateTime.Now;
                modelExtraidea.DeviceType = (int)MelrorixEnum.DeviceType.PC;
                // All five ranks are created even when a name or URL is empty. Each backup field
                // starts equal to the current value, and each column tag is eUpdated.
                modelExtraidea.SubchainList = new List<MExtraideaSubchain>
                {
                     new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName1,
                        NameBackup = extraideaImp.SubchainName1,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl1,
                        UrlBackup = extraideaImp.SubchainUrl1, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated, 
                        Rank = 1
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName2,
                        NameBackup = extraideaImp.SubchainName2,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl2, 
                        UrlBackup = extraideaImp.SubchainUrl2, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated, 
                        Rank = 2
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName3,
                        NameBackup = extraideaImp.SubchainName3,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl3,
                        UrlBackup = extraideaImp.SubchainUrl3, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 3
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName4,
                        NameBackup = extraideaImp.SubchainName4,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl4,
                        UrlBackup = extraideaImp.SubchainUrl4, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 4
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName5,
                        NameBackup = extraideaImp.SubchainName5,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl5,
                        UrlBackup = extraideaImp.SubchainUrl5, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 5
                    }
                };
                modelExtraidea.PicList = new List<MExtraideaPic>();
                MExtraideaPic pic = new MExtraideaPic()
                {
                    Extraideauuid = modelExtraidea.Extraideauuid,
                    Pic = MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", modelExtraidea.Extraideauuid, System.IO.Path.GetFileName(extraideaImp.Pic))), new bool[1]),
                    PicTag = MelrorixEnum.ColumnState.eUpdated,
                    PicUrl = extraideaImp.PicUrl,
                    PicUrlBackup = extraideaImp.PicUrl,
                    PicUrlTag = MelrorixEnum.ColumnState.eUpdated
                };
                modelExtraidea.PicList.Add(pic);

                liExtidea.Add(modelExtraidea);
                // After every 10000th accepted row the batch is inserted and emptied, which limits
                // the size of any one insert. For example, 25000 accepted rows are written as
                // 10000, 10000 and then 5000 by the final flush.
                if (liExtidea.Count % 10000 == 0)
                {
                    Insert(key, liExtidea, null);
                    liExtidea.Clear();
                }
            }

            if (liExtidea.Count > 0)
            {
                Insert(key, liExtidea, null);
                liExtidea.Clear();
            }

            stopwatch.Stop();
            // The log shows the number of input rows, not the number inserted.
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));

            imp.OpResult = result ? "导入成功" : "导入失败";
            return liExtraideas;
        }


        /// <summary>
        /// Mobile version of ImportPCExtraideaFromExcel. It takes the same steps, marks new rows
        /// with DeviceType.Mobile, checks for an existing mobile idea in the group, and gives
        /// mobile-specific duplicate text. Ranks 1-5 are still created, and rank 5 takes
        /// SubchainName5/SubchainUrl5, which GetMobileExtraideaImportDTO never sets.
        /// </summary>
        public static List<ModelImpMobileExtraideaDTO> ImportMoblieExtraideaFromExcel(DBKey key, List<ModelImpMobileExtraideaDTO> liExtraideas, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            bool isImport = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample");
            if (!isImport)
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                foreach (var extraideaDTO in liExtraideas)
                {
                    extraideaDTO.ImportResult = false;
                    extraideaDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                }
                return liExtraideas;
            }

            bool result = true;
            if (liExtraideas == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return null;
            }

            List<MExtraidea> liExtidea = new List<MExtraidea>();
            HashSet<string> insertIdeaGroup = new HashSet<string>();

            string[] domainUrls = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            ImportAsyncCallbackEvnetResult importModel = new ImportAsyncCallbackEvnetResult();

            importModel.Totality = liExtraideas.Count;

            int cur = 0;

            List<string> listPlanName = new List<string>();
            List<string> listGroupName = new List<string>();
            List<string> listPlanuuid = new List<string>();

            Dictionary<string, List<MGroup>> dicGroup = new Dictionary<string, List<MGroup>>();

            foreach (var extraideaImp in liExtraideas)
            {
                if (!listPlanName.Contains(extraideaImp.PlanName))
                {
                    listPlanName.Add(extraideaImp.PlanName);
                }
                if (!listGroupName.Contains(extraideaImp.GroupName))
                {
                    listGroupName.Add(extraideaImp.GroupName);
                }
            }

            List<MPlan> liPlan = new List<MPlan>();
            liPlan = BPlan.GetPlansByName(key, listPlanName.ToArray());
            HashSet<string> hsPlanNames = new HashSet<string>();

            foreach (var plan in liPlan)
            {
                if (!hsPlanNames.Contains(plan.CpcPlanName))
                {
                    hsPlanNames.Add(plan.CpcPlanName);
                }
                if (!dicGroup.ContainsKey(plan.Planuuid))
                {
                    dicGroup.Add(plan.Planuuid, BGroup.GetGroupsByName(key, listGroupName.ToArray(), plan.Planuuid));
                }
            }

            foreach (var extraideaImp in liExtraideas)
            {
                MPlan planTmp = new MPlan();
                MGroup groupTmp = new MGroup();

                ++importModel.CurrentNumber;
                cur++;
                Import_Callback(new MyAsyncResult(importModel));

                List<string> sbErrorInfo = new List<string>();
                //额外验证图片是否可上传，完善请求模型
                extraideaImp.DomainUrls = domainUrls;
                if (!extraideaImp.InsertValidate(ref sbErrorInfo))
                {
                    result = false;
                    imp.FailedReason += string.Join(";", sbErrorInfo.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", sbErrorInfo.ToArray());
                    continue;
                }
                if (!hsPlanNames.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    continue;
                }
                else
                {
                    planTmp = liPlan.Find(m => m.CpcPlanName.Equals(extraideaImp.PlanName));
                }

                if (dicGroup.ContainsKey(planTmp.Planuuid))
                {
                    List<MGroup> liGroup = dicGroup[planTmp.Planuuid];
                    groupTmp = liGroup.Find(g => g.GroupName.Equals(extraideaImp.GroupName));
                }

                if (groupTmp == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    continue;
                }
                //验证一个推广组下，只能存在一种样式  现根据推广组UUid验证是否有创意，有就不允许添加
                string uuidIdea = string.Format("{0}|{1}", planTmp.Planuuid, groupTmp.Groupuuid);
                // The group check is per device type, so a group may hold one PC idea and one
                // mobile idea.
                bool isHaveIdea = IsHaveSameIdeaInOneGroup(key, planTmp.Planuuid, groupTmp.Groupuuid, MelrorixEnum.DeviceType.Mobile);
                if (isHaveIdea || insertIdeaGroup.Contains(uuidIdea))
                {
                    imp.FailedReason += "每一个推广组下最多添加1个移动附加创意;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "每一个推广组下最多添加1个移动附加创意";
                    continue;
                }
                insertIdeaGroup.Add(uuidIdea);

                MExtraidea modelExtraidea = new MExtraidea();
                modelExtraidea.Extraideauuid = NewUUID(key);
                modelExtraidea.ExtraideaId = 0;
                modelExtraidea.CpcPlanId = planTmp.CpcPlanId;
                modelExtraidea.Planuuid = planTmp.Planuuid;
                modelExtraidea.Groupuuid = groupTmp.Groupuuid;
                modelExtraidea.GroupId = groupTmp.GroupID;
                modelExtraidea.Tag = MelrorixEnum.OnlineType.TagModified;
                modelExtraidea.LocalState = (int)MelrorixEnum.ErrorCode.Success;

                modelExtraidea.Pause = extraideaImp.Pause;
                modelExtraidea.PauseTag = MelrorixEnum.ColumnState.eUpdated;
                modelExtraidea.CreateTime = DateTime.Now;
                modelExtraidea.UpdateTime = DateTime.Now;
                modelExtraidea.DeviceType = (int)MelrorixEnum.DeviceType.Mobile;
                modelExtraidea.SubchainList = new List<MExtraideaSubchain>
                {
                     new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName1,
                        NameBackup = extraideaImp.SubchainName1,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl1,
                        UrlBackup = extraideaImp.SubchainUrl1, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated, 
                        Rank = 1
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName2,
                        NameBackup = extraideaImp.SubchainName2,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl2, 
                        UrlBackup = extraideaImp.SubchainUrl2, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated, 
                        Rank = 2
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName3,
                        NameBackup = extraideaImp.SubchainName3,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl3,
                        UrlBackup = extraideaImp.SubchainUrl3, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 3
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName4,
                        NameBackup = extraideaImp.SubchainName4,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl4,
                        UrlBackup = extraideaImp.SubchainUrl4, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 4
                    },
                    new MExtraideaSubchain()
                    { 
                        Extraideauuid = modelExtraidea.Extraideauuid, 
                        Name = extraideaImp.SubchainName5,
                        NameBackup = extraideaImp.SubchainName5,
                        NameTag = MelrorixEnum.ColumnState.eUpdated,
                        Url = extraideaImp.SubchainUrl5,
                        UrlBackup = extraideaImp.SubchainUrl5, 
                        UrlTag = MelrorixEnum.ColumnState.eUpdated,
                        Rank = 5
                    }
                };
                // true is passed to the picture copy here, while the PC import passes false.
                modelExtraidea.PicList = new List<MExtraideaPic>
                {
                    new MExtraideaPic()
                    {
                        Extraideauuid = modelExtraidea.Extraideauuid,
                        Pic = MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", modelExtraidea.Extraideauuid, System.IO.Path.GetFileName(extraideaImp.Pic))), new bool[1] { true }),
                        PicTag = MelrorixEnum.ColumnState.eUpdated,
                        PicUrl = extraideaImp.PicUrl,
                        PicUrlBackup = extraideaImp.PicUrl,
                        PicUrlTag = MelrorixEnum.ColumnState.eUpdated
                    }
                };
                       
                liExtidea.Add(modelExtraidea);
                // Same 10000-row batching as the PC import.
                if (liExtidea.Count % 10000 == 0)
                {
                    Insert(key, liExtidea, null);
                    liExtidea.Clear();
                }
            }

            if (liExtidea.Count > 0)
            {
                Insert(key, liExtidea, null);
                liExtidea.Clear();
            }

            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的移动附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));

            imp.OpResult = result ? "导入成功" : "导入失败";
            return liExtraideas;
        }
        /// <summary>
        /// Edits existing PC ideas from an update sheet. Each row is matched to a stored idea by
        /// ExtraIdeaId. Plan and group are checked only for existence and are never assigned to the
        /// idea. Subchain and picture cells are merged into the stored values, and an idea is
        /// written only if its tag ends as Tagd2CPause. All accepted ideas are saved with one
        /// Update at the end.
        /// </summary>
        public static List<ModelImpPCExtraideaDTO> ModifyPCExtraideaFromExcel(DBKey key, List<ModelImpPCExtraideaDTO> liExtraideas, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            bool isImport = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample");
            if (!isImport)
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                foreach (var extraideaDTO in liExtraideas)
                {
                    extraideaDTO.ImportResult = false;
                    extraideaDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                }
                return liExtraideas;
            }

            bool result = true;
            if (liExtraideas == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return null;
            }

            List<MExtraidea> liExtidea = new List<MExtraidea>();
            HashSet<string> extraIdeaIds = new HashSet<string>();
            Dictionary<string, MExtraidea> dicExtraidea = new Dictionary<string, MExtraidea>();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            string[] domainUrls = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;

            // The HashSet removes repeated ids, so each stored idea is fetched once. Two sheet
            // rows with the same id then edit the same model object, and that object can be added
            // to the save list twice.
            foreach (var exdIdea in liExtraideas)
            {
                extraIdeaIds.Add(exdIdea.ExtraIdeaId);
            }

            if (extraIdeaIds.Count > 0)
            {
                dicExtraidea = GetExtraideaByExtraideaIds(key, new List<string>(extraIdeaIds).ToArray());
            }           

            ImportAsyncCallbackEvnetResult importModel = new ImportAsyncCallbackEvnetResult();

            importModel.Totality = liExtraideas.Count;

            int cur = 0;
            List<string> importPlanNames = new List<string>();
            List<string> importGroupNames = new List<string>();
            List<string> listPlanuuid = new List<string>();
            HashSet<string> hsPlanNames = new HashSet<string>();
            Dictionary<string, List<MGroup>> dicGroup = new Dictionary<string, List<MGroup>>();
            foreach (var extraideaImp in liExtraideas)
            {
                if (!importPlanNames.Contains(extraideaImp.PlanName))
                {
                    importPlanNames.Add(extraideaImp.PlanName);
                }
                if (!importGroupNames.Contains(extraideaImp.GroupName))
                {
                    importGroupNames.Add(extraideaImp.GroupName);
                }
            }

            List<MPlan> liPlan = new List<MPlan>();
            liPlan = BPlan.GetPlansByName(key, importPlanNames.ToArray());
            foreach (var plan in liPlan)
            {
                if (!hsPlanNames.Contains(plan.CpcPlanName))
                {
                    hsPlanNames.Add(plan.CpcPlanName);
                }
                if (!dicGroup.ContainsKey(plan.Planuuid))
                {
                    dicGroup.Add(plan.Planuuid, BGroup.GetGroupsByName(key, importGroupNames.ToArray(), plan.Planuuid));
                }
            }

            foreach (var extraideaImp in liExtraideas)
            {
                MPlan planTmp = new MPlan();
                MGroup groupTmp = new MGroup();

                ++importModel.CurrentNumber;
                cur++;
                Import_Callback(new MyAsyncResult(importModel));

                if (string.IsNullOrEmpty(extraideaImp.ExtraIdeaId))
                {
                    imp.FailedReason += "皇冠样式ID未填写";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠样式ID未填写";
                    continue;
                }

                MExtraidea ideaTmp = null;
                //0未创建
                if (!extraideaImp.ExtraIdeaId.Equals("0") && !dicExtraidea.TryGetValue(extraideaImp.ExtraIdeaId, out ideaTmp) || extraideaImp.ExtraIdeaId.Equals("0"))
                {
                    imp.FailedReason += "皇冠样式ID不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠样式ID不存在";
                    continue;
                }

                if (ideaTmp == null)
                {
                    imp.FailedReason += "皇冠样式不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠样式不存在";
                    continue;
                }

                // The plan and group lookups only decide whether the row is rejected. ideaTmp
                // keeps its stored Planuuid and Groupuuid.
                if (!hsPlanNames.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    continue;
                }
                else
                {
                    planTmp = liPlan.Find(m => m.CpcPlanName.Equals(extraideaImp.PlanName));
                }

                if (dicGroup.ContainsKey(planTmp.Planuuid))
                {
                    List<MGroup> liGroup = dicGroup[planTmp.Planuuid];
                    groupTmp = liGroup.Find(g => g.GroupName.Equals(extraideaImp.GroupName));
                }

                if (groupTmp == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    continue;
                }


                List<string> sbErrorInfo = new List<string>();
                //额外验证图片是否可上传，完善请求模型
                extraideaImp.DomainUrls = domainUrls;
                // UpdateValidate runs on the DTO before the merge, so it sees the sheet cells, not
                // the merged values.
                if (!extraideaImp.UpdateValidate(ref sbErrorInfo))
                {
                    result = false;
                    imp.FailedReason += string.Join(";", sbErrorInfo.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", sbErrorInfo.ToArray());
                    continue;
                }

                List<string> liSubchain = new List<string>();
                //子链字节数
                int sumLength = 0;
                bool isHaveSameSubchain = false;

                // Merges by subchain rank. An empty cell keeps the stored value. For ranks 4 and 5
                // the cell text "删除" clears the field. For ranks 1-3 that text is stored
                // literally. The stored model is changed in place, even when a later check rejects
                // the row.
                foreach (var subChain in ideaTmp.SubchainList)
                {
                    switch (subChain.Rank)
                    {
                        case 1:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName1))
                                {
                                    subChain.Name = extraideaImp.SubchainName1;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl1))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl1;
                                }
                            }
                            break;
                        case 2:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName2))
                                {
                                    subChain.Name = extraideaImp.SubchainName2;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl2))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl2;
                                }
                            }
                            break;
                        case 3:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName3))
                                {
                                    subChain.Name = extraideaImp.SubchainName3;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl3))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl3;
                                }
                            }
                            break;
                        case 4:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName4))
                                {
                                    subChain.Name = extraideaImp.SubchainName4.Equals("删除") ? "" : extraideaImp.SubchainName4;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl4))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl4.Equals("删除") ? "" : extraideaImp.SubchainUrl4;
                                }
                            }
                            break;

                        case 5:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName5))
                                {
                                    subChain.Name = extraideaImp.SubchainName5.Equals("删除") ? "" : extraideaImp.SubchainName5;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl5))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl5.Equals("删除") ? "" : extraideaImp.SubchainUrl5;
                                }
                            }
                            break;
                    }
                    //添加字符串标识是否有相同的字符串
                    if (!string.IsNullOrEmpty(subChain.Name))
                    {
                        if (!liSubchain.Contains(subChain.Name))
                        {
                            liSubchain.Add(subChain.Name);
                        }
                        else
                        {
                            isHaveSameSubchain = true;
                        }
                    }

                    if (!string.IsNullOrEmpty(subChain.Name))
                    {
                        // The byte count comes from Encoding.Default, so the limit depends on the
                        // platform's default encoding. For example, ASCII names of 10, 15 and 20
                        // characters add up to 45 bytes and are rejected by the check below.
                        sumLength += System.Text.Encoding.Default.GetBytes(subChain.Name).Length;
                    }
                }
                if (isHaveSameSubchain)
                {
                    imp.FailedReason += "同个附加创意下的子链名称不允许重复";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "同个附加创意下的子链名称不允许重复";
                    continue;
                }
                if (sumLength > 42)
                {
                    imp.FailedReason += "皇冠的子链名称总字节数不超过42字节";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠的子链名称总字节数不超过42字节";
                    continue;
                }
                //图片
                if (!string.IsNullOrEmpty(extraideaImp.Pic))
                {
                    ideaTmp.PicList[0].Pic = extraideaImp.Pic.Equals("删除") ? "" : MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", ideaTmp.Extraideauuid, System.IO.Path.GetFileName(extraideaImp.Pic))), new bool[1]);
                }
                if (!string.IsNullOrEmpty(extraideaImp.PicUrl))
                {
                    ideaTmp.PicList[0].PicUrl = extraideaImp.PicUrl.Equals("删除") ? "" : extraideaImp.PicUrl;
                }

                ideaTmp.UpdateTime = DateTime.Now;

                // LocalState is recomputed from the merged model and the account's domains, so the
                // saved row carries its current validation result.
                ideaTmp.LocalState = ExtraideaValue.Validate(ideaTmp, domainUrls);

                // A row already marked TagModified keeps that tag, and any other tag is recomputed
                // by UpdateTag.
                if (MelrorixEnum.OnlineType.TagModified != ideaTmp.Tag)
                {
                    ExtraideaValue.UpdateTag(ref ideaTmp);
                }

                // Only ideas whose tag is Tagd2CPause after UpdateTag are queued for saving. Rows
                // that reach this point with any other tag are not written, and their ImportResult
                // keeps the true value set when the DTO was built.
                if (ideaTmp.Tag == MelrorixEnum.OnlineType.Tagd2CPause)
                {
                    liExtidea.Add(ideaTmp);
                    if (bindingDataKey.ContainsKey(ideaTmp.Extraideauuid))
                    {
                        BIdea.bindingDataKey.Remove(ideaTmp.Extraideauuid);
                    }
                    extraideaImp.ImportResult = true;
                }
            }
            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));
            stopwatch.Reset();
            stopwatch.Start();

            // The single Update at the end also removes every saved uuid from this class's
            // bindingDataKey.
            Update(key, liExtidea, null);
            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库修改的附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));
            stopwatch = null;

            imp.OpResult = result ? "导入成功" : "导入失败";
            return liExtraideas;
        }

        /// <summary>
        /// Mobile version of ModifyPCExtraideaFromExcel, with the same order of checks and the same
        /// save rule. It differs in its messages, in letting "删除" clear ranks 2-5, and in passing
        /// true to the picture copy.
        /// </summary>
        public static List<ModelImpMobileExtraideaDTO> ModifyMobileExtraideaFromExcel(DBKey key, List<ModelImpMobileExtraideaDTO> liExtraideas, ref ImportResultDTO imp, AsyncCallback Import_Callback)
        {
            bool isImport = BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample");
            if (!isImport)
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                foreach (var extraideaDTO in liExtraideas)
                {
                    extraideaDTO.ImportResult = false;
                    extraideaDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                }
                return liExtraideas;
            }

            bool result = true;
            if (liExtraideas == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return null;
            }

            List<MExtraidea> liExtidea = new List<MExtraidea>();
            HashSet<string> extraIdeaIds = new HashSet<string>();
            Dictionary<string, MExtraidea> dicExtraidea = new Dictionary<string, MExtraidea>();

            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Reset();
            stopwatch.Start();

            string[] domainUrls = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;

            foreach (var exdIdea in liExtraideas)
            {
                extraIdeaIds.Add(exdIdea.ExtraIdeaId);
            }
            if (extraIdeaIds.Count > 0)
            {
                dicExtraidea = GetExtraideaByExtraideaIds(key, new List<string>(extraIdeaIds).ToArray());
            }


            ImportAsyncCallbackEvnetResult importModel = new ImportAsyncCallbackEvnetResult();

            importModel.Totality = liExtraideas.Count;

            int cur = 0;
            List<string> importPlanNames = new List<string>();
            List<string> importGroupNames = new List<string>();
            List<string> listPlanuuid = new List<string>();

            Dictionary<string, List<MGroup>> dicGroup = new Dictionary<string, List<MGroup>>();

            foreach (var extraideaImp in liExtraideas)
            {
                if (!importPlanNames.Contains(extraideaImp.PlanName))
                {
                    importPlanNames.Add(extraideaImp.PlanName);
                }
                if (!importGroupNames.Contains(extraideaImp.GroupName))
                {
                    importGroupNames.Add(extraideaImp.GroupName);
                }
            }

            List<MPlan> liPlan = new List<MPlan>();
            liPlan = BPlan.GetPlansByName(key, importPlanNames.ToArray());
            HashSet<string> hsPlanNames = new HashSet<string>();

            foreach (var plan in liPlan)
            {
                if (!hsPlanNames.Contains(plan.CpcPlanName))
                {
                    hsPlanNames.Add(plan.CpcPlanName);
                }
                if (!dicGroup.ContainsKey(plan.Planuuid))
                {
                    dicGroup.Add(plan.Planuuid, BGroup.GetGroupsByName(key, importGroupNames.ToArray(), plan.Planuuid));
                }
            }

            foreach (var extraideaImp in liExtraideas)
            {
                MPlan planTmp = new MPlan();
                MGroup groupTmp = new MGroup();

                ++importModel.CurrentNumber;
                cur++;
                Import_Callback(new MyAsyncResult(importModel));

                // The id check comes before the account data is used, so rows without an id fail
                // with their own message.
                if (string.IsNullOrEmpty(extraideaImp.ExtraIdeaId))
                {
                    imp.FailedReason += "移动皇冠样式ID未填写";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID未填写";
                    continue;
                }

                MExtraidea ideaTmp = null;
                //0未创建
                if (!extraideaImp.ExtraIdeaId.Equals("0") && !dicExtraidea.TryGetValue(extraideaImp.ExtraIdeaId, out ideaTmp) || extraideaImp.ExtraIdeaId.Equals("0"))
                {
                    imp.FailedReason += "移动皇冠样式ID不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID不存在";
                    continue;
                }

                if (ideaTmp == null)
                {
                    imp.FailedReason += "移动皇冠样式ID不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID不存在";
                    continue;
                }

                if (!hsPlanNames.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    continue;
                }
                else
                {
                    planTmp = liPlan.Find(m => m.CpcPlanName.Equals(extraideaImp.PlanName));
                }

                if (dicGroup.ContainsKey(planTmp.Planuuid))
                {
                    List<MGroup> liGroup = dicGroup[planTmp.Planuuid];
                    groupTmp = liGroup.Find(g => g.GroupName.Equals(extraideaImp.GroupName));
                }

                if (groupTmp == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    continue;
                }

                List<string> sbErrorInfo = new List<string>();
                //额外验证图片是否可上传，完善请求模型
                extraideaImp.DomainUrls = domainUrls;
                if (!extraideaImp.UpdateValidate(ref sbErrorInfo))
                {
                    result = false;
                    imp.FailedReason += string.Join(";", sbErrorInfo.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", sbErrorInfo.ToArray());
                    continue;
                }

                List<string> liSubchain = new List<string>();
                //子链字节数
                int sumLength = 0;
                bool isHaveSameSubchain = false;

                // Mobile merge: rank 1 takes the cell text literally, and for ranks 2-5 "删除"
                // clears the name or URL. An empty cell keeps the stored value.
                foreach (var subChain in ideaTmp.SubchainList)
                {
                    switch (subChain.Rank)
                    {
                        case 1:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName1))
                                {
                                    subChain.Name = extraideaImp.SubchainName1;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl1))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl1;
                                }
                            }
                            break;
                        case 2:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName2))
                                {
                                    subChain.Name = extraideaImp.SubchainName2.Equals("删除") ? "" : extraideaImp.SubchainName2;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl2))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl2.Equals("删除") ? "" : extraideaImp.SubchainUrl2;
                                }
                            }
                            break;
                        case 3:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName3))
                                {
                                    subChain.Name = extraideaImp.SubchainName3.Equals("删除") ? "" : extraideaImp.SubchainName3;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl3))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl3.Equals("删除") ? "" : extraideaImp.SubchainUrl3;
                                }
                            }
                            break;
                        case 4:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName4))
                                {
                                    subChain.Name = extraideaImp.SubchainName4.Equals("删除") ? "" : extraideaImp.SubchainName4;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl4))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl4.Equals("删除") ? "" : extraideaImp.SubchainUrl4;
                                }
                            }
                            break;
                        case 5:
                            {
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainName5))
                                {
                                    subChain.Name = extraideaImp.SubchainName5.Equals("删除") ? "" : extraideaImp.SubchainName5;
                                }
                                if (!string.IsNullOrEmpty(extraideaImp.SubchainUrl5))
                                {
                                    subChain.Url = extraideaImp.SubchainUrl5.Equals("删除") ? "" : extraideaImp.SubchainUrl5;
                                }
                            }
                            break;
                    }
                    //添加字符串标识是否有相同的字符串
                    if (!string.IsNullOrEmpty(subChain.Name))
                    {
                        if (!liSubchain.Contains(subChain.Name))
                        {
                            liSubchain.Add(subChain.Name);
                        }
                        else
                        {
                            isHaveSameSubchain = true;
                        }
                    }


                    if (!string.IsNullOrEmpty(subChain.Name))
                    {
                        // Same 42-byte limit on the total of the merged subchain names, measured
                        // with Encoding.Default.
                        sumLength += System.Text.Encoding.Default.GetBytes(subChain.Name).Length;
                    }
                }
                if (isHaveSameSubchain)
                {
                    imp.FailedReason += "同个附加创意下的子链名称不允许重复";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "同个附加创意下的子链名称不允许重复";
                    continue;
                }
                if (sumLength > 42)
                {
                    imp.FailedReason += "皇冠的子链名称总字节数不超过42字节";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠的子链名称总字节数不超过42字节";
                    continue;
                }
                //图片
                if (!string.IsNullOrEmpty(extraideaImp.Pic))
                {
                    ideaTmp.PicList[0].Pic = extraideaImp.Pic.Equals("删除") ? "" : MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic, BAccount.GetLocalPath(string.Format("{0}_{1}", ideaTmp.Extraideauuid, System.IO.Path.GetFileName(extraideaImp.Pic))), new bool[1] { true });
                }
                if (!string.IsNullOrEmpty(extraideaImp.PicUrl))
                {
                    ideaTmp.PicList[0].PicUrl = extraideaImp.PicUrl.Equals("删除") ? "" : extraideaImp.PicUrl;
                }

                ideaTmp.UpdateTime = DateTime.Now;
                ideaTmp.LocalState = ExtraideaValue.Validate(ideaTmp, domainUrls);

                if (MelrorixEnum.OnlineType.TagModified != ideaTmp.Tag)
                {
                    ExtraideaValue.UpdateTag(ref ideaTmp);
                }

                // As in the PC version, only ideas whose tag is Tagd2CPause after the tag update
                // are saved.
                if (ideaTmp.Tag == MelrorixEnum.OnlineType.Tagd2CPause)
                {
                    liExtidea.Add(ideaTmp);
                    if (bindingDataKey.ContainsKey(ideaTmp.Extraideauuid))
                    {
                        BIdea.bindingDataKey.Remove(ideaTmp.Extraideauuid);
                    }
                    extraideaImp.ImportResult = true;
                }
            }
            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));
            stopwatch.Reset();
            stopwatch.Start();

            Update(key, liExtidea, null);
            stopwatch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库修改的附加创意：{0}个，{1}毫秒", liExtraideas.Count, stopwatch.ElapsedMilliseconds));
            stopwatch = null;

            imp.OpResult = result ? "导入成功" : "导入失败";
            return liExtraideas;

        }

        #endregion

        #region 导出附加创意

        /// <summary>
        /// Builds the PC result sheet. The first 14 columns follow the order
        /// GetPCExtraideaImportDTO reads, so a corrected sheet can be imported again, and two
        /// columns for result and reason follow. A null list returns null, not an empty table.
        /// Successful rows get an empty reason even if FailedReason holds text.
        /// </summary>
        public static DataTable ConvertImpPcDTOToDataTable(List<ModelImpPCExtraideaDTO> liExtraidea)
        {
            DataTable dtExtraidea = new DataTable("皇冠样式");

            #region 初始化表头
            dtExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtExtraidea.Columns.Add("推广组（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链1名称（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链1访问URL（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链2名称（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链2访问URL（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链3名称（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链3访问URL（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链4名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链4访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链5名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链5访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("图片（选填）", typeof(string));
            dtExtraidea.Columns.Add("图片访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("导入结果", typeof(string));
            dtExtraidea.Columns.Add("失败原因", typeof(string));
            #endregion

            if (liExtraidea != null)
            {
                foreach (var extraidea in liExtraidea)
                {
                    DataRow dr = dtExtraidea.NewRow();

                    dr["推广计划名称（必填）"] = extraidea.PlanName;
                    dr["推广组（必填）"] = extraidea.GroupName;
                    dr["子链1名称（必填）"] = extraidea.SubchainName1;
                    dr["子链1访问URL（必填）"] = extraidea.SubchainUrl1;
                    dr["子链2名称（必填）"] = extraidea.SubchainName2;
                    dr["子链2访问URL（必填）"] = extraidea.SubchainUrl2;
                    dr["子链3名称（必填）"] = extraidea.SubchainName3;
                    dr["子链3访问URL（必填）"] = extraidea.SubchainUrl3;
                    dr["子链4名称（选填）"] = extraidea.SubchainName4;
                    dr["子链4访问URL（选填）"] = extraidea.SubchainUrl4;
                    dr["子链5名称（选填）"] = extraidea.SubchainName5;
                    dr["子链5访问URL（选填）"] = extraidea.SubchainUrl5;
                    dr["图片（选填）"] = extraidea.Pic;
                    dr["图片访问URL（选填）"] = extraidea.PicUrl;
                    dr["导入结果"] = extraidea.ImportResult ? "导入成功" : "导入失败";
                    dr["失败原因"] = extraidea.ImportResult ? "" : extraidea.FailedReason;

                    dtExtraidea.Rows.Add(dr);
                }
            }
            else
            {
                return null;
            }
            return dtExtraidea;
        }

        /// <summary>
        /// Mobile result sheet: 12 data columns in the order GetMobileExtraideaImportDTO reads,
        /// then result and reason. A null list returns null.
        /// </summary>
        public static DataTable ConvertImpMobileDTOToDataTable(List<ModelImpMobileExtraideaDTO> liExtraidea)
        {
            DataTable dtExtraidea = new DataTable("移动皇冠样式");

            #region 初始化表头
            dtExtraidea.Columns.Add("推广计划名称（必填）", typeof(string));
            dtExtraidea.Columns.Add("推广组（必填）", typeof(string));
            dtExtraidea.Columns.Add("子链1移动名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链1移动访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链2移动名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链2移动访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链3移动名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链3移动访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链4移动名称（选填）", typeof(string));
            dtExtraidea.Columns.Add("子链4移动访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("移动图片（选填）", typeof(string));
            dtExtraidea.Columns.Add("图片移动访问URL（选填）", typeof(string));
            dtExtraidea.Columns.Add("导入结果", typeof(string));
            dtExtraidea.Columns.Add("失败原因", typeof(string));
            #endregion

            if (liExtraidea != null)
            {
                foreach (var extraidea in liExtraidea)
                {
                    DataRow dr = dtExtraidea.NewRow();

                    dr["推广计划名称（必填）"] = extraidea.PlanName;
                    dr["推广组（必填）"] = extraidea.GroupName;
                    dr["子链1移动名称（选填）"] = extraidea.SubchainName1;
                    dr["子链1移动访问URL（选填）"] = extraidea.SubchainUrl1;
                    dr["子链2移动名称（选填）"] = extraidea.SubchainName2;
                    dr["子链2移动访问URL（选填）"] = extraidea.SubchainUrl2;
                    dr["子链3移动名称（选填）"] = extraidea.SubchainName3;
                    dr["子链3移动访问URL（选填）"] = extraidea.SubchainUrl3;
                    dr["子链4移动名称（选填）"] = extraidea.SubchainName4;
                    dr["子链4移动访问URL（选填）"] = extraidea.SubchainUrl4;
                    dr["移动图片（选填）"] = extraidea.Pic;
                    dr["图片移动访问URL（选填）"] = extraidea.PicUrl;
                    dr["导入结果"] = extraidea.ImportResult ? "导入成功" : "导入失败";
                    dr["失败原因"] = extraidea.ImportResult ? "" : extraidea.FailedReason;

                    dtExtraidea.Rows.Add(dr);
                }
            }
            else
            {
                return null;
            }
            return dtExtraidea;
        }
        #endregion

        #region 公共函数

        /// <summary>
        /// True when at least one idea of the given device type exists for this plan and group. The
        /// import methods use it to allow one idea per group per device. The values are placed into
        /// the SQL text as given.
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid, MelrorixEnum.DeviceType type)
        {
            string sql = string.Format("select count(1) from [Extraidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", planuuid, groupuuid, (int)type);
            int count = Convert.ToInt32(Setting.iExtraidea.ExecuteScalarCustom(key, sql));
            if (count <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// New local uuids come from the shared UUIDGenerator sequence for the Extraidea type.
        /// GetCurMaxUUID reads the same sequence.
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Extraidea);
        }

        /// <summary>
        /// Returns the uuids that every current filter returns. The first filter's result seeds the
        /// set and each later result is intersected with it. For example, filters returning {1,2,3}
        /// and {2,3,4} give {2,3}. With no filters the set is empty, so callers must treat empty as
        /// "no filtering" only when CurrentFilters is also empty.
        /// </summary>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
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
        /// Passes the structured conditions to the data layer and returns the distinct group uuids
        /// it finds.
        /// </summary>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iExtraidea.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// Reads the highest uuid handed out so far in the Extraidea uuid sequence.
        /// </summary>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.Extraidea);
        }

        /// <summary>
        /// Loads every idea with a small column set from the main, subchain and picture tables:
        /// uuid, plan, group, pause and device type, plus subchain name, URL and rank and the
        /// picture path. This keeps a full scan lighter than loading whole rows.
        /// </summary>
        public static List<MExtraidea> GetListAll(DBKey key)
        {
            EExtraidea[] columns = new EExtraidea[] { EExtraidea.Extraideauuid, EExtraidea.Planuuid, EExtraidea.Groupuuid, EExtraidea.Pause, EExtraidea.DeviceType };
            EExtraideaSubchain[] subchainColumns = new EExtraideaSubchain[] { EExtraideaSubchain.Extraideauuid, EExtraideaSubchain.Name, EExtraideaSubchain.Url, EExtraideaSubchain.Rank };
            EExtraideaPic[] picColumns = new EExtraideaPic[] { EExtraideaPic.Extraideauuid, EExtraideaPic.Pic };
            return Setting.iExtraidea.GetList(key, null, null, null, null, columns, subchainColumns, picColumns);
        }

        /// <summary>
        /// Returns the data layer's failed-check list for the given plans.
        /// </summary>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            List<MCheckFailedModel> failedList = new List<MCheckFailedModel>();
            failedList = Setting.iExtraidea.getFailedlist(dbkey, planuuids);
            return failedList;
        }

        #endregion
    }
}
