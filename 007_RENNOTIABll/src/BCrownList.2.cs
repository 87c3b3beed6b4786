#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;

#endregion

namespace RENNOTIA.Bll
{
    public class BCrownList
    {
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static List<string> extraIdeaIndexList = new List<string>();
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var v in filters)
            {
                if (!currentFilters.ContainsKey(v.Key))
                {
                    if (v.Value != null)
                    {
                        currentFilters.Add(v.Key, v.Value);
                    }
                }
                else
                {
                    if (v.Value != null)
                    {
                        currentFilters[v.Key] = v.Value;
                    }
                    else
                    {
                        currentFilters.Remove(v.Key);
                    }
                }
            }
        }
        public static void GetBindingDataIndex(DBKey key, String sql)
        {

            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex CrownList");
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;

            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear(); //重新取
            }
            if (extraIdeaIndexList != null && extraIdeaIndexList.Count > 0)
            {
                extraIdeaIndexList.Clear();  //重新取
            }
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuids = GetUuidsByFilter(key);
                List<String> paramList = Setting.iCrownList.GetCustomQuery(key, sql);
                if (paramList != null && paramList.Count > 0 && uuids.Count > 0)
                {
                    foreach (var p in paramList)
                    {
                        if (uuids.Contains(p))
                        {
                            extraIdeaIndexList.Add(p);
                        }
                    }
                }
            }
            else
            {
                extraIdeaIndexList = Setting.iCrownList.GetCustomQuery(key, sql);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex CrownList");
        }
        
        /// <summary>
        /// 从文本中联合查询拼接数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="deviceType"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, DeviceType deviceType, List<SqlSort> sorts, String[] indexs)
        {
            StringBuilder sb = new StringBuilder().Append(" where Extraideauuid in ('").Append(String.Join("','", indexs)).Append("')").Append(" AND DeviceType=" + (int)deviceType);
            return Setting.iCrownList.GetTableALL(key, sb.ToString(), sorts);
        }
        public static HashSet<String> GetUuidsByFilter(DBKey key)
        {
            HashSet<String> uuids = new HashSet<String>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool f_flag = true;
                foreach (var v in currentFilters.Values)
                {
                    if (f_flag)
                    {
                        f_flag = false;
                        uuids.UnionWith(v.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(v.Exceute(key));
                    }
                }
            }
            return uuids;
        }
        public static void Insert(DBKey key, List<MCrownList> list, AsyncCallback InsertAsyncCallbackEvent)
        {

            if (list == null || list.Count <= 0) return;
            Setting.iCrownList.Insert(key, list, InsertAsyncCallbackEvent);

        }
        public static MCrownList Insert(DBKey key, MCrownList model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MCrownList> list = Setting.iCrownList.Insert(key, new List<MCrownList> { model }, InsertAsyncCallbackEvent);
            if (list != null && list.Count > 0)
                return list[0];
            else
                return null;
        }
        public static void Update(DBKey key, MCrownList model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iCrownList.Update(key, new List<MCrownList> { model }, (DeviceType)model.DeviceType, UpdateAsyncCallbackEvent);
        }
        public static void Update(DBKey key, List<MCrownList> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            //防止数字型id类型出错
            var pcList = list.Where(r => r.DeviceType == (int)DeviceType.PC);
            var mList = list.Where(r => r.DeviceType == (int)DeviceType.Mobile);
            if (pcList != null && pcList.ToList().Count > 0)
                Setting.iCrownList.Update(key, pcList.ToList(), DeviceType.PC, UpdateAsyncCallbackEvent);
            if (mList != null && mList.ToList().Count > 0)
                Setting.iCrownList.Update(key, mList.ToList(), DeviceType.Mobile, UpdateAsyncCallbackEvent);

            foreach (var c in list)
            {
                if (bindingDataKey.ContainsKey(c.Extraideauuid))
                    bindingDataKey.Remove(c.Extraideauuid);
            }
        }
        public static  int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.CROWN_LIST);
        }
        public static String NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.CROWN_LIST);
        }

        /// <summary>
        /// 批量更新状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, DeviceType devicetype, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, List<string> auditFailedReasonList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0) return;
            Dictionary<string, MCrownList> dic = GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ECrownList[] { ECrownList.Extraideauuid, ECrownList.ExtraideaId });

            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    if (dic.ContainsKey(cpcExtraideaIdList[i]))
                    {
                        dic[cpcExtraideaIdList[i]].Pause = pauseList[i] == 1;
                        dic[cpcExtraideaIdList[i]].Status = (StatusAll)statusList[i];
                        dic[cpcExtraideaIdList[i]].AuditFailedReason = auditFailedReasonList[i];
                        dic[cpcExtraideaIdList[i]].SubchainList = null;
                    }
                }
                Setting.iCrownList.Update(aDbkey, dic.Values.ToList(), devicetype, AsyncUpdateQualityCallback);
            }
        }

        public static void updateShadowStatus(DBKey aDbkey, DeviceType devicetype, List<string> cpcExtraideaIdList, List<int> statusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0) return;
            Dictionary<string, MCrownList> dic = GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new ECrownList[] { ECrownList.Extraideauuid, ECrownList.ExtraideaId });

            if (dic != null && dic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    if (dic.ContainsKey(cpcExtraideaIdList[i]))
                    {
                        dic[cpcExtraideaIdList[i]].Pause = pauseList[i] == 1;
                        dic[cpcExtraideaIdList[i]].Status = (StatusAll)statusList[i];
                        dic[cpcExtraideaIdList[i]].SubchainList = null;
                    }
                }
                Setting.iCrownList.Update(aDbkey, dic.Values.ToList(), devicetype, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 批量获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownList> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownList[] columns)
        {
            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")").Append(" and IsShadow=0 ");
            List<MCrownList> list = Setting.iCrownList.GetList(key, sbWhere.ToString(), null, null, null, columns);
            Dictionary<string, MCrownList> oList = new Dictionary<string, MCrownList>();
            foreach (MCrownList crownList in list)
            {
                if (crownList.ExtraideaId == 0)
                {
                    continue;
                }
                crownList.IsShadow = false;
                oList.Add(crownList.ExtraideaId + "", crownList);
            }
            return oList;
        }

        /// <summary>
        /// 批量获取影子关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MCrownList> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ECrownList[] columns)
        {
            StringBuilder sbWhere = new StringBuilder(" where ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(")").Append(" and IsShadow=1 ");
            List<MCrownList> list = Setting.iCrownList.GetList(key, sbWhere.ToString(), null, null, null, columns);
            Dictionary<string, MCrownList> oList = new Dictionary<string, MCrownList>();
            foreach (MCrownList crownList in list)
            {
                if (crownList.ExtraideaId == 0)
                {
                    continue;
                }
                crownList.IsShadow = true;
                oList.Add(crownList.ExtraideaId + "", crownList);
            }
            return oList;
        }
        public static MCrownList GetExtraideaByID(DBKey key, string uuid)
        {
            List<MCrownList> l = GetExtraideaByIDs(key, new List<string> { uuid });
            if (l.Count > 0)
                return l[0];
            else
                return null;
        }
        /// <summary>
        /// 通过uuid获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids">uuid不加上引号</param>
        /// <returns></returns>
        public static List<MCrownList> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<MCrownList>();
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", ids.ToArray())).Append("')");
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        /// <summary>
        /// 通过shadow_extraideaId获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MCrownList> GetShadowExtraideaByIDs(DBKey key, List<long> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<MCrownList>();
            StringBuilder sb = new StringBuilder(" where ExtraideaId in ('").Append(String.Join("','", ids.ToArray())).Append("')").Append(" And IsShadow=1 ");
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        public static IList<MCrownList> GetExtraideaByGroupuuids(DBKey key, String[] groupuuid, DeviceType dType)
        {
            StringBuilder sb = new StringBuilder(" where Groupuuid in ('").Append(String.Join("','", groupuuid)).Append("')").Append(" and DeviceType=" + (int)dType);
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        public static IList<MCrownList> GetExtraideaByGroupuuid(DBKey key, String groupuuid, DeviceType dType)
        {
            StringBuilder sb = new StringBuilder(" where Groupuuid ='").Append(groupuuid).Append("'").Append(" and DeviceType=" + (int)dType);
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        public static Dictionary<string, List<MCrownList>> GetExtraideasByPlanUuid(DBKey key, String planUuid, string[] groupUuids, DeviceType dType)
        {
            if (string.IsNullOrEmpty(planUuid)) return new Dictionary<string, List<MCrownList>>();

            StringBuilder sb = new StringBuilder(" where Planuuid ='")
                .Append(planUuid)
                .Append("' and Groupuuid in ('")
                .Append(String.Join("','", groupUuids))
                .Append("')").Append(" and DeviceType=" + (int)dType);
            SqlGroup sqlGroup = new SqlGroup();
            sqlGroup.ColumnName = new[] { ECrownList.Groupuuid.ToString(), ECrownList.Extraideauuid.ToString() };
            IList<MCrownList> ll = Setting.iCrownList.GetList(key, sb.ToString(), null, sqlGroup);

            Dictionary<string, List<MCrownList>> dic = new Dictionary<string, List<MCrownList>>();
            foreach (var v in ll)
            {
                List<MCrownList> lProject = null;
                if (dic.ContainsKey(v.Groupuuid))
                {
                    dic.TryGetValue(v.Groupuuid, out lProject);
                }
                else
                {
                    lProject = new List<MCrownList>();
                    dic.Add(v.Groupuuid, lProject);
                }
                lProject.Add(v);
            }
            return dic;
        }
        public static void DeleteById(DBKey key, String[] extraIdeaUuids)
        {
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('").Append(String.Join("','", extraIdeaUuids)).Append("')");
            Setting.iCrownList.Delete(key, sb.ToString());
        }
        public static void DeleteShadowsByuuid(DBKey key, List<string> extraIdeaids)
        {
            StringBuilder sb = new StringBuilder(" where Extraideaid in ('").Append(String.Join("','", extraIdeaids)).Append("')").Append(" and isshadow =1");
            Setting.iCrownList.Delete(key, sb.ToString());
        }
        public static void UpdateStateByIDs(DBKey key, List<MCrownList> extraIdeas, OnlineType tag)
        {
            foreach (MCrownList v in extraIdeas)
            {
                v.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 上传计算器计算关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids">计划uuids</param>
        /// <param name="NotIngroupuuids"> 未上传成功的计划uuids</param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadCrownListCount(DBKey key, List<string> planuuids, List<String> NotIngroupuuids, DeviceType type)
        {
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", planuuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", NotIngroupuuids.ToArray()))
                .Append("') and Tag <>").Append(MyTools.MyToInt32(OnlineType.NONE))
                .Append(" And IsShadow=0 ")
                .Append(" And DeviceType=" + (int)type);
            ECrownList[] columns = new[] { ECrownList.Extraideauuid, ECrownList.Tag, ECrownList.Price };
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null, columns);
        }
        /// <summary>
        /// 获取PC关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadPCCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<String> failedGroup)
        {
            List<MCrownList> cs = new List<MCrownList>();
            List<String> uuids = new List<string>();
            foreach (MPlan p in planSelect)
            {
                if (!failedPlan.Contains(p.Planuuid))
                    uuids.Add(p.Planuuid);
            }
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", uuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", failedGroup.ToArray()))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(OnlineType.ADD)).Append(",")
                .Append(MyTools.MyToInt32(OnlineType.UPDATE)).Append(",")
                .Append(MyTools.MyToInt32(OnlineType.DEL))
                .Append(")")
                .Append(" AND DeviceType=" + (int)DeviceType.PC)
                .Append(" And IsShadow=0 ");
            cs.AddRange(Setting.iCrownList.GetList(key, sb.ToString(), null, null, null));

            if (cs.Count > 0)
            {
                //过滤出需要上传的数据，对城市不匹配的关键词做剔除
                cs.RemoveAll(crownList => crownList.Tag == OnlineType.UPDATE && ModelService.PcCrownListValue.ValidateTag(crownList) == OnlineType.NONE);
            }
            return cs;
        }
        public static List<string> GetUploaduuids(DBKey key, List<string> planuuids, List<String> notInGroupuuids, OnlineType tag, DeviceType type)
        {
            List<MCrownList> cs = new List<MCrownList>();
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", planuuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", notInGroupuuids.ToArray()))
                .Append("') and Tag = " + (int)tag)
                .Append(" AND DeviceType=" + (int)type)
                .Append(" and localstate=" + (int)ErrorCode.NONE)
                .Append(" And IsShadow=0 ");
            cs.AddRange(Setting.iCrownList.GetList(key, sb.ToString(), null, null, null));
            return cs.Select(r => r.Extraideauuid).ToList();
        }
        public static List<MCrownList> GetUploadCrownListByuuids(DBKey key, List<string> crownlistuuids, DeviceType devicetype)
        {
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
               .Append(string.Join("','", crownlistuuids.ToArray()))
               .Append("')").AppendFormat(" AND DeviceType={0}", (int)devicetype)
               .Append(" And IsShadow=0 ");
            List<SqlSort> sorts = new List<SqlSort>();
            SqlSort sort = new SqlSort() { Order = Order.Ascending, ColumnName = ECrownList.ExtraideaId.ToString() };
            sorts.Add(sort);
            return Setting.iCrownList.GetList(key, sb.ToString(), sorts, null, null);
        }
        /// <summary>
        /// 获取PC影子关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadPCShadowCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<String> failedGroup)
        {
            List<MCrownList> cs = new List<MCrownList>();
            List<String> uuids = new List<string>();
            foreach (MPlan p in planSelect)
            {
                if (!failedPlan.Contains(p.Planuuid))
                    uuids.Add(p.Planuuid);
            }
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", uuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", failedGroup.ToArray()))
                .Append("') and Tag =")
                .Append(MyTools.MyToInt32(OnlineType.DEL))
                .Append(" AND IsShadow=1 ")
                .Append(" AND DeviceType=" + (int)DeviceType.PC);
            cs.AddRange(Setting.iCrownList.GetList(key, sb.ToString(), null, null, null));
            return cs;
        }
        /// <summary>
        /// 获取影子关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notInGroupuuids"></param>
        /// <param name="devicetype"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadShadowCrownLists(DBKey key, List<string> planuuids, List<String> notInGroupuuids, DeviceType devicetype)
        {
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", planuuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", notInGroupuuids.ToArray()))
                .Append("') and Tag =")
                .Append(MyTools.MyToInt32(OnlineType.DEL))
                .Append(" AND IsShadow=1 ")
                .Append(" AND DeviceType=" + (int)devicetype);
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }

        /// <summary>
        /// 获取移动关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadMobileCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<String> failedGroup)
        {
            List<MCrownList> cs = new List<MCrownList>();
            List<String> uuids = new List<string>();
            foreach (MPlan p in planSelect)
            {
                if (!failedPlan.Contains(p.Planuuid))
                    uuids.Add(p.Planuuid);
            }
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", uuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", failedGroup.ToArray()))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(OnlineType.ADD)).Append(",")
                .Append(MyTools.MyToInt32(OnlineType.UPDATE)).Append(",")
                .Append(MyTools.MyToInt32(OnlineType.DEL))
                .Append(")")
                .Append(" AND DeviceType=" + (int)DeviceType.Mobile)
                .Append(" And IsShadow=0 ");
            cs.AddRange(Setting.iCrownList.GetList(key, sb.ToString(), null, null, null));
            return cs;
        }
        /// <summary>
        /// 获取移动影子关键字
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MCrownList> GetUploadMobileShadowCrownLists(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<String> failedGroup)
        {
            List<MCrownList> cs = new List<MCrownList>();
            List<String> uuids = new List<string>();
            foreach (MPlan p in planSelect)
            {
                if (!failedPlan.Contains(p.Planuuid))
                    uuids.Add(p.Planuuid);
            }
            StringBuilder sb = new StringBuilder(" where Planuuid in ('")
                .Append(string.Join("','", uuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", failedGroup.ToArray()))
                .Append("') and Tag =")
                .Append(MyTools.MyToInt32(OnlineType.DEL))
                .Append(" And IsShadow=1 ")
                .Append(" AND DeviceType=" + (int)DeviceType.Mobile);
            cs.AddRange(Setting.iCrownList.GetList(key, sb.ToString(), null, null, null));
            return cs;
        }
        /// <summary>
        /// 获取关键字服务器IDS
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static List<long> GetExtraideaIdsServer(DBKey key, DeviceType dType)
        {
            StringBuilder sb = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)dType)
                .Append(" and IsShadow =0 ");
            List<long> ds = new List<long>();
            foreach (var v in Setting.iCrownList.GetList(key, sb.ToString(), null, null, null))
            {
                ds.Add(v.ExtraideaId);
            }
            return ds;
        }
        /// <summary>
        /// 获取影子关键字服务器IDS
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static List<long> GetShadowExtraideaIdsServer(DBKey key, DeviceType dType)
        {
            StringBuilder sb = new StringBuilder(" where ")
                .Append(" DeviceType=" + (int)dType)
                .Append(" and IsShadow =1 ");
            List<long> ds = new List<long>();
            foreach (var v in Setting.iCrownList.GetList(key, sb.ToString(), null, null, null))
            {
                ds.Add(v.ExtraideaId);
            }
            return ds;
        }


        public static int GetTotalExtraideaCount(DBKey key, DeviceType dType)
        {
            return MyTools.MyToInt32(Setting.iCrownList.ExecuteScalarCustom(key, "SELECT count(1) From CrownList Where DeviceType=" + (int)dType));
        }

        public static void UpdateCrownListPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sb = new StringBuilder("UPDATE CrownList SET CpcPlanId = " + planid.ToString());
            sb.AppendFormat(" WHERE Planuuid = '{0}'", planuuid);

            Setting.iCrownList.ExecuteNonQuery(key, sb.ToString());
        }

        public static void UpdateCrownListGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var item in grpUuidAndIdDic)
            {
                sb.AppendFormat("UPDATE CrownList SET GroupId = {0} WHERE Groupuuid = '{1}';", item.Value, item.Key);
            }
            Setting.iCrownList.ExecuteNonQuery(key, sb.ToString());
        }
        /// <summary>
        /// 判断关键词中是否存在状态等于tag的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<String> uuids)
        {
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1;
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
                .Append(String.Join("','", uuids.ToArray()))
                .Append("') and Tag = ")
                .Append((short)tag);
            IList<MCrownList> l = Setting.iCrownList.GetList(key, sb.ToString(), null, null, sqlLimit);

            if (l != null && l.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 判断关键词是否存在影子
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, String[] ids)
        {
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1;

            StringBuilder sb = new StringBuilder(" where ExtraideaId in ('").Append(String.Join("','", ids)).Append("') and IsShadow = 1 ")
                .Append(" and Tag!=" + (short)OnlineType.DEL);
            IList<MCrownList> l = Setting.iCrownList.GetList(key, sb.ToString(), null, null, sqlLimit);
            if (l != null && l.Count > 0)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 判断是否存在其他本地状态,除ErrorCode.NONE
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sb = new StringBuilder("select distinct localstate from CrownList where extraideauuid in ('");
            sb.Append(string.Join("','", extraideaUuids.ToArray()));
            sb.Append("')");
            return Setting.iCrownList.GetCustomQueryLocalState(dBKey, sb.ToString());
        }
        /// <summary>
        /// 获取是否存在错误的本地状态
        /// </summary>
        /// <param name="dBKey"></param> 
        /// <param name="errorCode"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode, DeviceType dType)
        {
            StringBuilder ss = new StringBuilder("select localstate from CrownList where DeviceType=" + (int)dType);
            ss.Append(" and localstate > ");
            ss.Append((int)errorCode);
            ss.Append(" limit 1");
            if (Setting.iCrownList.GetCustomQueryLocalState(dBKey, ss.ToString()).Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public static bool isHaveOtherValueForOther(DBKey key, String col, String value, List<String> uuids)
        {
            StringBuilder sb = new StringBuilder("select Extraideauuid ");

            if (!Enum.IsDefined(typeof(ECrownListSubchain), col) && IsCrownListColumn(col))
            {
                sb.Append("from [CrownList] where 1=1 ");
            }
            else
            {
                return false;
            }

            sb.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, value == null ? null : value.Replace("'", "''"));
            sb.Append(String.Join("','", uuids.ToArray()));
            sb.Append("') limit 0,1");
            List<string> l = Setting.iCrownList.GetCustomQuery(key, sb.ToString());
            if (l != null && l.Count > 0)
                return true;
            else
                return false;
        }
        private static bool IsCrownListColumn(String col)
        {
            return col != null && Enum.GetNames(typeof(ECrownList)).Any(n => String.Equals(n, col, StringComparison.OrdinalIgnoreCase));
        }
        public static bool isHaveOtherValueForSubchain(DBKey key, String col, String value, int rank, List<String> uuids)
        {

            if (!Enum.IsDefined(typeof(ECrownListSubchain), col))
            {
                return false;
            }
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            sb.Append("from [CrownListSubchain] where rank=" + rank);
            sb.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, value == null ? null : value.Replace("'", "''"));
            sb.Append(String.Join("','", uuids.ToArray()));
            sb.Append("') limit 0,1");
            List<string> l = Setting.iCrownList.GetCustomQuery(key, sb.ToString());
            if (l != null && l.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 获取本地存在的groupUuids
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey aDbkey, List<SqlWhere> wheres, DeviceType dType)
        {
            SqlWhere sw = new SqlWhere()
            {
                ColumnName = "DeviceType",
                Connection = ConnectionSign.And,
                Search = SearchSign.Equals,
                Value = ((int)dType).ToString()
            };
            wheres.Add(sw);
            return Setting.iCrownList.GetDistinctGroupUuids(aDbkey, wheres);
        }
        /// <summary>
        /// 获取本地所有crownlist
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownList> GetListAll(DBKey key, DeviceType dType)
        {
            var l = Setting.iCrownList.GetList(key, " Where DeviceType=" + (int)dType, null, null, null
                , new ECrownList[] { ECrownList.Extraideauuid, ECrownList.Rank, ECrownList.Groupuuid, ECrownList.Status, ECrownList.Pause }
                , new ECrownListSubchain[] { ECrownListSubchain.Rank, ECrownListSubchain.Extraideauuid, ECrownListSubchain.Pause, ECrownListSubchain.Status, ECrownListSubchain.AuditFailedReason });
            return l;
        }
        /// <summary>
        /// 获取本地所有groupuuids
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MCrownList> GetGroupUuids(DBKey key, DeviceType dType)
        {
            var l = Setting.iCrownList.GetList(key, string.Format(" Where DeviceType={0}", (int)dType), null, null, null
                , new ECrownList[] { ECrownList.Extraideauuid, ECrownList.Groupuuid, ECrownList.Rank }, null);
            return l;
        }
        /// <summary>
        /// 根据uuid获取子链状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MCrownList> GetSubchainsByUuids(DBKey key, List<String> uuids)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" WHERE Extraideauuid IN (")
               .Append(String.Join(",", uuids.ToArray()))
               .Append(") AND IsShadow=0 ");
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null
                , new ECrownList[] { ECrownList.Extraideauuid }
                , new ECrownListSubchain[] { ECrownListSubchain.Extraideauuid, ECrownListSubchain.Pause, ECrownListSubchain.Status, ECrownListSubchain.AuditFailedReason });
        }
        /// <summary>
        /// ExtraideaId根据extraideauuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MCrownList GetCrownListShadowByUuid(DBKey key, String uuid)
        {
            StringBuilder sb = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [CrownList] WHERE Extraideauuid = ")
               .Append(uuid)
               .Append(")")
               .Append(" AND IsShadow = 1");
            List<MCrownList> l = Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
            if (l.Count <= 0)
            {
                return null;
            }
            else
            {
                return l[0];
            }
        }
        /// <summary>
        /// 获取暂停过滤关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs">关键词uuids</param>
        /// <param name="pause">状态</param>
        /// <returns></returns>
        public static IList<MCrownList> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {

            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
               .Append(String.Join("','", indexs)).Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        /// <summary>
        /// 获取审核相关的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static IList<MCrownList> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder sb = new StringBuilder(" where Extraideauuid in ('")
               .Append(String.Join("','", indexs)).Append("') and Tag <>").Append((int)0);
            return Setting.iCrownList.GetList(key, sb.ToString(), null, null, null);
        }
        /// <summary>
        /// 验证是否存在脏数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <param name="deviceTypes"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, params DeviceType[] deviceTypes)
        {
            Setting.iCrownList.DataValidation(key, groupuuids, deviceTypes);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, DeviceType dType, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder sb = new StringBuilder(" where ")
               .Append(" DeviceType=" + (int)dType)
               .Append(" and Groupuuid in (").Append(String.Join(",", cpcGroupuuids)).Append(")");
            Setting.iCrownList.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder sb = new StringBuilder(" where CpcPlanId in (").Append(String.Join(",", cpcPlanIds)).Append(")");

            Setting.iCrownList.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, DeviceType dType, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder sb = new StringBuilder(" where ")
               .Append(" DeviceType=" + (int)dType)
              .Append(" and Planuuid in ('").Append(String.Join("','", planuuids)).Append("')");
            Setting.iCrownList.Delete(key, sb.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteAll(DBKey key)
        {
            StringBuilder sb = new StringBuilder(" where 1=1");
            Setting.iCrownList.Delete(key, sb.ToString());
        }
        /// <summary>
        /// 获取没有关键词的计划和推广组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="dType"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoCrownListPlanAndGroup(DBKey key, DeviceType dType)
        {
            List<MCrownList> crownlists = GetGroupUuids(key, dType);
            List<MGroup> groups = BGroup.GetList(key, EGroup.Planuuid, EGroup.Groupuuid);
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in groups)
            {
                if (crownlists.Find(r => r.Groupuuid == group.Groupuuid) == null)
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
            List<string> deleteplan = new List<string>();
            foreach (var v in planGroups)
            {
                if (v.Value.Count == 0)
                {
                    deleteplan.Add(v.Key);
                }
            }
            deleteplan.ForEach(r => planGroups.Remove(r));
            return planGroups;
        }
        /// <summary>
        /// Group预检验功能（每天第一次操作Group上传）
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> planuuids, DeviceType type)
        {
            return Setting.iCrownList.getFailedlist(dbkey, planuuids, type);
        }
    }
}
