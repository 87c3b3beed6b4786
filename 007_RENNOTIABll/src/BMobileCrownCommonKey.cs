/*
 * Provides static query, count, insert, update and delete operations over mobile records of the
 * CrownCommonKey table, handing most database work to Setting.iCrownCommonKey after building SQL
 * where-clauses as strings. Most methods append a DeviceType condition equal to the MOBILE value,
 * so other device rows stay out of the result. Text values placed inside single-quoted literals go
 * through EscapeSqlText or JoinSqlText, which double any embedded quotes. Static state is shared
 * by every caller: AddFilters changes CurrentFilters, GetUuidsByFilter intersects the filters'
 * results, and GetBindingDataIndex combines that set with a custom query to rebuild
 * extraIdeaIndexList. The bindingDataKey row cache is only emptied or pruned here, by
 * GetBindingDataIndex and by the list overload of Update.
 */
using MyTools = RENNOTIA.Common.MyTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 业务对象：明星创意
    /// </summary>
    public partial class BMobileCrownCommonKey
    {
        /// <summary>
        /// 缓存明星创意ID数组
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        /// <summary>
        /// Ordered ids built by GetBindingDataIndex. With filters it is cleared and refilled in
        /// place. Without filters it is replaced by the list object the query returns, so a
        /// reference taken before that call keeps pointing at the old list.
        /// </summary>
        public static List<string> extraIdeaIndexList = new List<string>();

        //在查询（或者搜索）的时候，是否已经应用了筛选条件
        private static bool filterEnabled = false;

        //当前用户的筛选条件
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        /// <summary>
        /// 在查询（或者搜索）的时候，是否已经应用了筛选条件
        /// </summary>
        public static bool FilterEnabled
        {
            // This flag is only stored here. GetBindingDataIndex decides whether to filter by
            // CurrentFilters.Count, not by this value.
            get
            {
                return filterEnabled;
            }
            set
            {
                filterEnabled = value;
            }
        }

        /// <summary>
        /// 当前用户所应用的筛选条件
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            // Returns the live dictionary, not a copy. Callers can therefore change filters
            // directly, bypassing AddFilters and its handling of null values.
            get
            {
                return currentFilters;
            }
        }

        /// <summary>
        /// 添加筛选条件到当前用户的筛选条件
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // Merge rule for each key: a new key with a filter is added, a new key with null is
            // ignored, an existing key gets the new non-null filter, and an existing key given
            // null is removed. Example: current {A: f1} merged with {A: null, B: f2} leaves {B:
            // f2}.
            foreach (KeyValuePair<string, BaseFilter> keyValue in filters)
            {
                if (!currentFilters.ContainsKey(keyValue.Key))
                {
                    if (keyValue.Value != null)
                    {
                        currentFilters.Add(keyValue.Key, keyValue.Value);
                    }
                }
                else
                {
                    if (keyValue.Value != null)
                    {
                        currentFilters[keyValue.Key] = keyValue.Value;
                    }
                    else
                    {
                        currentFilters.Remove(keyValue.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 从数据库中获得所有可绑定的数据 并存入内存中
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownCommonKey");
            // Both collections are emptied before anything is queried. Rows cached in
            // bindingDataKey belong to the previous index set, so they are dropped together with
            // it.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();
            }
            //是否应用筛选条件（查询）
            if (CurrentFilters.Count > 0)
            {
                //取得当前用户的筛选条件结果集uuid
                HashSet<string> currentUuids = GetUuidsByFilter(key);
                // The custom sql always runs, with the optional SQLite parameters. Its ids are
                // then compared as strings against the uuids the filters produced.
                List<string> result = Setting.iCrownCommonKey.GetCustomQuery(key, sql, parameters);
                // The result keeps the query's order but holds only ids also in the filter set. If
                // either side is empty, the list stays empty. Example: the query gives [u3, u1,
                // u7] and the filters give {u1, u3}; the list becomes [u3, u1].
                if (result != null && result.Count > 0 && currentUuids.Count > 0)
                {
                    foreach (string id in result)
                    {
                        if (currentUuids.Contains(id)) //求两个集合的交集
                        {
                            extraIdeaIndexList.Add(id);
                        }
                    }
                }
            }
            else
            {
                // With no filters, the query result itself becomes the index, replacing the list
                // object cleared above.
                extraIdeaIndexList = Setting.iCrownCommonKey.GetCustomQuery(key, sql, parameters);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownCommonKey");
        }

        /// <summary>
        /// 该表无对应uuid列 直接查询
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, params string[] indexs)
        {
            //移动端创意只能查询对应明星创意下的创意
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("')");
            // Restricts the rows to the given Extraideauuid values and to mobile. JoinSqlText
            // quotes and escapes each value, so ["a","b"] becomes in ('a','b'). Sorts are
            // forwarded unchanged to the data layer.
            sb.Append(" AND DeviceType=").Append((int)DeviceType.MOBILE);
            return Setting.iCrownCommonKey.GetTableALL(key, sb.ToString(), sorts, null, null);
        }

        /// <summary>
        /// 根据明星创意id数组以及关联的状态，查询明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static IList<MCrownCommonKey> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            //移动端创意只能查询对应明星创意下的创意
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("') and pause<>").Append(pause ? 1 : 0);

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            // With pause true the condition is pause<>1, so the records returned are those not
            // stored as paused. With pause false it is pause<>0, returning the paused ones.
            return Setting.iCrownCommonKey.GetList(key, where.ToString());
        }

        /// <summary>
        /// 批量恢复创意
        /// </summary>
        public static IList<MCrownCommonKey> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            //移动端创意只能查询对应明星创意下的创意
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(indexs)).Append("') and Tag <>").Append((int)OnlineType.NORMAL);

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            // Returns the mobile records among the given uuids whose Tag differs from NORMAL.
            return Setting.iCrownCommonKey.GetList(key, where.ToString());
        }

        /// <summary>
        /// 对明星创意做数据校验
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <param name="deviceTypes"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            // Pure pass-through to the data layer. Calling it with no device types forwards an
            // empty array, because that is what params produces.
            Setting.iCrownCommonKey.DataValidation(key, groupuuids, deviceTypes);
        }

        /// <summary>
        /// 根据明星创意组uuid数组删除明星创意
        /// </summary>
        /// <param name="cpcGroupuuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // The group uuids are inserted as given, comma-separated and without quotes, so each
            // element must already be a valid SQL value. Example: ["12","15"] gives Groupuuid in
            // (12,15). Other uuid filters in this class quote their values instead.
            StringBuilder where = new StringBuilder(" where ");

            where.Append(" DeviceType=").Append((int)DeviceType.MOBILE).Append(" and Groupuuid in (").Append(string.Join(",", cpcGroupuuids)).Append(")");

            // The optional callback is forwarded to the data layer's Delete; when and on which
            // thread it runs is up to that layer.
            Setting.iCrownCommonKey.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 插入一条记录
        /// </summary>
        public static MCrownCommonKey Insert(DBKey key, MCrownCommonKey model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            List<MCrownCommonKey> list = Setting.iCrownCommonKey.Insert(key, new List<MCrownCommonKey>() { model }, InsertAsyncCallbackEvent);
            // The model is wrapped in a one-element list. The method returns the first item the
            // data layer hands back, or null when that list is null or empty.
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// 插入多条记录
        /// </summary>
        public static void Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Null or empty input returns before the data layer is called, so no callback is
            // raised in that case.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Setting.iCrownCommonKey.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        public static void Update(DBKey key, MCrownCommonKey model, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // This single-record overload writes straight to the data layer and does not prune
            // bindingDataKey. A cached row for this record therefore stays in the cache, unlike
            // with the list overload.
            Setting.iCrownCommonKey.Update(key, new List<MCrownCommonKey>() { model }, DeviceType.MOBILE, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新多条记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public static void Update(DBKey key, List<MCrownCommonKey> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // The rows are written first. Then the cached DataRow for each updated Extraideauuid
            // is removed, so the cache no longer holds the row from before this update.
            Setting.iCrownCommonKey.Update(key, list, DeviceType.MOBILE, UpdateAsyncCallbackEvent);
            // The grids read and fill this cache on the UI thread under its lock.
            lock (bindingDataKey)
            foreach (MCrownCommonKey commonKey in list)
            {
                if (bindingDataKey.ContainsKey(commonKey.Extraideauuid))
                {
                    bindingDataKey.Remove(commonKey.Extraideauuid);
                }
            }
        }

        /// <summary>
        /// 根据明星创意标题图片所在明星创意uuid（n个）
        /// 判断是否还有其他明星创意存在相同图片
        /// </summary>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="rank"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            // The table is chosen by which enum defines col. A picture column queries
            // CrownCommonKeyPic filtered by PicType, a subchain column queries
            // CrownCommonKeySubchain filtered by rank, and anything else queries CrownCommonKey
            // with 1=1 so the following " and" still parses. Enum.IsDefined matches the member
            // name exactly, case included. A name defined in both enums goes to the picture table,
            // because that test runs first.
            StringBuilder where = new StringBuilder("select Extraideauuid ");
            //该值存在于CommonKeyPic中，作为标题图片
            if (Enum.IsDefined(typeof(ECrownCommonKeyPic), col))
            {
                where.Append("from [CrownCommonKeyPic] where PicType=" + rank);
            }
            //该值存在于CommonKeySubchain中作为扩展卡图片
            else if (Enum.IsDefined(typeof(ECrownCommonKeySubchain), col))
            {
                where.Append("from [CrownCommonKeySubchain] where rank=" + rank);
            }//该值存在于CommonKey中
            else
            {
                where.Append("from [CrownCommonKey] where 1=1 ");
            }
            //where condition
            where.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeSqlText(value));
            where.Append(JoinSqlText(uuids));
            where.Append("') limit 0,1");

            // col is inserted as a raw column name, and value is escaped. The query looks for one
            // row among the uuids whose col differs from value, stopping at the first via limit
            // 0,1. Example: with uuids [a, b], the result is true if a or b holds a different
            // value in that column.
            List<string> extraideauuids = Setting.iCrownCommonKey.GetCustomQuery(key, where.ToString());
            // A null or empty result both count as false.
            return extraideauuids != null && extraideauuids.Count > 0;
        }

        /// <summary>
        /// 根据计划Id批量删除明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Plan ids are joined unquoted, as numbers: [3, 8] gives CpcPlanId in (3,8). No
            // DeviceType condition is added, so rows of every device type under those plans are
            // deleted.
            StringBuilder where = new StringBuilder(" where CpcPlanId in (").Append(string.Join(",", cpcPlanIds)).Append(")");
            Setting.iCrownCommonKey.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 同步计划时 根据计划uuid
        /// 批量删除明星创意
        /// </summary>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        /// <param name="planuuids"></param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            StringBuilder where = new StringBuilder(" where ");

            where.Append(" DeviceType=").Append((int)DeviceType.MOBILE).Append(" and Planuuid in ('").Append(JoinSqlText(planuuids)).Append("')");

            // Unlike the plan-id variant, this one quotes and escapes the uuids and deletes only
            // mobile rows.
            Setting.iCrownCommonKey.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 统计明星创意总数
        /// </summary>
        /// <returns></returns>
        public static int ExtraideaCount(DBKey key)
        {
            // The condition is built through the SqlWhere model rather than a string. IsShadow is
            // not filtered, so shadow rows are counted too.
            SqlWhere deviceWhere = new SqlWhere() { ColumnName = "DeviceType", Value = (int)DeviceType.MOBILE, Search = SearchSign.Equal };

            // Convert.ToInt32 turns a null scalar into 0.
            return Convert.ToInt32(Setting.iCrownCommonKey.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { deviceWhere }, null, null, null));
        }

        /// <summary>
        /// 统计已开启明星创意的数量
        /// </summary>
        /// <returns></returns>
        public static int EnabledExtraideaCount(DBKey key)
        {
            // Pause = 0 marks the enabled rows. Only the second condition sets ConnectionSign.And,
            // which joins it to the first.
            SqlWhere where = new SqlWhere() { ColumnName = ECrownCommonKey.Pause.ToString(), Value = 0, Search = SearchSign.Equal };

            SqlWhere deviceWhere = new SqlWhere() { ColumnName = "DeviceType", Connection = ConnectionSign.And, Value = (int)DeviceType.MOBILE, Search = SearchSign.Equal };

            return Convert.ToInt32(Setting.iCrownCommonKey.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { where, deviceWhere }, null, null, null));
        }

        /// <summary>
        /// 根据cpcExtraideaIds查询明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns = null)
        {
            // ExtraideaId values are numeric and joined unquoted. Only non-shadow mobile rows are
            // read, limited to the requested columns when columns is given.
            StringBuilder where = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE).Append(" and IsShadow=0 ");
            IList<MCrownCommonKey> CpcCrownCommonKeys = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> ExtraideaDic = new Dictionary<string, MCrownCommonKey>();
            // Rows whose ExtraideaId is 0 are skipped. Keys are the id's ToString, which matches
            // string ids passed in, such as "1024". Dictionary.Add throws if two returned rows
            // share an ExtraideaId.
            foreach (MCrownCommonKey commonKey in CpcCrownCommonKeys)
            {
                if (commonKey.ExtraideaId != 0)
                {
                    ExtraideaDic.Add(commonKey.ExtraideaId.ToString(), commonKey);
                }
            }
            return ExtraideaDic;
        }

        /// <summary>
        /// 根据cpcExtraideaIds查询明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownCommonKey> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns)
        {
            StringBuilder where = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE).Append(" and IsShadow=1 ");
            // Same flow as GetExtraideaByExtraideaIds, except only IsShadow=1 rows are read.
            IList<MCrownCommonKey> CpcCrownCommonKeys = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> ExtraideaDic = new Dictionary<string, MCrownCommonKey>();
            foreach (MCrownCommonKey commonKey in CpcCrownCommonKeys)
            {
                if (commonKey.ExtraideaId != 0)
                {
                    ExtraideaDic.Add(commonKey.ExtraideaId.ToString(), commonKey);
                }
            }
            return ExtraideaDic;
        }

        /// <summary>
        /// 根据ID获得明星创意
        /// </summary>
        public static MCrownCommonKey GetExtraideaByID(DBKey key, string uuid)
        {
            // Delegates to GetExtraideaByIDs with a single uuid. Returns null when nothing
            // matches, and the first row if several do.
            List<MCrownCommonKey> list = GetExtraideaByIDs(key, new List<string>() { uuid });
            if (list.Count == 0)
            {
                return null;
            }
            return list[0];
        }

        /// <summary>
        /// 根据ID集合获得明星创意
        /// </summary>
        public static List<MCrownCommonKey> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // Null or empty input returns a new empty list without querying, so this path never
            // yields null.
            if (ids == null || ids.Count == 0)
            {
                return new List<MCrownCommonKey>();
            }
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(ids)).Append("')");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            return Setting.iCrownCommonKey.GetList(key, where.ToString());
        }

        /// <summary>
        /// 根据明星创意组uuid数组获取明星创意
        /// </summary>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MCrownCommonKey> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            // The group uuids are quoted and escaped here, unlike in DeleteByGroupuuids.
            StringBuilder where = new StringBuilder(" where Groupuuid in ('").Append(JoinSqlText(groupuuid)).Append("')");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            return Setting.iCrownCommonKey.GetList(key, where.ToString());
        }

        /// <summary>
        /// 根据明星创意组uuid获取明星创意
        /// </summary>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MCrownCommonKey> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            // The single uuid is escaped and compared for equality, limited to mobile rows.
            StringBuilder where = new StringBuilder(" where Groupuuid ='").Append(EscapeSqlText(groupuuid)).Append("'");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            return Setting.iCrownCommonKey.GetList(key, where.ToString());
        }

        /// <summary>
        /// 根据计划uuid获取明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        /// <param name="groupUuids"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // A null or empty planUuid returns an empty dictionary without a query. groupUuids is
            // still required when planUuid is set, because JoinSqlText throws on null.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MCrownCommonKey>>();
            }
            StringBuilder where = new StringBuilder(" where Planuuid ='").Append(EscapeSqlText(planUuid)).Append("' and Groupuuid in ('").Append(JoinSqlText(groupUuids)).Append("')");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            // Grouping is by Groupuuid and then Extraideauuid and is handed to GetList as a
            // SqlGroup.
            SqlGroup group = new SqlGroup
            { ColumnName = new string[] { ECrownCommonKey.Groupuuid.ToString(), ECrownCommonKey.Extraideauuid.ToString() } }; //分组
            Dictionary<string, List<MCrownCommonKey>> groupDict = new Dictionary<string, List<MCrownCommonKey>>();
            IList<MCrownCommonKey> commonKeys = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, group, null);
            // Rows are bucketed by Groupuuid in returned order. Example: rows (g1,e1), (g2,e2),
            // (g1,e3) give g1 -> [e1, e3] and g2 -> [e2]. Requested groups with no rows get no key
            // at all.
            foreach (MCrownCommonKey commonKey in commonKeys)    //将返回的分组记录信息 放入DICT
            {
                List<MCrownCommonKey> commonKeyList = null;
                if (groupDict.ContainsKey(commonKey.Groupuuid))
                {
                    groupDict.TryGetValue(commonKey.Groupuuid, out commonKeyList);
                }
                else
                {
                    commonKeyList = new List<MCrownCommonKey>();
                    groupDict.Add(commonKey.Groupuuid, commonKeyList);
                }
                commonKeyList.Add(commonKey);
            }
            return groupDict;
        }

        /// <summary>
        /// 根据计划uuid获取明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        /// <param name="groupUuids"></param>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids,DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MCrownCommonKey>>();
            }
            // Identical to the overload above, except the device type is chosen by the caller
            // instead of fixed to MOBILE.
            StringBuilder where = new StringBuilder(" where ")
                 .Append("DeviceType = ").Append((int)deviceType).Append(" and ")
                .Append("Planuuid ='").Append(EscapeSqlText(planUuid)).Append("' and Groupuuid in ('").Append(JoinSqlText(groupUuids)).Append("')");

          
            SqlGroup group = new SqlGroup
            { ColumnName = new string[] { ECrownCommonKey.Groupuuid.ToString(), ECrownCommonKey.Extraideauuid.ToString() } }; //分组
            Dictionary<string, List<MCrownCommonKey>> groupDict = new Dictionary<string, List<MCrownCommonKey>>();
            IList<MCrownCommonKey> commonKeys = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, group, null);
            foreach (MCrownCommonKey commonKey in commonKeys)    //将返回的分组记录信息 放入DICT
            {
                List<MCrownCommonKey> commonKeyList = null;
                if (groupDict.ContainsKey(commonKey.Groupuuid))
                {
                    groupDict.TryGetValue(commonKey.Groupuuid, out commonKeyList);
                }
                else
                {
                    commonKeyList = new List<MCrownCommonKey>();
                    groupDict.Add(commonKey.Groupuuid, commonKeyList);
                }
                commonKeyList.Add(commonKey);
            }
            return groupDict;
        }

        /// <summary>
        /// 根据ID批量删除明星创意
        /// </summary>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(extraIdeaUuids)).Append("')");

            // No DeviceType condition is added, so rows of every device type with these uuids are
            // deleted. No callback is passed on.
            Setting.iCrownCommonKey.Delete(key, where.ToString(), null);
        }

        /// <summary>
        /// 更新明星创意状态根据Id串
        /// </summary>
        /// <param name="extraIdeas">明星创意集合</param>
        /// <param name="tag">状态</param>
        public static void UpdateStateByIDs(DBKey key, List<MCrownCommonKey> extraIdeas, OnlineType tag)
        {
            // Tags are set on the caller's own objects before saving, so the caller sees the new
            // tag even if the save then fails.
            foreach (MCrownCommonKey commonKey in extraIdeas)
            {
                commonKey.Tag = tag;
            }
            // Saving through the list Update also drops these uuids from bindingDataKey.
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 查出当前全部可以上传的明星创意 
        /// </summary>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            List<string> filteredPlanNames = new List<string>();
            // Plans listed in failedPlan are left out before the query. Rows in failedGroup are
            // excluded by the not in clause.
            foreach (MPlan item in planSelect)
            {
                if (!failedPlan.Contains(item.Planuuid))
                {
                    filteredPlanNames.Add(item.Planuuid);
                }
            }
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(JoinSqlText(filteredPlanNames))
                .Append("') and Groupuuid not in ('").Append(JoinSqlText(failedGroup)).Append("') and Tag in (")
                .Append(MyTools.MyToInt32(OnlineType.ADD)).Append(",").Append(MyTools.MyToInt32(OnlineType.UPDATE)).Append(",").Append(MyTools.MyToInt32(OnlineType.DELETE)).Append(")");

            where.Append(" AND DeviceType=").Append((int)DeviceType.MOBILE).Append(" And IsShadow=0 "); //备注：明星创意是否可以Insert或Update，还有取决于localState

            // The query keeps non-shadow mobile rows whose Tag is ADD, UPDATE or DELETE, within
            // the remaining plans.
            list.AddRange(Setting.iCrownCommonKey.GetList(key, where.ToString()));
            if (list.Count > 0)
            {
                // UPDATE-tagged rows for which MobileCrownCommonKeyValue.ValidateTag returns
                // NOTIFY are then removed. ADD and DELETE rows are never removed by this step.
                list.RemoveAll((commonKey) => commonKey.Tag == OnlineType.UPDATE && MobileCrownCommonKeyValue.ValidateTag(commonKey) == OnlineType.NOTIFY);
            }
            return list;
        }

        /// <summary>
        /// 查出当前隐藏创意可以上传的明星创意 
        /// </summary>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            List<string> filteredPlanNames = new List<string>();
            foreach (MPlan item in planSelect)
            {
                if (!failedPlan.Contains(item.Planuuid))
                {
                    filteredPlanNames.Add(item.Planuuid);
                }
            }
            // Shadow uploads are limited to rows tagged DELETE with IsShadow=1, using the same
            // plan and group exclusions as GetUploadExtraideas.
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(JoinSqlText(filteredPlanNames))
                .Append("') and Groupuuid not in ('").Append(JoinSqlText(failedGroup)).Append("') and Tag = ")
                .Append(MyTools.MyToInt32(OnlineType.DELETE)).Append(" And IsShadow=1 ");

            where.Append(" AND DeviceType=").Append((int)DeviceType.MOBILE);
            list.AddRange(Setting.iCrownCommonKey.GetList(key, where.ToString()));
            return list;
        }

        /// <summary>
        /// 获取服务端的所有非隐藏的明星创意ID
        /// </summary>
        /// <returns></returns>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            StringBuilder where = new StringBuilder(" where ").Append(" DeviceType=").Append((int)DeviceType.MOBILE).Append(" and IsShadow =0 ");

            List<long> ls = new List<long>();
            List<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, where.ToString());
            // Collects the ExtraideaId of every non-shadow mobile row in returned order. Zeros are
            // kept, unlike GetExtraideaByExtraideaIds, which skips them.
            foreach (MCrownCommonKey commonKey in list)
            {
                ls.Add(commonKey.ExtraideaId);
            }
            return ls;
        }

        /// <summary>
        /// 获取服务端的所有隐藏的明星创意ID
        /// </summary>
        /// <returns></returns>
        public static List<long> GetShadowExtraideaIdsServer(DBKey key)
        {
            StringBuilder where = new StringBuilder(" where ").Append(" DeviceType=").Append((int)DeviceType.MOBILE).Append(" and IsShadow =1 ");

            List<long> ls = new List<long>();
            List<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, where.ToString());
            // Same as GetExtraideaIdsServer for IsShadow=1 rows, zeros included.
            foreach (MCrownCommonKey commonKey in list)
            {
                ls.Add(commonKey.ExtraideaId);
            }
            return ls;
        }

        /// <summary>
        /// 查询数据库中所有明星创意数量
        /// </summary>
        /// <returns></returns>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            // Raw SQL count using the same condition as ExtraideaCount, shadow rows included. It
            // goes through ExecuteScalarCustom and MyTools.MyToInt32 instead of Convert.ToInt32.
            object count = Setting.iCrownCommonKey.ExecuteScalarCustom(key, "SELECT count(1) From CrownCommonKey Where DeviceType=" + ((int)DeviceType.MOBILE));
            return MyTools.MyToInt32(count);
        }

        /// <summary>
        /// 更新明星创意所属计划Id
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateCrownCommonKeyPlanId(DBKey key, string planuuid, long planid)
        {
            // Sets CpcPlanId on every row of the plan, of any device type, since no DeviceType
            // condition is added. planid is a long, so it needs no quoting.
            StringBuilder sb = new StringBuilder("UPDATE CrownCommonKey SET CpcPlanId = " + planid);
            sb.AppendFormat(" WHERE Planuuid = '{0}'", EscapeSqlText(planuuid));
            Setting.iCrownCommonKey.ExecuteNonQuery(key, sb.ToString());
        }

        /// <summary>
        /// 更新创意所属
        /// </summary>
        /// <param name="key"></param>
        /// <param name="grpUuidAndIdDic"></param>
        public static void UpdateCrownCommonKeyGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                // Builds one UPDATE per dictionary entry, each ended by a semicolon. Example: {g1:
                // 5, g2: 9} yields two statements, setting GroupId 5 on g1 rows and 9 on g2 rows.
                sb.AppendFormat("UPDATE CrownCommonKey SET GroupId = {0} WHERE Groupuuid = '{1}';", item.Value, EscapeSqlText(item.Key));
            }
            // All statements are sent in one ExecuteNonQuery call. An empty dictionary sends an
            // empty string.
            Setting.iCrownCommonKey.ExecuteNonQuery(key, sb.ToString());
        }

        /// <summary>
        /// Returns true when at least one mobile row among the uuids has the given tag, written as
        /// its short value. SqlLimit with EndLine 1 stops the read after one row.
        /// </summary>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinSqlText(uuids)).Append("') and Tag = ").Append((short)tag);

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE);
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 通过隐藏的ExtraideaUUID，判断服务器是否有同样的ID 的创意，返回结果：true 存在，false不存在
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            // ExtraideaId values are quoted as text here. A match needs a shadow mobile row whose
            // Tag is not DELETE, and one row is enough.
            StringBuilder where = new StringBuilder(" where ExtraideaId in ('").Append(JoinSqlText(ids)).Append("') and IsShadow = 1 ");

            where.Append(" and DeviceType=").Append((int)DeviceType.MOBILE).Append(" and Tag!=").Append((int)OnlineType.DELETE);
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, where.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="auditFailedReasonList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, List<string> auditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // The lists are index-aligned: entry i of statusList, pauseList and
            // auditFailedReasonList describes id i. Each must have at least as many items as
            // cpcExtraideaIdList.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }
            // Only Extraideauuid and ExtraideaId of non-shadow mobile rows are loaded, keyed by
            // the id string. Ids with no local row are skipped in the loop below.
            Dictionary<string, MCrownCommonKey> commonKeys = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(),
                new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.ExtraideaId });
            if (commonKeys != null && commonKeys.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    if (commonKeys.ContainsKey(cpcExtraideaId))
                    {
                        // A pause value of 1 means paused and any other value means not paused.
                        // The status int is cast directly to StatusAll.
                        commonKeys[cpcExtraideaId].Pause = pauseList[i] == 1;
                        commonKeys[cpcExtraideaId].Status = (StatusAll)statusList[i];
                        commonKeys[cpcExtraideaId].AuditFailedReason = auditFailedReasonList[i];
                        // The child lists are cleared before saving, since these objects were
                        // loaded with only two columns.
                        commonKeys[cpcExtraideaId].SubchainList = null;
                        commonKeys[cpcExtraideaId].PicList = null;
                    }
                }
                // One batched write for all matched rows, made directly on the data layer, so
                // bindingDataKey is not pruned. If no id matched, nothing is written and the
                // callback is not passed on.
                Setting.iCrownCommonKey.Update(aDbkey, commonKeys.Values.ToList(), DeviceType.MOBILE, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 更新服务器的隐藏创意状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateShadowStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }
            // Same flow for shadow rows, with no audit reason and only Extraideauuid loaded.
            Dictionary<string, MCrownCommonKey> commonKeys = GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(),
                new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid });
            if (commonKeys != null && commonKeys.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    if (commonKeys.ContainsKey(cpcExtraideaId))
                    {
                        commonKeys[cpcExtraideaId].Pause = pauseList[i] == 1;
                        commonKeys[cpcExtraideaId].Status = (StatusAll)statusList[i];
                        commonKeys[cpcExtraideaId].SubchainList = null;
                        commonKeys[cpcExtraideaId].PicList = null;
                    }
                }
                Setting.iCrownCommonKey.Update(aDbkey, commonKeys.Values.ToList(), DeviceType.MOBILE, AsyncUpdateQualityCallback);
            }
        }

        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            // Distinct localstate values of the given uuids, across every device type because no
            // DeviceType condition is added.
            StringBuilder where = new StringBuilder("select distinct localstate from CrownCommonKey where extraideauuid in ('");
            where.Append(JoinSqlText(extraideaUuids));
            where.Append("')");
            return Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, where.ToString());
        }

        /// <summary>
        /// Validate errorcode whether exist
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // True when any mobile row has a localstate greater than errorCode's numeric value.
            // limit 1 stops at the first such row.
            StringBuilder where = new StringBuilder("select localstate from CrownCommonKey where DeviceType=").Append((int)DeviceType.MOBILE);
            where.Append(" and localstate > ");
            where.Append((int)errorCode);
            where.Append(" limit 1");
            HashSet<int> result = Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, where.ToString());
            if (result.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static string NewUUID(DBKey key)
        {
            // New uuids come from the COMMONKEY sequence of UUIDGenerator; GetCurMaxUUID reads the
            // same sequence.
            return UUIDGenerator.NewUUID(key,UUIDGeneratorType.COMMONKEY);
        }

        /// <summary>
        /// 根据filter 查询所有符合过滤条件的commonkey记录（当前用户所设定的过滤条件）
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> results = new HashSet<string>();
            //应用当前用户的所有筛选条件
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool isFirst = true;
                //对当前用户的筛选条件进行遍历
                foreach (var filter in currentFilters.Values)
                {
                    // The first filter seeds the set and each later filter narrows it by
                    // intersection, so the order of filters does not change the result. Example: A
                    // gives {u1,u2,u3} and B gives {u2,u3,u4}, so the result is {u2,u3}. Each
                    // filter runs its own query through Exceute.
                    if (isFirst)
                    {
                        isFirst = false;
                        results.UnionWith(filter.Exceute(key));//并集
                    }
                    else
                    {
                        results.IntersectWith(filter.Exceute(key));//交集
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// 逐一验证每个GroupUuid对应的Group是否通过了验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            SqlWhere where =
                new SqlWhere()
                {
                    ColumnName = "DeviceType",
                    Connection = ConnectionSign.And,
                    Search = SearchSign.Equal,
                    Value = ((int)DeviceType.MOBILE).ToString()
                };
            // The mobile condition is appended to the caller's list itself, so the list grows by
            // one entry on every call. Its value is passed as a string.
            wheres.Add(where);
            return Setting.iCrownCommonKey.GetDistinctGroupUuids(key, wheres);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            // Reads the current maximum of the COMMONKEY uuid sequence without allocating a new
            // one.
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.COMMONKEY);
        }

        /// <summary>
        /// WPF 同步>获取天窗现有明星创意（groupuuid,extraideauuid）
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetListAll(DBKey key)
        {
            // Loads every mobile row with only its group, uuid, pause and local-state columns. The
            // subchain Rank and picture PicType children are included.
            return Setting.iCrownCommonKey.GetList(key, " Where DeviceType=" + ((int)DeviceType.MOBILE),
                null, null, null,
                new ECrownCommonKey[]
                {
                     ECrownCommonKey.Groupuuid,
                     ECrownCommonKey.Extraideauuid,
                     ECrownCommonKey.Pause,
                     ECrownCommonKey.LocalState,
                     
                },
                new ECrownCommonKeySubchain[]
                {
                    ECrownCommonKeySubchain.Extraideauuid,
                    ECrownCommonKeySubchain.Rank,
                    
                    
                    
                },
                new ECrownCommonKeyPic[]
                {
                    ECrownCommonKeyPic.Extraideauuid,
                    ECrownCommonKeyPic.PicType,
                    
                    
                    
                });
        }

        /// <summary>
        /// WPF 同步时有声称计划、组、明星创意 获得其他组下的明星创意
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetGroupUuids(DBKey key)
        {
            // Every mobile row with only Groupuuid, Extraideauuid and GroupId. The two
            // child-column arrays are null.
            return Setting.iCrownCommonKey.GetList(key, string.Format(" Where DeviceType={0}", (int)DeviceType.MOBILE), null, null, null,
               new ECrownCommonKey[]
                {
                     ECrownCommonKey.Groupuuid,
                     ECrownCommonKey.Extraideauuid,
                    ECrownCommonKey.GroupId
                }
                , null, null);
        }

        /// <summary>
        /// 根据uuids 获取子链（与天窗对比时）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder();
            // The uuids are joined without quotes. Only non-shadow mobile rows are read, keeping
            // Extraideauuid plus the subchain Rank and the picture link.
            sb.Append(" WHERE Extraideauuid IN (").Append(string.Join(",", uuids.ToArray())).Append(") AND IsShadow=0 ");
            sb.Append(" AND DeviceType=").Append((int)DeviceType.MOBILE);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null,
                new ECrownCommonKey[]
                {
                   ECrownCommonKey.Extraideauuid,
                },
                new ECrownCommonKeySubchain[]
                {
                    ECrownCommonKeySubchain.Extraideauuid,
                    ECrownCommonKeySubchain.Rank,
                    
                    
                },
                new ECrownCommonKeyPic[]
                {
                    ECrownCommonKeyPic.Extraideauuid,
                    
                });
        }

        /// <summary>
        /// 新建创意验证
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoCrownKeywordsPlanAndGroup(DBKey key)
        {
            // For each plan uuid, collects the groups that have no mobile record. Groups come from
            // BGroup and are searched for one by one in the record list.
            List<MCrownCommonKey> groupUuids = GetGroupUuids(key);
            List<MGroup> groups = BGroup.GetList(key, new EGroup[] { EGroup.Groupuuid, EGroup.Planuuid });

            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in groups)
            {
                // This is a linear search over all records for each group. Example: plan p with
                // groups g1 and g2, and records only under g1, gives {p: [g2]}.
                var commonKey = groupUuids.Find((r) => { return r.Groupuuid == group.Groupuuid; });//如果没在创意中找到
                if (commonKey == null) //如果组>组，没有组>创意的话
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
            // Plans to drop are gathered first and removed after the loop, because a Dictionary
            // cannot be changed while it is being enumerated.
            List<string> delPlans = new List<string>();//这一块是为了移除那种计划下没有组的情况
            foreach (var plan in planGroups)
            {
                if (plan.Value.Count == 0)
                {
                    delPlans.Add(plan.Key);
                }
            }
            delPlans.ForEach((p) => { planGroups.Remove(p); });
            return planGroups;
        }

        public static MCrownCommonKey GetMobileCrownCommonKeyShadowByUuid(DBKey key, string uuid)
        {
            // uuid is appended without quotes inside a subquery that finds the ExtraideaId of that
            // record. The outer query returns the shadow mobile rows with that id; the method
            // returns the first of them, or null if none.
            StringBuilder where = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] WHERE Extraideauuid = ")
                .Append(uuid).Append(")").Append(" AND IsShadow = 1");

            where.Append(" AND DeviceType=").Append((int)DeviceType.MOBILE);
            List<MCrownCommonKey> commonKeys = Setting.iCrownCommonKey.GetList(key, where.ToString());
            if (commonKeys.Count <= 0)
            {
                return null;
            }
            return commonKeys[0];
        }

        //读取校验失败的数据
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            List<MCheckFailedModel> resultList = new List<MCheckFailedModel>();

            return resultList;
        }

        //将文本转为SQL字符串字面量内容（单引号加倍）
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so the text can sit inside a '...' literal: it's becomes
            // it''s. Null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        //以','连接多个SQL字符串字面量内容
        private static string JoinSqlText(IEnumerable<string> values)
        {
            // Joins the escaped values with ',' so that, once a caller wraps the result in (' and
            // '), [a, b'c] becomes ('a','b''c'). A null sequence makes Select throw.
            return string.Join("','", values.Select(v => EscapeSqlText(v)));
        }
    }
}
