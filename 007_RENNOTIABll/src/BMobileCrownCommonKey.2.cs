using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Static business-layer access to mobile premium keyword entries. All state here is static, so
    /// the filters and cached indexes are shared by every caller in the process. Almost every query
    /// adds DeviceType=Mobile; the few that don't are noted.
    /// </summary>
    public class BMobileCrownCommonKey
    {
        /// <summary>
        /// Cache keyed by Extraideauuid. GetBindingDataIndex clears it, and the list Update drops
        /// the updated uuids so those rows are not served from the cache afterwards.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Uuids of the rows currently bound to the view. GetBindingDataIndex rebuilds this list on
        /// each call.
        /// </summary>
        public static List<string> extraIdeaIndexList = new List<string>();

        private static bool filterEnabled = false;
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        public static bool FilterEnabled
        {
            get { return BMobileCrownCommonKey.filterEnabled; }
            set { BMobileCrownCommonKey.filterEnabled = value; }
        }

        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BMobileCrownCommonKey.currentFilters; }
        }

        /// <summary>
        /// Merges filters into the active set by key. A null value for a key already present
        /// removes that filter. A null value for a new key is ignored, so passing null never adds
        /// an entry.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                if (!BMobileCrownCommonKey.currentFilters.ContainsKey(item.Key))
                {
                   if(item.Value!=null)
                   {
                       BMobileCrownCommonKey.currentFilters.Add(item.Key, item.Value);
                   }
                }
                else
                {
                    if (item.Value != null)
                    {
                        BMobileCrownCommonKey.currentFilters[item.Key] = item.Value;
                    }
                    else
                    {
                        BMobileCrownCommonKey.currentFilters.Remove(item.Key);
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds extraIdeaIndexList from the given query. Both caches are cleared first, so a
        /// failed query leaves them empty rather than stale.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownCommonKey");
            RENNOTIA.Model.SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;

            if (BMobileCrownCommonKey.bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }

            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();
            }

            // With active filters, only uuids that the query returns and that every filter accepts
            // are kept, in query order. If the filter intersection is empty, the list stays empty.
            if (BMobileCrownCommonKey.CurrentFilters.Count > 0)
            {
                HashSet<string> hs = GetUuidsByFilter(key);

                List<string> extraIdeaIndexList1 = Setting.iCrownCommonKey.GetCustomQuery(key, sql);

                if (extraIdeaIndexList1 != null && extraIdeaIndexList1.Count > 0 && hs.Count > 0)
                {
                    foreach (string uuid in extraIdeaIndexList1)
                    {
                        if (hs.Contains(uuid))
                        {
                            extraIdeaIndexList.Add(uuid);
                        }
                    }
                }
            }
            else
            {
                // Without filters the list is replaced by the query result itself, so it can be
                // null if the query returns null.
                extraIdeaIndexList = Setting.iCrownCommonKey.GetCustomQuery(key, sql);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownCommonKey");
        }

        //获取 table
        public static DataTable GetTableALL(DBKey key, List<RENNOTIA.Model.SqlSort> sorts, string[] indexs)
        {
            // JoinQuoted output is wrapped in ('...'). For example, ["a","b"] gives in ('a','b').
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(indexs)).Append("')").Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return RENNOTIA.Bll.Setting.iCrownCommonKey.GetTableALL(key, whereClause.ToString(), sorts, null, null);
        }

        public static IList<MCrownCommonKey> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            // pause<>1 when pause is true. This selects rows whose pause flag differs from the
            // requested state, so only rows that actually change are returned.
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(indexs)).Append("') and pause<>").Append(pause ? 1 : 0).Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, whereClause.ToString());
        }

        public static IList<MCrownCommonKey> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            // Selects rows whose Tag is non-zero.
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(indexs)).Append("') and Tag <>").Append(0).Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, whereClause.ToString());
        }

        public static void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes)
        {
            Setting.iCrownCommonKey.DataValidation(key, groupuuids, deviceTypes);
        }

        #region CURD
        /// <summary>
        /// Deletes only mobile rows of the given groups.
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and Groupuuid in ('").Append(JoinQuoted(cpcGroupuuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static MCrownCommonKey Insert(DBKey key, MCrownCommonKey model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MCrownCommonKey> list = Setting.iCrownCommonKey.Insert(key, new List<MCrownCommonKey>() { model }, InsertAsyncCallbackEvent);
            // Returns the first inserted model, or null when the data layer returns nothing.
            return list == null || list.Count == 0 ? null : list[0];
        }

        public static void Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A null or empty list is a no-op, and the data layer is not called.
            if (list == null || list.Count <= 0)
                return;
            Setting.iCrownCommonKey.Insert(key, list, InsertAsyncCallbackEvent);
        }

        public static void Update(DBKey key, MCrownCommonKey model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iCrownCommonKey.Update(key, new List<MCrownCommonKey>() { model }, MelrorixEnum.DeviceType.Mobile, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MCrownCommonKey> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iCrownCommonKey.Update(key, list, MelrorixEnum.DeviceType.Mobile, UpdateAsyncCallbackEvent);
            // Cache entries are removed after the update, so the next bind reloads these rows. The
            // list must not be null here, because it is enumerated.
            foreach (MCrownCommonKey item in list)
            {
                if (bindingDataKey.ContainsKey(item.Extraideauuid))
                {
                    bindingDataKey.Remove(item.Extraideauuid);
                }
            }
        }

        /// <summary>
        /// 检测前端页面被编辑的数据是否存在其它值
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="col">修改的列名称</param>
        /// <param name="value">修改的值</param>
        /// <param name="rank">排名</param>
        /// <param name="uuids">需要对比的uuid数据</param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(ColumnName.ECrownCommonKeyPic), col))
            {
                sb.Append("from [CrownCommonKeyPic] where PicType=" + (int)rank);
            }
            else if (Enum.IsDefined(typeof(ColumnName.ECrownCommonKeySubchain), col))
            {
                sb.Append("from [CrownCommonKeySubchain] where rank=" + (int)rank);
            }
            else
            {
                sb.Append("from [CrownCommonKey] where 1=1 ");
            }
            // The column name is bracket-quoted with "]" doubled, and the value has quotes
            // doubled. For example, value O'Neil becomes 'O''Neil'.
            sb.AppendFormat(" and [{0}] != '{1}' and extraideauuid in ('", col.Replace("]", "]]"), EscapeSql(value));
            sb.Append(JoinQuoted(uuids));
            // limit 0,1 turns this into an existence test: true once any one row differs.
            sb.Append("') limit 0,1");

            List<string> list = Setting.iCrownCommonKey.GetCustomQuery(key, sb.ToString());
            return list != null && list.Count > 0;

        }
        #endregion

        #region extend
        /// <summary>
        /// No DeviceType condition, so rows of every device type under these plan ids are deleted.
        /// JoinNumbers throws FormatException on a non-numeric id.
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereClause = new StringBuilder(" where CpcPlanId in (").Append(JoinNumbers(cpcPlanIds)).Append(")");
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Only mobile rows are deleted.
        /// </summary>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and Planuuid in ('").Append(JoinQuoted(planuuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteAll(DBKey key)
        {
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString());
        }

        /// <summary>
        /// No conditions are passed here, unlike GetTotalExtraideaCount, which adds
        /// DeviceType=Mobile.
        /// </summary>
        public static int ExtraideaCount(DBKey key)
        {
            return Convert.ToInt32(Setting.iCrownCommonKey.ExecuteScalar(key, "count(1)", null, null, null, null));
        }

        /// <summary>
        /// Counts rows with Pause=0.
        /// </summary>
        public static int EnabledExtraideaCount(DBKey key)
        {
            SqlWhere sqlWhere = new SqlWhere();
            sqlWhere.ColumnName = ColumnName.ECrownCommonKey.Pause.ToString();
            sqlWhere.Value = 0;
            sqlWhere.Search = SearchSign.Equal;
            return Convert.ToInt32(Setting.iCrownCommonKey.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { sqlWhere }, null, null, null));
        }

        /// <summary>
        /// Returns non-shadow mobile rows keyed by ExtraideaId as decimal text, for example 123
        /// -&gt; "123". Rows with ExtraideaId 0 are skipped. Dictionary.Add throws if two such rows
        /// share an ExtraideaId.
        /// </summary>
        public static Dictionary<string, MCrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ColumnName.ECrownCommonKey[] columns)
        {
            StringBuilder whereClause = new StringBuilder(" where ExtraideaId in (").Append(JoinNumbers(ExtraideaIds)).Append(")").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and IsShadow=0 ");
            IList<MCrownCommonKey> lists = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> dicts = new Dictionary<string, MCrownCommonKey>();
            foreach (MCrownCommonKey item in lists)
            {
                if (item.ExtraideaId != 0)
                {
                    dicts.Add(item.ExtraideaId.ToString(), item);
                }
            }
            return dicts;
        }

        /// <summary>
        /// Same as above for shadow rows (IsShadow=1).
        /// </summary>
        public static Dictionary<string, MCrownCommonKey> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ColumnName.ECrownCommonKey[] columns)
        {
            StringBuilder whereClause = new StringBuilder(" where ExtraideaId in (").Append(JoinNumbers(ExtraideaIds)).Append(")").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and IsShadow=1 ");
            IList<MCrownCommonKey> lists = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MCrownCommonKey> dicts = new Dictionary<string, MCrownCommonKey>();
            foreach (MCrownCommonKey item in lists)
            {
                if (item.ExtraideaId != 0)
                {
                    dicts.Add(item.ExtraideaId.ToString(), item);
                }
            }
            return dicts;
        }

        /// <summary>
        /// Returns null when no mobile row has this uuid.
        /// </summary>
        public static MCrownCommonKey GetExtraideaByID(DBKey key, string uuid)
        {
            List<MCrownCommonKey> list = BMobileCrownCommonKey.GetExtraideaByIDs(key, new List<string>() { uuid });
            return list.Count == 0 ? null : list[0];
        }

        public static List<MCrownCommonKey> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            // A null or empty id list returns an empty list without querying.
            if (ids == null || ids.Count == 0)
                return new List<MCrownCommonKey>();
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(ids)).Append("')").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, whereClause.ToString());
        }

        public static IList<MCrownCommonKey> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder whereClause = new StringBuilder(" where Groupuuid in ('").Append(JoinQuoted(groupuuid)).Append("')").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, whereClause.ToString());
        }

        public static IList<MCrownCommonKey> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder whereClause = new StringBuilder(" where Groupuuid ='").Append(EscapeSql(groupuuid)).Append("'").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, whereClause.ToString());
        }

        /// <summary>
        /// Groups the mobile rows of one plan by Groupuuid. Each list holds rows in the order the
        /// query returns them. Groups with no rows get no key. An empty planUuid returns an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
                return new Dictionary<string, List<MCrownCommonKey>>();
            StringBuilder whereClause = new StringBuilder(" where Planuuid ='").Append(EscapeSql(planUuid)).Append("' and Groupuuid in ('").Append(JoinQuoted(groupUuids)).Append("')");
            whereClause.Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);

            SqlGroup sqlGroup = new SqlGroup()
            {
                ColumnName = new string[] { ColumnName.ECrownCommonKey.Groupuuid.ToString(), ColumnName.ECrownCommonKey.Extraideauuid.ToString() }
            };

            Dictionary<string, List<MCrownCommonKey>> dic = new Dictionary<string, List<MCrownCommonKey>>();
            IList<MCrownCommonKey> extraideas = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, sqlGroup, null);
            foreach (MCrownCommonKey item in extraideas)
            {
                List<MCrownCommonKey> _extraideas = null;
                if (dic.ContainsKey(item.Groupuuid))
                {
                    dic.TryGetValue(item.Groupuuid, out _extraideas);
                }
                else
                {
                    _extraideas = new List<MCrownCommonKey>();
                    dic.Add(item.Groupuuid, _extraideas);
                }
                _extraideas.Add(item);
            }
            return dic;
        }

        /// <summary>
        /// Same grouping, but for the given device type instead of always Mobile.
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids, MelrorixEnum.DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(planUuid))
                return new Dictionary<string, List<MCrownCommonKey>>();
            StringBuilder whereClause = new StringBuilder(" where ").Append("DeviceType = ").Append((int)deviceType).Append(" and ").Append("Planuuid ='").Append(EscapeSql(planUuid)).Append("' and Groupuuid in ('").Append(JoinQuoted(groupUuids)).Append("')");

            SqlGroup sqlGroup = new SqlGroup()
            {
                ColumnName = new string[] { ColumnName.ECrownCommonKey.Groupuuid.ToString(), ColumnName.ECrownCommonKey.Extraideauuid.ToString() }
            };

            Dictionary<string, List<MCrownCommonKey>> dic = new Dictionary<string, List<MCrownCommonKey>>();
            IList<MCrownCommonKey> extraideas = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, sqlGroup, null);
            foreach (MCrownCommonKey item in extraideas)
            {
                List<MCrownCommonKey> _extraideas = null;
                if (dic.ContainsKey(item.Groupuuid))
                {
                    dic.TryGetValue(item.Groupuuid, out _extraideas);
                }
                else
                {
                    _extraideas = new List<MCrownCommonKey>();
                    dic.Add(item.Groupuuid, _extraideas);
                }
                _extraideas.Add(item);
            }
            return dic;
        }
   
        /// <summary>
        /// No DeviceType condition, so matching uuids are deleted for every device type.
        /// </summary>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(extraIdeaUuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, whereClause.ToString());
        }

        /// <summary>
        /// Sets Tag on the caller's objects in place, then writes them with no callback. This also
        /// evicts them from bindingDataKey.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MCrownCommonKey> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            foreach (MCrownCommonKey item in extraIdeas)
            {
                item.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// Collects non-shadow mobile rows to upload: rows in selected plans that have not failed,
        /// outside failed groups, and tagged Add, Update or Delete. An empty failedGroup gives not
        /// in (''), which excludes nothing.
        /// </summary>
        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();

            List<string> plan = new List<string>();
            foreach (MPlan planuuid in planSelect)
            {
                if (!failedPlan.Contains(planuuid.Planuuid))
                    plan.Add(planuuid.Planuuid);
            }

            StringBuilder whereClause = new StringBuilder(" where Planuuid in ('")
                .Append(JoinQuoted(plan))
                .Append("') and Groupuuid not in ('")
                .Append(JoinQuoted(failedGroup))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Add))
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Update))
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Delete))
                .Append(")")
                .Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile)
                .Append(" And IsShadow=0 ");

            list.AddRange(Setting.iCrownCommonKey.GetList(key, whereClause.ToString()));

            if (list.Count > 0)
            {
                // Update-tagged rows that ValidateTag reports as Normal are dropped, so they are
                // not uploaded.
                list.RemoveAll((commonKey) => { return (commonKey.Tag == MelrorixEnum.OnlineType.Update && ModelService.MobileCrownCommonKeyValue.ValidateTag(commonKey) == MelrorixEnum.OnlineType.Normal); });
            }

            return list;
        }

        /// <summary>
        /// Shadow rows are collected only when tagged Delete.
        /// </summary>
        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> list = new List<MCrownCommonKey>();
            List<string> plan = new List<string>();
            foreach (MPlan planuuid in planSelect)
            {
                if (!failedPlan.Contains(planuuid.Planuuid))
                    plan.Add(planuuid.Planuuid);
            }
            StringBuilder whereClause = new StringBuilder(" where Planuuid in ('").Append(JoinQuoted(plan)).Append("') and Groupuuid not in ('").Append(JoinQuoted(failedGroup)).Append("') and Tag = ").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Delete)).Append(" And IsShadow=1 ").Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            list.AddRange(Setting.iCrownCommonKey.GetList(key, whereClause.ToString()));

            return list;
        }


        /// <summary>
        /// The result may contain 0 for rows with no server id and repeats for duplicate ids.
        /// </summary>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and IsShadow =0 ");
            List<long> list = new List<long>();
            foreach (MCrownCommonKey item in Setting.iCrownCommonKey.GetList(key, whereClause.ToString()))
            {
                list.Add(item.ExtraideaId);
            }
            return list;
        }

        public static List<long> GetShadowExtraideaIdsServer(DBKey key)
        {
            StringBuilder whereClause = new StringBuilder(" where ").Append(" DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and IsShadow =1 ");
            List<long> list = new List<long>();
            foreach (MCrownCommonKey item in Setting.iCrownCommonKey.GetList(key, whereClause.ToString()))
            {
                list.Add(item.ExtraideaId);
            }
            return list;
        }

        public static int GetTotalExtraideaCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iCrownCommonKey.ExecuteScalarCustom(key, "SELECT count(1) From CrownCommonKey Where DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile));
        }

        /// <summary>
        /// Sets CpcPlanId on every row of the plan, for all device types.
        /// </summary>
        public static void UpdateCrownCommonKeyPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sql = new StringBuilder(@"UPDATE CrownCommonKey SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}'", EscapeSql(planuuid));

            Setting.iCrownCommonKey.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Builds one batch of UPDATE statements, one per group, run in a single call. An empty
        /// dictionary sends an empty command.
        /// </summary>
        public static void UpdateCrownCommonKeyGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<string, long> KE in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE CrownCommonKey SET GroupId = {0} WHERE Groupuuid = '{1}';", KE.Value, EscapeSql(KE.Key));
            }
            Setting.iCrownCommonKey.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// Existence test limited to one row.
        /// </summary>
        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            StringBuilder whereClause = new StringBuilder(" where Extraideauuid in ('").Append(JoinQuoted(uuids)).Append("') and Tag = ").Append((Int16)tag).Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 检查 ExrtaideaId 是否存在影子关联字词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids">extraideaIdList</param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            StringBuilder whereClause = new StringBuilder(" where ExtraideaId in ('").Append(JoinQuoted(ids)).Append("') and IsShadow = 1 ").Append(" and DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile).Append(" and Tag!=" + (int)MelrorixEnum.OnlineType.Delete);
            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, whereClause.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }
        

        /// <summary>
        /// 更新 OnlineStatus模型中的Status及Pause数据
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="auditFailedReasonList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, List<string> auditFailedReasonList, System.AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
                return;

            Dictionary<string, MCrownCommonKey> dicts = BMobileCrownCommonKey.GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ColumnName.ECrownCommonKey[] { ColumnName.ECrownCommonKey.Extraideauuid, ColumnName.ECrownCommonKey.ExtraideaId });

            if (dicts != null && dicts.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string key = cpcExtraideaIdList[i];
                    if (dicts.ContainsKey(key))
                    {
                        // Only pause value 1 means paused; any other value clears it.
                        dicts[key].Pause = pauseList[i] == 1 ? true : false;
                        dicts[key].Status = (MelrorixEnum.StatusAll)(statusList[i]);
                        dicts[key].AuditFailedReason = auditFailedReasonList[i];
                        // Only the uuid and id columns were loaded, so the child lists are cleared
                        // before the update.
                        dicts[key].SubchainList = null;
                        dicts[key].PicList = null;
                    }
                }

                // Every row found is written once, even if its id appears more than once in the
                // input; the values from the last occurrence win.
                Setting.iCrownCommonKey.Update(aDbkey, dicts.Values.ToList(), MelrorixEnum.DeviceType.Mobile, AsyncUpdateQualityCallback);
            }
        }


        /// <summary>
        /// 影子词返回数据处理
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateShadowStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, System.AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
                return;

            Dictionary<string, MCrownCommonKey> dicts = BMobileCrownCommonKey.GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ColumnName.ECrownCommonKey[] { ColumnName.ECrownCommonKey.Extraideauuid, ColumnName.ECrownCommonKey.ExtraideaId });

            if (dicts != null && dicts.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string key = cpcExtraideaIdList[i];
                    if (dicts.ContainsKey(key))
                    {
                        dicts[key].Pause = pauseList[i] == 1 ? true : false;
                        dicts[key].Status = (MelrorixEnum.StatusAll)(statusList[i]);
                        dicts[key].SubchainList = null;
                        dicts[key].PicList = null;
                    }
                }

                Setting.iCrownCommonKey.Update(aDbkey, dicts.Values.ToList(), MelrorixEnum.DeviceType.Mobile, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// Returns the distinct localstate values of the given uuids, for any device type.
        /// </summary>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sb = new StringBuilder("select distinct localstate from CrownCommonKey where extraideauuid in ('");
            sb.Append(JoinQuoted(extraideaUuids));
            sb.Append("')");
            return Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        /// <summary>
        /// True if any mobile row has a localstate numerically greater than errorCode.
        /// </summary>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {

            StringBuilder sb = new StringBuilder("select localstate from CrownCommonKey where DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            sb.Append(" and localstate > ");
            sb.Append((Int32)errorCode);
            sb.Append(" limit 1");
            if (Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.MobileCrownCommonKey);
        }


        /// <summary>
        /// 获取拥有Filter中ColumnName属性的Extraideauuid集合
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> hs = new HashSet<string>();
            if (BMobileCrownCommonKey.currentFilters != null && BMobileCrownCommonKey.currentFilters.Count > 0)
            {
                bool isFirst = true;
                foreach (BaseFilter filter in BMobileCrownCommonKey.currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        hs.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        hs.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return hs;
        }

        /// <summary>
        /// 获取GroupUuid 集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            SqlWhere sqlWhere = new SqlWhere();
            sqlWhere.ColumnName = "DeviceType";
            sqlWhere.Connection = ConnectionSign.And;
            sqlWhere.Search = SearchSign.Equal;
            sqlWhere.Value = (int)MelrorixEnum.DeviceType.Mobile + "";
            wheres.Add(sqlWhere);
            return Setting.iCrownCommonKey.GetDistinctGroupUuids(key, wheres);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.MobileCrownCommonKey);
        }

        public static List<MCrownCommonKey> GetListAll(DBKey key)
        {
            return Setting.iCrownCommonKey.GetList(key, " Where DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile,
                null, null, null, new ColumnName.ECrownCommonKey[]
                {
                    ColumnName.ECrownCommonKey.Extraideauuid,
                    ColumnName.ECrownCommonKey.GroupId,
                    ColumnName.ECrownCommonKey.Groupuuid,
                    ColumnName.ECrownCommonKey.Pause,
                    ColumnName.ECrownCommonKey.LocalVersion
                }, new ColumnName.ECrownCommonKeySubchain[]
                {
                    ColumnName.ECrownCommonKeySubchain.ExtraideaId_,
                    ColumnName.ECrownCommonKeySubchain.Rank_,
                    ColumnName.ECrownCommonKeySubchain.CPCBid_,
                    ColumnName.ECrownCommonKeySubchain.MatchType_,
                    ColumnName.ECrownCommonKeySubchain.CrownClass_
                }, new ColumnName.ECrownCommonKeyPic[]
                {
                    ColumnName.ECrownCommonKeyPic.ExtraideaId_,
                    ColumnName.ECrownCommonKeyPic.Rank_,
                    ColumnName.ECrownCommonKeyPic.WifiPicture_,
                    ColumnName.ECrownCommonKeyPic.MatchType_,
                    ColumnName.ECrownCommonKeyPic.AliasPic_
                });
        }

        public static List<MCrownCommonKey> GetGroupUuids(DBKey key)
        {
            return Setting.iCrownCommonKey.GetList(key, string.Format(" Where DeviceType={0}", (int)MelrorixEnum.DeviceType.Mobile), null, null, null,
                new ColumnName.ECrownCommonKey[] { ColumnName.ECrownCommonKey.Extraideauuid, ColumnName.ECrownCommonKey.Groupuuid, ColumnName.ECrownCommonKey.GroupId }, null, null);
        }

        public static List<MCrownCommonKey> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" WHERE Extraideauuid IN ('").Append(JoinQuoted(uuids)).Append("') AND IsShadow=0 ").Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            return Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null,
                new ColumnName.ECrownCommonKey[]{ColumnName.ECrownCommonKey.Extraideauuid},
                new ColumnName.ECrownCommonKeySubchain[] {
                    ColumnName.ECrownCommonKeySubchain.Rank_,
                    ColumnName.ECrownCommonKeySubchain.CPCBid_,
                    ColumnName.ECrownCommonKeySubchain.MatchType_,
                    ColumnName.ECrownCommonKeySubchain.CrownClass_
                },
                new ColumnName.ECrownCommonKeyPic[] { ColumnName.ECrownCommonKeyPic.Rank_, ColumnName.ECrownCommonKeyPic.MatchType_ });
        }

        /// <summary>
        /// Maps each plan to its groups that have no mobile entry. The lookup is linear per group,
        /// so cost is groups × entries.
        /// </summary>
        public static Dictionary<string, List<string>> GetNoCrownKeywordsPlanAndGroup(DBKey key)
        {
            List<MCrownCommonKey> groupMCrownCommonKeys = GetGroupUuids(key);
            List<MGroup> mGroups = BGroup.GetList(key, EGroup.Planuuid, EGroup.Groupuuid);

            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in mGroups)
            {
                MCrownCommonKey crownCommonKey = groupMCrownCommonKeys.Find(r => { return r.Groupuuid == group.Groupuuid; });
                if (crownCommonKey == null)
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
            List<string> removePlanuuids = new List<string>();
            foreach (var item in planGroups)
            {
                if (item.Value.Count == 0)
                {
                    removePlanuuids.Add(item.Key);
                }
            }
            removePlanuuids.ForEach((planuuid) => { planGroups.Remove(planuuid); });

            return planGroups;
        }

        /// <summary>
        /// 根据关键词uuid获取对应的影子词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MCrownCommonKey GetMobileCrownCommonKeyShadowByUuid(DBKey key, string uuid)
        {
            StringBuilder sb = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] WHERE Extraideauuid = '")
                .Append(EscapeSql(uuid)).Append("')").Append(" AND IsShadow = 1").Append(" AND DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);

            List<MCrownCommonKey> lists = Setting.iCrownCommonKey.GetList(key, sb.ToString(), null, null, null);
            return lists.Count > 0 ? lists[0] : null;
        }

        /// <summary>
        /// 获取一定数量的关键词
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            return new List<MCheckFailedModel>();
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a '...' literal. Null passes through.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Joins escaped values with ',' for use inside ('...'). For example, ["a","b'c"] gives
        /// a','b''c, and an empty input gives ('').
        /// </summary>
        private static string JoinQuoted(IEnumerable<string> values)
        {
            return string.Join("','", values.Select(v => EscapeSql(v)));
        }

        /// <summary>
        /// Parses each value as long and re-prints it, so only digits reach the SQL. "007" becomes
        /// 7; a non-numeric value throws FormatException.
        /// </summary>
        private static string JoinNumbers(IEnumerable<string> values)
        {
            return string.Join(",", values.Select(v => long.Parse(v, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture)));
        }
    }
}
