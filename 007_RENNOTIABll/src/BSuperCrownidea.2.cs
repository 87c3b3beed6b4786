using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.API.Melrorix.Util.ObjectConvert.Model;
using RENNOTIA.DalSqlite;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Collections;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.ServicesAPI;
using System.Data;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    public class BSuperCrownidea
    {
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        public static List<string> superCrownIdeaIndexList = new List<string>();
        private static bool filterEnabled = false;
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        public static bool FilterEnabled
        {
            get
            {
                return BSuperCrownidea.filterEnabled;
            }
            set
            {
                BSuperCrownidea.filterEnabled = value;
            }
        }
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BSuperCrownidea.currentFilters; }
        }

        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var item in filters)
            {
                if (BSuperCrownidea.currentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                    {
                        BSuperCrownidea.currentFilters[item.Key] = item.Value;
                    }
                    else
                    {
                        BSuperCrownidea.currentFilters.Remove(item.Key);
                    }
                }
                else
                {
                    if (item.Value != null)
                    {
                        BSuperCrownidea.currentFilters.Add(item.Key, item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// 获取绑定到UI的大通栏创意uuids，（已自动过滤删除）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql">自定义查询条件</param>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex PCSuperCrownidea");
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (superCrownIdeaIndexList != null && superCrownIdeaIndexList.Count > 0)
            {
                superCrownIdeaIndexList.Clear();
            }
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuids = GetUuidsByFilter(key);
                List<string> dataIndex = Setting.iSuperCrownidea.GetCustomQuery(key, sql);
                if (dataIndex != null && dataIndex.Count > 0 && uuids.Count > 0)
                {
                    foreach (var g in dataIndex)
                    {
                        if (uuids.Contains(g))
                        {
                            superCrownIdeaIndexList.Add(g);
                        }
                    }
                }
            }
            else
            {
                superCrownIdeaIndexList = Setting.iSuperCrownidea.GetCustomQuery(key, sql);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex PCSuperCrownidea");
        }

        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid in ('").Append(String.Join("','", indexs)).Append("')");
            return Setting.iSuperCrownidea.GetTableALL(key, where.ToString(), sorts, null, null);
        }

        public static IList<MSuperCrownidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid in ('").Append(String.Join("','", indexs)).Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iSuperCrownidea.GetList(key, where.ToString());
        }

        public static IList<MSuperCrownidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid in ('").Append(String.Join("','", indexs)).Append("') and Tag <>").Append(0);
            return Setting.iSuperCrownidea.GetList(key, where.ToString());
        }
        /// <summary>
        /// 把所有的创意tag改为待审核需要的标识
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        public static void DataValidation(DBKey key, string[] groupuuids)
        {
            //1.移动版
            Setting.iSuperCrownidea.DataValidation(key, groupuuids, DeviceType.Mobile);
        }

        /// <summary>
        /// 根据父ID删除创意
        /// </summary>
        /// <param name="cpcGroupuuids"></param>
        public static void DeleteByGroupuuids(DBKey key, String[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Groupuuid in (").Append(String.Join(",", cpcGroupuuids)).Append(")");
            Setting.iSuperCrownidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 删除所有移动版大通栏创意
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteAll(DBKey key)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString());
            Setting.iSuperCrownidea.Delete(key, where.ToString(), null);
        }
        public static MSuperCrownidea Insert(DBKey key, MSuperCrownidea model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MSuperCrownidea> datas = Setting.iSuperCrownidea.Insert(key, new List<MSuperCrownidea> { model }, InsertAsyncCallbackEvent);
            return datas == null || datas.Count == 0 ? null : datas[0];
        }
        public static void Insert(DBKey key, List<MSuperCrownidea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Insert(key, list, InsertAsyncCallbackEvent);
        }
        /// <summary>
        /// 更新创意
        /// </summary>
        /// <param name="model">需要更新的创意model</param>
        public static void Update(DBKey key, MSuperCrownidea model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Update(key, new List<MSuperCrownidea> { model }, DeviceType.Mobile, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MSuperCrownidea> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Update(key, list, DeviceType.Mobile, UpdateAsyncCallbackEvent);
            foreach (var item in list)
            {
                if (bindingDataKey.ContainsKey(item.Extraideauuid))
                {
                    bindingDataKey.Remove(item.Extraideauuid);
                }
            }
        }


        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            StringBuilder sb = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(ColumnName.ESuperCrownideaPic), col))
            {
                sb = sb.Append("from [SuperCrownideaPic] where 1=1 ");
            }
            else if (Enum.IsDefined(typeof(ColumnName.ESuperCrownideaSubchain), col))
            {
                sb = sb.Append("from [SuperCrownideaSubchain] where rank=" + rank.ToString());
            }
            else
            {
                sb = sb.Append("from [SuperCrownidea] where 1=1 ");
                sb.Append(" and DeviceType="+((int)DeviceType.Mobile).ToString());
            }
            sb.AppendFormat(" and {0} != '{1}' and extraideauuid in ('", col, value == null ? null : value.Replace("'", "''"));
            sb.Append(String.Join("','", uuids.ToArray()));
            sb.Append("') limit 0,1");
            List<string> datas = Setting.iSuperCrownidea.GetCustomQuery(key, sb.ToString());
            return datas != null && datas.Count > 0;
        }
        /// <summary>
        /// 根据父ID删除创意
        /// </summary>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, String[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and CpcPlanId in (").Append(String.Join(",", cpcPlanIds)).Append(")");
            Setting.iSuperCrownidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, String[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder where = new StringBuilder(" where")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                 .Append(" and Planuuid in ('").Append(String.Join("','", planuuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, where.ToString(), DeleteAsyncCallbackEvnet);
        }


        /// <summary>
        /// 根据搜索条件查询非删除的创意总数
        /// </summary>
        /// <returns>返回记录数</returns>
        public static int ExtraideaCount(DBKey key)
        {
            SqlWhere wh = new SqlWhere();
            wh.ColumnName = ColumnName.ESuperCrownidea.IsDeleted.ToString();
            wh.Search = SearchSign.Equal;
            wh.Value = (int)IsDeleted.No;
            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { wh }, null, null, null));
        }
        /// <summary>
        /// 获取非删除并且启用的创意条数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int EnabledExtraideaCount(DBKey key)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere whDel = new SqlWhere();
            whDel.ColumnName = ColumnName.ESuperCrownidea.Status.ToString();
            whDel.Value = (int)StatusAll.Enabled;
            whDel.Search = SearchSign.Equal;
            wheres.Add(whDel);

            SqlWhere wh = new SqlWhere();
            wh.ColumnName = ColumnName.ESuperCrownidea.IsDeleted.ToString();
            wh.Value = (int)IsDeleted.No;
            wh.Search = SearchSign.Equal;
            wheres.Add(wh);

            return Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", wheres, null, null, null));
        }
        /// <summary>
        /// 根据创意ID获取创意
        /// </summary>
        /// <param name="ExtraideaIds"></param>
        /// <param name="columns">要查询的列</param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, String[] ExtraideaIds, RENNOTIA.Model.ColumnName.ESuperCrownidea[] columns, bool isShadow)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and ExtraideaId in (").Append(String.Join(",", ExtraideaIds)).Append(") AND IsShadow=").Append(isShadow ? 1 : 0).Append(" ");
            List<MSuperCrownidea> datas = Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null, columns);
            Dictionary<string, MSuperCrownidea> groupCrownDictionnary = new Dictionary<string, MSuperCrownidea>();
            foreach (var item in datas)
            {
                if (item.ExtraideaId != 0)
                {
                    if (groupCrownDictionnary.ContainsKey(item.ExtraideaId.ToString()) == false)
                    {
                        groupCrownDictionnary.Add(item.ExtraideaId.ToString(), item);
                    }
                }
            }
            return groupCrownDictionnary;

        }

        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, String[] ExtraideaIds)
        {
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null, false);
        }

        public static MSuperCrownidea GetExtraideaByID(DBKey key, String uuid)
        {
            List<MSuperCrownidea> datas = GetExtraideaByIDs(key, new List<String> { uuid });
            if (datas.Count == 0) return null;
            return datas[0];
        }

        public static List<MSuperCrownidea> GetExtraideaByIDs(DBKey key, List<String> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<MSuperCrownidea>();
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid in ('").Append(String.Join("','", ids.ToArray())).Append("')");
            return Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null);
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuids(DBKey key, String[] groupuuid)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and  Groupuuid in ('").Append(String.Join("','", groupuuid)).Append("')");
            return Setting.iSuperCrownidea.GetList(key, where.ToString());
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuid(DBKey key, String groupuuid)
        {
            StringBuilder where = new StringBuilder(" where ")
            .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Groupuuid ='").Append(groupuuid).Append("'");
            return Setting.iSuperCrownidea.GetList(key, where.ToString());
        }

        /// <summary>
        /// 只加载需要上传的创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        /// <param name="groupUuids"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MSuperCrownidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownidea>>();
            }

            StringBuilder where = new StringBuilder(" where ").Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Planuuid ='").Append(planUuid).Append("' and Groupuuid in ('").Append(String.Join("','", groupUuids)).Append("')");
            string[] columnname = new string[] { ESuperCrownidea.Groupuuid.ToString(), ESuperCrownidea.Extraideauuid.ToString() };
            SqlGroup group = new SqlGroup() { ColumnName = columnname };
            Dictionary<string, List<MSuperCrownidea>> dic = new Dictionary<string, List<MSuperCrownidea>>();
            foreach (MSuperCrownidea e in Setting.iSuperCrownidea.GetList(key, where.ToString(), null, group, null))
            {
                List<MSuperCrownidea> l = null;
                if (dic.ContainsKey(e.Groupuuid))
                {
                    dic.TryGetValue(e.Groupuuid, out l);
                }
                else
                {
                    l = new List<MSuperCrownidea>();
                    dic.Add(e.Groupuuid, l);
                }
                l.Add(e);
            }
            return dic;
        }

        /// <summary>
        /// 根据副关键词删除创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                            .Append(" and Extraideauuid in ('")
                            .Append(String.Join("','", extraIdeaUuids))
                            .Append("')");
            Setting.iSuperCrownidea.Delete(key, where.ToString());
        }

        public static void DeleteBySuperCrownIdeaIds(DBKey key, Int64[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where ")
                            .Append("Extraideaid in ('")
                            .Append(String.Join("','", extraIdeaUuids))
                            .Append("')");
            Setting.iSuperCrownidea.Delete(key, where.ToString());
        }
        /// <summary>
        /// 获取当天还没有上传的计划对应的创意ID
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="Planuuids"></param>
        /// <param name="notGroupUUids"></param>
        /// <returns></returns>
        public static List<long> GetUploadSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            if (Planuuids == null || Planuuids.Count == 0)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(" where planuuid in (");

            foreach (string s in Planuuids)
            {
                sb.Append(s + ",");
            }

            sb.Remove(sb.Length - 1, 1).Append(")");

            if (notGroupUUids != null && notGroupUUids.Count > 0)
            {
                sb.Append("and groupuuid not in (");
                foreach (var item in notGroupUUids)
                {
                    sb.Append(item + ",");
                }
                sb.Remove(sb.Length - 1, 1).Append(")");
            }
            sb.Append(" and tag =" + ((int)tag).ToString()).Append(" and isshadow=0")
                .Append(" and DeviceType=" + ((int)DeviceType.Mobile).ToString());
            return Setting.iSuperCrownidea.GetList(dbkey, sb.ToString(), null, null, null).Select(r => { return Convert.ToInt64(r.Extraideauuid); }).ToList();
        }

        public static List<long> GetUploadShadowSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            if (Planuuids == null || Planuuids.Count == 0)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(" where planuuid in (");
            foreach (string s in Planuuids)
            {
                sb.Append(s + ",");
            }
            sb.Remove(sb.Length - 1, 1).Append(")");
            if (notGroupUUids != null && notGroupUUids.Count > 0)
            {
                sb.Append(" and  groupuuid not in (");
                foreach (var item in notGroupUUids)
                {
                    sb.Append(item + ",");
                }
                sb.Remove(sb.Length - 1, 1).Append(")");
            }
            sb.Append(" and tag =" + ((int)tag).ToString())
                .Append(" and isshadow=1")
                .Append(" and DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and localstate=" + ((int)ErrorCode.Non).ToString());
            return Setting.iSuperCrownidea.GetList(dbkey, sb.ToString(), null, null, null).Select(r => { return Convert.ToInt64(r.Extraideauuid); }).ToList();
        }

        /// <summary>
        /// 根据副关键词删除创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                            .Append(" and Extraideauuid in ('")
                            .Append(String.Join("','", extraIdeaUuids))
                            .Append("') and IsShadow=1 ");
            Setting.iSuperCrownidea.Delete(key, where.ToString());
        }
        /// <summary>
        /// 根据副关键词更新创意上传状态
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownidea> extraIdeas, OnlineType tag)
        {
            foreach (var extraIdea in extraIdeas)
            {
                extraIdea.Tag = tag;
            }
            BSuperCrownidea.Update(key, extraIdeas, null);
        }

        public static List<MSuperCrownidea> GetUploadSuperCrownideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> superIdeas = new List<MSuperCrownidea>();
            List<string> planUuids = new List<string>();
            //获取不包含错误计划的计划uuid
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUuids.Add(plan.Planuuid);
                }
            }
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and  Planuuid in ('").Append(string.Join("','", planUuids.ToArray()))
                .Append("') and Groupuuid not in ('").Append(string.Join("','", failedGroup.ToArray())).Append("') and Tag in (")
                .Append(MyTools.MyToInt32(OnlineType.Updated))
                .Append(",").Append(MyTools.MyToInt32(OnlineType.ToUpdate))
                .Append(",").Append(MyTools.MyToInt32(OnlineType.LoseEfficacy))
                .Append(")").Append(" And IsShadow=0 ");
            superIdeas.AddRange(Setting.iSuperCrownidea.GetList(key, where.ToString()));
            return superIdeas;
        }

        public static List<MSuperCrownidea> GetUploadSuperCrownideasCount(DBKey key, List<string> planuuids, List<string> NotinGroupuuids,DeviceType type)
        {
            StringBuilder where = new StringBuilder(" where ")
                 .Append(" Planuuid in ('").Append(string.Join("','", planuuids.ToArray()))
                 .Append("') and Groupuuid not in ('")
                 .Append(string.Join("','", NotinGroupuuids.ToArray())).Append("') and Tag <>")
                 .Append(MyTools.MyToInt32(OnlineType.Deleted)).Append(" And IsShadow=0 ")
                 .Append(" And DeviceType="+((int)type).ToString());

            RENNOTIA.Model.ColumnName.ESuperCrownidea[] columnname = new ESuperCrownidea[] {
                ESuperCrownidea.Extraideauuid,
                ESuperCrownidea.Groupuuid,
                ESuperCrownidea.Planuuid};

            return Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null, columnname);
        }

        /// <summary>
        /// 获取当天还没有上传的计划对应的副关键词
        /// </summary>
        public static List<MSuperCrownidea> GetUploadShadowSuperCrownIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> shadowSuperIdeas = new List<MSuperCrownidea>();
            List<string> planUuids = new List<string>();
            //获取不包含错误计划的计划uuid
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUuids.Add(plan.Planuuid);
                }
            }
            StringBuilder where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and  Planuuid in ('")
                .Append(string.Join("','", planUuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(string.Join("','", failedGroup.ToArray()))
                .Append("') and Tag = ")
                .Append(MyTools.MyToInt32(OnlineType.ToUpdate))
                .Append(" And IsShadow=1");
            shadowSuperIdeas.AddRange(Setting.iSuperCrownidea.GetList(key, where.ToString()));
            return shadowSuperIdeas;

        }
        /// <summary>
        /// 从服务器获取所有的大通栏创意ID
        /// </summary>
        /// <returns></returns>
        public static List<Int64> GetExtraideaIdsServer(DBKey key)
        {
            List<Int64> extraideaids = new List<Int64>();

            List<MSuperCrownidea> superCrownideas = Setting.iSuperCrownidea.GetList(key,
                null, null, null, null, null, null, null);

            foreach (MSuperCrownidea superCrownidea in superCrownideas)
            {
                extraideaids.Add(superCrownidea.ExtraideaId);
            }
            return extraideaids;
        }

        /// <summary>
        /// 获取全部体验创意个数
        /// </summary>
        /// <returns></returns>
        public static int GetTotalExtraideaCount(DBKey key)
        {
            StringBuilder sql = new StringBuilder("SELECT count(1) From SuperCrownidea where DeviceType=" + ((int)DeviceType.Mobile).ToString());
            return MyTools.MyToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, sql.ToString()));
        }

        /// <summary>
        /// 更新创意计划ID(对应新建计划成功)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateExtraideaPlanId(DBKey key, string planuuid, long planid, DeviceType deviceType)
        {
            StringBuilder sql = new StringBuilder("UPDATE SuperCrownidea SET CpcPlanId = " + planid.ToString());
            sql.AppendFormat(" WHERE Planuuid = '{0}' and DeviceType={1}", planuuid, (int)deviceType);
            Setting.iSuperCrownidea.ExecuteNonQuery(key, sql.ToString());
        }
        /// <summary>
        /// 更新创意推广组ID
        /// </summary>
        /// <param name="key"></param>
        /// <param name="grpUuidAndIdDic"></param>

        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE SuperCrownidea SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", item.Value, item.Key, (int)DeviceType.Mobile);
            }
            Setting.iSuperCrownidea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 查询是否有此状态的对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// uuids不要分批
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<String> uuids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            StringBuilder where = new StringBuilder(" where ")
                 .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid in ('")
                .Append(String.Join("','", uuids.ToArray()))
                .Append("') and Tag = ")
                .Append((short)tag);
            IList<MSuperCrownidea> datas = Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, limit);
            return datas != null && datas.Count > 0;
        }
        /// <summary>
        /// 查询大通栏创意关联的副关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool isHaveShadow(DBKey key, String[] ids)
        {
            SqlLimit limit = new SqlLimit() { EndLine = 1 };
            StringBuilder where = new StringBuilder(" where ExtraideaId in ('")
                .Append(String.Join("','", ids))
                .Append("') and IsShadow = 1 ")
                .Append(" And DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Tag!="+(int)OnlineType.Deleted);
            IList<MSuperCrownidea> datas = Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, limit);
            return datas != null && datas.Count > 0;
        }
        /// <summary>
        /// 更新创意状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcSupercrownideaIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="auditfailedReasons"></param>
        /// <param name="isShadow"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, List<String> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<String> auditfailedReasons, bool isShadow, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcSupercrownideaIdList == null || cpcSupercrownideaIdList.Count == 0)
            {
                return;
            }
            Dictionary<string, MSuperCrownidea> supercrownIdeaDic = GetExtraideaByExtraideaIds(
                aDbkey, cpcSupercrownideaIdList.ToArray(), new ColumnName.ESuperCrownidea[] {
                    ColumnName.ESuperCrownidea.ExtraideaId,
                    ColumnName.ESuperCrownidea.Status,
                    ColumnName.ESuperCrownidea.Pause
                }, isShadow);
            int failedReasonSize = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            if (supercrownIdeaDic != null && supercrownIdeaDic.Count > 0)
            {
                for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
                {
                    String cpcangleId = cpcSupercrownideaIdList[i];
                    if (supercrownIdeaDic.ContainsKey(cpcangleId))
                    {
                        supercrownIdeaDic[cpcangleId].Pause = pauseList[i]==1;
                        supercrownIdeaDic[cpcangleId].Status = (StatusAll)statusList[i];
                        if (failedReasonSize > i)
                        {
                            supercrownIdeaDic[cpcangleId].AuditFailedReason = auditfailedReasons[i];
                        }
                        supercrownIdeaDic[cpcangleId].SubchainList = null;
                        supercrownIdeaDic[cpcangleId].PicList = null;
                    }
                }
                Setting.iSuperCrownidea.Update(aDbkey, supercrownIdeaDic.Values.ToList(),DeviceType.Mobile, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// 查询创意的本地状态集合
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// uuids不要分批
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<String> extraideaUuids)
        {
            StringBuilder where = new StringBuilder("select distinct localstate from SuperCrownidea where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and extraideauuid in ('")
                .Append(String.Join("','", extraideaUuids.ToArray()))
                .Append("')");
            return Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, where.ToString());
        }
        /// <summary>
        /// 查询是否有此错误码的对象
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder where = new StringBuilder("select localstate from SuperCrownidea where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and localstate > ")
                .Append((int)errorCode)
                .Append(" limit 1");
            HashSet<int> datas = Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, where.ToString());
            if (datas != null && datas.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否存在相似度太高的创意
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            string sql = string.Format("select count(1) from [SuperCrownidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}",
                planuuid, groupuuid, (int)DeviceType.Mobile);
            if (Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, sql)) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static string NewUUID(DBKey key)
        {
            string uuid = UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownideaUUID);
            return uuid;
        }

        #region 过滤器相关方法
        /// <summary>
        /// 获取符合条件的uuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool first = true;
                foreach (var item in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
                        uuids.UnionWith(item.Exceute(key));
                    }
                    else
                    {
                        uuids.IntersectWith(item.Exceute(key));
                    }
                }
            }
            return uuids;
        }
        #endregion
        /// <summary>
        /// 获取去重的GroupUuids
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iSuperCrownidea.GetDistinctGroupUuids(key, wheres);
        }
        /// <summary>
        /// 获取当前最大的创意UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.SuperCrownideaUUID);
        }

        public static List<MSuperCrownidea> GetListAll(DBKey key)
        {
            return Setting.iSuperCrownidea.GetList(key, null, null, null, null,
                new ESuperCrownidea[] { 
                    ESuperCrownidea.Uuid, 
                    ESuperCrownidea.ExtraideaId,
                    ESuperCrownidea.Groupuuid,
                    ESuperCrownidea.Status,
                    ESuperCrownidea.IsDeleted
                },
                 new ESuperCrownideaSubchain[] { 
                    ESuperCrownideaSubchain.Uuid,
                    ESuperCrownideaSubchain.Subchain,
                    ESuperCrownideaSubchain.AudditStatus,
                    ESuperCrownideaSubchain.CreateType
                 },
                new ESuperCrownideaPic[] { 
                    ESuperCrownideaPic.Uuid,
                    ESuperCrownideaPic.AduitStatus,
                });
        }

        /// <summary>
        /// 获取大通栏创意组uuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetGroupUuids(DBKey key)
        {
            return Setting.iSuperCrownidea.GetList(key, string.Format(" Where DeviceType={0}", (int)DeviceType.Mobile), null, null, null, new ESuperCrownidea[] { 
                    ESuperCrownidea.Uuid, 
                    ESuperCrownidea.Groupuuid,
                    ESuperCrownidea.ExtraideaId 
                });
        }

        /// <summary>
        /// 根据创意Uuid获取创意下所有关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder where = new StringBuilder();
            where.Append(" WHERE ").Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and Extraideauuid IN (").Append(String.Join(",", uuids.ToArray())).Append(") AND IsShadow=0 ");
            return Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null,
                new ESuperCrownidea[] { ESuperCrownidea.ExtraideaId },
                new ESuperCrownideaSubchain[] { 
                    ESuperCrownideaSubchain.Uuid,
                    ESuperCrownideaSubchain.Subchain,
                    ESuperCrownideaSubchain.AudditStatus,
                    ESuperCrownideaSubchain.CreateType
                }, new ESuperCrownideaPic[] { 
                    ESuperCrownideaPic.Uuid,
                    ESuperCrownideaPic.AduitStatus
                });
        }

        /// <summary>
        /// 根据创意uuid获取对应的超级创意数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MSuperCrownidea GetSuperCrownideaShadowByUuid(DBKey key, String uuid)
        {
            StringBuilder where = new StringBuilder(" where ")
                .Append(" ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid = ").Append(uuid).Append(")")
                .Append(" AND IsShadow = 1")
                .Append(" AND DeviceType=" + ((int)DeviceType.Mobile).ToString());
            List<MSuperCrownidea> supercrownideas = Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null);
            if (supercrownideas.Count <= 0)
                return null;
            return supercrownideas[0];
        }

        /// <summary>
        /// 根据关键词uuids查询大通栏创意列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaShadowByUuids(DBKey key, String[] uuids)
        {
            StringBuilder where = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid IN (").Append(string.Join(",", uuids)).Append("))")
                .Append(" AND IsShadow = 1")
                .Append(" AND DeviceType=" + ((int)DeviceType.Mobile).ToString());
            return Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null);
        }
        /// <summary>
        /// 查询大通栏创意
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaShadowByIds(DBKey key)
        {
            StringBuilder where = new StringBuilder(" where " +
                " IsShadow = 1 and DeviceType=" + ((int)DeviceType.Mobile).ToString());
            return Setting.iSuperCrownidea.GetList(key, where.ToString(), null, null, null);
        }

        /// <summary>
        /// 根据uuid查询大通栏创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="crownideauuids"></param>
        /// <returns></returns>
        public static List<MSuperCrownidea> GetSuperCrownideaByuuids(DBKey key, List<Int64> crownideauuids, DeviceType devicetype)
        {
            StringBuilder where = new StringBuilder(" where " +
                " IsShadow = 0 and DeviceType=" + ((int)devicetype).ToString());
            where.Append(" and Extraideauuid in ('").Append(string.Join("','", crownideauuids.ToArray())).Append("')");

            // 按创意ID排序
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort() { Order = Order.Asc, ColumnName = ESuperCrownidea.ExtraideaId.ToString() });
            return Setting.iSuperCrownidea.GetList(key, where.ToString(), sorts, null, null);
        }

        /// <summary>
        /// 获取没有超级创意的计划和推广组的字典集
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static Dictionary<string, List<string>> GetNoSuperCrownPlanAndGroup(DBKey key)
        {
            List<MSuperCrownidea> list = GetGroupUuids(key);
            List<MGroup> plangroups = BGroup.GetList(key, EGroup.Uuid, EGroup.Planuuid);
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (var group in plangroups)
            {
                if (list.Find(r => { return r.Groupuuid == group.Groupuuid; }) == null)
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

            List<string> needDel = new List<string>();
            foreach (KeyValuePair<string, List<string>> promotion in planGroups)
            {
                if (promotion.Value.Count == 0)
                {
                    needDel.Add(promotion.Key);
                }
            }
            needDel.ForEach(r =>
            {
                planGroups.Remove(r);//无推广组的计划删除
            });
            return planGroups;
        }

        /// <summary>
        /// 获取含错误码的创意推广组信息
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<String> planuuids, DeviceType type)
        {
            // 含错误码的创意推广组信息
            return Setting.iSuperCrownidea.getFailedlist(dbkey, planuuids, type);
        }

    }
}
