/*
 * Static business-layer helpers for the CrownList table and its subchain table. Most methods build
 * a SQL where-clause or a full statement from uuid or id lists, DeviceType, IsShadow, Tag and
 * localstate values, then pass that text to Setting.iCrownList to read, update, delete or run a
 * scalar query. Rows with IsShadow=0 and rows with IsShadow=1 are handled by parallel methods, and
 * text values are quoted through JoinSql or EscapeSql before they are placed in the SQL. Three
 * static collections are shared state: AddFilters fills currentFilters, GetBindingDataIndex reads
 * those filters and rebuilds extraIdeaIndexList, and the list Update removes entries from
 * bindingDataKey. Filters must be added before GetBindingDataIndex runs, or they have no effect on
 * its result.
 */
using MyTools = RENNOTIA.Common.MyTools;
using ColumnName = RENNOTIA.Model.ColumnName;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.DalInterface;
using System.Data;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    public partial class BCrownList
    {
        #region 属性

        /// <summary>
        /// 创意DataTable用键[？]，行存储数据
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// 创意索引
        /// </summary>
        public static List<string> extraIdeaIndexList = new List<string>();

        /// <summary>
        /// Filters keyed by name. GetUuidsByFilter intersects their results, and among the shown
        /// methods only AddFilters changes this dictionary.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        /// <summary>
        /// Returns the live dictionary itself, not a copy, so a caller that changes it changes the
        /// filters GetBindingDataIndex will use.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        /// <summary>
        /// 添加Filter
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // Merges the incoming entries one key at a time, and the filters argument itself must
            // not be null. A null value removes an existing key, a null value for an absent key is
            // ignored, and a non-null value adds or replaces the entry. Example: current {A:f1}
            // merged with {A:null, B:f2, C:null} gives {B:f2}.
            foreach (KeyValuePair<string, BaseFilter> kv in filters)
            {

                if (!currentFilters.ContainsKey(kv.Key))
                {
                    if (kv.Value != null)
                    {
                        currentFilters.Add(kv.Key, kv.Value);
                    }
                }
                else
                {
                    if (kv.Value != null)
                    {
                        currentFilters[kv.Key] = kv.Value;
                    }
                    else
                    {
                        currentFilters.Remove(kv.Key);
                    }
                }
            }
        }

        #endregion

        #region 绑定

        /// <summary>
        /// 绑定显示数据UUID
        /// deviceType字段
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // Rebuilds extraIdeaIndexList from the custom query, narrowed by the active filters
            // when there are any.
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownList");
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;

            // Both static collections are emptied first so entries from an earlier call never mix
            // with this result. bindingDataKey is only cleared here and is not refilled by this
            // method.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }

            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();
            }

            // With filters set, the query's uuid order is kept, and only uuids that every filter
            // returned are appended to the existing list instance. Example: the query gives
            // [u1,u2,u3] and the filters give {u3,u1}, so the list becomes [u1,u3]. If the
            // filters' intersection is empty, the list stays empty.
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuidsByFilters = GetUuidsByFilter(key);
                List<string> datatable = Setting.iCrownList.GetCustomQuery(key, sql, parameters);
                if (datatable != null && datatable.Count > 0 && uuidsByFilters.Count > 0)
                {
                    foreach (string extraIdeaUuid in datatable)
                    {
                        if (uuidsByFilters.Contains(extraIdeaUuid))
                        {
                            extraIdeaIndexList.Add(extraIdeaUuid);
                        }
                    }
                }
            }
            else
            {
                // Without filters the field is replaced by the returned list object rather than
                // filled. Any reference a caller kept to the previous list therefore no longer
                // reflects the current index.
                extraIdeaIndexList = Setting.iCrownList.GetCustomQuery(key, sql, parameters);
            }
           
            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownList");
        }

        /// <summary>
        /// 获取teble
        /// </summary>
        /// <param name="deviceType"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, MelrorixEnum.DeviceType deviceType, List<SqlSort> sorts, string[] indexs)
        {
            // Builds " where Extraideauuid in ('…') AND DeviceType=n" with each uuid escaped and
            // quoted, and the device type written as its integer value. The caller's sort list is
            // passed through unchanged.
            StringBuilder stringBuilder = new StringBuilder(" where Extraideauuid in ('")
                 .Append(JoinSql(indexs))
                 .Append("')")
                 .Append(" AND DeviceType=" + (int)deviceType);

            return Setting.iCrownList.GetTableALL(key, stringBuilder.ToString(), sorts, null, null);
        }

        /// <summary>
        /// 获取uuid
        /// deviceType字段
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // Seeds the set with the first filter's uuids, then intersects it with each later
            // filter's result. The seed step is needed because intersecting with the initially
            // empty set would keep it empty forever. Example: {a,b,c}, then {b,c,d}, then {c}
            // gives {c}; iteration order does not change the result. With no filters an empty set
            // is returned.
            HashSet<string> uuidsByFilter = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool isFirst = true;
                foreach (BaseFilter filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        uuidsByFilter.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuidsByFilter.IntersectWith(filter.Exceute(key));
                    }
                }
            }

            return uuidsByFilter;
        }

        #endregion

        #region 增/改/查/删

        /// <summary>
        /// 批量插入
        /// deviceType字段
        /// </summary>
        /// <param name="aDbkey"></param>
        public static void Insert(DBKey key, List<MCrownList> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // A null or empty list returns at once, without calling the data layer.
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Setting.iCrownList.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 增加
        /// deviceType字段
        /// </summary>
        /// <param name="model"></param>
        public static MCrownList Insert(DBKey key, MCrownList model, AsyncCallback InsertAsyncCallbackEvent)
        {
            // Wraps the single model in a list. It returns the first element of whatever the data
            // layer hands back, or null when that result is null or empty.
            List<MCrownList> insertResultSet = Setting.iCrownList.Insert(key, new List<MCrownList>() { model }, InsertAsyncCallbackEvent);
            if (insertResultSet != null && insertResultSet.Count > 0)
            {
                return insertResultSet[0];
            }

            return null;
        }

        /// <summary>
        /// 更新
        /// deviceType字段
        /// </summary>
        /// <param name="model"></param>
        public static void Update(DBKey key, MCrownList model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // The device type for the write comes from the model's own DeviceType value, cast to
            // the enum.
            Setting.iCrownList.Update(key, new List<MCrownList>() { model }, (MelrorixEnum.DeviceType)model.DeviceType, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// 修改
        /// deviceType字段
        /// </summary>
        /// <param name="key"></param>
        /// <param name="list"></param>
        /// <param name="UpdateAsyncCallbackEvent"></param>
        public static void Update(DBKey key, List<MCrownList> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            // Splits the list by DeviceType so each data-layer Update call gets one device type.
            // Rows whose DeviceType is neither pc nor mobile fall into neither group and are not
            // written by this method.
            IEnumerable<MCrownList> pcCrownList = list.Where(r => r.DeviceType == (int)MelrorixEnum.DeviceType.pc);
            IEnumerable<MCrownList> mobileCrownList = list.Where(r => r.DeviceType == (int)MelrorixEnum.DeviceType.mobile);

            if (pcCrownList != null && pcCrownList.ToList().Count > 0)
            {
                Setting.iCrownList.Update(key, pcCrownList.ToList(), MelrorixEnum.DeviceType.pc, UpdateAsyncCallbackEvent);
            }

            if (mobileCrownList != null && mobileCrownList.ToList().Count > 0)
            {
                Setting.iCrownList.Update(key, mobileCrownList.ToList(), MelrorixEnum.DeviceType.mobile, UpdateAsyncCallbackEvent);
            }

            // After the writes, any bindingDataKey entries for the updated uuids are dropped, so a
            // DataRow stored for one of them before the update is no longer returned from that
            // dictionary.
            foreach (MCrownList crownList in list)
            {
                if (bindingDataKey.ContainsKey(crownList.Extraideauuid))
                {
                    bindingDataKey.Remove(crownList.Extraideauuid);
                }

            }
        }

        /// <summary>
        /// 获取当前最大UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            // Returns the current maximum CrownList uuid as an int, as reported by UUIDGenerator
            // for the CrownList generator type.
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.CrownList);
        }
        /// <summary>
        /// Asks UUIDGenerator for a new uuid string of the CrownList generator type; GetCurMaxUUID
        /// reads the same generator type.
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.CrownList);
        }

        /// <summary>
        /// 更新创意状态和投放状态
        /// deviceType字段
        /// </summary>
        /// <param name="planuuid"></param>
        /// <param name="cpcPlanIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="groupStatus"></param>
        public static void updateStatus(DBKey aDbkey, MelrorixEnum.DeviceType devicetype, List<string> cpcExtraideaIdList, List<int> statusList,
            List<int> pauseList, List<string> auditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // The status, pause and audit-reason lists are parallel to cpcExtraideaIdList by
            // index, so each must be at least as long or indexing throws. A null or empty id list
            // returns without any database work.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }

            // The uuid is read too: the read keys its rows by it, and the update writes by it.
            Dictionary<string, MCrownList> extraideaDic = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ColumnName.ECrownList[] { ColumnName.ECrownList.Extraideauuid, ColumnName.ECrownList.ExtraideaId });
            // Only ids found among non-shadow rows are changed; ids with no row are skipped
            // silently. If an id appears twice in the input list, the later index's values win.
            if (extraideaDic != null && extraideaDic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];

                    if (extraideaDic.ContainsKey(cpcExtraideaId))
                    {
                        // A pause value of 1 maps to true, and every other value maps to false.
                        // The status int is cast straight to StatusAll without a range check.
                        extraideaDic[cpcExtraideaId].Pause = pauseList[i] == 1 ? true : false;
                        extraideaDic[cpcExtraideaId].Status = (MelrorixEnum.StatusAll)statusList[i];
                        extraideaDic[cpcExtraideaId].AuditFailedReason = auditFailedReasonList[i];
                        extraideaDic[cpcExtraideaId].SubchainList = null;//因为创意里还存储了商务通路等字段所以需关闭 。
                    }
                }
                // Every row that was read is written back in one call, using the devicetype
                // argument rather than each row's own DeviceType.
                Setting.iCrownList.Update(aDbkey, extraideaDic.Values.ToList(), devicetype, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 更新创意快照状态和投放状态
        /// deviceType字段
        /// </summary>
        /// <param name="planuuid"></param>
        /// <param name="cpcPlanIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="groupStatus"></param>
        public static void updateShadowStatus(DBKey aDbkey, MelrorixEnum.DeviceType devicetype, List<string> cpcExtraideaIdList, List<int> statusList,
            List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // Works like updateStatus but on IsShadow=1 rows. It does not set AuditFailedReason,
            // and it requests only the ExtraideaId column when reading.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }

            // Rows are keyed by ExtraideaId text, so the lookups below use the ids exactly as the
            // caller passed them in cpcExtraideaIdList.
            Dictionary<string, MCrownList> extraideaDic = GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ColumnName.ECrownList[] { ColumnName.ECrownList.ExtraideaId });
            if (extraideaDic != null && extraideaDic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];

                    if (extraideaDic.ContainsKey(cpcExtraideaId))
                    {
                        extraideaDic[cpcExtraideaId].Pause = pauseList[i] == 1 ? true : false;
                        extraideaDic[cpcExtraideaId].Status = (MelrorixEnum.StatusAll)statusList[i];
                        extraideaDic[cpcExtraideaId].SubchainList = null;//因为创意里还存储了商务通路等字段所以需关闭 。
                    }
                }
                // Writes all matched shadow rows in one call with the devicetype argument.
                Setting.iCrownList.Update(aDbkey, extraideaDic.Values.ToList(), devicetype, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 根据CPC创意Id 查询信息。待提交创意状态检查使用 
        /// </summary>
        /// <param name="ExtraIdeaIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownList> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ColumnName.ECrownList[] columns = null)
        {
            // Reads non-shadow rows whose ExtraideaId is in the list, limited to the requested
            // columns; a null columns argument is passed through to the data layer as null.
            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in ('").Append(JoinSql(ExtraideaIds)).Append("')").Append(" and IsShadow=0 ");
            IList<MCrownList> list = Setting.iCrownList.GetList(
                                                        key, sbWhere.ToString(),
                                                        null, null, null, columns,
                                                        null);
            Dictionary<string, MCrownList> crownLists = new Dictionary<string, MCrownList>();
            // Rows with ExtraideaId 0 are skipped. The others are keyed by the id's decimal text,
            // for example 123 becomes "123", which is the form callers look them up by.
            // Dictionary.Add throws if two returned rows share an ExtraideaId.
            foreach (MCrownList crownList in list)
            {
                if (crownList.ExtraideaId != 0)
                {
                    // IsShadow is set from the where-clause, because that column may not be among
                    // those requested.
                    crownList.IsShadow = false;
                    crownLists.Add(crownList.ExtraideaId.ToString(), crownList);
                }
            }

            return crownLists;
        }

        /// <summary>
        /// 获取 创意快照  查询信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraIdeaIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownList> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ColumnName.ECrownList[] columns = null)
        {
            // Same as GetExtraideaByExtraideaIds, but reads IsShadow=1 rows and marks each
            // returned model as a shadow.
            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in ('").Append(JoinSql(ExtraideaIds)).Append("')").Append(" and IsShadow=1 ");
            IList<MCrownList> list = Setting.iCrownList.GetList(
                                                        key, sbWhere.ToString(),
                                                        null, null, null, columns,
                                                        null);
            Dictionary<string, MCrownList> crownLists = new Dictionary<string, MCrownList>();
            foreach (MCrownList crownList in list)
            {
                if (crownList.ExtraideaId != 0)
                {
                    crownList.IsShadow = true;
                    crownLists.Add(crownList.ExtraideaId.ToString(), crownList);
                }
            }

            return crownLists;
        }

        /// <summary>
        /// 通过uuid获取创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MCrownList GetExtraideaByID(DBKey key, string uuid)
        {
            // Returns the first row for the uuid, or null when there is none. If several rows
            // share the uuid, the first in the data layer's order is returned.
            List<MCrownList> indexs = GetExtraideaByIDs(key, new List<string> { uuid });
            if (indexs.Count == 0)
            {
                return null;
            }
            return indexs[0];
        }

        /// <summary>
        /// 通过Uuid查询数据
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MCrownList> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // A null or empty id list returns a new empty list without a query.
            if (ids == null || ids.Count == 0)
            {
                return new List<MCrownList>();
            }

            StringBuilder sbWhere = new StringBuilder(" where Extraideauuid in ('").Append(JoinSql(ids)).Append("')");
            return Setting.iCrownList.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 通过ExtraIdeaId查询快照
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MCrownList> GetShadowExtraideaByIDs(DBKey key, List<long> ids)
        {
            // A null or empty list returns empty without a query. The long ids are written as
            // quoted text without escaping, since their decimal form holds no quote; for example
            // [5,7] gives ExtraideaId in ('5','7'), limited to shadow rows.
            if (ids == null || ids.Count == 0)
            {
                return new List<MCrownList>();
            }

            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in ('").Append(string.Join("','", ids.ToArray())).Append("')").Append(" And IsShadow=1 ");
            return Setting.iCrownList.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 根据Groupuuid查询创意
        /// </summary>
        /// <param name="Groupuuid"></param>
        /// <returns></returns>
        public static IList<MCrownList> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid, MelrorixEnum.DeviceType dType)
        {
            // Reads all rows, shadow or not, whose Groupuuid is in the list and whose DeviceType
            // matches.
            StringBuilder sbWhere = new StringBuilder(" where Groupuuid in ('").Append(JoinSql(groupuuid)).Append("')")
                    .Append(" and DeviceType=" + (int)dType);

            return Setting.iCrownList.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 根据Groupuuid查询Groupuuid
        /// </summary>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MCrownList> GetExtraideaByGroupuuid(DBKey key, string groupuuid, MelrorixEnum.DeviceType dType)
        {
            // Single-group form of GetExtraideaByGroupuuids; the group uuid is escaped before it
            // goes inside the quotes.
            StringBuilder sbWhere = new StringBuilder(" where Groupuuid ='").Append(EscapeSql(groupuuid)).Append("'")
                .Append(" and DeviceType=" + (int)dType);
            return Setting.iCrownList.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 根据计划的uuid获取计划下所有的创意：用于在计划页新建计划时获取批量下所有创意
        /// </summary>
        /// <param name="planUuid">计划uuid</param>
        /// <param name="groupUuids">组uuid列表</param>
        /// <returns>计划下所有创意：<组uuid,组下创意列表></returns>
        public static Dictionary<string, List<MCrownList>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids, MelrorixEnum.DeviceType dType)
        {
            // A null or empty planUuid returns an empty dictionary without a query.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MCrownList>>();
            }

            // Matches the plan, the listed groups and the device type, with each text value
            // escaped.
            StringBuilder sbWhere = new StringBuilder(" where Planuuid ='").Append(EscapeSql(planUuid)).Append("' and Groupuuid in ('")
                    .Append(JoinSql(groupUuids)).Append("')")
                    .Append(" and DeviceType=" + (int)dType);
            //根据组uuid分组
            SqlGroup group = new SqlGroup() { ColumnName = new string[] { ColumnName.ECrownList.Groupuuid.ToString() } };
            // Result maps each group uuid to its rows, in the order the query returned them.
            // Groups with no rows do not appear as keys.
            Dictionary<string, List<MCrownList>> planGroupCrownLists = new Dictionary<string, List<MCrownList>>();

            IList<MCrownList> groupExtraIdeaList = Setting.iCrownList.GetList(key, sbWhere.ToString(), null, group, null);
            List<MCrownList> groupCrownList;
            // Appends each row to its group's list, creating and registering the list on the
            // group's first row. Example: rows g1,g2,g1 give {g1:[r1,r3], g2:[r2]}.
            foreach (MCrownList groupExtraIdea in groupExtraIdeaList)
            {
                groupCrownList = null;
                if (planGroupCrownLists.ContainsKey(groupExtraIdea.Groupuuid))
                {
                    planGroupCrownLists.TryGetValue(groupExtraIdea.Groupuuid, out groupCrownList);
                }
                else
                {
                    groupCrownList = new List<MCrownList>();
                    planGroupCrownLists.Add(groupExtraIdea.Groupuuid, groupCrownList);
                }

                groupCrownList.Add(groupExtraIdea);
            }

            return planGroupCrownLists;
        }

        /// <summary>
        /// 根据CrownListuuid删除
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            // Deletes every row, shadow or not, whose Extraideauuid is in the array, with no
            // device-type condition.
            StringBuilder stringBuilder = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinSql(extraIdeaUuids))
                .Append("')");

            Setting.iCrownList.Delete(key, stringBuilder.ToString(), null);
        }

        /// <summary>
        /// 根据CrownListid删除
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteShadowsByuuid(DBKey key, List<string> extraIdeaids)
        {
            // Despite the method name, the where-clause matches the Extraideaid column, and it
            // deletes only rows with isshadow = 1.
            StringBuilder stringBuilder = new StringBuilder(" where Extraideaid in ('")
                .Append(JoinSql(extraIdeaids))
                .Append("')")
                .Append(" and isshadow =1");

            Setting.iCrownList.Delete(key, stringBuilder.ToString(), null);
        }

        /// <summary>
        /// Sets Tag on the in-memory models, then saves them through the list Update. That Update
        /// splits the models by device type and drops their bindingDataKey entries.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MCrownList> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            foreach (var extraIdea in extraIdeas)
            {
                extraIdea.Tag = tag;
            }

            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 根据计划Uuid和推广组Uuid查询上传所必须的字段（CrownListId，PlanId，GroupId）
        /// </summary>
        /// <returns></returns>
        public static List<MCrownList> GetUploadCrownListCount(DBKey key, List<string> planuuids, List<string> NotIngroupuuids, MelrorixEnum.DeviceType type)
        {
            // Returns rows, not a count, with only uuid, CpcPlanId and GroupId read. It keeps
            // non-shadow rows of the given device type in the listed plans, outside the excluded
            // groups, whose Tag is anything but Unpublished.
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                    .Append(JoinSql(planuuids))
                    .Append("') and Groupuuid not in ('")
                    .Append(JoinSql(NotIngroupuuids))
                    .Append("') and Tag <>")
                    .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Unpublished))
                    .Append(" And IsShadow=0 ")
                    .Append(" And DeviceType=" + (int)type);

            ColumnName.ECrownList[] columns = new ColumnName.ECrownList[]{
                                                                ColumnName.ECrownList.Extraideauuid,
                                                                ColumnName.ECrownList.CpcPlanId,
                                                                ColumnName.ECrownList.GroupId};
            return Setting.iCrownList.GetList(key, stringbuilder.ToString(), null, null, null, columns, null);
        }

        /// <summary>
        /// Drops the plans listed in failedPlan, then reads pc non-shadow rows tagged AddNew,
        /// ModifyExisted or DeleteExisted in the remaining plans and outside failedGroup.
        /// </summary>
        public static List<MCrownList> GetUploadPCCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownList> mCrownLists = new List<MCrownList>();
            List<string> selectPlans = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    selectPlans.Add(plan.Planuuid);
                }
            }
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                                                            .Append(JoinSql(selectPlans))
                                                            .Append("') and Groupuuid not in ('")
                                                            .Append(JoinSql(failedGroup))
                                                            .Append("') and Tag in (")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.AddNew)).Append(",")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.ModifyExisted)).Append(",")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.DeleteExisted)).Append(")")
                                                            .Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.pc)
                                                            .Append(" And IsShadow=0 ");
            mCrownLists.AddRange(Setting.iCrownList.GetList(key, stringbuilder.ToString()));
            if (mCrownLists.Count > 0)
            {
                // A ModifyExisted row for which PcCrownListValue.ValidateTag yields Unpublished is
                // removed from the upload set. AddNew and DeleteExisted rows are always kept.
                mCrownLists.RemoveAll(crownList => crownList.Tag == MelrorixEnum.OnlineType.ModifyExisted &&
                                                    PcCrownListValue.ValidateTag(crownList) == MelrorixEnum.OnlineType.Unpublished);
            }
            return mCrownLists;


        }

        /// <summary>
        /// Returns only the uuids, in query order. The rows must carry exactly the given tag, match
        /// the device type, be non-shadow, and have localstate equal to ErrorCode.Sucess.
        /// </summary>
        public static List<string> GetUploaduuids(DBKey key, List<string> planuuids, List<string> notInGroupuuids, MelrorixEnum.OnlineType tag, MelrorixEnum.DeviceType type)
        {
            List<MCrownList> mCrownLists = new List<MCrownList>();
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                                                            .Append(JoinSql(planuuids))
                                                            .Append("') and Groupuuid not in ('")
                                                            .Append(JoinSql(notInGroupuuids))
                                                            .Append("') and Tag = ").Append((int)tag)
                                                            .Append(" AND DeviceType=" + (int)type)
                                                            .Append(" and localstate=" + (int)MelrorixEnum.ErrorCode.Sucess)
                                                            .Append(" And IsShadow=0 ");
            mCrownLists.AddRange(Setting.iCrownList.GetList(key, stringbuilder.ToString()));

            return mCrownLists.Select(r => r.Extraideauuid).ToList();
        }

        /// <summary>
        /// 通过CrownListuuid获取CrownList对应cpcplanid
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="crownlistuuid"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadCrownListByuuids(DBKey key, List<string> crownlistuuids, MelrorixEnum.DeviceType devicetype)
        {
            // Reads non-shadow rows of the given device type for the uuids.
            StringBuilder stringbuilder = new StringBuilder(" where Extraideauuid in ('")
                                                    .Append(JoinSql(crownlistuuids))
                                                    .Append("')")
                                                    .Append(" AND DeviceType=" + (int)devicetype)
                                                    .Append(" And IsShadow=0 ");
            List<SqlSort> sorts = new List<SqlSort>();
            // Results come back in ascending ExtraideaId order.
            SqlSort sort = new SqlSort()
            {
                Order = Order.Asc,
                ColumnName = ColumnName.ECrownList.ExtraideaId.ToString()
            };
            sorts.Add(sort);
            return Setting.iCrownList.GetList(key, stringbuilder.ToString(), sorts);
        }

        /// <summary>
        /// Reads pc shadow rows tagged DeleteExisted in the plans not listed in failedPlan and
        /// outside failedGroup.
        /// </summary>
        public static List<MCrownList> GetUploadPCShadowCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownList> mCrownLists = new List<MCrownList>();
            List<string> selectPlans = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    selectPlans.Add(plan.Planuuid);
                }
            }
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                                                            .Append(JoinSql(selectPlans))
                                                            .Append("') and Groupuuid not in ('")
                                                            .Append(JoinSql(failedGroup))
                                                            .Append("') and Tag =")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.DeleteExisted)).Append(" AND IsShadow=1 ")
                                                            .Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.pc);
            mCrownLists.AddRange(Setting.iCrownList.GetList(key, stringbuilder.ToString()));

            return mCrownLists;
        }

        /// <summary>
        /// Same shadow DeleteExisted query as the pc and mobile variants, but it takes plan uuids
        /// directly and uses the caller's device type.
        /// </summary>
        public static List<MCrownList> GetUploadShadowCrownLists(DBKey key, List<string> planuuids, List<string> notInGroupuuids, MelrorixEnum.DeviceType devicetype)
        {
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                    .Append(JoinSql(planuuids))
                    .Append("') and Groupuuid not in ('")
                    .Append(JoinSql(notInGroupuuids))
                    .Append("') and Tag =")
                    .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.DeleteExisted)).Append(" AND IsShadow=1 ")
                    .Append(" AND DeviceType=" + (int)devicetype);
            return Setting.iCrownList.GetList(key, stringbuilder.ToString());
        }

        /// <summary>
        /// Mobile counterpart of GetUploadPCCrownLists, with the same tags and non-shadow
        /// condition.
        /// </summary>
        public static List<MCrownList> GetUploadMobileCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownList> mCrownLists = new List<MCrownList>();
            List<string> selectPlans = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    selectPlans.Add(plan.Planuuid);
                }
            }
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                                                            .Append(JoinSql(selectPlans))
                                                            .Append("') and Groupuuid not in ('")
                                                            .Append(JoinSql(failedGroup))
                                                            .Append("') and Tag in (")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.AddNew)).Append(",")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.ModifyExisted)).Append(",")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.DeleteExisted)).Append(")")
                                                            .Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.mobile)
                                                            .Append(" And IsShadow=0 ");

            mCrownLists.AddRange(Setting.iCrownList.GetList(key, stringbuilder.ToString()));
            // Here the ModifyExisted check uses CrownListValue.ValidateTag rather than the pc
            // validator.
            if (mCrownLists.Count > 0)
            {
                //待上传的已存在创意——修改，如果没有需要上传的修改内容则上传状态设为正常
                mCrownLists.RemoveAll(crownList => crownList.Tag == MelrorixEnum.OnlineType.ModifyExisted
                                                    && CrownListValue.ValidateTag(crownList) == MelrorixEnum.OnlineType.Unpublished);
            }
            return mCrownLists;


        }

        /// <summary>
        /// Mobile counterpart of GetUploadPCShadowCrownLists: mobile shadow rows tagged
        /// DeleteExisted.
        /// </summary>
        public static List<MCrownList> GetUploadMobileShadowCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownList> mCrownLists = new List<MCrownList>();
            List<string> selectPlans = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    selectPlans.Add(plan.Planuuid);
                }
            }
            StringBuilder stringbuilder = new StringBuilder(" where Planuuid in ('")
                                                            .Append(JoinSql(selectPlans))
                                                            .Append("') and Groupuuid not in ('")
                                                            .Append(JoinSql(failedGroup))
                                                            .Append("') and Tag =")
                                                            .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.DeleteExisted))
                                                            .Append(" And IsShadow=1 ")
                                                            .Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.mobile);
            mCrownLists.AddRange(Setting.iCrownList.GetList(key, stringbuilder.ToString()));

            return mCrownLists;
        }

        /// <summary>
        /// 存储数据库中所有crownlist uuids
        /// </summary>
        /// <returns></returns>
        public static List<long> GetExtraideaIdsServer(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // Collects the ExtraideaId of every non-shadow row of the device type, in query order.
            // Duplicates and zero ids are kept.
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)dType)
                .Append(" and IsShadow =0 ");
            List<long> extraideaids = new List<long>();
            IList<MCrownList> groupsExtraidea = Setting.iCrownList.GetList(key, sbWhere.ToString());
            foreach (MCrownList group in groupsExtraidea)
            {
                extraideaids.Add(group.ExtraideaId);
            }
            return extraideaids;
        }

        /// <summary>
        /// 获取crownlist快照
        /// </summary>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static List<long> GetShadowExtraideaIdsServer(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // Same as GetExtraideaIdsServer, but for shadow rows.
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)dType)
                .Append(" and IsShadow =1 ");
            List<long> extraideaids = new List<long>();
            IList<MCrownList> groupsExtraidea = Setting.iCrownList.GetList(key, sbWhere.ToString());
            foreach (MCrownList group in groupsExtraidea)
            {
                extraideaids.Add(group.ExtraideaId);
            }
            return extraideaids;
        }

        /// <summary>
        /// 获取创意总数
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static int GetTotalExtraideaCount(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // Counts all rows of the device type, shadow rows included, since there is no IsShadow
            // condition. MyToInt32 converts the scalar result.
            object count = Setting.iCrownList.ExecuteScalarCustom(key, "SELECT count(1) From CrownList Where DeviceType=" + (int)dType);
            return MyTools.MyToInt32(count);
        }

        /// <summary>
        /// 通过计划uuid回写计划Id
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateCrownListPlanId(DBKey key, string planuuid, long planid)
        {
            // Writes CpcPlanId on every row with that Planuuid, across device types and shadow
            // state. The long id is written as a bare number.
            StringBuilder stringbuilder = new StringBuilder("UPDATE CrownList SET CpcPlanId = " + planid);
            stringbuilder.AppendFormat(" WHERE Planuuid = '{0}'", EscapeSql(planuuid));
            Setting.iCrownList.ExecuteNonQuery(key, stringbuilder.ToString());
        }

        /// <summary>
        /// 通过uuid批量回写
        /// </summary>
        /// <returns></returns>
        public static void UpdateCrownListGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            // Builds one UPDATE per entry and joins them with semicolons, then sends them in a
            // single ExecuteNonQuery call. Example: {g1:10, g2:20} gives "UPDATE CrownList SET
            // GroupId = 10 WHERE Groupuuid = 'g1';UPDATE CrownList SET GroupId = 20 WHERE
            // Groupuuid = 'g2';".
            StringBuilder stringbuilder = new StringBuilder();
            foreach (KeyValuePair<string, long> kv in grpUuidAndIdDic)
            {
                stringbuilder.AppendFormat("UPDATE CrownList SET GroupId = {0} WHERE Groupuuid = '{1}';", kv.Value, EscapeSql(kv.Key));
            }
            Setting.iCrownList.ExecuteNonQuery(key, stringbuilder.ToString());
        }

        /// <summary>
        ///  创意上传完检查是否都是添加失败 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            // EndLine = 1 asks for at most one row, since only existence matters. The method
            // returns true when any listed uuid carries the tag, which is cast to short for the
            // SQL.
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            StringBuilder stringbuilder = new StringBuilder(" where Extraideauuid in ('")
                                                            .Append(JoinSql(uuids))
                                                            .Append("') and Tag = ").Append((short)tag);
            IList<MCrownList> crownlistTags = Setting.iCrownList.GetList(key, stringbuilder.ToString(), null, null, limit);
            if (crownlistTags != null && crownlistTags.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 上传的过程中用户启动新的删除过程 
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            // Returns true when any shadow row for the ids has a Tag other than DeleteExisted; at
            // most one row is requested.
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            StringBuilder stringbuilder = new StringBuilder(" where ExtraideaId in ('")
                                                            .Append(JoinSql(ids)).Append("') and IsShadow = 1 ")
                                                            .Append(" and Tag!=" + (int)(MelrorixEnum.OnlineType.DeleteExisted));
            IList<MCrownList> crownlistTags = Setting.iCrownList.GetList(key, stringbuilder.ToString(), null, null, limit);
            if (crownlistTags != null && crownlistTags.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 创意是否有不同的状态
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            // Returns the distinct localstate values across the listed uuids. A set with more than
            // one member means the rows are not all in the same state.
            StringBuilder stringBuilder = new StringBuilder("select distinct localstate from CrownList where extraideauuid in ('");
            stringBuilder.Append(JoinSql(extraideaUuids));
            stringBuilder.Append("')");

            return Setting.iCrownList.GetCustomQueryLocalState(dBKey, stringBuilder.ToString());
        }

        /// <summary>
        /// 游标的计划是否有不同状态 
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode, MelrorixEnum.DeviceType dType)
        {
            // Returns true when any row of the device type has localstate numerically greater than
            // the given code. The query is limited to one row.
            StringBuilder stringBuilder = new StringBuilder("select localstate from CrownList where DeviceType=" + (int)dType);
            stringBuilder.Append(" and localstate > ");
            stringBuilder.Append((int)errorCode);
            stringBuilder.Append(" limit 1");
            HashSet<int> status = Setting.iCrownList.GetCustomQueryLocalState(dBKey, stringBuilder.ToString());
            if (status.Count > 0)
                return true;

            return false;
        }

        /// <summary>
        /// 根据创意UUID检测是否有不同的值，检测非子链表的数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValueForOther(DBKey key, string col, string value, List<string> uuids)
        {
            // Returns true when at least one listed uuid's CrownList row has a value other than
            // the given one in column col.
            StringBuilder stringBuilder = new StringBuilder("select Extraideauuid ");

            // col goes into the SQL unquoted, so it must match a CrownList column name, ignoring
            // case. It must also not be an exact, case-sensitive subchain column name, because
            // those are checked by isHaveOtherValueForSubchain. Otherwise the method returns false
            // without a query.
            if (!Enum.IsDefined(typeof(ColumnName.ECrownListSubchain), col)
                && Enum.GetNames(typeof(ColumnName.ECrownList)).Contains(col, StringComparer.OrdinalIgnoreCase))
            {
                stringBuilder.Append("from [CrownList] where 1=1 ");
            }
            else
            {
                return false;
            }

            // The value is escaped and compared as a quoted literal. "limit 0,1" stops after the
            // first differing row.
            stringBuilder.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeSql(value));
            stringBuilder.Append(JoinSql(uuids));
            stringBuilder.Append("') limit 0,1");

            List<string> list = Setting.iCrownList.GetCustomQuery(key, stringBuilder.ToString());

            return (list != null && list.Count > 0);
        }

        /// <summary>
        /// 根据创意UUID检测是否有不同的值，检测子链表的数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValueForSubchain(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            // col must be an exact, case-sensitive subchain column name, or the method returns
            // false without querying. The check only covers subchain rows at the given rank.
            if (!Enum.IsDefined(typeof(ColumnName.ECrownListSubchain), col))
            {
                return false;
            }

            StringBuilder stringBuilder = new StringBuilder("select Extraideauuid ");
            stringBuilder.Append("from [CrownListSubchain] where rank=" + rank);
            stringBuilder.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeSql(value));
            stringBuilder.Append(JoinSql(uuids));
            stringBuilder.Append("') limit 0,1");

            List<string> list = Setting.iCrownList.GetCustomQuery(key, stringBuilder.ToString());

            return (list != null && list.Count > 0);
        }
        /// <summary>
        /// 获取待上传的组的Uuid
        /// </summary>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey aDbkey, List<SqlWhere> wheres, MelrorixEnum.DeviceType dType)
        {
            // The DeviceType condition is added to the caller's own list, so that list is changed.
            // Reusing the same list in a later call adds the condition again.
            SqlWhere deviceTypeWhere = new SqlWhere()
            {
                ColumnName = "DeviceType",
                Connection = ConnectionSign.And,
                Search = SearchSign.Equal,
                Value = ((int)dType).ToString()
            };
            wheres.Add(deviceTypeWhere);
            return (Setting.iCrownList.GetDistinctGroupUuids(aDbkey, wheres));
        }

        /// <summary>
        /// 根据条件查询创意
        /// deviceType字段
        /// </summary>
        /// <returns></returns>
        public static List<MCrownList> GetListAll(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // Reads every row of the device type, shadow included, but only the Planuuid,
            // Groupuuid, Tag and Pause columns, plus the Rank, Extraideauuid and Url subchain
            // columns.
            return Setting.iCrownList.GetList(key, " Where DeviceType=" + (int)dType, null, null, null, new ColumnName.ECrownList[] { ColumnName.ECrownList.Planuuid, ColumnName.ECrownList.Groupuuid, ColumnName.ECrownList.Tag, ColumnName.ECrownList.Pause },
                new ColumnName.ECrownListSubchain[] { ColumnName.ECrownListSubchain.Rank, ColumnName.ECrownListSubchain.Extraideauuid, ColumnName.ECrownListSubchain.Url });
        }

        /// <summary>
        /// 获取除去重复的组UUIDs
        /// </summary>
        /// <returns></returns>
        public static List<MCrownList> GetGroupUuids(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // The uuid is read too: the read keys its rows by it.
            return Setting.iCrownList.GetList(key, string.Format(" Where DeviceType={0}", (int)dType), null, null, null, new ColumnName.ECrownList[]{
                                                                ColumnName.ECrownList.Extraideauuid,
                                                                ColumnName.ECrownList.Groupuuid,
                                                                ColumnName.ECrownList.Planuuid},
                                                                null);
        }

        /// <summary>
        /// 获取正式创意关联的子链表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MCrownList> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            // Reads the non-shadow rows for the uuids, with only their uuid and Groupuuid, plus
            // each subchain's uuid, Name, Url and Rank.
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" WHERE Extraideauuid IN ('")
                    .Append(JoinSql(uuids))
                    .Append("') AND IsShadow=0 ");
            return Setting.iCrownList.GetList(key, sbWhere.ToString(), null, null, null,
                new ColumnName.ECrownList[] { ColumnName.ECrownList.Extraideauuid, ColumnName.ECrownList.Groupuuid }, 
                new ColumnName.ECrownListSubchain[]{ ColumnName.ECrownListSubchain.Extraideauuid,
                                                    ColumnName.ECrownListSubchain.Name, ColumnName.ECrownListSubchain.Url, ColumnName.ECrownListSubchain.Rank });
        }

        /// <summary>
        /// 快照创意下载匹配用
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MCrownList GetCrownListShadowByUuid(DBKey key, string uuid)
        {
            // The subquery finds the ExtraideaId of the row with this uuid. The outer query then
            // returns the first shadow row carrying that id, or null when there is none.
            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownList] WHERE Extraideauuid = '")
                                                        .Append(EscapeSql(uuid)).Append("')")
                                                        .Append(" AND IsShadow = 1");

            IList<MCrownList> shadowUuid = Setting.iCrownList.GetList(key, sbWhere.ToString());
            if (shadowUuid.Count <= 0)
            {
                return null;
            }

            return shadowUuid[0];
        }

        public static IList<MCrownList> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            // Returns the rows whose pause flag differs from the requested one. Example: pause =
            // true selects rows with pause<>1.
            StringBuilder stringbuilder = new StringBuilder(" where Extraideauuid in ('").Append(JoinSql(indexs))
                .Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iCrownList.GetList(key, stringbuilder.ToString());
        }

        public static IList<MCrownList> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Returns the listed rows whose Tag is anything but Unpublished.
            StringBuilder stringbuilder = new StringBuilder(" where Extraideauuid in ('").Append(JoinSql(indexs))
                .Append("') and Tag <>").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Unpublished));
            return Setting.iCrownList.GetList(key, stringbuilder.ToString());
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes)
        {
            // Passes the group uuids and the device types straight to the data layer's validation.
            Setting.iCrownList.DataValidation(key, groupuuids, deviceTypes);
        }

        /// <summary>
        /// 新增失败时的删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        /// <param name="dType"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, MelrorixEnum.DeviceType dType, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Deletes all rows, shadow or not, of the device type in the listed groups. The
            // callback goes to the data layer's Delete.
            StringBuilder stringbuilder = new StringBuilder(" where ")
                                                        .Append(" DeviceType=" + (int)dType)
                                                        .Append(" and Groupuuid in ('")
                                                        .Append(JoinSql(cpcGroupuuids))
                                                        .Append("')");

            Setting.iCrownList.Delete(key, stringbuilder.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据Planid删除创意
        /// </summary>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // The plan ids are compared as quoted text against CpcPlanId. No device-type or shadow
            // condition is applied.
            StringBuilder stringbuilder = new StringBuilder(" where CpcPlanId in ('")
                                                        .Append(JoinSql(cpcPlanIds))
                                                        .Append("')");

            Setting.iCrownList.Delete(key, stringbuilder.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 通过计划uuid删除已推广创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="dType"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, MelrorixEnum.DeviceType dType, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Deletes every row of the device type in the listed plans, shadow rows included.
            StringBuilder stringbuilder = new StringBuilder(" where ")
                                                        .Append(" DeviceType=" + (int)dType)
                                                        .Append(" and Planuuid in ('")
                                                        .Append(JoinSql(planuuids))
                                                        .Append("')");
            Setting.iCrownList.Delete(key, stringbuilder.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 创意下载完成后计划没有创意
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoCrownListPlanAndGroup(DBKey key, MelrorixEnum.DeviceType dType)
        {
            // Returns a map from each plan uuid to its groups that have no creative row of the
            // device type. Example: plan p with groups g1 and g2, where only g1 has rows, gives
            // {p:[g2]}.
            List<MCrownList> crownlists = GetGroupUuids(key, dType);
            List<MGroup> groups = BGroup.GetList(key, new EGroup[] { EGroup.Groupuuid, EGroup.Planuuid });
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();

            foreach (MGroup group in groups)
            {
                // Each group searches the whole row list linearly, so the cost grows with groups
                // times rows.
                MCrownList crownList = crownlists.Find(r => r.Groupuuid == group.Groupuuid);
                if (crownList == null)
                {
                    if (planGroups.ContainsKey(group.Planuuid))
                    {
                        planGroups[group.Planuuid].Add(group.Groupuuid);
                    }
                    else
                    {
                        planGroups.Add(group.Planuuid, new List<string> { group.Groupuuid });
                    }
                }
            }

            List<string> emptys = new List<string>();
            foreach (KeyValuePair<string, List<string>> kv in planGroups)
            {
                if (kv.Value.Count == 0)
                {
                    emptys.Add(kv.Key);
                }
            }

            emptys.ForEach(r =>
            {
                planGroups.Remove(r);
            });

            return planGroups;
        }

        /// <summary>
        ///--------新建失败无权限  ---不能链接外网 数据要不展示 false  部分质量度失败-------   true 成功true失败
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids, MelrorixEnum.DeviceType type)
        {
            List<MCheckFailedModel> FailedPlan = new List<MCheckFailedModel>();

            // Returns the list produced by the data layer's getFailedlist for the plans and device
            // type.
            FailedPlan = Setting.iCrownList.getFailedlist(dbkey, planuuids, type);

            return FailedPlan;
        }

        #endregion

        /// <summary>
        /// Null is returned as null; otherwise each single quote is doubled so the value stays one
        /// literal inside quotes. Example: O'Neil becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Escapes each value and joins with "','". Callers supply the outer "('" and "')", so
        /// ["a","b'c"] becomes IN ('a','b''c'). An empty sequence gives an empty string, and a null
        /// sequence throws.
        /// </summary>
        private static string JoinSql(IEnumerable<string> values)
        {
            return string.Join("','", values.Select(v => EscapeSql(v)));
        }

    }
}
