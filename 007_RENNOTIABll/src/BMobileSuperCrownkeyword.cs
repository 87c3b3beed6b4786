/*
 * Static business-layer helpers for SuperCrownKeyword rows, with most methods limited to the
 * mobile DeviceType. Most methods build a SQL where-fragment or statement from their arguments and
 * pass it to Setting.iSuperCrownkeyword for execution. String values go through EscapeSql, column
 * names through QuoteIdentifier, and numeric id strings through ToNumericAll before being joined
 * into IN lists. A shared filter state ties several members together: AddFilters fills
 * currentFilters, GetUuidsByFilter intersects their results, and GetBindingDataIndex combines that
 * set with a custom query into keywordIndexList. Update(list) and UpdateByIndexes change rows and
 * keep bindingDataKey and the tag columns in step.
 */
using MyTools = RENNOTIA.Common.MyTools;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using RENNOTIA.BizConstants;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;

#endregion


namespace RENNOTIA.Bll
{
    public partial class BMobileSuperCrownkeyword
    {
        #region Filer

        /// <summary>
        /// A single map from keyword uuid to DataRow, shared by every caller. GetBindingDataIndex
        /// empties it on each call, and Update(list) removes the entries for the uuids it saved.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// An ordered list of keyword uuids, shared by every caller. Each GetBindingDataIndex call
        /// either rebuilds it or replaces it.
        /// </summary>
        public static List<string> keywordIndexList = new List<string>();
        private static bool filterEnabled = false;
        /// <summary>
        /// Holds the active filters under caller-chosen keys. AddFilters merges into it, and
        /// GetUuidsByFilter intersects the uuid sets of all its values.
        /// </summary>
        private static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> currentFilters = new Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>();

        public static bool FilterEnabled
        {
            get { return BMobileSuperCrownkeyword.filterEnabled; }
            set { BMobileSuperCrownkeyword.filterEnabled = value; }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy. Callers that add or remove entries
        /// directly change what GetUuidsByFilter and GetBindingDataIndex see.
        /// </summary>
        public static Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> CurrentFilters
        {
            get { return BMobileSuperCrownkeyword.currentFilters; }
        }

        /// <summary>
        /// Merges by key. A non-null value adds or replaces its key; a null value removes an
        /// existing key and is ignored for a new one. Example: current {A:f1,B:f2} and input
        /// {B:null,C:f3,D:null} give {A:f1,C:f3}. Keys absent from the input stay untouched, so
        /// this call cannot clear every filter at once.
        /// </summary>
        public static void AddFilters(Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter> filters)
        {
            Dictionary<string, RENNOTIA.Bll.Filter.BaseFilter>.Enumerator it = filters.GetEnumerator();
            while (it.MoveNext())
            {
                if (!currentFilters.ContainsKey(it.Current.Key))
                {
                    if (null != it.Current.Value)
                    {
                        currentFilters.Add(it.Current.Key, it.Current.Value);
                    }
                }
                else
                {
                    if (null != it.Current.Value)
                    {
                        currentFilters[it.Current.Key] = it.Current.Value;
                    }
                    else
                    {
                        currentFilters.Remove(it.Current.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 通过sql的筛选，绑定数据
        /// 无banding
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex MobileSuperCrownkeyword");

            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;
            // Both shared collections are emptied first, so results from an earlier call never
            // carry over. bindingDataKey is only cleared here and is not refilled.
            if (null != bindingDataKey &&
                bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (null != keywordIndexList &&
                keywordIndexList.Count > 0)
            {
                keywordIndexList.Clear();
            }
            //判断uuid是否已经在过滤条件中 
            //如果在过滤条件中说明此uuid满足过滤条件         
            if (BMobileSuperCrownkeyword.CurrentFilters.Count > 0)
            {
                HashSet<string> vIDs = BMobileSuperCrownkeyword.GetUuidsByFilter(key);
                List<string> uuidsLst = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql, parameters);
                if (uuidsLst != null && uuidsLst.Count > 0 && vIDs.Count > 0)
                {                    
                    foreach (string j in uuidsLst)
                    {
                        if (vIDs.Contains(j))
                        {
                            keywordIndexList.Add(j);
                        }
                    }
                }                    
            }
            else
            {
                // Without filters, the field is pointed at the list GetCustomQuery returned rather
                // than filled item by item.
                keywordIndexList = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql, parameters);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex MobileSuperCrownkeyword");
        }

        #endregion

        #region CommonForm

        /// <summary>
        /// Returns the given mobile keywords as a raw DataTable ordered by sorts. Each uuid is
        /// quote-escaped and joined into a quoted IN list.
        /// </summary>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Keyworduuid in ('")
            .Append(String.Join("','", EscapeSqlAll(indexs)))
            .Append("')");
            return Setting.iSuperCrownkeyword.GetTableALL(key, builder.ToString(), sorts, null, null);
        }

        /// <summary>
        /// 通过Index选出Pause与指定值不同的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            // pause is converted to its stored 1/0 form and compared with <>, so only keywords
            // whose pause differs from it come back. Example: pause=true builds "pause<>1", which
            // returns the unpaused keywords.
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Keyworduuid in ('")
            .Append(String.Join("','", EscapeSqlAll(indexs)))
            .Append("') and pause<>")
            .Append(pause ? 1 : 0);
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }



        /// <summary>
        /// 通过Index选出Tag<>0的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Selects the given keywords whose Tag is any value other than TagType.NORMAL.
            StringBuilder builder = new StringBuilder(" where ")
             .Append("DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Keyworduuid in ('")
            .Append(String.Join("','", EscapeSqlAll(indexs)))
            .Append("') and Tag <>")
            .Append((int)Model.MelrorixEnum.TagType.NORMAL);
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        /// <summary>
        /// 删除关键词通过groupuuids
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>       
        /// <returns></returns>
        public static void DeleteByGroupuuids(DBKey key,
            string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Removes every mobile keyword whose Groupuuid is listed. The callback is forwarded
            // unchanged to the data layer's Delete.
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Groupuuid in ('")
            .Append(String.Join("','", EscapeSqlAll(cpcGroupuuids)))
            .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Wraps the model in a one-item list for the batch insert. It returns the first element of
        /// the list that comes back, or null when that list is null or empty.
        /// </summary>
        public static MSuperCrownkeyword Insert(DBKey key, MSuperCrownkeyword model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            List<MSuperCrownkeyword> result = Setting.iSuperCrownkeyword.Insert(key, new List<MSuperCrownkeyword>() { model }, InsertAsyncCallbackEvent);
            if (null != result && result.Count > 0)
            {
                return result[0];
            }
            else
            {
                return null;
            }
        }

        public static void Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            Setting.iSuperCrownkeyword.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// Saves one model for the mobile device type. Unlike the list overload, it leaves
        /// bindingDataKey untouched.
        /// </summary>
        public static void Update(DBKey key, MSuperCrownkeyword model, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iSuperCrownkeyword.Update(key, new List<MSuperCrownkeyword>() { model },MelrorixEnum.DeviceType.MOBILE_TYPE, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iSuperCrownkeyword.Update(key, list, MelrorixEnum.DeviceType.MOBILE_TYPE, UpdateAsyncCallbackEvent);
            // After the store update, the entry for each saved uuid is dropped from
            // bindingDataKey, so that map holds no row from before this update. A uuid that is not
            // in the map is skipped.
            foreach (MSuperCrownkeyword temp in list)
            {
                if (bindingDataKey.ContainsKey(temp.Keyworduuid))
                {
                    bindingDataKey.Remove(temp.Keyworduuid);
                }
            }
        }
        /// <summary>
        /// 检查是否有其他的相同值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, String col, string value, List<String> uuids)
        {
            // Returns true when at least one of the given mobile keywords has a value in col that
            // differs from value; "limit 0,1" stops at the first such row. Under SQL comparison
            // rules, a row whose column is NULL does not satisfy != and is not counted. Example:
            // rows holding "shoe", "shoe" and "boot" checked against "shoe" give true.
            StringBuilder sb = new StringBuilder("select Keyworduuid ");
            sb.Append("from [SuperCrownKeyword] where 1=1 ");
            sb.Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            // col is wrapped by QuoteIdentifier so it is read as a single column name, and value
            // is escaped because it sits inside a quoted literal.
            sb.AppendFormat(" and {0} != '{1}' and Keyworduuid in ('", QuoteIdentifier(col), EscapeSql(value));
            sb.Append(String.Join("','", EscapeSqlAll(uuids)));
            sb.Append("') limit 0,1");
            List<string> queryres = Setting.iSuperCrownkeyword.GetCustomQuery(key, sb.ToString());
            if (queryres != null && queryres.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // The plan ids go through ToNumericAll, so entries that are not numbers are dropped
            // and the IN list holds bare integers without quotes.
            StringBuilder builder = new StringBuilder(" where ")
             .Append("DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and CpcPlanId in (")
                .Append(String.Join(",", ToNumericAll(cpcPlanIds)))
                .Append(")");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Matches on Planuuid, the local plan key, rather than on the numeric CpcPlanId used
            // by DeleteByCpcPlanId.
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Planuuid in ('")
                .Append(String.Join("','", EscapeSqlAll(planuuids)))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Counts mobile rows through one structured SqlWhere. Convert.ToInt32 throws if the scalar
        /// is outside the int range. GetTotalKeywordCount computes the same count with hand-written
        /// SQL.
        /// </summary>
        public static int KeywordCount(DBKey key)
        {
            SqlWhere sw = new SqlWhere()
            {
                ColumnName = ESuperCrownkeyword.DeviceType.ToString(),
                Search = SearchSign.Equal,
                Value = (int)MelrorixEnum.DeviceType.MOBILE_TYPE
            };
            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", new List<SqlWhere>(){sw}, null, null, null));            
        }

        /// <summary>
        /// Counts mobile rows whose Pause column equals 0, passing both conditions as SqlWhere
        /// items.
        /// </summary>
        public static int EnabledKeywordCount(DBKey key)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere sw1 = new SqlWhere()
            {
                ColumnName = ESuperCrownkeyword.Pause.ToString(),
                Value = 0,
                Search = SearchSign.Equal
            };
            wheres.Add(sw1);
            SqlWhere sw2 = new SqlWhere()
            {
                ColumnName = ESuperCrownkeyword.DeviceType.ToString(),
                Value = (int)MelrorixEnum.DeviceType.MOBILE_TYPE,
                Search = SearchSign.Equal
            };
            wheres.Add(sw2);

            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", wheres, null, null, null));
        }

        /// <summary>
        ///  根据KeywordId(网站端id)，查询关键词Dictionary的Value，Key是KeywordId(string类型)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="KeywordIds">网站端关键词id的数组</param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key,
            string[] KeywordIds, ESuperCrownkeyword[] columns)
        {
            // The ids are normalized by ToNumericAll, so " 42" and "042" both query KeywordId 42,
            // and entries that are not numbers are dropped.
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                    .Append(" and KeywordId in (")
                    .Append(String.Join(",", ToNumericAll(KeywordIds))).Append(") ")
                    .Append(" ");
            IList<MSuperCrownkeyword> lst = Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null, columns);
            Dictionary<string, MSuperCrownkeyword> result = new Dictionary<string, MSuperCrownkeyword>();
            // Rows with KeywordId 0 are left out. When several rows share a KeywordId, only the
            // first one returned is kept. Each key is the id's decimal text, for example 42
            // becomes "42".
            foreach (MSuperCrownkeyword item in lst)
            {
                if (item.KeywordId != 0)
                {
                    if (!result.ContainsKey(item.KeywordId.ToString()))
                    {
                        result.Add(item.KeywordId.ToString(), item);
                    }
                }
            }
            return result;
        }

        /// <summary>
        ///  根据KeywordId(网站端id)，查询关键词Dictionary的Value，Key是KeywordId(string类型)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="KeywordIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key,
            string[] KeywordIds)
        {
            // Delegates to the overload above, passing null as the column list.
            return GetKeywordByKeywordIds(key, KeywordIds, null);
        }

        /// <summary>
        /// Looks up by uuid, not by KeywordId, and returns the first match or null.
        /// GetKeywordByuuid further down does the same.
        /// </summary>
        public static MSuperCrownkeyword GetKeywordByID(DBKey key, string uuid)
        {
            List<MSuperCrownkeyword> list = GetKeywordByUuids(key,new List<string>(){uuid});
            if (null != list && list.Count > 0)
            {               
                return list[0];
            }
            else
            {
                return null;
            }
        }

        public static List<MSuperCrownkeyword> GetKeywordByUuids(DBKey key, List<string> ids)
        {
            // A null or empty list returns a new empty list without running any query.
            if (null == ids || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                    .Append(" and Keyworduuid in ('")
                    .Append(String.Join("','", EscapeSqlAll(ids)))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        public static List<MSuperCrownkeyword> GetKeywordByIDs(DBKey key, List<long> ids)
        {
            if (null == ids || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            // The ids come from long values, so they hold only digits and a possible minus sign
            // and need no escaping.
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                    .Append(" and KeywordId in ('")
                    .Append(String.Join("','", Array.ConvertAll(ids.ToArray(), x => x.ToString())))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        /// <summary>
        /// 通过groupuuid找到关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType = " + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Groupuuid in ('")
                .Append(String.Join("','", EscapeSqlAll(groupuuid)))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        /// <summary>
        /// Single-group form of GetKeywordByGroupuuids, matching Groupuuid with = instead of IN.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder builder = new StringBuilder(" where ")
              .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Groupuuid ='")
                .Append(EscapeSql(groupuuid))
                .Append("'");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        /// <summary>
        /// Returns the plan's mobile keywords in the listed groups, bucketed by Groupuuid. A null
        /// or empty planUuid returns an empty map without a query.
        /// </summary>
        public static Dictionary<string, List<MSuperCrownkeyword>> GetKeywordsByPlanUuid(DBKey key,
            string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownkeyword>>();
            }
            StringBuilder builder = new StringBuilder(" where ")
              .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
            .Append(" and Planuuid ='")
                .Append(EscapeSql(planUuid))
                .Append("' and Groupuuid in ('")
                .Append(string.Join("','", EscapeSqlAll(groupUuids)))
                .Append("')");

            // Names Groupuuid and Keyworduuid as the grouping columns handed to GetList for this
            // query.
            SqlGroup sqlGroup = new SqlGroup()
            {
                ColumnName = new string[]
                { 
                  ESuperCrownkeyword.Groupuuid.ToString(),
                  ESuperCrownkeyword.Keyworduuid.ToString()}
            };

            Dictionary<string, List<MSuperCrownkeyword>> result = new Dictionary<string, List<MSuperCrownkeyword>>();
            IList<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, sqlGroup, null);
            // Each row goes into the bucket for its Groupuuid, which is created the first time
            // that group appears. Order within a bucket follows the query order, and listed groups
            // with no keywords get no entry. Example: rows (g1,k1),(g2,k2),(g1,k3) give
            // {g1:[k1,k3], g2:[k2]}.
            foreach (MSuperCrownkeyword item in list)
            {
                List<MSuperCrownkeyword> resultItem = null;
                if (result.ContainsKey(item.Groupuuid))
                {
                    result.TryGetValue(item.Groupuuid, out resultItem);
                }
                else
                {
                    resultItem = new List<MSuperCrownkeyword>();
                    result.Add(item.Groupuuid, resultItem);
                }
                resultItem.Add(item);
            }
            return result;
        }


        /// <summary>
        /// Deletes mobile rows whose Keyworduuid is in the array, without a completion callback.
        /// </summary>
        public static void DeleteByUuids(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder builder = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Keyworduuid in ('")
                .Append(string.Join("','", EscapeSqlAll(extraIdeaUuids)))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), null);
        }

        /// <summary>
        /// Deletes mobile rows by KeywordId. The longs are turned into text and put in the IN list.
        /// </summary>
        public static void DeleteByIds(DBKey key, long[] kwdIds)
        {
            StringBuilder builder = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and KeywordId in ('")
                .Append(string.Join("','", Array.ConvertAll(kwdIds, x => x.ToString())))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), null);
        }

        /// <summary>
        /// Removes only the rows among the given uuids that have IsShadow=1; rows with those uuids
        /// and any other IsShadow value stay.
        /// </summary>
        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder builder = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Keyworduuid in ('")
                .Append(string.Join("','", EscapeSqlAll(extraIdeaUuids)))
                .Append("') and IsShadow=1 ");
            Setting.iSuperCrownkeyword.Delete(key, builder.ToString(), null);
        }

        /// <summary>
        /// Sets Tag on the caller's own model objects, then saves them through Update(list), which
        /// also drops them from bindingDataKey.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownkeyword> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            foreach (MSuperCrownkeyword temp in extraIdeas)
            {
                temp.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }
        #endregion

        #region ForUpload

        /// <summary>
        /// Collects mobile keywords to upload. It takes the plans in planSelect minus those in
        /// failedPlan, excludes keywords in failedGroup groups, and keeps only Tag OFFLINE, NORMAL
        /// or PAUSE. failedPlan and failedGroup must not be null, because of Contains and
        /// String.Join. Example: plans P1 and P2 with P2 failed, and group G5 failed, give P1's
        /// keywords outside G5 that carry one of those three tags.
        /// </summary>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywords(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownkeyword> result = new List<MSuperCrownkeyword>();
            List<string> plans = new List<string>();
            foreach (MPlan p in planSelect)
            {
                if (!failedPlan.Contains(p.Planuuid))
                {
                    plans.Add(p.Planuuid);
                }
            }
            StringBuilder builder = new StringBuilder(" where ")
               .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Planuuid in ('")
                .Append(string.Join("','", EscapeSqlAll(plans)))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", EscapeSqlAll(failedGroup)))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.OFFLINE))
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.NORMAL))           
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.PAUSE))
                .Append(")");
            result.AddRange(Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null));
            return result;
        }


        #endregion

        #region GetMaxID

        /// <summary>
        /// Returns the KeywordId of every mobile keyword, zeros and duplicates included, in the
        /// order GetList returns them.
        /// </summary>
        public static List<long> GetKeywordIdsServer(DBKey key)
        {
            List<long> result = new List<long>();
            string vWhere = " Where DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE;
            List<MSuperCrownkeyword> vWordList = Setting.iSuperCrownkeyword.GetList(key, vWhere, null, null, null, null);
            foreach (MSuperCrownkeyword item in vWordList)
            {
                result.Add(Convert.ToInt64(item.KeywordId));
            }
            return result;
        }



        #endregion

        public static int GetTotalKeywordCount(DBKey key)
        {
            // Counts mobile rows with hand-written SQL, and MyToInt32 converts the returned scalar
            // to int.
            object count = Setting.iSuperCrownkeyword.ExecuteScalarCustom(key,
                "SELECT count(1) From SuperCrownKeyword where DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            return MyTools.MyToInt32(count);
        }

        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            // planid is a long, so putting it straight into the text yields only digits, while
            // planuuid is quote-escaped.
            StringBuilder builder = new StringBuilder(@"UPDATE SuperCrownKeyword SET CpcPlanId = " + planid);
            builder.AppendFormat(" WHERE Planuuid = '{0}' and  DeviceType={1}", EscapeSql(planuuid), (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, builder.ToString());
        }

        /// <summary>
        /// Builds one UPDATE per map entry, joins them with semicolons, and sends them together in
        /// a single ExecuteNonQuery call. Example: {g1:10, g2:11} sets GroupId 10 on g1's mobile
        /// rows and 11 on g2's. An empty map sends an empty string.
        /// </summary>
        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder stbsql = new StringBuilder();
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                stbsql.AppendFormat("UPDATE SuperCrownKeyword SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};"
                    , item.Value, EscapeSql(item.Key), (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            }
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, stbsql.ToString());
        }

        #region BatchOpt

        /// <summary>
        /// 检查是否是其他的标记
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<String> uuids)
        {
            // EndLine = 1 limits the read to one row, since only whether a row exists matters. The
            // tag is cast to Int16 to write its number into the SQL.
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1;
            StringBuilder sb = new StringBuilder(" where ")
               .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Keyworduuid in ('")
                .Append(String.Join("','", EscapeSqlAll(uuids)))
                .Append("') and Tag = ")
                .Append((Int16)tag);
            IList<MSuperCrownkeyword> res = Setting.iSuperCrownkeyword.GetList(key, sb.ToString(), null, null, sqlLimit);
            return null != res && res.Count > 0;
        }

        /// <summary>
        /// Copies server-reported status fields onto local keywords matched by KeywordId. The lists
        /// are parallel: index i of each one belongs to cpcSupercrownideaIdList[i]. statusList,
        /// pauseList, qualities and isShows must be at least as long as the id list. The two reason
        /// lists may be null or shorter, and positions past their end keep the model's existing
        /// value. An empty or null id list returns at once.
        /// </summary>
        public static void updateStatus(DBKey aDbkey, List<String> cpcSupercrownideaIdList, List<int> statusList,
            List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (null == cpcSupercrownideaIdList || cpcSupercrownideaIdList.Count == 0) { return; }

            // Only Keyworduuid and KeywordId are requested. The lookup below uses the caller's raw
            // strings, so only ids already in plain form such as "42" (not " 42" or "042") find
            // their model.
            Dictionary<string, MSuperCrownkeyword> dic = GetKeywordByKeywordIds(aDbkey, cpcSupercrownideaIdList.ToArray(), new ESuperCrownkeyword[] { ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.KeywordId });
            int auditfailedReasonsCount = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            int notShowReasonsCount = notshowReasons == null ? 0 : notshowReasons.Count;
            if (null != dic && dic.Count > 0)
            {
                for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
                {
                    string id = cpcSupercrownideaIdList[i];
                    if (dic.ContainsKey(id))
                    {
                        // Only a pause value of exactly 1 means paused; 0, 2 or any other number
                        // gives false.
                        dic[id].Pause = pauseList[i] == 1 ? true : false;
                        dic[id].Status = (Model.MelrorixEnum.StatusAll)statusList[i];
                        dic[id].CpcQuality = qualities[i];

                        if (auditfailedReasonsCount > i)
                            dic[id].AuditFailedReason = auditfailedReasons[i];

                        if (notShowReasonsCount > i)
                            dic[id].NotShowReason = notshowReasons[i];

                        dic[id].IsShow = isShows[i];
                    }
                }
                // All matched models are saved in one batch with the caller's callback. Ids with
                // no local match are skipped without error, and nothing is written when none
                // match.
                Setting.iSuperCrownkeyword.Update(aDbkey, dic.Values.ToList(), MelrorixEnum.DeviceType.MOBILE_TYPE, AsyncUpdateQualityCallback);
            }
        }
        #endregion
        /// <summary>
        /// 检索该ide除了autherror外是否还有其他localstate
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            // Returns the distinct localstate values found among the given mobile keywords.
            StringBuilder sb = new StringBuilder("select distinct localstate from SuperCrownKeyword where ");
            sb.Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            sb.Append(" and keyworduuid in ('");
            sb.Append(string.Join("','", EscapeSqlAll(extraideaUuids)));
            sb.Append("')");
            return Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        /// <summary>
        /// Returns true when any mobile keyword has a localstate numerically greater than
        /// errorCode, and "limit 1" stops at the first hit. Example: with an errorCode of 3 and
        /// rows holding 0, 3 and 5, the row with 5 makes it true.
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            StringBuilder sb = new StringBuilder("select localstate from SuperCrownKeyword where ");
            sb.Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE);
            sb.Append(" and localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" limit 1");
            HashSet<int> result = Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sb.ToString());
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static bool IsHaveSameIdeaInOneGroup(DBKey key ,string planuuid, string groupuuid)
        {
            string strSql = string.Format("select count(1) from [SuperCrownKeyword] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}",
                EscapeSql(planuuid), EscapeSql(groupuuid), (int)MelrorixEnum.DeviceType.MOBILE_TYPE);

            // Any count above zero means the plan and group pair already holds at least one mobile
            // keyword.
            int nCount = Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(key,strSql));
            if (nCount <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the intersection of the uuid sets from each active filter's Exceute. The first
        /// filter seeds the empty set through UnionWith, and every later one narrows it with
        /// IntersectWith. Example: A gives {u1,u2,u3}, B gives {u2,u3} and C gives {u3,u9}, so the
        /// result is {u3}. Intersection does not depend on order, so the dictionary's enumeration
        /// order does not matter. With no filters it returns an empty set.
        /// </summary>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> result = new HashSet<string>();
            if (null != currentFilters
                && 0 < currentFilters.Count)
            {
                bool initFlag = true;
                foreach (RENNOTIA.Bll.Filter.BaseFilter filter in currentFilters.Values)
                {
                    if (initFlag)
                    {
                        initFlag = false;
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

        /// <summary>
        /// Passes the caller's conditions through unchanged; no DeviceType condition is added here.
        /// </summary>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iSuperCrownkeyword.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// Reads the current maximum from UUIDGenerator for the SuperCrownkeyword generator type.
        /// </summary>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.SuperCrownkeyword);
        }


        /// <summary>
        /// Uses no where-fragment, so rows of every DeviceType come back, not just mobile ones, and
        /// only the five listed columns are requested.
        /// </summary>
        public static List<MSuperCrownkeyword> GetListAll(DBKey key)
        {
            List<MSuperCrownkeyword> result = Setting.iSuperCrownkeyword.
                GetList(key,null,null,null,null, 
                ESuperCrownkeyword.Keyworduuid,
                ESuperCrownkeyword.Planuuid,
                ESuperCrownkeyword.Groupuuid,
                ESuperCrownkeyword.Pause,
                ESuperCrownkeyword.DeviceType);
            return result;
        }

        /// <summary>
        /// Like GetListAll, this has no device filter, and it requests only Keyworduuid and
        /// Groupuuid for each row.
        /// </summary>
        public static List<MSuperCrownkeyword> GetGroupUuids(DBKey key)
        {
            List<MSuperCrownkeyword> result = Setting.iSuperCrownkeyword.GetList(key, null, null, null, null, ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.Groupuuid);
            return result;
        }

        /// <summary>
        /// Runs SQL built by the caller exactly as given, with no escaping and no DeviceType
        /// condition added.
        /// </summary>
        public static void ExecuteNonQuery(DBKey key, string sql)
        {
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql);
        }

        /// <summary>
        /// Forwards to the data layer, which collects the distinct values of column for the given
        /// uuids.
        /// </summary>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey key
                , List<string> keywordUuids, ESuperCrownkeyword column)
        {
            return Setting.iSuperCrownkeyword.GetDistinctColumnValuesByUuids(key, keywordUuids, column);
        }

        public static MSuperCrownkeyword GetKeywordByuuid(DBKey key, string uuid)
        {
            List<MSuperCrownkeyword> list = GetKeywordByUuiDs(key, new List<string>() { uuid });
            if (null != list && list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the same query as GetKeywordByUuids, including the empty-list shortcut.
        /// </summary>
        public static List<MSuperCrownkeyword> GetKeywordByUuiDs(DBKey key, List<string> ids)
        {
            if (null == ids || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            StringBuilder builder = new StringBuilder(" where ")
             .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                    .Append(" and Keyworduuid in ('")
                    .Append(String.Join("','", EscapeSqlAll(ids)))
                    .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null);
        }

        /// <summary>
        /// Escapes each uuid through Array.ConvertAll, which throws ArgumentNullException for a
        /// null array. columns chooses which fields are loaded.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetListByIndex(DBKey key, string[] indexs, ESuperCrownkeyword[] columns)
        {
            StringBuilder builder = new StringBuilder(" where ")
                 .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                .Append(" and Keyworduuid in ('")
                .Append(String.Join("','", Array.ConvertAll(indexs, x => EscapeSql(x))))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, builder.ToString(), null, null, null, columns);
        }

        /// <summary>
        /// Applies a price edit, a pause edit or both to the given mobile keywords using two
        /// statements. The first sets localState and, for each key present, writes the new value
        /// plus a flag column: 0 when the value equals its backup column, 1 otherwise. The second
        /// recomputes tag from those flags, so it must run after the first. Keys other than "price"
        /// and "pause" are ignored.
        /// </summary>
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, MelrorixEnum.ErrorCode localState, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder("update SuperCrownKeyword set ");

            sb.Append(" localState=" + (int)localState);

            List<SqlWhere> listWhere = new List<SqlWhere>();

            if (updateValue.ContainsKey("price"))
            {
                // "price" must hold a boxed double, or the cast throws InvalidCastException.
                // InvariantCulture keeps the decimal separator a dot in the SQL. Example: price
                // 1.5 with priceBackup 1.5 gives priceTag 0, while price 2.0 gives 1.
                double newPrice = (double)updateValue["price"];
                sb.Append(",price=" + newPrice.ToString(CultureInfo.InvariantCulture));

                sb.AppendFormat(CultureInfo.InvariantCulture, ",priceTag=(case {0} when priceBackup then {1} else {2} end)", newPrice, 0, 1);
            }
            if (updateValue.ContainsKey("pause"))
            {

                // "pause" must hold a boxed bool, which is written as 1 or 0. PauseTag follows the
                // same equal-to-backup rule as priceTag.
                int newPause = (bool)updateValue["pause"] ? 1 : 0;
                sb.Append(",Pause=" + newPause);

                sb.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)", newPause, 0, 1);

                // Rows already at the requested pause value are left out of the first statement
                // only; the tag statement still covers every given uuid.
                SqlWhere temp = new SqlWhere()
                {
                    ColumnName = ESuperCrownkeyword.Pause.ToString(),
                    Search = SearchSign.NoEqual,
                    Value = newPause
                };
                listWhere.Add(temp);
            }

            StringBuilder sbTag = new StringBuilder();
            //根据状态设置tag即状态
            sbTag.Append(@"UPDATE [SuperCrownKeyword] SET tag=(case  when  tag = " + (int)Model.MelrorixEnum.TagType.DEL + 
                " then " + (int)Model.MelrorixEnum.TagType.DEL + " when  tag = " + (int)Model.MelrorixEnum.TagType.DELPAUSE);
            sbTag.Append(" then " + (int)Model.MelrorixEnum.TagType.DELPAUSE + " when  priceTag = " + 
                (int)Model.MelrorixEnum.TagType.PRICE + " then " + (int)Model.MelrorixEnum.TagType.OFFLINE);

            sbTag.Append(" when  PauseTag = " + (int)Model.MelrorixEnum.TagType.PRICE + " then " + (int)Model.MelrorixEnum.TagType.OFFLINE);

            sbTag.Append(" else " + (int)Model.MelrorixEnum.TagType.NORMAL + " end)");


            // uuids must not be null because of ToArray. This condition and the device condition
            // below are shared by both statements.
            SqlWhere whereKeywordUuids = new SqlWhere()
            {
                ColumnName = ESuperCrownkeyword.Keyworduuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.AND
            };
            listWhere.Add(whereKeywordUuids);

            SqlWhere whereDeviceType = new SqlWhere()
            {
                ColumnName = ESuperCrownkeyword.DeviceType.ToString(),
                Search = SearchSign.Equal,
                Value = ((int)Model.MelrorixEnum.DeviceType.MOBILE_TYPE).ToString(),
                Connection = ConnectionSign.AND
            };
            listWhere.Add(whereDeviceType);

            // The first statement gets listWhere, which also holds the Pause <> condition when
            // pause is edited. The second gets only the uuid and device conditions.
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sb.ToString(), listWhere);
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sbTag.ToString(), new List<SqlWhere>() { whereKeywordUuids, whereDeviceType });
        }

        public static void DataValidation(DBKey key, string[] groupuuids, string[] repeatTag)
        {
            // Forwards validation of the given groups and repeat tags to the data layer for the
            // mobile device type.
            Setting.iSuperCrownkeyword.DataValidation(key, groupuuids, repeatTag, Model.MelrorixEnum.DeviceType.MOBILE_TYPE);
        }
        /// <summary>
        /// 通过repeatTags获取真实存在的ideaUuid
        /// </summary>
        /// <param name="repeatTags"></param>
        /// <returns></returns>
        public static List<string> GetSuperCrownKeywordUuidsByRepeatTags(DBKey key, string [] repeatTags)
        {
            // Maps repeat tags back to the uuids of existing mobile keywords. Tags with no row add
            // nothing, and a tag shared by several rows yields several uuids.
            StringBuilder builderRepeatTagUuid = new StringBuilder(" where ")
                  .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                 .Append(" and RepeatTag in ('")
                 .Append(String.Join("','", Array.ConvertAll(repeatTags, x => EscapeSql(x))))
                 .Append("')");

            List<MSuperCrownkeyword> succCheckList = 
                Setting.iSuperCrownkeyword.GetList(key, builderRepeatTagUuid.ToString(), null, null, null, ESuperCrownkeyword.Keyworduuid);

            List<string> uuidList = new List<string>();
            succCheckList.ForEach(i =>
            {
                uuidList.Add(i.Keyworduuid);
            });

            return uuidList;
        }

        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, string[] uuids)
        {
            // Reverse of the method above: for each existing mobile keyword among uuids, it
            // returns the keyword's RepeatTag as text, one entry per row, in query order.
            StringBuilder builderRepeatTagUuid = new StringBuilder(" where ")
                  .Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.MOBILE_TYPE)
                  .Append(" and Keyworduuid in ('")
                  .Append(String.Join("','", EscapeSqlAll(uuids)))
                  .Append("')");

            List<MSuperCrownkeyword> succCheckList =
                Setting.iSuperCrownkeyword.GetList(key, builderRepeatTagUuid.ToString(), null, null, null, ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.RepeatTag);

            List<string> repTagList = new List<string>();
            succCheckList.ForEach(i =>
            {
                repTagList.Add(i.RepeatTag.ToString());
            });

            return repTagList;
        }

        /// <summary>
        /// Runs a two-step check. First it loads the KeywordId for each given uuid from this table.
        /// Then it asks the KeyWord table through Setting.iKeyWord for rows whose CpcId is one of
        /// those ids and whose Tag is not DELPAUSE. A uuid is returned only if its KeywordId is
        /// found there. Example: a maps to 10 and b to 20, and KeyWord has CpcId 10 as normal and
        /// 20 as DELPAUSE, so the result is [a]. Null or empty input returns an empty list without
        /// a query.
        /// </summary>
        public static List<string> GetRestorableKeyword(DBKey key, List<string> uuids)
        {
            List<string> vResultList = new List<string>();
            if (null == uuids || uuids.Count == 0)
            {
                return vResultList;
            }
            List<MSuperCrownkeyword> v5IdeaList = GetListByIndex(key, uuids.ToArray(), new ESuperCrownkeyword[] { ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.KeywordId })
                .ToList();

            if (null != v5IdeaList && v5IdeaList.Count > 0)
            {
                List<Int64> ideaIds = v5IdeaList.Select(r => r.KeywordId).ToList();

                SqlWhere vWhereId = new SqlWhere()
                {
                    ColumnName = EKeyWord.CpcId.ToString(),
                    Search = SearchSign.In,
                    Value = Array.ConvertAll(ideaIds.ToArray(), x => x.ToString()),
                    Connection = ConnectionSign.AND
                };

                SqlWhere vWhereTag = new SqlWhere()
                {
                    ColumnName = EKeyWord.Tag.ToString(),
                    Search = SearchSign.NoEqual,
                    Value = (int)Model.MelrorixEnum.TagType.DELPAUSE,
                    Connection = ConnectionSign.AND
                };
                List<MKeyWord> list = Setting.iKeyWord.GetList(key, new List<SqlWhere>() { vWhereId, vWhereTag }, null, null, null, EKeyWord.CpcId);

                if (null != list && list.Count > 0)
                {
                    List<Int64> vRealyExistLists = list.Select(item => item.CpcId).ToList();

                    // The output follows the order of v5IdeaList, with one uuid per matching row.
                    vResultList = v5IdeaList
                        .Where(r => vRealyExistLists.Contains(r.KeywordId))
                        .Select(r => r.Keyworduuid)
                        .ToList();
                }
            }

            return vResultList;
        }
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            List<MCheckFailedModel> checklist = new List<MCheckFailedModel>();
            return checklist;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal: it's becomes
        /// it''s. Null stays null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return null == value ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns null for null input. Callers pass the result straight to String.Join, which
        /// throws ArgumentNullException for a null array.
        /// </summary>
        private static string[] EscapeSqlAll(IEnumerable<string> values)
        {
            return null == values ? null : values.Select(v => EscapeSql(v)).ToArray();
        }

        /// <summary>
        /// Keeps only entries that, once trimmed, parse as a 64-bit integer, and rewrites them in
        /// invariant form. Nulls, non-numbers and values outside the long range are dropped.
        /// Example: [" 42","007","abc",null,"-5"] becomes ["42","7","-5"]. The output can be
        /// shorter than the input, so its positions do not line up with the input's.
        /// </summary>
        private static string[] ToNumericAll(IEnumerable<string> values)
        {
            if (null == values)
            {
                return null;
            }
            List<string> result = new List<string>();
            foreach (string v in values)
            {
                long n;
                if (null != v && long.TryParse(v.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
                {
                    result.Add(n.ToString(CultureInfo.InvariantCulture));
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Wraps a column name in double quotes and doubles any double quote inside it, so SQL
        /// reads it as one identifier: Price becomes "Price", and a"b becomes "a""b".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

    }
}
