using RENNOTIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Filter.LogicFilter;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// 推广创意 业务逻辑类 
    /// </summary>
    public class BCrownCommonKey
    {
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        public static List<string> extraIdeaIndexList = new List<string>();
        private static DBKey aDBKey;
        #region Add Filter
        private static bool filterEnabled = false;
        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BCrownCommonKey.currentFilters; }
        }
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var filterItem in filters)
            {
                if (!currentFilters.ContainsKey(filterItem.Key))
                {
                    if (filterItem.Value != null)
                    {
                        currentFilters.Add(filterItem.Key, filterItem.Value);
                    }
                }
                else
                {
                    if (filterItem.Value != null)
                    {
                        currentFilters[filterItem.Key] = filterItem.Value;
                    }
                    else
                    {
                        currentFilters.Remove(filterItem.Key);
                    }
                }
            }
        }
        #endregion

        #region 根据关键词条件筛选 获得创意表的索引
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownCommonKey");
            aDBKey = key;
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();
            }

            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuids = GetUuidsByFilter();
                List<string> tmpIndexs = Setting.iCrownCommonKey.GetCustomQuery(key, sql);
                if (tmpIndexs != null && tmpIndexs.Count > 0 && uuids.Count > 0)
                {
                    foreach (var item in tmpIndexs)
                    {
                        if (uuids.Contains(item))
                        {
                            extraIdeaIndexList.Add(item);
                        }
                    }
                }
            }
            else
            {
                extraIdeaIndexList = Setting.iCrownCommonKey.GetCustomQuery(key, sql);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownCommonKey");
        }
        #endregion

        #region 获取所有的结果
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('").Append(string.Join("','", indexs)).
                             Append("')")
                             .Append(" AND DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetTableALL(key, whereStr.ToString(), sorts);
        }
        #endregion

        #region 增加
        /// <summary>
        /// 增加一批数据
        /// </summary>
        public static void Insert(DBKey key, List<MCrownCommonKey> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            if (list == null || list.Count <= 0)
                return;
            Setting.iCrownCommonKey.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static MCrownCommonKey Insert(DBKey key, MCrownCommonKey model, AsyncCallback InsertAsyncCallbackEvent)
        {
            var list = Setting.iCrownCommonKey.Insert(key, new List<MCrownCommonKey>() { model }, InsertAsyncCallbackEvent);
            if (list == null || list.Count == 0)
            {
                return null;
            }
            return list[0];
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改一条数据
        /// </summary>
        public static void Update(DBKey key, MCrownCommonKey model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iCrownCommonKey.Update(key, new List<MCrownCommonKey>() { model }, DeviceType.Pc, UpdateAsyncCallbackEvent);
        }

        /// <summary>
        /// 修改n条数据
        /// 修改关键词的UUID
        /// </summary>
        public static void Update(DBKey key, List<MCrownCommonKey> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iCrownCommonKey.Update(key, list,DeviceType.Pc, UpdateAsyncCallbackEvent);
            foreach (var model in list)
            {
                if (bindingDataKey.ContainsKey(model.Extraideauuid))
                {
                    bindingDataKey.Remove(model.Extraideauuid);
                }
            }
        }
        #endregion

        #region 获取当前筛选的UUID集合
        public static HashSet<string> GetUuidsByFilter()
        {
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
        #endregion

        #region 关键词UUID
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.dbktable);
        }

        /// <summary>
        /// 获取加密后的UUID
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.dbktable);
        }
        #endregion

        /// <summary>
        /// 根据cpcextraideaId批量修改创意状态
        /// </summary>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="pauseList"></param>
        public static void updateStatus(DBKey aDbkey, List<String> cpcExtraideaIdList, List<int> statusList,
            List<int> pauseList, List<String> auditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }

            Dictionary<string, MCrownCommonKey> modles = GetExtraideaByExtraideaIds(aDbkey,
                    cpcExtraideaIdList.ToArray(), new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.Status });

            if (modles != null && modles.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    if (modles.ContainsKey(cpcExtraideaId))
                    {
                        modles[cpcExtraideaId].Pause = pauseList[i] == 1 ? true : false;
                        modles[cpcExtraideaId].Status = (StatusAll)statusList[i];
                        modles[cpcExtraideaId].AuditFailedReason = auditFailedReasonList[i];
                        //此处，小项和图片为空，则不更新，时间为String
                        modles[cpcExtraideaId].SubchainList = null;
                        modles[cpcExtraideaId].PicList = null;
                    }
                }
                Setting.iCrownCommonKey.Update(aDbkey, modles.Values.ToList(), DeviceType.Pc, AsyncUpdateQualityCallback);
            }
        }
        public static void updateShadowStatus(DBKey aDbkey, List<String> cpcExtraideaIdList, List<int> statusList,
            List<int> pauseList,  AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }

            Dictionary<string, MCrownCommonKey> modles = GetShadowExtraideaByExtraideaIds(aDbkey,
                    cpcExtraideaIdList.ToArray(), new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid, ECrownCommonKey.Status });

            if (modles != null && modles.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcExtraideaId = cpcExtraideaIdList[i];
                    if (modles.ContainsKey(cpcExtraideaId))
                    {
                        modles[cpcExtraideaId].Pause = pauseList[i] == 1 ? true : false;
                        modles[cpcExtraideaId].Status = (StatusAll)statusList[i];
                        //此处，小项和图片为空，则不更新，时间为String
                        modles[cpcExtraideaId].SubchainList = null;
                        modles[cpcExtraideaId].PicList = null;
                    }
                }
                Setting.iCrownCommonKey.Update(aDbkey, modles.Values.ToList(), DeviceType.Pc, AsyncUpdateQualityCallback);
            }
        }

        #region 获取推广创意集合
        public static Dictionary<string, MCrownCommonKey> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ExtraideaId in (")
                             .Append(string.Join(",", ExtraideaIds)).Append(")")
                             .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode())
                             .Append(" and IsShadow=0 ");//观察板创意cpcextraideaid在界面更新会出错，保证以防万一
            List<MCrownCommonKey> models = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), null, null, null, columns);
            Dictionary<string, MCrownCommonKey> ret = new Dictionary<string, MCrownCommonKey>();
            foreach (var model in models)
            {
                if (model.ExtraideaId != 0)
                {
                    ret.Add(model.ExtraideaId.ToString(), model);
                }
            }
            return ret;
        }

        public static Dictionary<string, MCrownCommonKey> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownCommonKey[] columns)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ExtraideaId in (")
                                        .Append(string.Join(",", ExtraideaIds)).Append(")")
                                        .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode())
                                        .Append(" and IsShadow=1 ");
            List<MCrownCommonKey> models = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), null, null, null, columns);
            Dictionary<string, MCrownCommonKey> ret = new Dictionary<string, MCrownCommonKey>();
            foreach (var model in models)
            {
                if (model.ExtraideaId != 0)
                {
                    ret.Add(model.ExtraideaId.ToString(), model);
                }
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// 根据创意UUID
        /// </summary>
        public static MCrownCommonKey GetExtraideaByID(DBKey key, string uuid)
        {
            var models = GetExtraideaByIDs(key, new List<string>() { uuid });
            if (models.Count == 0)
            {
                return null;
            }
            return models[0];
        }
        /// <summary>
        /// 根据创意UUID
        /// </summary>
        public static List<MCrownCommonKey> GetExtraideaByIDs(DBKey key, List<String> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MCrownCommonKey>();
            }

            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('").Append(string.Join("','", ids.ToArray())).
                                Append("')")
                                .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
        }
        /// <summary>
        /// 根绝推广组uuid
        /// </summary>
        public static IList<MCrownCommonKey> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Groupuuid in ('").Append(string.Join("','", groupuuid)).
                                Append("')")
                                .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
        }
        /// <summary>
        /// 根绝uuid
        /// </summary>
        public static IList<MCrownCommonKey> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Groupuuid ='").Append(groupuuid).Append("'")
                                .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
        }

        /// <summary>
        ///根据计划UUID搜索创意（包含观察版的数据）
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {

            Dictionary<string, List<MCrownCommonKey>> groupUuidAndExtraideas = new Dictionary<string, List<MCrownCommonKey>>();

            if (String.IsNullOrEmpty(planUuid))
            {
                return groupUuidAndExtraideas;
            }

            StringBuilder whereStr = new StringBuilder().Append(" where Planuuid ='").Append(planUuid)
                                                        .Append("' and Groupuuid in ('").Append(string.Join("','", groupUuids))
                                                        .Append("')")
                                                        .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());

            SqlGroup group = new SqlGroup() { ColumnName = new string[] { ECrownCommonKey.Extraideauuid.ToString(), ECrownCommonKey.Groupuuid.ToString() } };

            List<MCrownCommonKey> LstExtraidea = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), null, group);

            foreach (MCrownCommonKey model in LstExtraidea)
            {
                List<MCrownCommonKey> lstTemp = null;
                if (groupUuidAndExtraideas.ContainsKey(model.Groupuuid))
                {
                    groupUuidAndExtraideas.TryGetValue(model.Groupuuid, out lstTemp);
                }
                else
                {
                    lstTemp = new List<MCrownCommonKey>();
                    groupUuidAndExtraideas.Add(model.Groupuuid, lstTemp);
                }

                lstTemp.Add(model);

            }

            return groupUuidAndExtraideas;
        }

        /// <summary>
        ///根据计划UUID搜索创意
        /// </summary>
        public static Dictionary<string, List<MCrownCommonKey>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids, DeviceType deviceType)
        {

            Dictionary<string, List<MCrownCommonKey>> groupUuidAndExtraideas = new Dictionary<string, List<MCrownCommonKey>>();

            if (String.IsNullOrEmpty(planUuid))
            {
                return groupUuidAndExtraideas;
            }

            StringBuilder whereStr = new StringBuilder()
                  .Append(" where ").Append("DeviceType = ").Append((int)deviceType)
                  .Append(" and ").Append("Planuuid ='").Append(planUuid)
                  .Append("' and Groupuuid in ('").Append(string.Join("','", groupUuids))
                  .Append("')");

            SqlGroup group = new SqlGroup() { ColumnName = new string[] { ECrownCommonKey.Extraideauuid.ToString(), ECrownCommonKey.Groupuuid.ToString() } };

            List<MCrownCommonKey> LstExtraidea = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), null, group);

            foreach (MCrownCommonKey model in LstExtraidea)
            {
                List<MCrownCommonKey> lstTemp = null;
                if (groupUuidAndExtraideas.ContainsKey(model.Groupuuid))
                {
                    groupUuidAndExtraideas.TryGetValue(model.Groupuuid, out lstTemp);
                }
                else
                {
                    lstTemp = new List<MCrownCommonKey>();
                    groupUuidAndExtraideas.Add(model.Groupuuid, lstTemp);
                }

                lstTemp.Add(model);

            }

            return groupUuidAndExtraideas;
        }

        /// <summary>
        /// 删除一批Extraidea通过uuids
        /// </summary>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder whereStr = new StringBuilder().Append(" where Extraideauuid in ('").Append(string.Join("','", extraIdeaUuids)).
                Append("')");
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), null);
        }

        /// <summary>
        /// 转换状态,需要先有该实体，否则无法update
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeas"></param>
        public static void UpdateStateByIDs(DBKey key, List<MCrownCommonKey> extraIdeas,OnlineType tag)
        {

            foreach (MCrownCommonKey extraIdea in extraIdeas)
            {
                extraIdea.Tag = tag;

            }
            Update(key, extraIdeas, null);
        }
        #region 获取该账户下，将上传的推广创意所有表数据,与SumData无关
        /// <summary>
        /// 获取该账户下，将上传的推广创意数据
        /// 注：传入的失败Planuuid集合不包含失败的tagname
        /// </summary>
        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<MPlan> planSelect,
            List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> ret = new List<MCrownCommonKey>();

            //避免重复累计叠加数据
            List<string> extraPlanHasAdd = new List<string>();
            //planuuid，groupuuid外健约束 
            //已经删除的计划的下的推广组但操作的时候放在表上的数据要忽略
            //失败的计划
            foreach (var plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    extraPlanHasAdd.Add(plan.Planuuid);
                }
            }

            StringBuilder whereStr = new StringBuilder().Append(@" where Planuuid in ('").Append(string.Join("','", extraPlanHasAdd.ToArray())).
                Append("') and Groupuuid not in ('").Append(string.Join("','", failedGroup.ToArray())).Append("')").
                Append(@" and Tag in ("+((int)OnlineType.Insert)+ "," + ((int)OnlineType.Update) + "," + ((int)OnlineType.Restore) + ")")//这个Tag在状态类型转换函数那块有逻辑转换，请注意保持一致
                .Append(" AND DeviceType=" + DeviceType.Pc.GetHashCode())//只操作PC端的数据
                .Append(" And IsShadow=0 ");//只操作推广创意的数据

            var extraideas = Setting.iCrownCommonKey.GetList(key, whereStr.ToString());


            ret.AddRange(extraideas);

            return ret;
        }

        public static List<MCrownCommonKey> GetUploadExtraideas(DBKey key, List<String> crowncommonkeyUUids)
        {
            List<MCrownCommonKey> ret = new List<MCrownCommonKey>();
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('")
                                                        .Append(string.Join("','", crowncommonkeyUUids.ToArray()))
                                                        .Append("')")
                                                        .Append(" And IsShadow=0 ");//只操作推广创意的数据


            List<SqlSort> sort = new List<SqlSort>();

            sort.Add(new SqlSort { ColumnName = ECrownCommonKey.ExtraideaId.ToString(), Order = Order.ASC });
            var extraideas = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), sort);

            ret.AddRange(extraideas);

            return ret;
        }

        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<String> crowncommonkeyUUids)
        {
            List<MCrownCommonKey> ret = new List<MCrownCommonKey>();
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('")
                                                        .Append(string.Join("','", crowncommonkeyUUids.ToArray()))
                                                        .Append("')")
                                                        .Append(" And IsShadow=1 ");//只操作观察版创意的数据


            List<SqlSort> sort = new List<SqlSort>();

            sort.Add(new SqlSort { ColumnName = ECrownCommonKey.ExtraideaId.ToString(), Order = Order.ASC });
            var extraideas = Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), sort);

            ret.AddRange(extraideas);

            return ret;
        }
        
        public static List<string> GetUploaduuids(DBKey key, List<string> planuuids,List<string> notinGroupuuids, OnlineType tag ,DeviceType devicetype, int isShadow)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Planuuid in ('").Append(string.Join("','", planuuids.ToArray()))
                .Append("') and Groupuuid not in (").Append(string.Join(",", notinGroupuuids.ToArray())).Append(" ) " +
                " and Tag =" + tag.GetHashCode())//要上传的创意
                .Append(" AND DeviceType=" + devicetype.GetHashCode())
                .Append(" AND localstate=" + ErrorCode.STAT_SUCCESS.GetHashCode())//初始化，localstate=0
                .Append(" And IsShadow=" + isShadow.ToString());//需要上传的观察板创意

            List<MCrownCommonKey> models = Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
            return models.Select<MCrownCommonKey, string>(r => r.Extraideauuid).ToList();
        }

        /// <summary>
        /// 获取推广创意中Tag不为无操作的数据，进行统计
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUUids"></param>
        /// <param name="notInGroupUUids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetUploadCrownCommonCount(DBKey key, List<string> planUUids, List<string> notInGroupUUids
            , DeviceType type)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Planuuid in ('").Append(string.Join("','", planUUids.ToArray()))
           .Append("') and Groupuuid not in ('").Append(string.Join("','", notInGroupUUids.ToArray())).Append("') and Tag <> " + OnlineType.NoAction.GetHashCode()).Append(
           "  and  DeviceType=" + type.GetHashCode())
           .Append(" And IsShadow=0 ");

            ECrownCommonKey[] columns = new ECrownCommonKey[]{
                                    ECrownCommonKey.Extraideauuid,
                                    ECrownCommonKey.Tag,
                                    ECrownCommonKey.ExtraideaId
            };
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString(), null, null, null, columns);
        }


        /// <summary>
        /// 获取该账户下，将上传的观察版推广创意数据
        /// 注：传入的失败Planuuid集合不包含失败的tagname
        /// </summary>
        public static List<MCrownCommonKey> GetUploadShadowExtraideas(DBKey key, List<MPlan> planSelect,
             List<string> failedPlan, List<string> failedGroup)
        {
            List<MCrownCommonKey> ret = new List<MCrownCommonKey>();

            //避免重复累计叠加数据
            List<string> extraPlanHasAdd = new List<string>();
            //planuuid，groupuuid外健约束 
            //已经删除的计划的下的推广组但操作的时候放在表上的数据要忽略
            //失败的计划
            foreach (var plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    extraPlanHasAdd.Add(plan.Planuuid);
                }
            }
            //同创意一致，仅仅处理插入的shadow数据
            StringBuilder whereStr = new StringBuilder().Append(@" where Planuuid in ('").Append(string.Join("','", extraPlanHasAdd.ToArray())).
                Append("') and Groupuuid not in ('").Append(string.Join("','", failedGroup.ToArray())).Append("')").
                Append(@" and Tag = " + (OnlineType.Insert).GetHashCode())//这个Tag在状态类型转换函数那块有逻辑转换，只处理插入上报逻辑
                .Append(" And IsShadow=1 ")
                .Append(" AND DeviceType=" + DeviceType.Pc.GetHashCode());//只操作PC端的数据

            var extraideas = Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
            ret.AddRange(extraideas);

            return ret;
        }
        #endregion

        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" where ").Append(" DeviceType=" + DeviceType.Pc.GetHashCode()).Append(" and IsShadow =0 ");
            List<MCrownCommonKey> extraideas = Setting.iCrownCommonKey.GetList(key, sql.ToString());

            List<long> retlongs = new List<long>();
            foreach (var extra in extraideas)
            {
                retlongs.Add(extra.ExtraideaId);
            }
            return retlongs;
        }
        public static List<long> GetShadowExtraideaIdsServer(DBKey key)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(" where ").Append(" DeviceType=" + DeviceType.Pc.GetHashCode()).Append(" and IsShadow =1 ");
            List<MCrownCommonKey> extraideas = Setting.iCrownCommonKey.GetList(key, sql.ToString());

            List<long> retlongs = new List<long>();
            foreach (var extra in extraideas)
            {
                retlongs.Add(extra.ExtraideaId);
            }
            return retlongs;
        }
        public static int GetTotalExtraideaCount(DBKey key)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT count(1) From CrownCommonKey Where DeviceType=" + DeviceType.Pc.GetHashCode());

            var ret = Setting.iCrownCommonKey.ExecuteScalarCustom(key, sql.ToString());

            return MyTools.MyToInt32(ret);
        }

        //该批量更新是common 的模式 并非精准模式，但现在的应用场景 存在预制的批量关键词关联效果通路
        public static void UpdateCrownCommonKeyPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("UPDATE CrownCommonKey SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}'", planuuid);

            Setting.iCrownCommonKey.ExecuteNonQuery(key, sql.ToString());
        }

        public static void UpdateCrownCommonKeyGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {

            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE CrownCommonKey SET GroupId = {0} WHERE Groupuuid = '{1}';", item.Value, item.Key);
            }
            Setting.iCrownCommonKey.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 检查uuid集合是否存在某个状态的数据
        /// </summary>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {

            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;

            StringBuilder sql = new StringBuilder().Append(@" where Extraideauuid in ('")
                                                   .Append(string.Join("','", uuids.ToArray()))
                                                   .Append("') and Tag = ")
                                                   .Append((short)tag)
                                                   .Append(@" and DeviceType=" + DeviceType.Pc.GetHashCode());


            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sql.ToString(), null, null, limit);
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }

        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;

            StringBuilder sql = new StringBuilder().Append(@" where ExtraideaId in ('")
                                                   .Append(string.Join("','", ids))
                                                   .Append("') and IsShadow = 1 ")
                                                   .Append(@" and DeviceType=" + DeviceType.Pc.GetHashCode())
                                                   .Append(@" and Tag!=" + OnlineType.Delete.GetHashCode());


            IList<MCrownCommonKey> list = Setting.iCrownCommonKey.GetList(key, sql.ToString(), null, null, limit);
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }

        //在filter之前调用  返回是否存在异常状态
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sql = new StringBuilder("select distinct localstate from CrownCommonKey where extraideauuid in ('");
            sql.Append(string.Join("','", extraideaUuids.ToArray()));
            sql.Append("')");
            return Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sql.ToString());

        }

        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("select localstate from CrownCommonKey where DeviceType="+DeviceType.Pc.GetHashCode());
            sql.Append(" and localstate > ");
            sql.Append(errorCode.GetHashCode()); 
            sql.Append(" limit 1");
            if (Setting.iCrownCommonKey.GetCustomQueryLocalState(dBKey, sql.ToString()).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        

        //推广创意组级别效果通路
        public static bool isHaveOtherValueForOther(DBKey key, string col, string value, List<string> uuids)
        {
            StringBuilder sql = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(ECrownCommonKeyPic), col))
            {
                sql.Append("from [CrownCommonKeyPic] where 1=1");
            }
            else if (Enum.IsDefined(typeof(ECrownCommonKey), col))
            {
                sql.Append("from [CrownCommonKey] where 1=1 ");
            }
            else
            {
                return false;
            }
            sql.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, value == null ? null : value.Replace("'", "''"));
            sql.Append(string.Join("','", uuids.ToArray()));
            sql.Append("') limit 0,1");
            List<string> list = Setting.iCrownCommonKey.GetCustomQuery(key, sql.ToString());
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }
        //推广创意小项级别效果通路
        public static bool isHaveOtherValueForSubchain(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            if (!Enum.IsDefined(typeof(ECrownCommonKeySubchain), col))
            {
                return false;
            }
            StringBuilder sql = new StringBuilder("select Extraideauuid ");
            sql.Append("from [CrownCommonKeySubchain] where rank=" + rank);
            sql.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, value == null ? null : value.Replace("'", "''"));
            sql.Append(string.Join("','", uuids.ToArray()));
            sql.Append("') limit 0,1");
            List<string> list = Setting.iCrownCommonKey.GetCustomQuery(key, sql.ToString());
            if (list != null && list.Count > 0)
            {
                return true;
            }
            return false;
        }

        #region 推广创意的分组查找,明细统计的DAL中调用到
        /// <summary>
        /// 模仿group uuid的方法 
        /// </summary>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            SqlWhere diaplay = new SqlWhere() { ColumnName = "DeviceType", Connection = ConnectionSign.And, Search = SearchSign.NotEqual, Value = DeviceType.Pc.GetHashCode().ToString() };
            wheres.Add(diaplay);
            return Setting.iCrownCommonKey.GetDistinctGroupUuids(key, wheres);
        }
        #endregion

        #region 全量查询
        public static List<MCrownCommonKey> GetListAll(DBKey key)
        {
            string Where = String.Empty;
            Where += " Where DeviceType=" + DeviceType.Pc.GetHashCode();
            ECrownCommonKey[] cols = new ECrownCommonKey[]{
                                                        ECrownCommonKey.Extraideauuid,
                                                        ECrownCommonKey.Groupuuid,
                                                        ECrownCommonKey.Planuuid,
                                                        ECrownCommonKey.IsShadow,
                                                        ECrownCommonKey.GroupId

                                                };

            //小项
            ECrownCommonKeySubchain[] scols = new ECrownCommonKeySubchain[]{
                                                        ECrownCommonKeySubchain.Extraideauuid,
                                                        ECrownCommonKeySubchain.Rank,
                                                        ECrownCommonKeySubchain.Value,
                                                        ECrownCommonKeySubchain.TxtDescLine2,
                                                        ECrownCommonKeySubchain.UID
                                                };

            //图片
            ECrownCommonKeyPic[] pcols = new ECrownCommonKeyPic[]{
                                                         ECrownCommonKeyPic.Extraideauuid,
                                                         ECrownCommonKeyPic.Path,//由于image存在ECrownCommonKeyPic.ImgDatabase字段，FillModel需要进行did=2的特殊处理
                                                         ECrownCommonKeyPic.DownState,
                                                         ECrownCommonKeyPic.UID

                                                };
            return Setting.iCrownCommonKey.GetList(key, Where, null, null, null, cols, scols, pcols);
        }
        /// <summary>
        /// cj2搜索中查询创意UUUID集合调用，该集合要在计划所属推广组过滤器之前处理
        /// </summary>
        /// <returns></returns>
        public static List<MCrownCommonKey> GetGroupUuids(DBKey key)
        {
            return Setting.iCrownCommonKey.GetList(key, string.Format(" Where DeviceType={0}",DeviceType.Pc.GetHashCode()), null, null, null,
                                                new ECrownCommonKey[] { 
                                                        ECrownCommonKey.Extraideauuid,
                                                        ECrownCommonKey.Groupuuid,
                                                        ECrownCommonKey.IsShadow 
                                                    }, null, null);
        }
        #endregion

        #region 根据uuid集合查询推广创意和图片
        /// <summary>
        /// 根据uuid集合查询推广创意和图片add 
        /// </summary>
        public static List<MCrownCommonKey> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {

            StringBuilder sql = new StringBuilder();
            sql.Append(@" WHERE Extraideauuid IN (").Append(string.Join(",", uuids.ToArray())).Append(")")
                .Append(" AND IsShadow=0 ")
                .Append(" AND DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, sql.ToString(), null, null, null
                                            , new ECrownCommonKey[] { ECrownCommonKey.Extraideauuid }
                                           , new ECrownCommonKeySubchain[] { 
                                                   ECrownCommonKeySubchain.Extraideauuid,
                                                   ECrownCommonKeySubchain.Rank,
                                                   ECrownCommonKeySubchain.TxtDescLine2,
                                                   ECrownCommonKeySubchain.UID
                                               }
                                           , new ECrownCommonKeyPic[] { 
                                                   ECrownCommonKeyPic.Extraideauuid,
                                                   ECrownCommonKeyPic.Path 
                                               }
                                          );

        }
        #endregion

        #region 根据所有的推广组UUID查询创意ID为0的数据 cj2处的推广组下的宝贝推广配额检查
        public static Dictionary<string, List<string>> GetNoCrownKeywordsPlanAndGroup(DBKey key)
        {
            var crownList = GetGroupUuids(key);
            var groups = BGroup.GetList(key, EGroup.Groupuuid, EGroup.Planuuid);
            //获取该计划下不存在创意关键词的Uuids
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (var group in groups)
            {
                var tempCrown = crownList.Find(r => (r.Groupuuid == group.Groupuuid));
                if (tempCrown == null)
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
            //清除没有未创建推广创意的推广组的计划
            List<string> prlanuuids = new List<string>();
            foreach (var model in planGroups)
            {
                if (model.Value.Count == 0)
                {
                    prlanuuids.Add(model.Key);
                }
            }
            prlanuuids.ForEach(r => { planGroups.Remove(r); });
            return planGroups;
        }
        #endregion

        #region 根据cpcextraideaid查询观察版创意
        public static MCrownCommonKey GetCrownCommonKeyShadowByUuid(DBKey key, string uuid)
        {
            StringBuilder strS = new StringBuilder().Append(" where ExtraideaId in (").
                Append("SELECT DISTINCT ExtraideaId FROM [CrownCommonKey] WHERE Extraideauuid = ").
                Append(uuid).Append(")")
            .Append(" AND IsShadow = 1")
             .Append(" AND DeviceType=" + DeviceType.Pc.GetHashCode());
            var shadow = Setting.iCrownCommonKey.GetList(key, strS.ToString());
            return shadow.Count > 0 ? shadow[0] : null;
        }
        #endregion

        #region 根据索引搜索创意，用于启停用功能约束判断
        /// <summary>
        /// 根据创意索引获取创意表数据，筛选条件id！=0 and pause==!pause
        /// </summary>
        public static IList<MCrownCommonKey> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('").Append(string.Join("','", indexs))
                .Append("') and pause<>").Append(pause ? 1 : 0)
                .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
        }
        #endregion

        #region 根据索引搜索创意，用于启停用功能约束判断
        /// <summary>
        /// 根据创意索引获取创意表数据，筛选条件id！=0 and pause==!pause
        /// </summary>
        public static IList<MCrownCommonKey> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where Extraideauuid in ('").Append(string.Join("','", indexs))
                .Append("') and Tag <>").Append((int)OnlineType.NoAction)
                .Append(" and DeviceType=" + DeviceType.Pc.GetHashCode());
            return Setting.iCrownCommonKey.GetList(key, whereStr.ToString());
        }
        #endregion

        #region 数据校验，根据 key uuid等参数校验该账户(db)下的该推广组下的推广创意，要么全部正确，要么全部为默认值
        public static void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            Setting.iCrownCommonKey.DataValidation(key, groupuuids, deviceTypes);
        }
        #endregion

        #region 删除批量处理方法
        /// <summary>
        /// 根据推广组的Groupuuid集合删除推广创意,包含了观察板的创意
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ")
                                    .Append(" DeviceType=" + DeviceType.Pc.GetHashCode())
                                     .Append(" and Groupuuid in (")
                                    .Append(string.Join(",", cpcGroupuuids)).Append(")");
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据计划uuids（精准直达用）
        /// </summary>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ")
                                .Append(" DeviceType=" + DeviceType.Pc.GetHashCode())
                                 .Append(" and Planuuid in ('")
                                .Append(string.Join("','", planuuids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据cpc计划Ids批量删除（精准直达用）
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] planids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ")
                                .Append(" DeviceType=" + DeviceType.Pc.GetHashCode())
                                 .Append(" and CpcPlanId in ('")
                                .Append(string.Join("','", planids)).Append("')");
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
        }
        #endregion

        #region 将创意表置为初始状态
        /// <summary>
        ///  根据帐户，以及推广方案表的删除情况，为推广创意表所有数据清空操作打基础
        /// </summary>
        public static void DeleteAll(DBKey key)
        {
            StringBuilder whereStr = new StringBuilder().Append(@" where ")
                                       .Append(" DeviceType=" + DeviceType.Pc.GetHashCode());
            Setting.iCrownCommonKey.Delete(key, whereStr.ToString(), null);
        }
        #endregion

        /// <summary>
        ///根据结构上传的cpcGroupId检查冲突的文件】
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="groupuuids"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> groupuuids,DeviceType type)
        {
            List<MCheckFailedModel> totalList = new List<MCheckFailedModel>();
            totalList = Setting.iCrownCommonKey.getFailedlist(dbkey, groupuuids,type);

            return totalList;
        }
    }
}
