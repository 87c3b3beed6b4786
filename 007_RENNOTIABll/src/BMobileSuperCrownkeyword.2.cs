using RENNOTIA.Model;
using RENNOTIA.Common;
using System.Data;

namespace RENNOTIA.Bll
{
    using Bll.Filter;
    using DalSqlite.Common;
    using Log;
    using Model.ColumnName;
    using Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public class BMobileSuperCrownkeyword
    {
        /// <summary>
        /// Shared static state for the bound grid. Update removes edited keywords from this cache
        /// so that they are loaded again.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// The uuids of the rows currently shown, in query order. GetBindingDataIndex rebuilds this
        /// list.
        /// </summary>
        public static List<string> keywordIndexList = new List<string>();

        #region 快速搜索
        private static bool filterEnabled = false;
        /// <summary>
        /// 筛选开关
        /// </summary>
        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        /// <summary>
        /// 当前筛选引擎
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        /// <summary>
        /// 添加、替换、移除筛选
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> de in filters)
            {
                if (!currentFilters.ContainsKey(de.Key))
                {
                    if(de.Value!=null)
                        currentFilters.Add(de.Key, de.Value);
                }
                else
                {
                    if (de.Value != null)
                        currentFilters[de.Key] = de.Value;
                    else
                        currentFilters.Remove(de.Key);
                }
            }      
        }
        #endregion 快速搜索

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, for example O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Produces the inside of a quoted IN list, for example {a,b} becomes a','b. The caller
        /// adds the outer quotes. An empty sequence gives '' and so matches no row.
        /// </summary>
        private static string JoinSql(IEnumerable<string> values)
        {
            return string.Join("','", values.Select(v => EscapeSql(v)).ToArray());
        }

        /// <summary>
        /// 按照过滤条件、Key值查表，并写入满足条件Key值列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex MobileSuperCrownkeyword");

            // This limit is built but never passed to the query.
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;        
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (keywordIndexList != null && keywordIndexList.Count > 0)
            {
                keywordIndexList.Clear();
            }

            // 如果筛选引擎中没有元素则不真正筛选
            if (currentFilters.Count > 0)
            {
                // Filters run before the query. When the intersection is empty, the list stays
                // empty and the filtered branch makes no further matches.
                HashSet<string> uuids = GetUuidsByFilter(key);

                List<string> ls = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql);
                if (ls != null && ls.Count > 0 && uuids.Count > 0)
                {                  
                    foreach (string keyworduuid in ls)
                    {
                        if (uuids.Contains(keyworduuid))
                        {
                            keywordIndexList.Add(keyworduuid);
                        }
                    }
                }
            }
            else
            {
                // Without filters the list object is replaced rather than filled. Callers must not
                // hold the old reference, and the query result may be null.
                keywordIndexList = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql);             
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex MobileSuperCrownkeyword");
        }

        /// <summary>
        /// 按照index查询相应数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            StringBuilder sbWhere = new StringBuilder(" where ").
                Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString()).
                Append(" and Keyworduuid in ('").
                Append(JoinSql(indexs)).
                Append("')");

            return Setting.iSuperCrownkeyword.GetTableALL(key, sbWhere.ToString(), sorts);
        }

        /// <summary>
        /// 根据Uuid数组查询暂停状态不同的关键词元素
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <param name="pause"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetListPauseByIndex(DBKey key, string[] indexs, bool pause)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                  .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                  .Append(" and Keyworduuid in ('")
                  .Append(JoinSql(indexs))
                  .Append("') and pause<>").Append(pause == true ? 1 : 0);

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }
      
        /// <summary>
        /// 根据Uuid数组查询需要恢复状态的关键词元素
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                   .Append("DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                   .Append(" and Keyworduuid in ('")
                   .Append(JoinSql(indexs))
                   .Append("') and Tag <>").Append((int)OnlineType.Normal);

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }
        /// <summary>
        /// 根据Groupuuids,无条件删除相应关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // The group uuids are joined without quotes or escaping, so each entry must already be
            // a valid SQL literal.
            StringBuilder sbWhere = new StringBuilder(" where ").Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString()).Append(" and Groupuuid in (").Append(string.Join(",", cpcGroupuuids)).Append(")");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 插入单条记录
        /// </summary>
        /// <param name="model"></param>
        public static MSuperCrownkeyword Insert(DBKey key, MSuperCrownkeyword model, AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MSuperCrownkeyword> rlist = Setting.iSuperCrownkeyword.Insert(key, new List<MSuperCrownkeyword>() { model }, InsertAsyncCallbackEvent);
            if (rlist != null && rlist.Count > 0)
            {
                return rlist[0];
            }
            return null;
        }



        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="list"></param>
        public static void Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iSuperCrownkeyword.Insert(key, list, InsertAsyncCallbackEvent);
        }


        #region Update

      
        public static void Update(DBKey key, MSuperCrownkeyword model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownkeyword.Update(key, new List<MSuperCrownkeyword>() { model }, DeviceType.SuperCrown, UpdateAsyncCallbackEvent);
        }

        public static void Update(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            Setting.iSuperCrownkeyword.Update(key, list, DeviceType.SuperCrown, UpdateAsyncCallbackEvent);
            // Cache entries are removed after the store call, so the next binding reads the
            // updated rows.
            foreach (MSuperCrownkeyword superCrownKeyword in list)
            {
                if (bindingDataKey.ContainsKey(superCrownKeyword.Keyworduuid))
                {
                    bindingDataKey.Remove(superCrownKeyword.Keyworduuid);
                }
            }
        }
        #endregion
        #region 判断其他状态是否出错
        /// <summary>
        /// 判断指定关键词中是否有该列值不同的记录
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, List<string> uuids)
        {
            // The column name is inserted into the SQL as it stands and only the value is escaped,
            // so col must be a known column. The query stops at the first row that differs.
            StringBuilder sqlSb = new StringBuilder("select Keyworduuid ");
            sqlSb.Append("from [SuperCrownKeyword] where 1=1 ");
            sqlSb.Append(" and DeviceType=" + ((int)DeviceType.SuperCrown).ToString());
            sqlSb.AppendFormat(" and {0} != '{1}' and Keyworduuid in ('", col, EscapeSql(value));
            sqlSb.Append(JoinSql(uuids));
            sqlSb.Append("') limit 0,1");

            List<string> ls = Setting.iSuperCrownkeyword.GetCustomQuery(key, sqlSb.ToString());
            if (ls != null && ls.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// 根据planIds删除关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Plan ids are joined without quotes. They must be numeric strings, and an empty array
            // leaves "in ()".
            StringBuilder sqlSb = new StringBuilder(" where ").Append("DeviceType=" + ((int)DeviceType.SuperCrown).ToString()).Append(" and CpcPlanId in (").Append(string.Join(",", cpcPlanIds)).Append(")");
            Setting.iSuperCrownkeyword.Delete(key, sqlSb.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            StringBuilder sqlSb = new StringBuilder(" where ").Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString()).Append(" and Planuuid in ('").Append(JoinSql(planuuids)).Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sqlSb.ToString(), DeleteAsyncCallbackEvnet);
        }
        #endregion

        /// <summary>
        /// 统计数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int KeywordCount(DBKey key)
        {
            SqlWhere where = new SqlWhere() { ColumnName = ESuperCrownkeyword.DeviceType.ToString(), Search = SearchSign.Equal, Value = (int)DeviceType.SuperCrown };
            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { where }));

        }

        public static int EnabledKeywordCount(DBKey key)
        {
            List<SqlWhere> whereList = new List<SqlWhere>();

            SqlWhere where1 = new SqlWhere();
            where1.ColumnName = ESuperCrownkeyword.Pause.ToString();
            where1.Value = (int)OnlineType.Normal;
            where1.Search = SearchSign.Equal;
            whereList.Add(where1);

            SqlWhere where2 = new SqlWhere();
            where2.ColumnName = ESuperCrownkeyword.DeviceType.ToString();
            where2.Value = (int)DeviceType.SuperCrown;
            where2.Search = SearchSign.Equal;
            whereList.Add(where2);

            return Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", whereList));
        }
        /// <summary>
        /// 根据KeywordIds获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="KeywordIds"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds, ESuperCrownkeyword[] columns)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                .Append(" and KeywordId in (")
                .Append(string.Join(",", KeywordIds))
                .Append(") ")
                .Append(" ");

            List<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, columns);

            Dictionary<string, MSuperCrownkeyword> rl = new Dictionary<string, MSuperCrownkeyword>();
            foreach (MSuperCrownkeyword keyword in list)
            {
                // Rows with KeywordId 0 are left out of the map. Only the first row for each id is
                // kept.
                if (keyword.KeywordId != 0)
                {
                    if (!rl.ContainsKey(keyword.KeywordId.ToString()))
                    {
                        rl.Add(keyword.KeywordId.ToString(), keyword);
                    }
                }
            }

            return rl;
        }

        /// <summary>
        /// 根据KeywordIds获取关键词【kwdid不会有重复】
        /// </summary>
        /// <param name="key"></param>
        /// <param name="KeywordIds"></param>
        /// <returns></returns>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds)
        {
            return GetKeywordByKeywordIds(key, KeywordIds, null);
        }
        /// <summary>
        /// 根据Uuid获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MSuperCrownkeyword GetKeywordByID(DBKey key, string uuid)
        {
            // Returns the first match, or null when the uuid has no row.
            List<MSuperCrownkeyword> list = GetKeywordByUuids(key, new List<string>() { uuid });
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }


        /// <summary>
        /// 根据List<Uuid>获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetKeywordByUuids(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            StringBuilder sbWhere = new StringBuilder(" where ")
                 .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                 .Append(" and Keyworduuid in ('")
                 .Append(JoinSql(ids))
                 .Append("')");

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }


        /// <summary>
        /// 根据List<KeywodId>获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetKeywordByIDs(DBKey key, List<long> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            // The ids are quoted here. SQLite type affinity still matches them against a numeric
            // KeywordId column.
            StringBuilder sbWhere = new StringBuilder(" where ")
                 .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                 .Append(" and KeywordId in ('")
                 .Append(string.Join("','", Array.ConvertAll(ids.ToArray(), x => x.ToString())))
                 .Append("')");

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }


        /// <summary>
        /// 根据Groupuuid数组获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType = ").Append((int)DeviceType.SuperCrown)
                .Append(" and Groupuuid in ('")
                .Append(JoinSql(groupuuid))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }
        /// <summary>
        /// 根据cpcGrpUuid获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                               .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                               .Append(" and Groupuuid ='")
                               .Append(EscapeSql(groupuuid))
                               .Append("'");

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 根据planuuid查询相应的关键词，按Groupuuid分组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        /// <param name="groupUuids"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MSuperCrownkeyword>> GetKeywordsByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownkeyword>>();
            }
            StringBuilder sbWhere = new StringBuilder(" where ").
                Append("DeviceType=").Append((int)DeviceType.SuperCrown)
           .Append(" and Planuuid ='").Append(EscapeSql(planUuid))
                .Append("' and Groupuuid in ('")
                .Append(JoinSql(groupUuids))
                   .Append("')");
            // Grouping on both group and keyword uuid returns one row for each keyword.
            SqlGroup group = new SqlGroup
            {
                ColumnName = new string[] {
                    ESuperCrownkeyword.Groupuuid.ToString(), 
                    ESuperCrownkeyword.Keyworduuid.ToString()}
            };

            List<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, group);
            Dictionary<string, List<MSuperCrownkeyword>> rl = new Dictionary<string, List<MSuperCrownkeyword>>();
            // Keywords are bucketed by group uuid. A group with no keywords gets no entry in the
            // map.
            foreach (MSuperCrownkeyword cpcKeyword in list)
            {
                List<MSuperCrownkeyword> temp = null;
                if (rl.ContainsKey(cpcKeyword.Groupuuid))
                {
                    rl.TryGetValue(cpcKeyword.Groupuuid, out temp);
                }
                else
                {
                    temp = new List<MSuperCrownkeyword>();
                    rl.Add(cpcKeyword.Groupuuid, temp);
                }
                temp.Add(cpcKeyword);
            }
            return rl;
        }

        /// <summary>
        /// 根据uuid删除物理数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteByUuids(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                .Append(" and Keyworduuid in ('")
                .Append(JoinSql(extraIdeaUuids))
                .Append("')");

            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
        }

        /// <summary>
        /// 根据kwdId删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="kwdIds"></param>
        public static void DeleteByIds(DBKey key, long[] kwdIds)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                .Append(" and KeywordId in ('")
                .Append(string.Join("','", Array.ConvertAll(kwdIds, x => x.ToString())))
                .Append("')");

            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
        }

        /// <summary>
        /// 删除副本数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="extraIdeaUuids"></param>
        public static void DeleteShadowById(DBKey key, string[] extraIdeaUuids)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                .Append(" and Keyworduuid in ('")
                .Append(JoinSql(extraIdeaUuids))
                .Append("') and IsShadow=1 ");

            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
        }
        /// <summary>
        /// 删除该设备类型的全部关键词
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteAll(DBKey key)
        {
            StringBuilder sbWhere = new StringBuilder(" where ").Append("DeviceType=").Append((int)DeviceType.SuperCrown);
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
        }



        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownkeyword> extraIdeas, OnlineType tag)
        {
            // The tag is set on the models passed in, which changes the caller's objects, and then
            // the whole model is written back.
            foreach (MSuperCrownkeyword model in extraIdeas)
            {
                model.Tag = tag;
            }
            BMobileSuperCrownkeyword.Update(key, extraIdeas, null);
        }

        /// <summary>
        /// 上传时见关键词查出
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywords(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownkeyword> keywordRetList = new List<MSuperCrownkeyword>();

            // Plans listed in failedPlan are excluded from upload. Keywords in groups listed in
            // failedGroup are excluded as well.
            List<string> planUuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUuids.Add(plan.Planuuid);
                }
            }

            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append("DeviceType=").Append((int)DeviceType.SuperCrown)
                .Append(" and Planuuid in ('")
                .Append(JoinSql(planUuids))
                .Append("') and Groupuuid not in ('")
                .Append(JoinSql(failedGroup))
                .Append("') and Tag in (").Append((int)OnlineType.New)
                .Append(",").Append((int)OnlineType.Edit)
                .Append(",").Append((int)OnlineType.Del).Append(")");

            keywordRetList.AddRange(Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString()));

            return keywordRetList;
        }



        /// <summary>
        /// 获得该用户给服务器上的关键词的所有keywordId
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetKeywordIdsServer(DBKey key)
        {
            List<long> ids = new List<long>();
            string sql = " Where DeviceType=" + ((int)DeviceType.SuperCrown).ToString();
            List<MSuperCrownkeyword> keywords = Setting.iSuperCrownkeyword.GetList(key, sql);
            foreach (MSuperCrownkeyword keyword in keywords)
            {
                ids.Add(keyword.KeywordId);
            }
            return ids;
        }


        public static int GetTotalKeywordCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(
                key, "SELECT count(1) From SuperCrownKeyword where DeviceType=" + ((int)DeviceType.SuperCrown).ToString()));
        }

        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            // Every keyword in the plan gets the server plan id. Rows of other device types are
            // left alone.
            StringBuilder sb = new StringBuilder("UPDATE SuperCrownKeyword SET CpcPlanId = " + planid.ToString());
            sb.AppendFormat(" WHERE Planuuid = '{0}' and  DeviceType={1}", EscapeSql(planuuid), (int)DeviceType.SuperCrown);

            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sb.ToString());
        }

        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                // Each group's update is appended as a separate statement ending in a semicolon,
                // and all of them are sent in one call. An empty dictionary sends an empty string.
                sb.AppendFormat("UPDATE SuperCrownKeyword SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};",
                    item.Value, EscapeSql(item.Key), (int)DeviceType.SuperCrown);
            }
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sb.ToString());
        }
        /// <summary>
        /// 判断uuid是否有这种tag
        /// </summary>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit();
            // Only one row is needed to answer whether the tag exists.
            limit.EndLine = 1;
            StringBuilder sbWhere = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(string.Join("','", uuids.ToArray()))
                .Append("') and Tag = ").Append((short)tag);

            IList<MSuperCrownkeyword> ls = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, limit);

            if (ls != null && ls.Count > 0)
            {
                return true;
            }
            return false;
        }

        #region 刷新关键词状态
        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcSupercrownideaIdList == null || cpcSupercrownideaIdList.Count == 0)
            {
                return;
            }
            // Only the uuid and id columns are loaded. The models passed to Update hold just these
            // plus the fields set from the server lists.
            Dictionary<string, MSuperCrownkeyword> keywordIDDic = BMobileSuperCrownkeyword.GetKeywordByKeywordIds(aDbkey,
                cpcSupercrownideaIdList.ToArray(),
                 new List<ESuperCrownkeyword>() 
                       {
                            ESuperCrownkeyword.Keyworduuid,
                            ESuperCrownkeyword.KeywordId
                       }.ToArray());
            int ctAuditfailedReasons = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            int ctNotshowReasons = notshowReasons == null ? 0 : notshowReasons.Count;
            // If none of the ids match a local keyword, no update is issued and the callback is
            // never called.
            if (keywordIDDic != null && keywordIDDic.Count > 0)
            {
                SetkeywordIDDic(cpcSupercrownideaIdList, statusList, pauseList, qualities, auditfailedReasons, notshowReasons, isShows, keywordIDDic, ctAuditfailedReasons, ctNotshowReasons);
                Setting.iSuperCrownkeyword.Update(aDbkey, keywordIDDic.Values.ToList(), DeviceType.SuperCrown, AsyncUpdateQualityCallback);
            }
        }

        /// <summary>
        /// The lists run in parallel: index i in each one refers to the keyword id at index i in
        /// cpcSupercrownideaIdList. statusList, pauseList, qualities and isShows must each be at
        /// least that long. The two reason lists may be shorter or null, and missing entries leave
        /// the existing reason unchanged.
        /// </summary>
        private static void SetkeywordIDDic(List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, Dictionary<string, MSuperCrownkeyword> keywordIDDic, int ctAuditfailedReasons, int ctNotshowReasons)
        {
            for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
            {
                string cpcSupercrownideaid = cpcSupercrownideaIdList[i];
                // Ids from the server with no local row are skipped, so only keywords already
                // stored locally are updated.
                if (keywordIDDic.ContainsKey(cpcSupercrownideaid))
                {
                    // Any pause code other than 1 is read as not paused.
                    keywordIDDic[cpcSupercrownideaid].Pause = pauseList[i] == 1;
                    keywordIDDic[cpcSupercrownideaid].Status = (StatusAll)statusList[i];
                    keywordIDDic[cpcSupercrownideaid].CpcQuality = qualities[i];
                    if (ctAuditfailedReasons > i) keywordIDDic[cpcSupercrownideaid].AuditFailedReason = auditfailedReasons[i];
                    if (ctNotshowReasons > i) keywordIDDic[cpcSupercrownideaid].NotShowReason = notshowReasons[i];
                    keywordIDDic[cpcSupercrownideaid].IsShow = (long)isShows[i];
                }
            }
        }

        #endregion

        /// <summary>
        /// 查询指定关键词的本地状态集合
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sqlSb = new StringBuilder("select distinct localstate from SuperCrownKeyword where ");
            sqlSb.Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString());
            sqlSb.Append(" and keyworduuid in ('");
            sqlSb.Append(JoinSql(extraideaUuids));
            sqlSb.Append("')");
            return Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sqlSb.ToString());
        }

        /// <summary>
        /// 判断是否存在本地状态大于指定值的关键词
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // Checks for any keyword whose local state code is higher than the given code, and
            // stops at the first one.
            StringBuilder sqlSb = new StringBuilder("select localstate from SuperCrownKeyword where ");
            sqlSb.Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString());
            sqlSb.Append(" and localstate > ");
            sqlSb.Append((int)errorCode);
            sqlSb.Append(" limit 1");
            if (Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sqlSb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断同一计划、同一组下是否存在关键词
        /// </summary>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            string sql = string.Format("select count(1) from [SuperCrownKeyword] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}",
                EscapeSql(planuuid), EscapeSql(groupuuid), (int)DeviceType.SuperCrown);
            // Any count above zero means the group already holds a keyword.
            if (Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(key, sql)) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 按当前筛选引擎取交集，返回满足条件的Uuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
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
            return Setting.iSuperCrownkeyword.GetDistinctGroupUuids(key, wheres);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.SuperCrownKeyword);
        }

        public static List<MSuperCrownkeyword> GetListAll(DBKey key)
        {
            return Setting.iSuperCrownkeyword.GetList(key, null, null, null, null,
                new ESuperCrownkeyword[] 
                { 
                    ESuperCrownkeyword.Keyworduuid, 
                    ESuperCrownkeyword.Planuuid, 
                    ESuperCrownkeyword.Groupuuid, 
                    ESuperCrownkeyword.Pause, 
                    ESuperCrownkeyword.DeviceType 
                });
        }

        public static List<MSuperCrownkeyword> GetGroupUuids(DBKey key)
        {
            return Setting.iSuperCrownkeyword.GetList(key, null, null, null, null,
                new ESuperCrownkeyword[] { ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.Groupuuid });
        }

        public static void ExecuteNonQuery(DBKey key, string sql)
        {
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql);
        }

        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ESuperCrownkeyword column)
        {
            return Setting.iSuperCrownkeyword.GetDistinctColumnValuesByUuids(key, keywordUuids, column);
        }

        /// <summary>
        /// 根据Uuid获取关键词
        /// </summary>
        public static MSuperCrownkeyword GetKeywordByuuid(DBKey key, string uuid)
        {
            List<MSuperCrownkeyword> list = GetKeywordByUuiDs(key, new List<string>() { uuid });
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 根据Uuid列表获取关键词
        /// </summary>
        public static List<MSuperCrownkeyword> GetKeywordByUuiDs(DBKey key, List<string> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MSuperCrownkeyword>();
            }
            StringBuilder sbWhere = new StringBuilder(" where ")
                 .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                 .Append(" and Keyworduuid in ('")
                 .Append(JoinSql(ids))
                 .Append("')");

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString());
        }

        /// <summary>
        /// 根据Uuid数组查询指定列
        /// </summary>
        public static IList<MSuperCrownkeyword> GetListByIndex(DBKey key, string[] indexs, ESuperCrownkeyword[] columns)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                 .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                 .Append(" and Keyworduuid in ('")
                 .Append(JoinSql(indexs))
                 .Append("')");

            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, columns);
        }

        #region 更新制定元素

        /// <summary>
        /// 批量修改单条关键词的多个属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="updateValue">更新的属性名(key)和其值(value)</param>
        /// <param name="localState">更新为的本地状态</param>
        /// <param name="uuids">需要更新的关键词的ID列表</param>
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, ErrorCode localState, List<string> uuids)
        {
            StringBuilder sbSql = new StringBuilder("update SuperCrownKeyword set ");
            // Every row that matches gets this local state, even when no price or pause key is
            // present in updateValue.
            sbSql.Append(" localState=" + ((int)localState).ToString());

            List<SqlWhere> whereList = new List<SqlWhere>();

            //更改价格
            if (updateValue.ContainsKey("price"))
            {
                // The cast requires the boxed value to be a double, and line 892 requires a bool.
                // A value of any other boxed type throws InvalidCastException.
                double price = (double)updateValue["price"];
                sbSql.Append(",price=" + price.ToString());
                // Compares the new price with the stored backup. If they match, the price tag
                // returns to Normal, so setting a price back to its old value clears the pending
                // change. If they differ, the price tag becomes New.
                sbSql.AppendFormat(",priceTag=(case {0} when priceBackup then {1} else {2} end)", price, (int)OnlineType.Normal, (int)OnlineType.New);
            }

            //更改暂停状态
            if (updateValue.ContainsKey("pause"))
            {
                int pause = (bool)updateValue["pause"] ? 1 : 0;
                sbSql.Append(",Pause=" + pause.ToString());
                // Works like the price tag: a pause value equal to PauseBackup clears the pending
                // change, and any other value marks it New.
                sbSql.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)", pause, (int)OnlineType.Normal, (int)OnlineType.New);
                // This condition is added only to the first statement. Rows whose Pause already
                // equals the requested value keep their local state, price and tags, because only
                // rows that actually change are touched.
                SqlWhere wherePause = new SqlWhere();
                wherePause.ColumnName = ESuperCrownkeyword.Pause.ToString();
                wherePause.Search = SearchSign.NotEqual;
                wherePause.Value = pause;
                whereList.Add(wherePause);
            }
            StringBuilder sbUpdateTag = new StringBuilder();

            // Derives the overall tag after the field update. A row marked New or Del keeps that
            // mark, so a new keyword whose price changes is still uploaded as new. Otherwise a
            // pending price or pause change makes it Edit, and if neither field differs from its
            // backup the row returns to Normal.
            sbUpdateTag.Append("UPDATE [SuperCrownKeyword] SET tag=(case " +
                " when " + " tag = " + (int)OnlineType.New + " then " + (int)OnlineType.New +
                " when " + " tag = " + (int)OnlineType.Del + " then " + (int)OnlineType.Del +
                " when " + " priceTag = " + (int)OnlineType.New + " then " + (int)OnlineType.Edit +
                " when " + " PauseTag = " + (int)OnlineType.New + " then " + (int)OnlineType.Edit +
                " else " + (int)OnlineType.Normal + " end)");

            SqlWhere whereKwUuid = new SqlWhere();
            whereKwUuid.ColumnName = ESuperCrownkeyword.Keyworduuid.ToString();
            whereKwUuid.Search = SearchSign.In;
            whereKwUuid.Value = uuids.ToArray();
            whereKwUuid.Connection = ConnectionSign.And;
            whereList.Add(whereKwUuid);

            SqlWhere whereDeviceType = new SqlWhere();
            whereDeviceType.ColumnName = ESuperCrownkeyword.DeviceType.ToString();
            whereDeviceType.Search = SearchSign.Equal;
            whereDeviceType.Value = ((int)DeviceType.SuperCrown).ToString();
            whereDeviceType.Connection = ConnectionSign.And;
            whereList.Add(whereDeviceType);

            // The field update has to run before the tag recalculation, because the second
            // statement reads priceTag and PauseTag as the first statement left them.
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sbSql.ToString(), whereList);

            // Only the uuid and device-type conditions are reused here. The tag is recalculated
            // for every listed keyword, including those skipped by the pause condition.
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sbUpdateTag.ToString(), new List<SqlWhere>() { whereKwUuid, whereDeviceType });
        }
        #endregion
        public static void DataValidation(DBKey key, string[] groupuuids, string[] repeatTag)
        {
            Setting.iSuperCrownkeyword.DataValidation(key, groupuuids, repeatTag, DeviceType.SuperCrown);
        }

        public static List<string> GetSuperCrownKeywordUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
             .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
             .Append(" and RepeatTag in ('")
             .Append(JoinSql(repeatTags))
             .Append("')");
            List<MSuperCrownkeyword> keywordList = Setting.iSuperCrownkeyword.
                GetList(key, sbWhere.ToString(), null, null, null, new ESuperCrownkeyword[] { ESuperCrownkeyword.Keyworduuid });
            List<string> uuidList = new List<string>();
            keywordList.ForEach(i => uuidList.Add(i.Keyworduuid));
            return uuidList;
        }

        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, string[] uuids)
        {
            StringBuilder sbWhere = new StringBuilder(" where ")
                 .Append(" DeviceType=" + ((int)DeviceType.SuperCrown).ToString())
                 .Append(" and Keyworduuid in ('")
                 .Append(JoinSql(uuids))
                 .Append("')");
            List<MSuperCrownkeyword> keywords = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, new List<ESuperCrownkeyword>() { ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.RepeatTag }.ToArray());
            List<string> repTagList = new List<string>();
            keywords.ForEach(i => repTagList.Add(i.RepeatTag.ToString()));
            return repTagList;
        }

        /// <summary>
        /// 取出可恢复的关键词列表
        /// </summary>
        public static List<string> GetRestorableKeyword(DBKey key, List<string> uuids)
        {
            // A keyword is restorable when its KeywordId matches a CpcId in the keyword table
            // whose Pause value is not 3. Keywords with no match are left out.
            List<string> rlist = new List<string>();
            if (uuids == null || uuids.Count == 0)
            {
                return rlist;
            }
            List<MSuperCrownkeyword> kws = GetListByIndex(key, uuids.ToArray(), 
            new ESuperCrownkeyword[] { ESuperCrownkeyword.Keyworduuid, ESuperCrownkeyword.KeywordId }).ToList();


            if (kws != null && kws.Count > 0)
            {
                List<long> idlist = kws.Select(r => r.KeywordId).ToList();

                SqlWhere where1 = new SqlWhere();
                where1.ColumnName = EKeyWord.CpcId.ToString();
                where1.Search = SearchSign.In;
                where1.Value = Array.ConvertAll(idlist.ToArray(), x => x.ToString());
                where1.Connection = ConnectionSign.And;

                SqlWhere where2 = new SqlWhere();
                where2.ColumnName = EKeyWord.Pause.ToString();
                where2.Search = SearchSign.NotEqual;
                where2.Value = 3;
                where2.Connection = ConnectionSign.And;

                List<MKeyWord> kwds = Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where1, where2 }, null, null, null, new EKeyWord[] { EKeyWord.CpcId });

                if (kwds != null && kwds.Count > 0)
                {
                    List<long> kwdIds = kwds.Select(r => r.CpcId).ToList();

                    rlist = kws.Where(r => kwdIds.Contains(r.KeywordId)).Select(r => r.Keyworduuid).ToList();
                }
            }
            return rlist;
        }

        /// <summary>
        /// 获取校验状态已经不是可用的记录
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey)
        {
            List<MCheckFailedModel> mlist = new List<MCheckFailedModel>();
            return mlist;
        }
    }
}
