namespace RENNOTIA.Bll
{
    using RENNOTIA.Bll.Filter;
    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.BizConstants;
    using RENNOTIA.Common;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.Log;
    using RENNOTIA.Model;
    using RENNOTIA.Model.ColumnName;
    using RENNOTIA.Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    public class BMobileSuperCrownidea
    {
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        private static bool filterEnabled = false;
        public static List<string> superCrownIdeaIndexList = new List<string>();

        public static bool FilterEnabled
        {
            get
            {
                return filterEnabled;
            }
            set
            {
                filterEnabled = value;
            }
        }

        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
        }

        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> pair in filters)
            {
                if (!CurrentFilters.ContainsKey(pair.Key))
                {
                    if (pair.Value != null)
                    {
                        CurrentFilters.Add(pair.Key, pair.Value);
                    }
                }
                else if (pair.Value != null)
                {
                    CurrentFilters[pair.Key] = pair.Value;
                }
                else
                {
                    CurrentFilters.Remove(pair.Key);
                }
            }
        }

        public static void DataValidation(DBKey key, string[] groupuuids)
        {
            Setting.iSuperCrownidea.DataValidation(key, groupuuids, new DeviceType[] { DeviceType.Mobile });
        }

        public static void DeleteAll(DBKey key)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString());
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), null);
        }

        public static void DeleteById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", extraIdeaUuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), null);
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder builder = new StringBuilder(" where ").Append("DeviceType=" + 2.ToString()).Append(" and CpcPlanId in (").Append(string.Join(",", cpcPlanIds)).Append(")");
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Planuuid in ('").Append(string.Join("','", planuuids)).Append("')");
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Groupuuid in (").Append(string.Join(",", cpcGroupuuids)).Append(")");
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", extraIdeaUuids)).Append("') and IsShadow=1 ");
            Setting.iSuperCrownidea.Delete(key, builder.ToString(), null);
        }

        public static int EnabledExtraideaCount(DBKey key)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            SqlWhere item = new SqlWhere {
                ColumnName = ESuperCrownidea.Pause.ToString(),
                Value = 0,
                Search = SearchSign.Equal
            };
            list.Add(item);
            SqlWhere where2 = new SqlWhere {
                ColumnName = ESuperCrownidea.DeviceType.ToString(),
                Value = 2,
                Search = SearchSign.Equal
            };
            list.Add(where2);
            object o = Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", list, null, null, null);
            return Convert.ToInt32(o);
        }

        public static int ExtraideaCount(DBKey key)
        {
            SqlWhere where = new SqlWhere {
                ColumnName = ESuperCrownidea.DeviceType.ToString(),
                Search = SearchSign.Equal,
                Value = 2
            };
            object o = Setting.iSuperCrownidea.ExecuteScalar(key, "count(1)", new List<SqlWhere> { where }, null, null, null);
            return Convert.ToInt32(o);
        }

        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds)
        {
            return GetExtraideaByExtraideaIds(key, ExtraideaIds, null, false);
        }

        public static Dictionary<string, MSuperCrownidea> GetExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, ESuperCrownidea[] columns, bool isShadow)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and ExtraideaId in (").Append(string.Join(",", ExtraideaIds)).Append(") AND IsShadow=").Append(isShadow ? 1 : 0).Append(" ");
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null, columns, null, null);
            Dictionary<string, MSuperCrownidea> dictionary = new Dictionary<string, MSuperCrownidea>();
            foreach (MSuperCrownidea idea in list)
            {
                if (idea.ExtraideaId != 0L)
                {
                    if (!dictionary.ContainsKey(idea.ExtraideaId.ToString()))
                    {
                        dictionary.Add(idea.ExtraideaId.ToString(), idea);
                    }
                    continue;
                }
            }
            return dictionary;
        }

        public static MSuperCrownidea GetExtraideaByID(DBKey key, string uuid)
        {
            List<MSuperCrownidea> extraideaByIDs = GetExtraideaByIDs(key, new List<string> { uuid });
            if (extraideaByIDs.Count > 0)
            {
                return extraideaByIDs[0];
            }
            return null;
        }

        public static List<MSuperCrownidea> GetExtraideaByIDs(DBKey key, List<string> ids)
        {
            if ((ids == null) || (ids.Count == 0))
            {
                return new List<MSuperCrownidea>();
            }
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", ids.ToArray())).Append("')");
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Groupuuid ='").Append(EscapeLiteral(groupuuid)).Append("'");
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static IList<MSuperCrownidea> GetExtraideaByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType = " + 2.ToString()).Append(" and Groupuuid in ('").Append(string.Join("','", groupuuid)).Append("')");
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static Dictionary<string, List<MSuperCrownidea>> GetExtraideasByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownidea>>();
            }
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Planuuid ='").Append(EscapeLiteral(planUuid)).Append("' and Groupuuid in ('").Append(string.Join("','", groupUuids)).Append("')");
            SqlGroup group = new SqlGroup {
                ColumnName = new string[] { ESuperCrownidea.Groupuuid.ToString(), ESuperCrownidea.Extraideauuid.ToString() }
            };
            SqlGroup group2 = group;
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, group2, null);
            Dictionary<string, List<MSuperCrownidea>> dictionary = new Dictionary<string, List<MSuperCrownidea>>();
            foreach (MSuperCrownidea idea in list)
            {
                List<MSuperCrownidea> list2 = null;
                if (dictionary.ContainsKey(idea.Groupuuid))
                {
                    dictionary.TryGetValue(idea.Groupuuid, out list2);
                }
                else
                {
                    list2 = new List<MSuperCrownidea>();
                    dictionary.Add(idea.Groupuuid, list2);
                }
                list2.Add(idea);
            }
            return dictionary;
        }

        public static List<long> GetExtraideaIdsServer(DBKey key)
        {
            List<long> list = new List<long>();
            IList<MSuperCrownidea> list2 = Setting.iSuperCrownidea.GetList(key, null, null, null, null, null, null, null);
            foreach (MSuperCrownidea idea in list2)
            {
                list.Add(idea.ExtraideaId);
            }
            return list;
        }

        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex MobileSuperCrownidea");
            new SqlLimit().EndLine = 0x3e8;
            if ((bindingDataKey != null) && (bindingDataKey.Count > 0))
            {
                bindingDataKey.Clear();
            }
            if ((superCrownIdeaIndexList != null) && (superCrownIdeaIndexList.Count > 0))
            {
                superCrownIdeaIndexList.Clear();
            }
            if (CurrentFilters.Count > 0)
            {
                HashSet<string> uuidsByFilter = GetUuidsByFilter(key);
                List<string> list = Setting.iSuperCrownidea.GetCustomQuery(key, sql);
                if (((list != null) && (list.Count > 0)) && (uuidsByFilter.Count > 0))
                {
                    foreach (string uuid in list)
                    {
                        if (uuidsByFilter.Contains(uuid))
                        {
                            superCrownIdeaIndexList.Add(uuid);
                        }
                    }
                }
            }
            else
            {
                superCrownIdeaIndexList = Setting.iSuperCrownidea.GetCustomQuery(key, sql);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex MobileSuperCrownidea");
        }

        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", indexs)).Append("')");
            return Setting.iSuperCrownidea.GetTableALL(key, builder.ToString(), sorts, null, null);
        }

        public static IList<MSuperCrownidea> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", indexs)).Append("') and pause<>").Append(pause ? 1 : 0);
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static IList<MSuperCrownidea> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder builder = new StringBuilder(" where ").Append("DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", indexs)).Append("') and Tag <>").Append(0);
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static int GetTotalExtraideaCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, "SELECT count(1) From SuperCrownidea where DeviceType=" + 2.ToString()));
        }

        public static void Insert(DBKey key, List<MSuperCrownidea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Insert(key, list, InsertAsyncCallbackEvent);
        }

        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder builder = new StringBuilder("select localstate from SuperCrownidea where ");
            builder.Append(" DeviceType=" + 2.ToString());
            builder.Append(" and localstate > ");
            builder.Append((int) errorCode);
            builder.Append(" limit 1");
            return (Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, builder.ToString()).Count > 0);
        }

        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder builder = new StringBuilder("select distinct localstate from SuperCrownidea where ");
            builder.Append(" DeviceType=" + 2.ToString());
            builder.Append(" and extraideauuid in ('");
            builder.Append(string.Join("','", extraideaUuids.ToArray()));
            builder.Append("')");
            return Setting.iSuperCrownidea.GetCustomQueryLocalState(dBKey, builder.ToString());
        }

        public static bool isHaveOtherStyle(DBKey dBKey, List<string> extraideaUuids, ref SuperCrownideaStyle style)
        {
            StringBuilder builder = new StringBuilder(" where ");
            builder.Append(" DeviceType=" + 2.ToString());
            builder.Append(" and extraideauuid in ('");
            builder.Append(string.Join("','", extraideaUuids.ToArray()));
            builder.Append("')");
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(dBKey, builder.ToString(), null, null, null);
            bool flag = false;
            bool flag2 = false;
            if ((list != null) && (list.Count > 0))
            {
                foreach (MSuperCrownidea idea in list)
                {
                    if (idea.PicList.Find(delegate (MSuperCrownideaPic p) {
                        return p.PicType > 0;
                    }) != null)
                    {
                        flag = true;
                    }
                    else
                    {
                        flag2 = true;
                    }
                    if (flag2 && flag)
                    {
                        break;
                    }
                }
            }
            if (flag2 && flag)
            {
                return true;
            }
            if (flag2)
            {
                style = SuperCrownideaStyle.OnlyText;
                return false;
            }
            if (flag)
            {
                style = SuperCrownideaStyle.OnlyPic;
                return false;
            }
            return false;
        }

        public static bool isHaveOtherValue(DBKey key, string col, string value, int rank, List<string> uuids)
        {
            StringBuilder builder = new StringBuilder("select Extraideauuid ");
            if (Enum.IsDefined(typeof(ESuperCrownideaPic), col))
            {
                builder.Append("from [SuperCrownideaPic] where 1=1 ");
            }
            else if (Enum.IsDefined(typeof(ESuperCrownideaSubchain), col))
            {
                builder.Append("from [SuperCrownideaSubchain] where rank=" + rank.ToString());
            }
            else
            {
                builder.Append("from [SuperCrownidea] where 1=1 ");
                builder.Append(" and DeviceType=" + 2.ToString());
            }
            string escapedValue = EscapeLiteral(value);
            builder.AppendFormat(" and [{0}] != '{1}' and extraideauuid in ('", col.Replace("]", "]]"), escapedValue);
            builder.Append(string.Join("','", uuids.Select(delegate (string u) {
                return EscapeLiteral(u);
            }).ToArray()));
            builder.Append("') limit 0,1");
            List<string> list = Setting.iSuperCrownidea.GetCustomQuery(key, builder.ToString());
            return ((list != null) && (list.Count > 0));
        }

        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            string custQuery = string.Format("select count(1) from [SuperCrownidea] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}", EscapeLiteral(planuuid), EscapeLiteral(groupuuid), 2);
            if (Convert.ToInt32(Setting.iSuperCrownidea.ExecuteScalarCustom(key, custQuery)) > 0)
            {
                return true;
            }
            return false;
        }

        public static MSuperCrownidea Insert(DBKey key, MSuperCrownidea model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.Insert(key, new List<MSuperCrownidea> { model }, InsertAsyncCallbackEvent);
            if ((list != null) && (list.Count > 0))
            {
                return list[0];
            }
            return null;
        }

        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownidea);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.SuperCrownidea);
        }

        public static void Update(DBKey key, MSuperCrownidea model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Update(key, new List<MSuperCrownidea> { model }, DeviceType.Mobile, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MSuperCrownidea> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownidea.Update(key, list, DeviceType.Mobile, UpdateAsyncCallbackEvent);
            foreach (MSuperCrownidea idea in list)
            {
                if (bindingDataKey.ContainsKey(idea.Extraideauuid))
                {
                    bindingDataKey.Remove(idea.Extraideauuid);
                }
            }
        }

        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<string> auditfailedReasons, bool isShadow, AsyncCallback AsyncUpdateQualityCallback)
        {
            if ((cpcSupercrownideaIdList != null) && (cpcSupercrownideaIdList.Count != 0))
            {
                Dictionary<string, MSuperCrownidea> extraideaByExtraideaIds = GetExtraideaByExtraideaIds(aDbkey, cpcSupercrownideaIdList.ToArray(), new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid, ESuperCrownidea.ExtraideaId, ESuperCrownidea.Status }, isShadow);
                int num = (auditfailedReasons == null) ? 0 : auditfailedReasons.Count;
                if ((extraideaByExtraideaIds != null) && (extraideaByExtraideaIds.Count > 0))
                {
                    for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
                    {
                        string key = cpcSupercrownideaIdList[i];
                        if (extraideaByExtraideaIds.ContainsKey(key))
                        {
                            extraideaByExtraideaIds[key].Pause = pauseList[i] == 1;
                            extraideaByExtraideaIds[key].Status = (StatusAll) statusList[i];
                            if (num > i)
                            {
                                extraideaByExtraideaIds[key].AuditFailedReason = auditfailedReasons[i];
                            }
                            extraideaByExtraideaIds[key].SubchainList = null;
                            extraideaByExtraideaIds[key].PicList = null;
                        }
                    }
                    Setting.iSuperCrownidea.Update(aDbkey, new List<MSuperCrownidea>(extraideaByExtraideaIds.Values), DeviceType.Mobile, AsyncUpdateQualityCallback);
                }
            }
        }

        public static void UpdateExtraideaGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, long> pair in grpUuidAndIdDic)
            {
                builder.AppendFormat("UPDATE SuperCrownidea SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", pair.Value, EscapeLiteral(pair.Key), 2);
            }
            Setting.iSuperCrownidea.ExecuteNonQuery(key, builder.ToString());
        }

        public static void UpdateExtraideaPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder builder = new StringBuilder("UPDATE SuperCrownidea SET CpcPlanId = " + planid.ToString());
            builder.AppendFormat(" WHERE Planuuid = '{0}' and  DeviceType={1}", EscapeLiteral(planuuid), 2);
            Setting.iSuperCrownidea.ExecuteNonQuery(key, builder.ToString());
        }

        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownidea> extraIdeas, OnlineType tag)
        {
            foreach (MSuperCrownidea idea in extraIdeas)
            {
                idea.Tag = tag;
            }
            Update(key, extraIdeas, null);
        }

        public static List<MSuperCrownidea> GetUploadSuperCrownideas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> list = new List<MSuperCrownidea>();
            List<string> planuuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planuuids.Add(plan.Planuuid);
                }
            }
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Planuuid in ('").Append(string.Join("','", planuuids.ToArray())).Append("') and Groupuuid not in ('").Append(string.Join("','", failedGroup.ToArray())).Append("') and Tag in (").Append(MyTools.MyToInt32(OnlineType.Add)).Append(",").Append(MyTools.MyToInt32(OnlineType.Modify)).Append(",").Append(MyTools.MyToInt32(OnlineType.Delete)).Append(")").Append(" And IsShadow=0 ");
            list.AddRange(Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null));
            if (list.Count > 0)
            {
                list.RemoveAll(delegate (MSuperCrownidea superIdea) {
                    return (superIdea.Tag == OnlineType.Modify) && (MobileSuperCrownideaValue.ValidateTag(superIdea) == OnlineType.Normal);
                });
            }
            return list;
        }

        public static List<MSuperCrownidea> GetShadowUploadSuperCrownIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownidea> list = new List<MSuperCrownidea>();
            List<string> planuuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planuuids.Add(plan.Planuuid);
                }
            }
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Planuuid in ('").Append(string.Join("','", planuuids.ToArray())).Append("') and Groupuuid not in ('").Append(string.Join("','", failedGroup.ToArray())).Append("') and Tag =").Append(MyTools.MyToInt32(OnlineType.Delete)).Append(" And IsShadow=1 ");
            list.AddRange(Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null));
            return list;
        }

        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit {
                EndLine = 1
            };
            StringBuilder builder = new StringBuilder(" where ").Append(" DeviceType=" + 2.ToString()).Append(" and Extraideauuid in ('").Append(string.Join("','", uuids.ToArray())).Append("') and Tag = ").Append((int) tag);
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, limit);
            return ((list != null) && (list.Count > 0));
        }

        public static bool isHaveShadow(DBKey key, string[] ids)
        {
            SqlLimit limit = new SqlLimit {
                EndLine = 1
            };
            StringBuilder builder = new StringBuilder(" where ExtraideaId in ('").Append(string.Join("','", ids)).Append("') and IsShadow = 1 ").Append(" And DeviceType=" + 2.ToString()).Append(" and Tag!=" + 3.ToString());
            IList<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, limit);
            return ((list != null) && (list.Count > 0));
        }

        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> uuids = new HashSet<string>();
            if ((currentFilters != null) && (currentFilters.Count > 0))
            {
                bool first = true;
                foreach (BaseFilter filter in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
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

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iSuperCrownidea.GetDistinctGroupUuids(key, wheres);
        }

        public static List<MSuperCrownidea> GetListAll(DBKey key)
        {
            return Setting.iSuperCrownidea.GetList(key, null, null, null, null, new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid, ESuperCrownidea.Planuuid, ESuperCrownidea.Groupuuid, ESuperCrownidea.Pause, ESuperCrownidea.DeviceType }, new ESuperCrownideaSubchain[] { ESuperCrownideaSubchain.Extraideauuid, ESuperCrownideaSubchain.Rank, ESuperCrownideaSubchain.Title, ESuperCrownideaSubchain.VisitUrl }, new ESuperCrownideaPic[] { ESuperCrownideaPic.Extraideauuid, ESuperCrownideaPic.PicType });
        }

        public static List<MSuperCrownidea> GetGroupUuids(DBKey key)
        {
            return Setting.iSuperCrownidea.GetList(key, string.Format(" Where DeviceType={0}", 2), null, null, null, new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid, ESuperCrownidea.Groupuuid }, null, null);
        }

        public static List<MSuperCrownidea> GetSubchainsByUuids(DBKey key, List<string> uuids)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(" WHERE Extraideauuid IN (").Append(string.Join(",", uuids.ToArray())).Append(") AND IsShadow=0 ").Append(" AND DeviceType=" + 2.ToString());
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null, new ESuperCrownidea[] { ESuperCrownidea.Extraideauuid }, new ESuperCrownideaSubchain[] { ESuperCrownideaSubchain.Extraideauuid, ESuperCrownideaSubchain.Rank, ESuperCrownideaSubchain.Title, ESuperCrownideaSubchain.VisitUrl }, new ESuperCrownideaPic[] { ESuperCrownideaPic.Extraideauuid, ESuperCrownideaPic.PicType });
        }

        public static MSuperCrownidea GetSuperCrownideaShadowByUuid(DBKey key, string uuid)
        {
            StringBuilder builder = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid = ").Append(uuid).Append(")").Append(" AND IsShadow = 1").Append(" AND DeviceType=" + 2.ToString());
            List<MSuperCrownidea> list = Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        public static List<MSuperCrownidea> GetSuperCrownideaShadowByUuids(DBKey key, string[] uuids)
        {
            StringBuilder builder = new StringBuilder(" where ExtraideaId in (SELECT DISTINCT ExtraideaId FROM [SuperCrownidea] WHERE Extraideauuid IN (").Append(string.Join(",", uuids)).Append("))").Append(" AND IsShadow = 1").Append(" AND DeviceType=" + 2.ToString());
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static List<MSuperCrownidea> GetSuperCrownideaShadowByIds(DBKey key)
        {
            StringBuilder builder = new StringBuilder(" where  IsShadow = 1 AND DeviceType=" + 2.ToString());
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), null, null, null);
        }

        public static List<MSuperCrownidea> GetUploadSuperCrownideaByuuids(DBKey key, List<long> uuids)
        {
            StringBuilder builder = new StringBuilder(" where  IsShadow = 0 AND DeviceType=" + 2.ToString());
            builder.Append(" and Extraideauuid in (").Append(string.Join(",", uuids.Select(delegate (long r) {
                return r.ToString();
            }).ToArray())).Append(")");
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort {
                Order = Order.Desc,
                ColumnName = ESuperCrownidea.ExtraideaId.ToString()
            });
            return Setting.iSuperCrownidea.GetList(key, builder.ToString(), sorts, null, null);
        }

        public static Dictionary<string, List<string>> GetNoSuperCrownPlanAndGroup(DBKey key)
        {
            List<MSuperCrownidea> ideas = GetGroupUuids(key);
            List<MGroup> groups = BGroup.GetList(key, new EGroup[] { EGroup.Groupuuid, EGroup.Planuuid });
            Dictionary<string, List<string>> planGroups = new Dictionary<string, List<string>>();
            foreach (MGroup group in groups)
            {
                MGroup current = group;
                if (ideas.Find(delegate (MSuperCrownidea r) {
                    return r.Groupuuid == current.Groupuuid;
                }) == null)
                {
                    if (planGroups.ContainsKey(current.Planuuid))
                    {
                        planGroups[current.Planuuid].Add(current.Groupuuid);
                    }
                    else
                    {
                        planGroups.Add(current.Planuuid, new List<string> { current.Groupuuid });
                    }
                }
            }
            List<string> emptyPlans = new List<string>();
            foreach (KeyValuePair<string, List<string>> pair in planGroups)
            {
                if (pair.Value.Count == 0)
                {
                    emptyPlans.Add(pair.Key);
                }
            }
            foreach (string planuuid in emptyPlans)
            {
                planGroups.Remove(planuuid);
            }
            return planGroups;
        }

        public static List<long> GetUploadSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            if ((Planuuids == null) || (Planuuids.Count == 0))
            {
                return null;
            }
            StringBuilder builder = new StringBuilder(" where planuuid in (");
            foreach (string planuuid in Planuuids)
            {
                builder.Append(planuuid + ",");
            }
            builder.Remove(builder.Length - 1, 1).Append(")");
            if ((notGroupUUids != null) && (notGroupUUids.Count > 0))
            {
                builder.Append("and groupuuid not in (");
                foreach (string groupuuid in notGroupUUids)
                {
                    builder.Append(groupuuid + ",");
                }
                builder.Remove(builder.Length - 1, 1).Append(")");
            }
            builder.Append(" and tag =" + ((int) tag).ToString()).Append(" and  isshadow =0").Append(" and DeviceType=" + 2.ToString());
            return Setting.iSuperCrownidea.GetList(dbkey, builder.ToString(), null, null, null).Select(delegate (MSuperCrownidea r) {
                return Convert.ToInt64(r.Extraideauuid);
            }).ToList();
        }

        public static List<long> GetUploadShadowSuperIdeasCrownuuids(DBKey dbkey, List<string> Planuuids, List<string> notGroupUUids, OnlineType tag)
        {
            if ((Planuuids == null) || (Planuuids.Count == 0))
            {
                return null;
            }
            StringBuilder builder = new StringBuilder(" where planuuid in (");
            foreach (string planuuid in Planuuids)
            {
                builder.Append(planuuid + ",");
            }
            builder.Remove(builder.Length - 1, 1).Append(")");
            if ((notGroupUUids != null) && (notGroupUUids.Count > 0))
            {
                builder.Append(" and groupuuid not in (");
                foreach (string groupuuid in notGroupUUids)
                {
                    builder.Append(groupuuid + ",");
                }
                builder.Remove(builder.Length - 1, 1).Append(")");
            }
            builder.Append(" and tag =" + ((int) tag).ToString()).Append("  and  isshadow =1").Append("  and DeviceType=" + 2.ToString());
            return Setting.iSuperCrownidea.GetList(dbkey, builder.ToString(), null, null, null).Select(delegate (MSuperCrownidea r) {
                return Convert.ToInt64(r.Extraideauuid);
            }).ToList();
        }

        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            return new List<MCheckFailedModel>();
        }

        private static string EscapeLiteral(string value)
        {
            return (value == null) ? null : value.Replace("'", "''");
        }
    }
}
