/*
 * Static business-layer facade over the CrownCommonKey table: every method builds SQL text, mostly
 * a WHERE clause limited to the CPC device type, and hands it to Setting.iCrownCommonKey for
 * reads, inserts, updates and deletes. Several pieces of static state are shared.
 * GetBindingDataIndex stores its DBKey in aDBKey, clears bindingDataKey and extraIdeaIndexList,
 * and refills extraIdeaIndexList from a custom query, intersected with GetUuidsByFilter when
 * CurrentFilters is non-empty. The list overload of Update then evicts the rows it wrote from
 * bindingDataKey. The upload helpers pick rows by Tag, IsShadow, plan and group, and the isHave*
 * helpers are one-row existence checks.
 */
using MyTools = RENNOTIA.Common.MyTools;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.DalInterface;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;
namespace RENNOTIA.Bll
{
    public partial class BCrownCommonKey
    {
        /// <summary>
        /// Key from the most recent GetBindingDataIndex call. GetUuidsByFilter has no key parameter
        /// and runs every filter against this field, so the filters see whichever database was
        /// indexed last.
        /// </summary>
        private static DBKey aDBKey;

        /// <summary>
        /// Cache keyed by Extraideauuid. GetBindingDataIndex empties it at the start of each
        /// indexing run, and the list overload of Update removes each written row's uuid so an
        /// updated row is not read from here.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string,DataRow>();

        /// <summary>
        /// Output of GetBindingDataIndex: the matching Extraideauuid values in query order. With
        /// filters it is cleared and refilled in place. Without filters the field is replaced by
        /// whatever list the data layer returns, which may be a different instance or null.
        /// </summary>
        public static List<string> extraIdeaIndexList = new List<string>();

        private static bool filterEnabled = false;

        /// <summary>
        /// Only stores a flag. GetBindingDataIndex chooses the filtered path by
        /// CurrentFilters.Count, not by this value.
        /// </summary>
        public static bool FilterEnabled
        {
            get { return BCrownCommonKey.filterEnabled; }
            set { BCrownCommonKey.filterEnabled = value; }
        }

        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        /// <summary>
        /// Returns the live dictionary, not a copy, so any change a caller makes through it affects
        /// the next GetBindingDataIndex and GetUuidsByFilter.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
        }

        /// <summary>
        /// Merges filters by key. A non-null value adds or replaces the entry, a null value removes
        /// an existing key, and a null value for a new key is ignored. Example: current {A:f1}
        /// merged with {A:null, B:f2, C:null} leaves {B:f2}.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var filter in filters)
            {
                if (!currentFilters.ContainsKey(filter.Key))
                {
                    if (filter.Value != null)
                    {
                        currentFilters.Add(filter.Key, filter.Value);
                    }
                }
                else
                {
                    if (filter.Value != null)
                    {
                        currentFilters[filter.Key] = filter.Value;
                    }
                    else
                    {
                        currentFilters.Remove(filter.Key);
                    }
                }
            }
        }

        ///<summary>
        ///索引奶嘴表，计算绑定数据key，得到索引列表
        ///<param name="key">DBKey key</param>
        ///<param name="sql">string sql</param>
        ///</summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownCommonKey");

            // The key must be stored before GetUuidsByFilter runs below, because that method reads
            // this field instead of a parameter.
            aDBKey = key;

            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;

            // Both caches are emptied first so results of an earlier query never mix with this
            // one, even when the new query returns nothing.
            if (BCrownCommonKey.bindingDataKey != null && BCrownCommonKey.bindingDataKey.Count > 0)
            {
                BCrownCommonKey.bindingDataKey.Clear();
            }

            if (BCrownCommonKey.extraIdeaIndexList != null && BCrownCommonKey.extraIdeaIndexList.Count > 0)
            {
                BCrownCommonKey.extraIdeaIndexList.Clear();
            }

            // With filters, the result is the query's uuids kept in query order and restricted to
            // those every filter matched. Example: query [u3,u1,u7] and filter set {u1,u3} gives
            // [u3,u1].
            if (BCrownCommonKey.CurrentFilters.Count > 0)
            {
                HashSet<string> filterUuids = GetUuidsByFilter();
                List<string> queryUuids = Setting.iCrownCommonKey.GetCustomQuery(key, sql, parameters);
                // If the filters match nothing, the list stays empty. The code does not fall back
                // to the unfiltered query result.
                if (queryUuids != null && queryUuids.Count > 0 && filterUuids.Count > 0)
                {
                    foreach (var queryUuid in queryUuids)
                    {
                        if (filterUuids.Contains(queryUuid))
                        {
                            BCrownCommonKey.extraIdeaIndexList.Add(queryUuid);
                        }
                    }
                }
            }
            else
            {
                // Without filters, the query result is used as is, and the field takes the
                // returned reference.
                BCrownCommonKey.extraIdeaIndexList = Setting.iCrownCommonKey.GetCustomQuery(key, sql, parameters);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownCommonKey");
        }

        //通过绑定数据索引，得到奶嘴表的详细信息
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            // Quotes each uuid and restricts the rows to CPC. Example: indexs {"a","b"} gives "
            // where Extraideauuid in ('a','b') AND DeviceType=n". Empty indexs gives in ('').
            // Sorting is passed straight to the data layer.
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(string.Join("','", indexs)).Append("')").Append(" AND DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetTableALL(key, sb.ToString(), sorts);
        }

        ///<summary>
        ///批量插入奶嘴关键词数据
        ///<param name="key">DBKEY key</param>
        ///<param name="list">list<奶嘴关键词> list</param>
        ///<param name="InsertAsyncCallbackEvent">AsyncCallback InsertAsyncCallbackEvent</param>
        ///</summary>
        public static void Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // A null or empty list returns at once. The data layer is not called, and the callback
            // is not passed on.
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Setting.iCrownCommonKey.Insert(key, list, InsertAsyncCallbackEvent);
        }

        ///<summary>
        ///单条插入奶嘴关键词
        ///<param name="key">DBKey key</param>
        ///<param name="model">奶嘴关键词</param>
        ///<param name="InsertAsyncCallbackEvent">AsyncCallback InsertAsyncCallbackEvent</param>
        ///</summary>
        public static MCrownCommonKey Insert(DBKey key, MCrownCommonKey model, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Wraps the model in a one-element batch and returns the first element of whatever
            // list the data layer gives back, or null when that list is null or empty.
            List<MCrownCommonKey> res = Setting.iCrownCommonKey.Insert(key, new List<MCrownCommonKey>() { model }, InsertAsyncCallbackEvent);
            if (res != null && res.Count > 0)
            {
                return res[0];
            }
            return null;
        }



        ///<summary>
        ///更新奶嘴关键词表
        ///<param name="key">DBKey key</param>
        ///<param name="model">奶嘴关键词</param>
        ///<param name="UpdateAsyncCallbackEvent">AsyncCallback UpdateAsyncCallbackEvent</param>
        ///</summary>
        public static void Update(DBKey key, MCrownCommonKey model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // Always writes as CPC. Unlike the list overload, it does not evict the row from
            // bindingDataKey.
            Setting.iCrownCommonKey.Update(key, new List<MCrownCommonKey>() { model }, DeviceType.CPC, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MCrownCommonKey> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // The list must not be null, since it is enumerated after the write. Eviction happens
            // after the data-layer call, whether or not that call completes asynchronously.
            Setting.iCrownCommonKey.Update(key, list, DeviceType.CPC, UpdateAsyncCallbackEvent);
            //更新修改之后，根据修改的奶嘴词更新缓存
            foreach (var item in list)
            {
                if (bindingDataKey.ContainsKey(item.Extraideauuid))
                {
                    bindingDataKey.Remove(item.Extraideauuid);
                }
            }
        }
        /// <summary>
        /// 根据条件设置，得到所满足条件的奶嘴词的uuid
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter()
        {
            // The filters are combined as an AND: the first filter's result seeds the set, and
            // each later one intersects it. Example: f1 {a,b,c}, f2 {b,c,d}, f3 {c} give {c}.
            // Dictionary order does not change the result. With no filters the set is empty.
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool first = true;
                foreach (var filter in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
                        uuids.UnionWith(filter.Exceute(aDBKey));
                    }
                    else
                    {
                        uuids.IntersectWith(filter.Exceute(aDBKey));
                    }
                }
            }
            return uuids;
        }

        ///<summary>
        ///获得当前系列uuid生成器的最大uuid
        ///<param name="key">DBKEY key</param>
        ///</summary>
        public static int GetCurMaxUUID(DBKey key)
        {
            // Delegates to the shared generator using the CrownCommonKey series.
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.CrownCommonKey);
        }
        /// <summary>
        /// 获取当前系列的uuid的新值
        /// </summary>
        /// <param name="key">DBKey key</param>
        /// <returns>新的uuid</returns>
        public static string NewUUID(DBKey key)
        {
            // Draws the next value from the CrownCommonKey series of the shared generator.
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.CrownCommonKey);
        }
        /// <summary>
        /// 点击修改自动化设置->根据返回的extraids列表更改status
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, List<string> auditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // The four lists are parallel by position, so statusList, pauseList and
            // auditFailedReasonList must each be at least as long as cpcExtraideaIdList. Only the
            // uuid and id columns are loaded before the fields below are set.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0) return;
            Dictionary<string, MCrownCommonKey> dic = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.ExtraideaId });
            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string id = cpcExtraideaIdList[i];
                    // The dictionary is keyed by the long ExtraideaId turned into text, so an id
                    // written differently, for example with a leading zero, is not found and is
                    // skipped.
                    if (dic.ContainsKey(id))
                    {
                        // A pause code of 1 means paused, and any other value means not paused.
                        // Example: pauseList [1,0] for ids ["101","102"] pauses 101 and unpauses
                        // 102.
                        dic[id].Pause = pauseList[i] == 1;
                        dic[id].Status = (StatusAll)statusList[i];
                        dic[id].AuditFailedReason = auditFailedReasonList[i];
                        dic[id].SubchainList = null;
                        dic[id].PicList = null;
                    }
                }
                // Writes every loaded row, including any row whose id matched no entry here, since
                // the dictionary holds exactly the rows the query returned.
                Setting.iCrownCommonKey.Update(aDbkey, new List<MCrownCommonKey>(dic.Values), DeviceType.CPC, AsyncUpdateQualityCallback);
            }
        }
        /// <summary>
        /// 点击修改自动化设置->根据返回的extraids列表更改影子词status
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateShadowStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // Same flow as updateStatus, but for shadow rows (IsShadow=1), and without an
            // audit-failure reason.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0) return;
            Dictionary<string, MCrownCommonKey> dic = GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.ExtraideaId });
            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string id = cpcExtraideaIdList[i];
                    if (dic.ContainsKey(id))
                    {
                        dic[id].Pause = pauseList[i] == 1;
                        dic[id].Status = (StatusAll)statusList[i];
                        dic[id].SubchainList = null;
                        dic[id].PicList = null;
                    }
                }
                Setting.iCrownCommonKey.Update(aDbkey, new List<MCrownCommonKey>(dic.Values), DeviceType.CPC, AsyncUpdateQualityCallback);
            }
        }
        /// <summary>
        /// 获取ExtraideaIds对应的ExtraideaId
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns)
        {
            // The ids are joined without quotes, so each one must be a numeric literal. Only
            // non-shadow CPC rows are returned, with only the requested columns filled.
            StringBuilder sb = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")").Append(" and DeviceType=" + (int)DeviceType.CPC).Append(" and IsShadow=0 ");
            IList<MCrownCommonKey> mCrownCommonKeys = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> dic = new Dictionary<string, MCrownCommonKey>();
            foreach (var mCrownCommonKey in mCrownCommonKeys)
            {
                // Rows with ExtraideaId 0 are left out. If two returned rows share a non-zero
                // ExtraideaId, Dictionary.Add throws.
                if (mCrownCommonKey.ExtraideaId != 0)
                    dic.Add(mCrownCommonKey.ExtraideaId + "", mCrownCommonKey);
            }
            return dic;
        }
        /// <summary>
        /// >获取ExtraideaIds对应的影子词ExtraideaId
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownCommonKey> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns)
        {
            // Same as GetExtraideaByExtraideaIds except that it selects shadow rows (IsShadow=1).
            StringBuilder sb = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")").Append(" and DeviceType=" + (int)DeviceType.CPC).Append(" and IsShadow=1 ");
            IList<MCrownCommonKey> mCrownCommonKeys = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> dic = new Dictionary<string, MCrownCommonKey>();
            foreach (var mCrownCommonKey in mCrownCommonKeys)
            {
                if (mCrownCommonKey.ExtraideaId != 0)
                    dic.Add(mCrownCommonKey.ExtraideaId + "", mCrownCommonKey);
            }
            return dic;
        }
        public static MCrownCommonKey GetExtraideaByID(DBKey key, string uuid)
        {
            // Returns the first row for the uuid, or null when none exists. The IsShadow flag is
            // not checked.
            List<MCrownCommonKey> ll = GetExtraideaByIDs(key, new List<string>() { uuid });
            if (ll.Count > 0)
            {
                return ll[0];
            }
            return null;
        }

        public static List<MCrownCommonKey> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // Null or empty input returns a new empty list without querying.
            if (ids == null || ids.Count == 0)
                return new List<MCrownCommonKey>();

            // The query is limited to CPC but not to IsShadow, so shadow rows with these uuids are
            // returned too.
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(string.Join("','", ids.ToArray())).Append("')").Append(" and DeviceType=" + (int)DeviceType.CPC); //分组id实际上是uuid
            return Setting.iCrownCommonKey.GetList(key, sb.ToString());
        }

        public static IList<MCrownCommonKey> GetExtraideaByGroupuuids(DBKey key, String[] groupuuid)
        {
            // Returns every CPC row in the listed groups. Empty input gives in (''), which matches
            // only rows with an empty Groupuuid.
            StringBuilder sb = new StringBuilder(" where Groupuuid in ('").Append(string.Join("','", groupuuid)).Append("')").Append(" and DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString());
        }

        public static IList<MCrownCommonKey> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            // The group uuid is put inside quotes as given, without escaping.
            StringBuilder sb = new StringBuilder(" where Groupuuid ='").Append(groupuuid).Append("'").Append(" and DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString());
        }
        /// <summary>
        /// Groups the plan's CPC rows in the listed groups by Groupuuid. A null or empty planUuid
        /// returns an empty dictionary without querying. Example: rows (g1,e1),(g2,e2),(g1,e3) give
        /// {g1:[e1,e3], g2:[e2]}. Groups with no rows have no key.
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MCrownCommonKey>>();
            }
            StringBuilder sb = new StringBuilder(" where Planuuid ='").Append(planUuid).Append("' and Groupuuid in ('").Append(string.Join("','", groupUuids)).Append("')").Append(" and DeviceType=" + (int)DeviceType.CPC);
            // A SQL grouping on Groupuuid and Extraideauuid is passed to the data layer, so each
            // pair appears at most once in the result.
            SqlGroup group = new SqlGroup() { ColumnName = new string[] { ECrownCommonKey.Groupuuid.ToString(), ECrownCommonKey.Extraideauuid.ToString() } };
            Dictionary<string, List<MCrownCommonKey>> d = new Dictionary<string, List<MCrownCommonKey>>();

            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, group);
            foreach (MCrownCommonKey extraidea in list)
            {
                List<MCrownCommonKey> t = null;
                // Reuses an existing bucket or creates one, so t is never null when the row is
                // added.
                if (d.ContainsKey(extraidea.Groupuuid))
                {
                    d.TryGetValue(extraidea.Groupuuid, out t);
                }
                else
                {
                    t = new List<MCrownCommonKey>();
                    d.Add(extraidea.Groupuuid, t);
                }
                t.Add(extraidea);
            }
            return d;
        }

        /// <summary>
        /// Same grouping as the overload above, but for the given device type instead of always
        /// CPC.
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids,DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MCrownCommonKey>>();
            }
            StringBuilder sb = new StringBuilder(" where ")
                .Append("DeviceType = ").Append((int)deviceType).Append(" and ")
                .Append("Planuuid ='").Append(planUuid).Append("' and Groupuuid in ('")
                .Append(string.Join("','", groupUuids)).Append("')");
            SqlGroup group = new SqlGroup() { ColumnName = new string[] { ECrownCommonKey.Groupuuid.ToString(), ECrownCommonKey.Extraideauuid.ToString() } };
            Dictionary<string, List<MCrownCommonKey>> d = new Dictionary<string, List<MCrownCommonKey>>();

            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, group);
            foreach (MCrownCommonKey extraidea in list)
            {
                List<MCrownCommonKey> t = null;
                if (d.ContainsKey(extraidea.Groupuuid))
                {
                    d.TryGetValue(extraidea.Groupuuid, out t);
                }
                else
                {
                    t = new List<MCrownCommonKey>();
                    d.Add(extraidea.Groupuuid, t);
                }
                t.Add(extraidea);
            }
            return d;
        }

        /// <summary>
        /// No DeviceType or IsShadow condition is added, so rows with these uuids are deleted for
        /// every device type. No callback is passed.
        /// </summary>
        public static void DeleteById(DBKey key, String[] extraIdeaUuids)
        {
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
            .Append(string.Join("','", extraIdeaUuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, sb.ToString(), null);
        }

        ///<summary>
        ///根据tag修改奶嘴关键词状态
        ///<param name="key">DBKEY key</param>
        ///<param name="extraIdeas">list<奶嘴关键词> extraIdeas</param>
        ///<param name="tag">OnlineType tag</param>
        ///</summary>
        public static void UpdateStateByIDs(DBKey key, List<MCrownCommonKey> extraIdeas, OnlineType tag)
        {
            // Sets the tag on the caller's own model objects before writing, so those objects show
            // the new Tag afterwards. The list update also evicts them from bindingDataKey.
            foreach (MCrownCommonKey extraIdea in extraIdeas)
            {
                extraIdea.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 得到上传奶嘴表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            // Upload candidates: non-shadow CPC rows in plans not listed in failedPlan and groups
            // not listed in failedGroup, with Tag set to add, update content or update state.
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            List<string> planUUids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUUids.Add(plan.Planuuid);
                }
            }
            // If every plan failed, planUUids is empty and the condition becomes in (''), which
            // matches only rows with an empty Planuuid.
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
            .Append(string.Join("','", planUUids.ToArray())).Append("') and Groupuuid not in ('")
            .Append(string.Join("','", failedGroup.ToArray())).Append("') and Tag in (")
            .Append(MyTools.MyToInt32(OnlineType.NEED_ADD)).Append(",")
            .Append(MyTools.MyToInt32(OnlineType.NEED_UPDATE_CONTENT)).Append(",")
            .Append(MyTools.MyToInt32(OnlineType.NEED_UPDATE_STATE)).Append(")").Append(" AND DeviceType=" + (int)DeviceType.CPC).Append(" And IsShadow=0 ");
            list.AddRange(Setting.iCrownCommonKey.GetList(key, sb.ToString()));
            if (list.Count > 0)
            {
                // A content-update row is dropped when CrownCommonKeyValue.ValidateTag reports
                // that nothing needs doing. Rows tagged for add or state update are always kept.
                list.RemoveAll(
                            (MCrownCommonKey commonKey) =>
                            {
                                return commonKey.Tag == OnlineType.NEED_UPDATE_CONTENT && ModelService.CrownCommonKeyValue.ValidateTag(commonKey) == OnlineType.NO_NEED_DO;
                            }
                            );
            }
            return list;
        }

        /// <summary>
        /// 根据奶嘴的uuid得到上传数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="crowncommonkeyUUids"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<string> crowncommonkeyUUids)
        {
            // Non-shadow rows for the given uuids, with no DeviceType condition, sorted by
            // ExtraideaId from highest to lowest.
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
                .Append(string.Join("','", crowncommonkeyUUids.ToArray())).Append("')").Append(" And IsShadow=0 ");
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort() { ColumnName = ECrownCommonKey.ExtraideaId.ToString(), Order = Order.Desc });
            list.AddRange(Setting.iCrownCommonKey.GetList(key, sb.ToString(), sorts));
            return list;
        }

        /// <summary>
        /// 取上传数据的extraid的uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notinGroupuuids"></param>
        /// <param name="tag"></param>
        /// <param name="devicetype"></param>
        /// <returns></returns>
        public static List<string> GetUploaduuids(DBKey key, List<string> planuuids, List<string> notinGroupuuids, OnlineType tag,
            DeviceType devicetype, int isShadow)
        {
            List<long> idlist = new List<long>();
            // Plan uuids are quoted, but the excluded group list is joined without quotes, so its
            // entries must already be SQL literals. Only rows with the given tag, device type and
            // shadow flag, and with localstate equal to ErrorCode.OK, are taken.
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
            .Append(string.Join("','", planuuids.ToArray())).Append("') and Groupuuid not in (").Append(string.Join(",", notinGroupuuids.ToArray())).Append(" ) ")
            .Append(" and Tag =").Append((int)tag).Append(" AND DeviceType=").Append((int)devicetype).Append(" AND localstate=")
            .Append((int)ErrorCode.OK)
            .Append(" And IsShadow=").Append(isShadow);
            List<MCrownCommonKey> idss = Setting.iCrownCommonKey.GetList(key, sb.ToString());
            // Only the Extraideauuid of each matching row is returned, in the order the data layer
            // returns them.
            return idss.Select<MCrownCommonKey, string>((MCrownCommonKey r) => r.Extraideauuid).ToList();

        }
        /// <summary>
        /// 取所有上传数据的奶嘴表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUUids"></param>
        /// <param name="notInGroupUUids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadCrownCommonCount(DBKey key, List<string> planUUids, List<string> notInGroupUUids, DeviceType type)
        {
            // Returns all non-shadow rows of the given device type in the listed plans, outside
            // the excluded groups, whose Tag is anything other than NO_NEED_DO. Only Extraideauuid
            // is filled.
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", planUUids.ToArray())).Append("') and Groupuuid not in ('")
                .Append(string.Join("','", notInGroupUUids.ToArray())).Append("') and Tag <> ")
                .Append(MyTools.MyToInt32(OnlineType.NO_NEED_DO))
                .Append("  and  DeviceType=" + (int)type).Append(" And IsShadow=0 ");
            ECrownCommonKey[] columns = new ECrownCommonKey[] {
               ECrownCommonKey.Extraideauuid
            };
            return Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null, columns, null, null);
        }
        /// <summary>
        /// 取上传影子词表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            // Shadow upload candidates are limited to rows tagged for a state update. Plans in
            // failedPlan and groups in failedGroup are excluded in the same way as in
            // GetUploadExtraideas.
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            List<string> planUUids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUUids.Add(plan.Planuuid);
                }
            }
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
            .Append(string.Join("','", planUUids.ToArray())).Append("') and Groupuuid not in ('")
            .Append(string.Join("','", failedGroup.ToArray())).Append("') and Tag = ")
            .Append(MyTools.MyToInt32(OnlineType.NEED_UPDATE_STATE)).Append(" And IsShadow=1 ")
            .Append(" AND DeviceType=" + (int)DeviceType.CPC);

            list.AddRange(Setting.iCrownCommonKey.GetList(key, sb.ToString()));
            return list;
        }

        /// <summary>
        /// 获取奶嘴表的id
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            // Collects the ExtraideaId of every non-shadow CPC row. Zero values and duplicates are
            // kept.
            StringBuilder sb = new StringBuilder(" where ").Append(" DeviceType=" + (int)DeviceType.CPC)
                .Append(" and IsShadow =0 ");
            List<long> idList = new List<long>();
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sb.ToString());
            foreach (var commonKey in list)
            {
                idList.Add(commonKey.ExtraideaId);
            }
            return idList;
        }

        /// <summary>
        /// 获取影子词奶嘴表的id
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetShadowExtraideaIdsServer(DBKey key)
        {
            // Same collection as above, but for shadow rows.
            StringBuilder sb = new StringBuilder(" where ").Append(" DeviceType=" + (int)DeviceType.CPC)
                .Append(" and IsShadow =1 ");
            List<long> idList = new List<long>();
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sb.ToString());
            foreach (var commonKey in list)
            {
                idList.Add(commonKey.ExtraideaId);
            }
            return idList;
        }
        /// <summary>
        /// 取奶嘴词总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            // Counts all CPC rows, shadow and non-shadow. The scalar is converted with
            // MyTools.MyToInt32.
            object objectCount = Setting.iCrownCommonKey.ExecuteScalarCustom(key, "SELECT count(1) From CrownCommonKey Where DeviceType=" + (int)DeviceType.CPC);

            int count = MyTools.MyToInt32(objectCount);
            return count;
        }
        /// <summary>
        /// 更新对应的planuuid的planid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateCrownCommonKeyPlanId(DBKey key, string planuuid, long planid)
        {
            // Sets CpcPlanId on every row of the plan, whatever its device type or shadow flag.
            StringBuilder sb = new StringBuilder("UPDATE CrownCommonKey SET CpcPlanId = " + planid);
            sb.AppendFormat(" WHERE Planuuid = '{0}'", planuuid);

            Setting.iCrownCommonKey.ExecuteNonQuery(key, sb.ToString());
        }
        /// <summary>
        /// 更新对应的groupuuid的groupid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="grpUuidAndIdDic"></param>
        public static void UpdateCrownCommonKeyGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            // All statements are joined into one string and sent in a single ExecuteNonQuery call.
            // Example: {g1:5} gives "UPDATE CrownCommonKey SET GroupId = 5 WHERE Groupuuid =
            // 'g1';". An empty dictionary sends an empty string.
            StringBuilder sb = new StringBuilder();
            foreach (var item in grpUuidAndIdDic)
            {
                sb.AppendFormat("UPDATE CrownCommonKey SET GroupId = {0} WHERE Groupuuid = '{1}';", item.Value, item.Key);
            }
            Setting.iCrownCommonKey.ExecuteNonQuery(key, sb.ToString());
        }

        /// <summary>
        /// 是否有这种类型的节点
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag">节点类型</param>
        /// <param name="uuids">nodeId集合</param>
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            // Existence check: the limit of 1 lets the query stop at the first CPC row among the
            // uuids that carries the tag.
            SqlLimit sqlLimit = new SqlLimit() { EndLine = 1 };
            StringBuilder sb = new StringBuilder(" where ").Append("Extraideauuid in ('").Append(string.Join("','", uuids.ToArray())).Append("') and Tag = ").Append((Int16)tag).Append(" and DeviceType=" + (int)DeviceType.CPC);
            IList<MCrownCommonKey> res = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, sqlLimit);
            if (res != null && res.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否存在影子词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit sqlLimit = new SqlLimit() { EndLine = 1 };
            // True when any listed id has a CPC shadow row whose Tag is not NEED_UPDATE_STATE. The
            // ids are quoted here, unlike the unquoted numeric lists used for ExtraideaId
            // elsewhere.
            StringBuilder sb = new StringBuilder(" where ExtraideaId in ('").Append(String.Join("','", ids)).Append("') and IsShadow = 1 ").Append(" and DeviceType=" + (int)DeviceType.CPC)
                .Append(" and Tag!=").Append((Int16)OnlineType.NEED_UPDATE_STATE);
            IList<MCrownCommonKey> res = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, sqlLimit);
            if (res != null && res.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            // Returns the set of distinct localstate values of the given rows, across all device
            // types. An empty uuid list gives in ('').
            StringBuilder sb = new StringBuilder("select distinct localstate from CrownCommonKey where extraideauuid in ('");
            sb.Append(string.Join("','", extraideaUuids.ToArray()));
            sb.Append("')");
            return Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        /// <summary>
        /// 是否存在localstate大于errorCode的奶嘴词
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // True when at least one CPC row has a localstate greater than the given code. The
            // limit 1 keeps the result to one row.
            StringBuilder sb = new StringBuilder("select localstate from CrownCommonKey where DeviceType=" + (int)DeviceType.CPC);
            sb.Append(" and localstate > ");
            sb.Append((int)errorCode);
            sb.Append(" limit 1");
            HashSet<int> ll = Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sb.ToString());
            if (ll.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 奶嘴表或图片表中是否有不等于value字段的奶嘴词在奶嘴uuids下
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValueForOther(DBKey key, string col, string value
            , List<string> uuids)
        {
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            //查询条件在哪个表
            if (Enum.IsDefined(typeof(ECrownCommonKeyPic), col))
            {
                sb.Append("from [CrownCommonKeyPic] where 1=1");
            }
            else if (Enum.IsDefined(typeof(ECrownCommonKey), col))
            {
                sb.Append("from [CrownCommonKey] where 1=1 ");
            }
            else
            {
                return false;
            }
            // The column name is inserted directly, which is allowed only because it was matched
            // against an enum above. The value has its quotes doubled: "O'Neil" becomes 'O''Neil'.
            // Rows where the column is NULL do not satisfy != in SQL and are not counted.
            sb.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeSqlText(value));
            sb.Append(string.Join("','", uuids.ToArray()));
            sb.Append("') limit 0,1");
            //查到了直接返回true
            List<string> ll = Setting.iCrownCommonKey.GetCustomQuery(key, sb.ToString());
            return ll != null && ll.Count > 0;
        }

        /// <summary>
        /// 长尾词表中是否有不等于value字段的奶嘴词在奶嘴uuids下
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="rank"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValueForSubchain(DBKey key, string col, string value, int rank
            , List<string> uuids)
        {
            // The column must be defined in ECrownCommonKeySubchain, or the method returns false
            // without querying. The comparison is limited to subchain rows of the given rank.
            if (!Enum.IsDefined(typeof(ECrownCommonKeySubchain), col))
            {
                return false;
            }
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            sb.Append("from [CrownCommonKeySubchain] where rank=" + rank);
            sb.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeSqlText(value));
            sb.Append(string.Join("','", uuids.ToArray()));
            sb.Append("') limit 0,1");
            //查到了直接返回true
            List<string> ll = Setting.iCrownCommonKey.GetCustomQuery(key, sb.ToString());
            return ll != null && ll.Count > 0;
        }

        private static string EscapeSqlText(string text)
        {
            // Doubles every single quote. A null value stays null, which AppendFormat then writes
            // as an empty string, so the comparison runs against ''.
            return text == null ? null : text.Replace("'", "''");
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            // Adds the CPC condition to the caller's own list. Calling this twice with the same
            // list adds the condition twice, and a null list throws.
            SqlWhere where = new SqlWhere() { ColumnName = "DeviceType", Connection = ConnectionSign.AND, Search = SearchSign.Equal, Value = ((int)DeviceType.CPC).ToString() };
            wheres.Add(where);
            return Setting.iCrownCommonKey.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// 获取奶嘴稿件基本信息
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetListAll(DBKey key)
        {
            // Loads every CPC row with a narrow set of columns: the uuid and group fields from the
            // main table, the uuid from subchains, and the uuid and PicType from pictures.
            return Setting.iCrownCommonKey.GetList(key, " Where DeviceType=" + (int)DeviceType.CPC, null, null, null,
                new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.GroupId, ECrownCommonKey.Groupuuid
                    },
                new ECrownCommonKeySubchain[] { ECrownCommonKeySubchain.Extraideauuid
                    },
                new ECrownCommonKeyPic[] { ECrownCommonKeyPic.Extraideauuid, ECrownCommonKeyPic.PicType });
        }

        /// <summary>
        /// 获取所有奶嘴词groupuuid的集合
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetGroupUuids(DBKey key)
        {
            // Returns uuid, Groupuuid and GroupId for every CPC row, with no subchain or picture
            // columns.
            return Setting.iCrownCommonKey.GetList(key, string.Format(" Where DeviceType={0}", (int)DeviceType.CPC),
                null, null, null, new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.Groupuuid, 
                    ECrownCommonKey.GroupId }, null, null);
        }

        /// <summary>
        /// 根据uuid集合查承接数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder();
            // The uuids are joined without quotes, so each must already be a valid SQL literal.
            // Only non-shadow CPC rows are included.
            sb.Append(" WHERE Extraideauuid IN (").Append(string.Join(",", uuids.ToArray())).Append(") AND IsShadow=0 ")
                .Append(" AND DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null, new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid }, 
                new ECrownCommonKeySubchain[] { ECrownCommonKeySubchain.Extraideauuid
                    }, new ECrownCommonKeyPic[] { ECrownCommonKeyPic.Extraideauuid, ECrownCommonKeyPic.PicType });
        }

        /// <summary>
        /// 获得有计划和推广组，无奶嘴词的推广组的uuid集合，按计划uuid分组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoCrownKeywordsPlanAndGroup(DBKey key)
        {
            // Finds every group that has no CPC CrownCommonKey row and buckets those groups by
            // plan uuid. Each group is checked with a linear Find over all rows, so the cost grows
            // with groups times rows.
            List<MCrownCommonKey> gserverCKs = GetGroupUuids(key);
            List<MGroup> groups = BGroup.GetList(key, new EGroup[] { EGroup.Planuuid, EGroup.Groupuuid });
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in groups)
            {
                MCrownCommonKey find = gserverCKs.Find(r => r.Groupuuid == group.Groupuuid);
                if (find == null)
                {
                    if (planGroups.ContainsKey(group.Planuuid))
                    {
                        planGroups[group.Planuuid].Add(group.Groupuuid);
                    }
                    else
                    {
                        // A new bucket always starts with the current group, so every plan key
                        // holds at least one group uuid.
                        planGroups.Add(group.Planuuid, new List<string> { group.Groupuuid });
                    }
                }
            }
            //去除奶嘴词为0的计划
            List<string> removes = new List<string>();
            foreach (KeyValuePair<string, List<string>> kv in planGroups)
            {
                if (kv.Value.Count == 0)
                {
                    removes.Add(kv.Key);
                }
            }
            removes.ForEach(r => { planGroups.Remove(r); });
            return planGroups;
        }
        /// <summary>
        /// 根据奶嘴词uuid得到影子词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MCrownCommonKey GetCrownCommonKeyShadowByUuid(DBKey key, string uuid)
        {
            // The subquery takes the ExtraideaId of the row with this uuid, and the outer query
            // returns shadow CPC rows sharing that id. The uuid is appended without quotes. Only
            // the first match is returned, or null when there is none.
            StringBuilder sb = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] WHERE Extraideauuid = ")
               .Append(uuid).Append(")").Append(" AND IsShadow = 1")
                     .Append(" AND DeviceType=" + (int)DeviceType.CPC);
            List<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sb.ToString());
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];
        }
        /// <summary>
        /// 得到暂停为pasue状态的data集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static IList<MCrownCommonKey> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            // Returns the rows whose pause flag differs from the requested one, meaning the rows
            // that setting pause would change. Example: pause=true selects rows with pause<>1.
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(string.Join("','", indexs)).Append("')")
                .Append(" and pause<>").Append(pause ? 1 : 0).Append(" and DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString());
        }
        /// <summary>
        /// 取还原数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs">Uuid索引</param>
        /// <returns>查询结果</returns>
        public static IList<MCrownCommonKey> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Selects the indexed CPC rows whose Tag is not 0.
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(string.Join("','", indexs)).Append("')")
                .Append(" and Tag <>").Append(0).Append(" and DeviceType=" + (int)DeviceType.CPC);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString());
        }
        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <param name="deviceTypes"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            // Passes the device types straight to the data layer. With no device types given, an
            // empty array is passed.
            Setting.iCrownCommonKey.DataValidation(key, groupuuids, deviceTypes);
        }
        /// <summary>
        /// 根据groupUuid删除奶嘴词表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Group uuids are joined without quotes, unlike the plan-based deletes below, so each
            // entry must already be a SQL literal.
            StringBuilder sb = new StringBuilder(" where ").Append(" DeviceType=" + (int)DeviceType.CPC)
                .Append(" and Groupuuid in (").Append(string.Join(",", cpcGroupuuids)).Append(")");
            Setting.iCrownCommonKey.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes every CPC row of the listed plans, with each uuid quoted.
            StringBuilder sb = new StringBuilder(" where ").Append(" DeviceType=" + (int)DeviceType.CPC)
                .Append(" and Planuuid in ('").Append(string.Join("','", planuuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }
        public static void DeleteByCpcPlanId(DBKey key, string[] planids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Plan ids are compared as quoted text against CpcPlanId for CPC rows.
            StringBuilder sb = new StringBuilder(" where ").Append(" DeviceType=" + (int)DeviceType.CPC)
                .Append(" and CpcPlanId in ('").Append(string.Join("','", planids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }
        /// <summary>
        /// 脚本工具检查奶嘴词
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="groupuuids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> groupuuids, DeviceType type)
        {
            List<MCheckFailedModel> failedModel = new List<MCheckFailedModel>();
            // The empty list created above is replaced by whatever list the data layer returns.
            failedModel = Setting.iCrownCommonKey.getFailedlist(dbkey, groupuuids, type);
            return failedModel;
        }
    }
}
