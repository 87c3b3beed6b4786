using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.BizConstants;
using RENNOTIA.Log;
using RENNOTIA.Model;

namespace RENNOTIA.Bll
{
    public class BExtraidea
    {
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        public static List<string> extraIdeaIndexList = new List<string>();

        private static bool filterEnabled = false;
        public static bool FilterEnabled
        {
            get { return BExtraidea.filterEnabled; }
            set { BExtraidea.filterEnabled = value; }
        }

        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BExtraidea.currentFilters; }
        }

        /// <summary>
        /// Merges filters by key. A new key with a non-null value is added, and a null value for a
        /// new key is ignored. An existing key is replaced by a non-null value, or removed when the
        /// value is null. Keys not passed are left untouched, so passing null is the only way to
        /// drop a single filter.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var kvp in filters)
            {
                if (!BExtraidea.currentFilters.ContainsKey(kvp.Key))
                {
                    if (kvp.Value != null)
                    {
                        BExtraidea.currentFilters.Add(kvp.Key, kvp.Value);
                    }
                }
                else
                {
                    if (kvp.Value != null)
                    {
                        BExtraidea.currentFilters[kvp.Key] = kvp.Value;
                    }
                    else
                    {
                        BExtraidea.currentFilters.Remove(kvp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the shared uuid index that the view binds to. Both caches are emptied first, so
        /// stale rows from the previous query never survive.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Extraidea");
            if (BExtraidea.bindingDataKey != null && BExtraidea.bindingDataKey.Count > 0)
            {
                BExtraidea.bindingDataKey.Clear();
            }
            if (BExtraidea.extraIdeaIndexList != null && BExtraidea.extraIdeaIndexList.Count > 0)
            {
                BExtraidea.extraIdeaIndexList.Clear();
            }

            // With active filters, the query result keeps its own order and is reduced to uuids
            // that also pass every filter. If either side is empty, the index stays empty.
            if (CurrentFilters.Count > 0)
            {
                var uuids = GetUuidsByFilter(key);

                var sqlUUIds = Setting.iExtraidea.GetCustomQuery(key, sql);
                if (sqlUUIds != null && sqlUUIds.Count > 0 && uuids.Count > 0)
                {
                    foreach (var s in sqlUUIds)
                    {
                        if (uuids.Contains(s))
                        {
                            BExtraidea.extraIdeaIndexList.Add(s);
                        }
                    }
                }
            }
            else
            {
                // With no filters, the list is replaced by the one the query returns, not copied
                // into the cleared list. Anyone holding the old list reference will not see the
                // new contents.
                BExtraidea.extraIdeaIndexList = Setting.iExtraidea.GetCustomQuery(key, sql);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex Extraidea");
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal. A null value
        /// becomes an empty literal, so "O'Neil" becomes 'O''Neil'.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Builds the inside of an IN ('...') list. Callers supply the outer quote and parenthesis.
        /// For {"a","b"} it gives a','b, which becomes ('a','b'). An empty sequence gives ('') and
        /// matches only rows whose column is an empty string. A null sequence throws.
        /// </summary>
        private static string JoinLiterals(IEnumerable<string> values)
        {
            return string.Join("','", values.Select(v => EscapeLiteral(v)).ToArray());
        }

        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder exceptwhere = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinLiterals(indexs)).Append("')");
            return Setting.iExtraidea.GetTableALL(key, exceptwhere.ToString(), sorts);
        }

        /// <summary>
        /// Returns the creatives whose pause flag differs from pause, which are the ones a pause or
        /// resume would change.
        /// </summary>
        public static IList<MExtraidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder sbWhere = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinLiterals(indexs)).Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iExtraidea.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// Returns the creatives with any pending online tag, which are the ones a restore would
        /// affect.
        /// </summary>
        public static IList<MExtraidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder sbWhere = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinLiterals(indexs)).Append("') and Tag <>").Append((short)MelrorixEnum.OnlineType.None);
            return Setting.iExtraidea.GetList(key, sbWhere.ToString());
        }

        public static void DataValidation(DBKey key, string[] groupuuids, params MelrorixEnum.DeviceType[] deviceTypes)
        {
            Setting.iExtraidea.DataValidation(key, groupuuids, deviceTypes);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, System.AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder exceptwhere = new StringBuilder(" where Groupuuid in ('")
                .Append(JoinLiterals(cpcGroupuuids)).Append("')");
            Setting.iExtraidea.Delete(key, exceptwhere.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static MExtraidea Insert(DBKey key, MExtraidea model, System.AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MExtraidea> models = Setting.iExtraidea.Insert(key, new List<MExtraidea>() { model },
                InsertAsyncCallbackEvent);
            if (models != null && models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        public static void Insert(DBKey key, List<MExtraidea> list, System.AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iExtraidea.Insert(key, list, InsertAsyncCallbackEvent);
        }

        public static void Update(DBKey key, MExtraidea model, System.AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iExtraidea.Update(key, new List<MExtraidea>() { model }, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// After the write, updated uuids are evicted from the binding cache, so the next read
        /// reloads them instead of showing stale rows.
        /// </summary>
        public static void Update(DBKey key, List<MExtraidea> list, System.AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iExtraidea.Update(key, list, UpdateAsyncCallbackEvent);
            foreach (MExtraidea tempModel in list)
            {
                if (BExtraidea.bindingDataKey.ContainsKey(tempModel.Extraideauuid))
                {
                    BExtraidea.bindingDataKey.Remove(tempModel.Extraideauuid);
                }
            }
        }

        /// <summary>
        /// 这里的值可能比较特殊,而且效率不是很高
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
            else
            {
                if (!Enum.IsDefined(typeof(EExtraidea), col))
                {
                    throw new ArgumentException("col");
                }
                sql.Append("from [Extraidea] where 1=1 ");
            }
            // col goes into the SQL unquoted; only names accepted by the enum checks above reach
            // this line. The LIMIT stops at the first mismatch, since only existence matters.
            sql.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, EscapeLiteral(value));
            sql.Append(JoinLiterals(uuids));
            sql.Append("') limit 0,1");
            List<string> result = Setting.iExtraidea.GetCustomQuery(key, sql.ToString());
            return result != null && result.Count > 0;
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, System.AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder exceptwhere = new StringBuilder(" where CpcPlanId in ('")
                .Append(JoinLiterals(cpcPlanIds)).Append("')");
            Setting.iExtraidea.Delete(key, exceptwhere.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, System.AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder where = new StringBuilder(" where Planuuid in ('")
                .Append(JoinLiterals(planuuids)).Append("')");
            Setting.iExtraidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 获取总创意数
        /// </summary>
        public static int ExtraideaCount(DBKey key)
        {
            return Convert.ToInt32(Setting.iExtraidea.ExecuteScalar(key, "count(1)"));
        }

        /// <summary>
        /// 获取已启用创意数
        /// </summary>
        public static int EnabledExtraideaCount(DBKey key)
        {
            var sw = new SqlWhere { ColumnName = EExtraidea.Pause.ToString(), Value = 0, Search = SearchSign.等于 };
            return Convert.ToInt32(Setting.iExtraidea.ExecuteScalar(key, "count(1)", new List<SqlWhere> { sw }));
        }

        /// <summary>
        /// Keys the result by the server id as a string, so it can be looked up with the ids the
        /// server returns. Rows with id 0 have not been uploaded yet and are left out. Two rows
        /// with the same non-zero id would make Add throw.
        /// </summary>
        public static Dictionary<string, MExtraidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, EExtraidea[] columns)
        {
            StringBuilder where = new StringBuilder(" where ExtraideaId in ('").Append(JoinLiterals(ExtraideaIds)).Append("')");
            IList<MExtraidea> list = Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, columns); Dictionary<string, MExtraidea> dic = new Dictionary<string, MExtraidea>();
            foreach (var model in list)
            {
                if (model.ExtraideaId != 0)
                {
                    dic.Add(model.ExtraideaId.ToString(), model);
                }
            }
            return dic;
        }

        public static List<MExtraidea> GetExtraideaByExtraideauuids(DBKey key, string[] ExtraideauuIds, EExtraidea[] columns)
        {
            StringBuilder where = new StringBuilder(" where ExtraideauuId in ('").Append(JoinLiterals(ExtraideauuIds)).Append("')");
            List<MExtraidea> list = (List<MExtraidea>)Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, columns);
            return list;
        }

        public static List<MExtraidea> GetAllExtrauuids(DBKey key)
        {
            EExtraidea[] columns = new EExtraidea[] { EExtraidea.Extraideauuid };
            List<MExtraidea> list = (List<MExtraidea>)Setting.iExtraidea.GetList(key, null, null, null, null, columns);
            return list;
        }

        public static Dictionary<string, MExtraidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds)
        {
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null);
        }

        /// <summary>
        /// Returns null when the uuid has no row.
        /// </summary>
        public static MExtraidea GetExtraideaByID(DBKey key, string uuid)
        {
            List<MExtraidea> list = GetExtraideaByIDs(key, new List<string>() { uuid });
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// An empty or null list returns an empty list without a query.
        /// </summary>
        public static List<MExtraidea> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MExtraidea>();
            }
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinLiterals(ids)).Append("')");
            return (List<MExtraidea>)Setting.iExtraidea.GetList(key, where.ToString());
        }

        /// <summary>
        /// 获得创意集合，根据分组uuid
        /// </summary>
        public static IList<MExtraidea> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid in ('").Append(JoinLiterals(groupuuid)).Append("')");
            return Setting.iExtraidea.GetList(key, where.ToString());
        }

        /// <summary>
        /// 获得创意集合，根据分组uuid带_上传下载使用_batchdownload
        /// </summary>
        public static List<MExtraidea> GetExtraideaByGroupuuids(DBKey key, List<string> groupuuid, MelrorixEnum.OnlineType tag)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid in ('").Append(JoinLiterals(groupuuid)).Append("')").Append(" and tag =" + ((int)tag));
            return (List<MExtraidea>)Setting.iExtraidea.GetList(key, where.ToString());
        }

        /// <summary>
        /// 获得创意集合，根据分组uuid
        /// </summary>
        public static IList<MExtraidea> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder where = new StringBuilder(" where Groupuuid ='").Append(EscapeLiteral(groupuuid)).Append("'");
            return Setting.iExtraidea.GetList(key, where.ToString());
        }

        /// <summary>
        /// 获取符合条件的创意 用于检测机制 之检测重复创意方案
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid">创意所属的方案</param>
        /// <param name="groupUuids">没有删除或下架的单元</param>
        /// <returns>key是分组的uuid  value是分组下的创意集合</returns>
        public static Dictionary<string, List<MExtraidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MExtraidea>>();
            }

            StringBuilder sql = new StringBuilder(" where Planuuid ='").Append(EscapeLiteral(planUuid)).Append("' and Groupuuid in ('")
                .Append(JoinLiterals(groupUuids)).Append("')");

            SqlGroup filter = new SqlGroup { ColumnName = new string[] { EExtraidea.Groupuuid.ToString(), EExtraidea.Extraideauuid.ToString() } };

            IList<MExtraidea> extraideas = Setting.iExtraidea.GetList(key, sql.ToString(), null, filter);

            Dictionary<string, List<MExtraidea>> dic = new Dictionary<string, List<MExtraidea>>();

            foreach (MExtraidea extraidea in extraideas)
            {
                List<MExtraidea> list = null;
                if (dic.ContainsKey(extraidea.Groupuuid))
                {
                    dic.TryGetValue(extraidea.Groupuuid, out list);
                }
                else
                {
                    list = new List<MExtraidea>();
                    dic.Add(extraidea.Groupuuid, list);
                }
                list.Add(extraidea);
            }
            return dic;
        }

        /// <summary>
        /// Same as the overload above, limited to one device type.
        /// </summary>
        public static Dictionary<string, List<MExtraidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids, MelrorixEnum.DeviceType deviceType)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MExtraidea>>();
            }
            StringBuilder sql = new StringBuilder(" where ").Append("DeviceType = ").Append((int)deviceType).Append(" and ")
                                                            .Append("Planuuid ='").Append(EscapeLiteral(planUuid)).Append("' and Groupuuid in ('")
                                                            .Append(JoinLiterals(groupUuids))
                                                            .Append("')");

            SqlGroup filter = new SqlGroup { ColumnName = new string[] { EExtraidea.Groupuuid.ToString(), EExtraidea.Extraideauuid.ToString() } };

            IList<MExtraidea> extraideas = Setting.iExtraidea.GetList(key, sql.ToString(), null, filter);

            Dictionary<string, List<MExtraidea>> dic = new Dictionary<string, List<MExtraidea>>();

            foreach (MExtraidea extraidea in extraideas)
            {
                List<MExtraidea> list = null;
                if (dic.ContainsKey(extraidea.Groupuuid))
                {
                    dic.TryGetValue(extraidea.Groupuuid, out list);
                }
                else
                {
                    list = new List<MExtraidea>();
                    dic.Add(extraidea.Groupuuid, list);
                }
                list.Add(extraidea);
            }
            return dic;
        }

        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('").Append(JoinLiterals(extraIdeaUuids)).Append("')");

            Setting.iExtraidea.Delete(key, where.ToString(), null);
        }

        //批量更新创意状态，编辑具体创意面板保存修改的功能
        public static void UpdateStateByIDs(DBKey key, List<MExtraidea> extraIdeas, MelrorixEnum.OnlineType tag)
        {
            //更新Tag
            foreach (MExtraidea extraidea in extraIdeas)
            {
                extraidea.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        //获取待创建创意
        public static List<MExtraidea> GetUploadExtraideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MExtraidea> extraideas = new List<MExtraidea>();

            //剔除过失败方案筛选
            List<string> listPlanUuid = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    listPlanUuid.Add(plan.Planuuid);
                }
            }

            var where = new StringBuilder(" where Planuuid in ('")
                .Append(JoinLiterals(listPlanUuid))
                .Append("') and Groupuuid not in ('")
                .Append(JoinLiterals(failedGroup))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Add))
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.Restore))
                .Append(",")
                .Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.LocalRemove))
                .Append(")");

            extraideas.AddRange(Setting.iExtraidea.GetList(key, where.ToString()));
            return extraideas;
        }

        /// <summary>
        /// Returns uuids with the given tag and no local error in the given plans, minus the
        /// excluded groups. A null or empty plan list returns null, not an empty list.
        /// </summary>
        public static List<string> GetUploaduuIds(DBKey key, List<string> planuuids, List<string> groupuuids, MelrorixEnum.OnlineType tag)
        {
            if (planuuids == null || planuuids.Count == 0)
            {
                return null;
            }
            StringBuilder where = new StringBuilder();
            where.Append("where tag=" + (int)tag + " and localstate=" + (int)MelrorixEnum.ErrorCode.None + " and planuuid in (");
            foreach (var temp in planuuids)
            {
                where.Append("'" + EscapeLiteral(temp) + "',");
            }
            where.Remove(where.Length - 1, 1).Append(")");
            if (groupuuids != null && groupuuids.Count > 0)
            {
                where.Append(" and groupuuid not in (");
                foreach (var temp in groupuuids)
                {
                    where.Append("'" + EscapeLiteral(temp) + "',");
                }
                where.Remove(where.Length - 1, 1).Append(")");
            }

            return Setting.iExtraidea.GetList(key, where.ToString(), null, null, null, new EExtraidea[] { EExtraidea.Extraideauuid }).Select(r =>
            {
                return r.Extraideauuid.ToString();
            }).ToList();
        }

        /// <summary>
        /// Returns null for no input. The results are sorted by server id descending.
        /// </summary>
        public static List<MExtraidea> GetUploadByExtrauuids(DBKey key, List<string> extrauuids)
        {
            if (extrauuids == null || extrauuids.Count == 0)
            {
                return null;
            }
            StringBuilder where = new StringBuilder();
            where.Append("where Extraideauuid  in (");
            foreach (var temp in extrauuids)
            {
                where.Append("'" + EscapeLiteral(temp) + "',");
            }
            where.Remove(where.Length - 1, 1).Append(")");
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort { Order = RENNOTIA.Model.Order.Desc, ColumnName = EExtraidea.ExtraideaId.ToString() });
            return Setting.iExtraidea.GetList(key, where.ToString(), sorts);
        }

        /// <summary>
        /// 获取创意在审核的总个数
        /// </summary>
        /// <returns></returns>
        public static List<MExtraidea> GetUploadLExtraIDeaCount(DBKey dbkey, List<string> planUUids, List<string> NotInGroupUUids)
        {
            StringBuilder where = new StringBuilder(" where Planuuid in ('").Append(JoinLiterals(planUUids))
                .Append("') and Groupuuid not in ('").Append(JoinLiterals(NotInGroupUUids))
                .Append("') and Tag <> ").Append(MyTools.MyToInt32(MelrorixEnum.OnlineType.None));
            EExtraidea[] columns = new EExtraidea[] { EExtraidea.Extraideauuid, EExtraidea.PicStatus, EExtraidea.SubchainStatus };
            return (List<MExtraidea>)Setting.iExtraidea.GetList(dbkey, where.ToString(), null, null, null, columns);
        }

        /// <summary>
        /// Loads every creative in full just to collect the server ids. Ids of 0 for creatives not
        /// yet uploaded are included.
        /// </summary>
        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            List<long> ExtraideaIdList = new List<long>();
            IList<MExtraidea> extraideaList = Setting.iExtraidea.GetList(key);
            foreach (MExtraidea extraidea in extraideaList)
            {
                ExtraideaIdList.Add(extraidea.ExtraideaId);
            }
            return ExtraideaIdList;
        }

        /// <summary>
        /// 获取创意总个数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iExtraidea.ExecuteScalarCustom(key, "SELECT count(1) From Extraidea"));
        }

        /// <summary>
        /// 更新创意的planid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planId"></param>
        public static void UpdateExtraideaPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sqlcmd = new StringBuilder("UPDATE Extraidea SET CpcPlanId = " + planid);
            sqlcmd.AppendFormat(" WHERE Planuuid = '{0}'", EscapeLiteral(planuuid));
            Setting.iExtraidea.ExecuteNonQuery(key, sqlcmd.ToString());
        }

        /// <summary>
        /// 更新创意的GroupId
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <param name="grpId"></param>
        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sqlcmd = new StringBuilder();
            foreach (KeyValuePair<string, long> pair in grpUuidAndIdDic)
            {
                sqlcmd.AppendFormat("UPDATE Extraidea SET GroupId = {0} WHERE Groupuuid = '{1}';", pair.Value, EscapeLiteral(pair.Key));
            }
            Setting.iExtraidea.ExecuteNonQuery(key, sqlcmd.ToString());
        }

        //判断有没有相关标签的数据
        public static bool isHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            StringBuilder where = new StringBuilder(" where Extraideauuid in ('")
                .Append(JoinLiterals(uuids)).Append("') and Tag = ").Append((Int16)tag);
            IList<MExtraidea> list = Setting.iExtraidea.GetList(key, where.ToString(), null, null, limit);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Applies statuses returned by the server. All lists are parallel by index: entry i of
        /// each list belongs to cpcExtraideaIdList[i], so every list must be at least as long as
        /// the id list or indexing throws. Ids with no local row are skipped.
        /// </summary>
        public static void updateStatus(DBKey aDbkey,
            List<string> cpcExtraideaIdList,
            List<int> subchainStatusList,
            List<int> picStatusList,
            List<int> pauseList,
            List<int> validateList,
            List<string> subchainAuditFailedReasonList,
            List<string> picAuditFailedReasonList,
            AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }
            // Only the uuid and id columns are loaded, so the models written back carry just these
            // plus the status fields set below.
            Dictionary<string, MExtraidea> dic = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new EExtraidea[] { EExtraidea.Extraideauuid, EExtraidea.ExtraideaId });
            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    if (dic.ContainsKey(cpcExtraideaId))
                    {
                        // Any pause value other than 1 is stored as not paused.
                        dic[cpcExtraideaId].Pause = pauseList[i] == 1 ? true : false;
                        dic[cpcExtraideaId].Validity = validateList[i];
                        dic[cpcExtraideaId].PicStatus = (MelrorixEnum.StatusAll)picStatusList[i];
                        dic[cpcExtraideaId].SubchainStatus = (MelrorixEnum.StatusAll)subchainStatusList[i];
                        dic[cpcExtraideaId].SubchainAuditFailedReason = subchainAuditFailedReasonList[i];
                        dic[cpcExtraideaId].PicAuditFailedReason = picAuditFailedReasonList[i];

                        //为了避免这些属性只修改了质量度的这5个属性，
                        dic[cpcExtraideaId].SubchainList = null;
                        dic[cpcExtraideaId].PicList = null;
                    }
                }
                // Only matched rows are written, and they are written in one batch after the loop.
                Setting.iExtraidea.Update(aDbkey, dic.Values.ToList(), AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 创建时使用
        /// </summary>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sql = new StringBuilder("select distinct localstate from extraidea where extraideauuid in ('");
            sql.Append(JoinLiterals(extraideaUuids));
            sql.Append("')");
            return Setting.iExtraidea.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// 判断是否存在比指定的错误码大的错误码 创建时使用
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            StringBuilder sql = new StringBuilder("select localstate from extraidea where localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            var results = Setting.iExtraidea.GetCustomQueryLocalState(dBKey, sql.ToString());
            if (results.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the group already has a creative for this device type.
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid, MelrorixEnum.DeviceType type)
        {
            string sql = string.Format("select count(1) from [Extraidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", EscapeLiteral(planuuid), EscapeLiteral(groupuuid), (int)type);
            if (Convert.ToInt32(Setting.iExtraidea.ExecuteScalarCustom(key, sql)) > 0)
            {
                return true;
            }
            return false;
        }

        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.Extraidea);
        }

        /// <summary>
        /// Combines all active filters as an intersection. The first filter seeds the set by union,
        /// because intersecting with an empty set would always give nothing, and each later filter
        /// narrows it. For filter results {1,2,3} and {2,3,4}, the set is {2,3}. With no filters
        /// the set is empty, so callers must check the filter count rather than treat an empty set
        /// as "all".
        /// </summary>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> newItems = new HashSet<string>();

            if (CurrentFilters != null && CurrentFilters.Count > 0)
            {
                bool unionOrIntersect = true;
                foreach (BaseFilter bf in CurrentFilters.Values)
                {
                    if (unionOrIntersect)
                    {
                        newItems.UnionWith(bf.Exceute(key));
                        unionOrIntersect = false;
                    }
                    else
                    {
                        newItems.IntersectWith(bf.Exceute(key));
                    }
                }
            }
            return newItems;
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iExtraidea.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// 获取SQLite中指定编号类型的当前最大编号
        /// </summary>
        /// <returns>最大编号</returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, MelrorixEnum.UUIDGeneratorType.Extraidea);
        }

        /// <summary>
        /// Loads a light copy of all creatives: a few main columns plus the identifying columns of
        /// their subchains and pictures.
        /// </summary>
        public static List<MExtraidea> GetListAll(DBKey key)
        {
            return (List<MExtraidea>)Setting.iExtraidea.GetList(key, null, null, null, null, new EExtraidea[]{
            EExtraidea.CpcPlanId,
            EExtraidea.Extraideauuid,
            EExtraidea.Groupuuid,
            EExtraidea.Pause,
            EExtraidea.Tag},
            new EExtraideaSubchain[]{EExtraideaSubchain.Extraideauuid,EExtraideaSubchain.Rank,EExtraideaSubchain.Id,EExtraideaSubchain.Tag},
            new EExtraideaPic[]{EExtraideaPic.Extraideauuid,EExtraideaPic.Id});
        }

        /// <summary>
        /// 获取检测失败的创意 标题和URI 用于检测机制
        /// </summary>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            List<MCheckFailedModel> Result = Setting.iExtraidea.getFailedlist(dbkey, planuuids);
            return Result;
        }

        /// <summary>
        /// 获取没有创意的方案 与 单元
        /// </summary>
        /// <param name="key"></param>
        /// <returns>key--方案uuid value--单元集合</returns>
        public static Dictionary<string, List<string>> GetNoExtraideaPlanAndGroup(DBKey key, MelrorixEnum.DeviceType dType)
        {
            List<MExtraidea> extraideas = GetExtraIdeasByDeviceType(key, dType);

            List<MGroup> groups = BGroup.GetList(key, EGroup.Groupuuid, EGroup.Planuuid);

            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();

            foreach (var group in groups)
            {
                if (extraideas.Find(r => r.Groupuuid == group.Groupuuid) == null)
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

            //从字典中移除所有值为空的项
            List<string> removeKeyList = new List<string>();
            foreach (var pair in planGroups)
            {
                if (pair.Value.Count == 0)
                {
                    removeKeyList.Add(pair.Key);
                }
            }
            removeKeyList.ForEach(r => planGroups.Remove(r));

            return planGroups;
        }

        /// <summary>
        /// Returns every creative of one device type with all columns.
        /// </summary>
        public static List<MExtraidea> GetExtraIdeasByDeviceType(DBKey key, MelrorixEnum.DeviceType dType)
        {
            StringBuilder where = new StringBuilder(string.Format(" Where DeviceType={0}", (int)dType));
            return Setting.iExtraidea.GetList(key, where.ToString());
        }
    }
}
