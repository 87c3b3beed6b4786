using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using RENNOTIA.DalSqlite.Common;

using RENNOTIA.Log;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Business rules for super crown keyword creatives. Almost every query here is limited to
    /// DeviceType PC; the few Mobile or device-parameterised methods are named or typed as such.
    /// </summary>
    public class BSuperCrownkeyword
    {

        #region 公共成员
        /// <summary>
        /// 绑定行
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        /// <summary>
        /// 加载时加载所有创词
        /// </summary>
        public static List<string> keywordIndexList = new List<string>();

        private static bool filterEnabled = false;

        public static bool FilterEnabled
        {
            set { filterEnabled = value; }
            get { return filterEnabled; }
        }

        /// <summary>
        /// Filters by name. Their results are intersected in GetUuidsByFilter, so each extra filter
        /// can only narrow the result, never widen it.
        /// </summary>
        private static Dictionary<string, Filter.BaseFilter> currentFilters = new Dictionary<string, Filter.BaseFilter>();

        public static Dictionary<string, Filter.BaseFilter> CurrentFilters
        {
            get { return BSuperCrownkeyword.currentFilters; }
        }

        /// <summary>
        /// 在筛选器的集合中增加或更新筛选器
        /// </summary>
        /// <param name="filters">筛选器集合</param>
        /// <remarks>集合中的筛选器名称如果有相同而类型不一样，以调用的筛选器集合中的筛选器类型为准</remarks>
        public static void AddFilters(Dictionary<string, Filter.BaseFilter> filters)
        {
            // A null value means "drop this filter". For a name not yet present a null is ignored,
            // and for an existing name it removes the entry. A non-null value always replaces, so
            // the caller's filter type wins.
            foreach (KeyValuePair<string, Filter.BaseFilter> item in filters)
            {
                if (!BSuperCrownkeyword.currentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                    {
                        BSuperCrownkeyword.currentFilters.Add(item.Key, item.Value);
                    }
                }
                else
                {
                    if (item.Value != null)
                    {
                        BSuperCrownkeyword.currentFilters[item.Key] = item.Value;
                    }
                    else
                    {
                        BSuperCrownkeyword.currentFilters.Remove(item.Key);
                    }
                }
            }
        }

        #endregion

        #region 界面加载时获得绑定数据
        /// <summary>
        /// Rebuilds keywordIndexList from the custom query. With filters active, only uuids that
        /// also pass every filter are kept, in the query's order.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex PCSuperCrownkeyword");
            SqlLimit sqllimit = new SqlLimit();
            #region 绑定行数、


            //数据表的行绑定进行时不进行绑定数据修改
            sqllimit.EndLine = 1000;
            // Both caches are reset before reloading so stale rows from a previous account or
            // filter never remain bound.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
                bindingDataKey.Clear();

            if (keywordIndexList != null && keywordIndexList.Count > 0)
                keywordIndexList.Clear();

            if (BSuperCrownkeyword.CurrentFilters.Count > 0)
            {
                // An empty filter result means no row passes; the check below then leaves
                // keywordIndexList empty rather than falling back to the unfiltered list.
                HashSet<string> SuperCrownkeywords = GetUuidsByFilter(key);

                List<string> indexs = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql);

                if (indexs != null && indexs.Count > 0 && SuperCrownkeywords.Count > 0)
                {
                    // Iterating the query result rather than the set keeps the page order from the
                    // SQL. For example, query [c,a,b] with filter set {a,c} gives [c,a].
                    foreach (string index in indexs)
                    {
                        if (SuperCrownkeywords.Contains(index))
                            keywordIndexList.Add(index);
                    }
                }
            }
            else
            {
                //过滤条件为空时翻页查询所关键词id
                keywordIndexList = Setting.iSuperCrownkeyword.GetCustomQuery(key, sql);
            }
            #endregion

            MyLog.Bll.Print.Debug("End GetBindingDataIndex PCSuperCrownkeyword");
        }
        #endregion

        #region 界面绑定数据表
        /// <summary>
        /// Loads full rows for the given uuids. Each value is quote-escaped by JoinEscaped before
        /// it is placed inside the IN ('...') list.
        /// </summary>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(indexs))
                .Append("')");
            #endregion
            return Setting.iSuperCrownkeyword.GetTableALL(key, sbWhere.ToString(), sorts, null, null);
        }
        #endregion

        #region 根据创意索引列表验证创意是否可以搬家
        /// <summary>
        /// 验证创意是否可以设为暂停或者启用
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="indexs">创意uuid列表</param>
        /// <param name="pause">设置的状态，true - 设为暂停，false - 设为启用</param>
        /// <returns>搜索到的需要更改的创意</returns>
        public static IList<MSuperCrownkeyword> GetListPauseByIndex(DBKey key, long[] indexs, bool pause)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(string.Join("','", Array.ConvertAll(indexs, x => x.ToString())))
                .Append("') and pause<>")
                .Append(pause ? 1 : 0);


            #endregion
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(),null,null,null);
        }

        /// <summary>
        /// Returns creatives whose Tag is anything but NoNeedUpdate, i.e. those with a pending
        /// local change that a restore could undo.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(indexs))
                .Append("') and Tag <>")
                .Append((short)OnlineType.NoNeedUpdate);


            #endregion
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null);
        }

        #endregion

        #region 根据关键词组删除创意
        /// <summary>
        /// Deletes every PC creative under the given groups. The callback is passed through to the
        /// data layer, which decides when it fires.
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            #region 删除创意
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Groupuuid in ('")
                .Append(JoinEscaped(cpcGroupuuids))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }
        #endregion

        #region 增加修改
        /// <summary>
        /// 新增一个创意，推荐使用List版本
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="model">要增加的创意</param>
        public static MSuperCrownkeyword Insert(DBKey key, MSuperCrownkeyword model, AsyncCallback InsertAsyncCallbackEvent)
        {
            #region 插入
            List<MSuperCrownkeyword> list = Setting.iSuperCrownkeyword.Insert(key, new List<MSuperCrownkeyword>() { model }, InsertAsyncCallbackEvent);
            if (list == null || list.Count == 0)
                return null;
            return list[0];
            #endregion
        }
        /// <summary>
        /// 新增创意列表
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="list">要增加的创意</param>
        public static void Insert(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            #region 插入
            Setting.iSuperCrownkeyword.Insert(key, list, InsertAsyncCallbackEvent);
            #endregion
        }
        /// <summary>
        /// 更新一个创意，推荐使用List版本
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="model">要更新的创意</param>
        public static void Update(DBKey key, MSuperCrownkeyword model, AsyncCallback UpdateAsyncCallbackEvent)
        {
            #region 更新
            Setting.iSuperCrownkeyword.Update(key, new List<MSuperCrownkeyword>() { model }, DeviceType.PC, UpdateAsyncCallbackEvent);
            #endregion
        }
        /// <summary>
        /// 更新创意列表
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="list">要更新的创意</param>
        public static void Update(DBKey key, List<MSuperCrownkeyword> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            #region 更新
            // The entries are removed only after the write, so a failing Update leaves the bound
            // rows in place.
            Setting.iSuperCrownkeyword.Update(key, list, DeviceType.PC, UpdateAsyncCallbackEvent);
            //更新数据完成之后将绑定列移除防止进行的特殊操作
            foreach (MSuperCrownkeyword model in list)
            {
                if (bindingDataKey.ContainsKey(model.Keyworduuid))
                    bindingDataKey.Remove(model.Keyworduuid);
            }
            #endregion
        }
        #endregion

        #region 判断是否存在这个值
        /// <summary>
        /// 判断指定创意中是否存在该列不等于给定值的创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="col">列名</param>
        /// <param name="value">值</param>
        /// <returns>假如是存在，返回true</returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, List<string> uuids)
        {
            StringBuilder sbSql = new StringBuilder("select Keyworduuid ");
            sbSql.Append("from [SuperCrownKeyword] where 1=1 ");
            sbSql.Append(" and DeviceType=" + ((int)DeviceType.PC).ToString());
            sbSql.AppendFormat(" and \"{0}\" != '{1}' and keyworduuid in ('", col == null ? null : col.Replace("\"", "\"\""), EscapeSql(value));
            sbSql.Append(JoinEscaped(uuids.ToArray()));
            // limit 0,1 stops at the first hit, because only existence matters.
            sbSql.Append("') limit 0,1");
            List<string> list = Setting.iSuperCrownkeyword.GetCustomQuery(key, sbSql.ToString());

            return list != null && list.Count > 0 ? true : false;
        }

        #endregion

        #region 根据计划ID删除超级皇冠创意

        /// <summary>
        /// 根据计划Id删除超级皇冠创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="cpcPlanIds">被删除的计划Id集合</param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            #region 删除创意
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and CpcPlanId in ('")
                .Append(JoinEscaped(cpcPlanIds))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            #region 删除创意
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Planuuid in ('")
                .Append(JoinEscaped(planuuids))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }
        #endregion


        #region 根据关键词UID数据个数

        /// <summary>
        /// Counts rows with Isdelete=1 over all device types; no DeviceType condition is added
        /// here.
        /// </summary>
        public static int KeywordCount(DBKey key)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = ColumnName.ESuperCrownkeyword.Isdelete.ToString(),
                Search = SearchSign.EQ,
                Value = 1
            };
            var result = Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { sqlWhere }, null, null, null);
            return Convert.ToInt32(result);
        }


        #endregion

        #region 根据关键词UID数据个数

        /// <summary>
        /// Counts rows with Pause=0 and Isdelete=1, again across all device types.
        /// </summary>
        public static int EnabledKeywordCount(DBKey key)
        {
            List<SqlWhere> lsg=new List<SqlWhere>();
            SqlWhere s2 = new SqlWhere()
            {
                ColumnName = ColumnName.ESuperCrownkeyword.Pause.ToString(),
                Search = SearchSign.EQ,
                Value = 0
            };
            lsg.Add(s2);
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = ColumnName.ESuperCrownkeyword.Isdelete.ToString(),
                Search = SearchSign.EQ,
                Value = 1
            };
            lsg.Add(sqlWhere);
            var result = Setting.iSuperCrownkeyword.ExecuteScalar(key, "count(1)", lsg, null, null, null);
            return Convert.ToInt32(result);
        }


        #endregion


        #region 根据关键词UID数据

        /// <summary>
        /// Maps KeywordId (as text) to the model. Rows with KeywordId 0 are skipped, and when ids
        /// repeat the first row wins, so the map never throws on a duplicate key.
        /// </summary>
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds, ColumnName.ESuperCrownkeyword[] columns)
        {
            #region 按关键词ID查询关键词
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and KeywordId in ('")
                .Append(JoinEscaped(KeywordIds))
                .Append("')")
                .Append(" ");
            List<MSuperCrownkeyword> models = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, columns);
            Dictionary<string, MSuperCrownkeyword> dic = new Dictionary<string, MSuperCrownkeyword>();
            foreach (MSuperCrownkeyword model in models)
            {
                if (model.KeywordId != 0 && !dic.ContainsKey(model.KeywordId.ToString()))
                {
                    dic.Add(model.KeywordId.ToString(), model);
                }
            }
            return dic;
            #endregion
        }
        public static Dictionary<string, MSuperCrownkeyword> GetKeywordByKeywordIds(DBKey key, string[] KeywordIds)
        {
            return GetKeywordByKeywordIds(key, KeywordIds, null);
        }

        /// <summary>
        /// Returns the first match for the uuid, or null when none exists.
        /// </summary>
        public static MSuperCrownkeyword GetKeywordByuuid(DBKey key, string uuid)
        {
            List<MSuperCrownkeyword> models = GetKeywordByUuiDs(key, new List<string>() { uuid });
            if (models.Count != 0)
                return models[0];
            return null;
        }
        public static List<MSuperCrownkeyword> GetKeywordByUuiDs(DBKey key, List<string> ids)
        {
            // An empty or null id list returns an empty list without touching the database.
            if (ids == null || ids.Count == 0)
                return new List<MSuperCrownkeyword>();
            #region 按关键词ID查询关键词
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(ids.ToArray()))
                .Append("')");
            List<MSuperCrownkeyword> models = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null);
            return models;
            #endregion
        }
        public static List<MSuperCrownkeyword> GetKeywordByIDs(DBKey key, List<long> ids)
        {
            if (ids == null || ids.Count == 0)
                return new List<MSuperCrownkeyword>();
            #region 按关键词ID查询关键词
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and KeywordId in ('")
                .Append(string.Join("','", Array.ConvertAll(ids.ToArray(), x => x.ToString())))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null);
            #endregion
        }

        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuids(DBKey key, string[] groupuuid)
        {
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and  Groupuuid in ('")
                .Append(JoinEscaped(groupuuid))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null);
        }

        /// <summary>
        /// Single-group variant. The value is escaped the same way as in the IN-list versions.
        /// </summary>
        public static IList<MSuperCrownkeyword> GetKeywordByGroupuuid(DBKey key, string groupuuid)
        {
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Groupuuid ='")
                .Append(EscapeSql(groupuuid))
                .Append("'");
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null);
        }

        /// <summary>
        /// Groups the plan's creatives by Groupuuid. Groups with no creative do not appear as keys.
        /// A null or empty planUuid returns an empty map.
        /// </summary>
        public static Dictionary<string, List<MSuperCrownkeyword>> GetKeywordsByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            #region 绑定
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MSuperCrownkeyword>>();
            }

            var where = new StringBuilder(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Planuuid ='").Append(EscapeSql(planUuid)).Append("' and Groupuuid in ('").Append(JoinEscaped(groupUuids))
                .Append("')");

            SqlGroup group = new SqlGroup()
            {
                ColumnName = new string[] { ColumnName.ESuperCrownkeyword.Groupuuid.ToString(), ColumnName.ESuperCrownkeyword.Keyworduuid.ToString() }
            };


            var ui = Setting.iSuperCrownkeyword.GetList(key, where.ToString(), null, group, null);

            var result = new Dictionary<string, List<MSuperCrownkeyword>>();

            foreach (var model in ui)
            {
                List<MSuperCrownkeyword> item = null;
                // The first model of a group creates that group's list; later models are appended
                // to the same list instance.
                if (result.ContainsKey(model.Groupuuid))
                {
                    result.TryGetValue(model.Groupuuid, out item);
                }
                else
                {
                    item = new List<MSuperCrownkeyword>();
                    result.Add(model.Groupuuid, item);
                }
                item.Add(model);
            }

            return result;

            #endregion

        }
        #endregion

        #region 根据索引删除创意
        /// <summary>
        /// 按创意的UUID删除创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="kwduuids">创意UUID数组</param>
        public static void DeleteByUuids(DBKey key, string[] kwduuids)
        {
            #region 删除创意
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(kwduuids))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
            #endregion
        }

        /// <summary>
        /// 按创意的CPC_ID删除创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="kwdIds">关键词Id数组</param>
        public static void DeleteByIds(DBKey key, long[] kwdIds)
        {
            #region 删除关键词
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and KeywordId in ('")
                .Append(string.Join("','", Array.ConvertAll(kwdIds, x => x.ToString())))
                .Append("')");
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
            #endregion
        }
        #endregion

        #region 本地恢复Demo恢复数据
        /// <summary>
        /// 删除所有的创意
        /// </summary>
        /// <param name="key">数据库名称</param>
        public static void DeleteAll(DBKey key)
        {
            #region 删除关键词
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString());
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
            #endregion
        }
        #endregion

        #region 获得关键词的搬家状态
        /// <summary>
        /// 更新创意搬家状态
        /// </summary>
        /// <param name="key">数据库名称</param>
        /// <param name="extraIdeas">需要更改状态的创意</param>
        public static void UpdateStateByIDs(DBKey key, List<MSuperCrownkeyword> extraIdeas, OnlineType tag)
        {
            #region 更新搬家的标志位
            foreach (MSuperCrownkeyword model in extraIdeas)
            {
                model.Tag = tag;
            }
            Update(key, extraIdeas, null);
            #endregion
        }
        #endregion

        #region 上传验证
        /// <summary>
        /// 获得上传计划是否与其他计划冲突     
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywords(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            List<MSuperCrownkeyword> SuperCrownkeywordsLoad = new List<MSuperCrownkeyword>();
            #region 获得全部字段

            #region 获得关键词
            //获得关键词的uuid

            List<string> planUuids = new List<string>();
            foreach (var plan in planSelect)
            {
                // Failed plans are filtered out in memory, so their groups need not be listed in
                // failedGroup.
                if (!failedPlan.Contains(plan.Planuuid))
                {
                    planUuids.Add(plan.Planuuid);
                }
            }
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and  Planuuid in ('")
                .Append(JoinEscaped(planUuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(JoinEscaped(failedGroup.ToArray()))
                .Append("') and Tag in (")
                .Append(MyTools.MyToInt32(OnlineType.Add))
                .Append(",")
                .Append(MyTools.MyToInt32(OnlineType.Modify))
                .Append(",")
                .Append(MyTools.MyToInt32(OnlineType.NoChange))
                .Append(")");

            SuperCrownkeywordsLoad.AddRange(Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null));
            #endregion

            #endregion

            return SuperCrownkeywordsLoad;
        }
        #endregion


        /// <summary>
        /// 获取创意Uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<string> GetUploadSuperCrownkeyworduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            #region 获得全部字段

            #region 获得关键词
            //获得关键词的uuid
            List<MSuperCrownkeyword> models = new List<MSuperCrownkeyword>();

            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and  Planuuid in ('")
                .Append(JoinEscaped(planuuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(JoinEscaped(notGroupuuids.ToArray()))
                .Append("') and Tag =" + ((int)tag))
                .Append(" and localstate=" + (0).ToString());

            models.AddRange(Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null));
            #endregion

            #endregion

            return models.Select(r => r.Keyworduuid).ToList();
        }

        /// <summary>
        /// Mobile counterpart of GetUploadSuperCrownkeyworduuids with the same tag and localstate
        /// rules.
        /// </summary>
        public static List<string> GetUploadMobileSuperCrownkeyworduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            #region 获得全部字段

            #region 获得关键词
            //获得关键词的uuid
            List<MSuperCrownkeyword> models = new List<MSuperCrownkeyword>();

            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and  Planuuid in ('")
                .Append(JoinEscaped(planuuids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(JoinEscaped(notGroupuuids.ToArray()))
                .Append("') and Tag =" + ((int)tag))
                .Append(" and localstate=" + (0).ToString());

            models.AddRange(Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null));
            #endregion

            #endregion

            return models.Select(r => r.Keyworduuid).ToList();
        }



        /// <summary>
        /// 获得上传计划是否与其他计划冲突     
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetUploadSuperCrownkeywordsCount(DBKey key, List<string> planUUids, List<string> NotInGroupUUids, DeviceType type)
        {

            #region 获得全部字段
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append("   Planuuid in ('")
                .Append(JoinEscaped(planUUids.ToArray()))
                .Append("') and Groupuuid not in ('")
                .Append(JoinEscaped(NotInGroupUUids.ToArray()))
                .Append("') and Tag <>")
                .Append(MyTools.MyToInt32(OnlineType.NoNeedUpdate))
                .Append(" and DeviceType =" + ((int)type).ToString());
            #region 绑定
            ColumnName.ESuperCrownkeyword[] columns = new ColumnName.ESuperCrownkeyword[]
            {
                    ColumnName.ESuperCrownkeyword.Keyworduuid,
                    ColumnName.ESuperCrownkeyword.Keyword,
                    ColumnName.ESuperCrownkeyword.Tag
            };
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, columns);
            #endregion
            #endregion

        }



        /// <summary>
        /// 获取关键词的所有关键词
        /// </summary>
        /// <returns></returns>
        public static List<long> GetKeywordIdsServer(DBKey key)
        {
            List<long> ids = new List<long>();
            string where = " Where DeviceType=" + ((int)DeviceType.PC).ToString();
            foreach (var item in Setting.iSuperCrownkeyword.GetList(key, where, null, null, null, null))
            {
                ids.Add(item.KeywordId);
            }
            return ids;
        }

        public static int GetTotalKeywordCount(DBKey key)
        {
            String sql = "SELECT count(1) From SuperCrownKeyword where DeviceType=" + ((int)DeviceType.PC).ToString();
            return MyTools.MyToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(key, sql));
        }

        /// <summary>
        /// 更新所有关键词的计划Id
        /// </summary>
        /// <param name="planuuid">计划UUID</param>
        /// <param name="planid">计划Id</param>
        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            // Copies the server plan id onto all PC creatives of the local plan after that plan is
            // uploaded.
            StringBuilder sqlBuilder = new StringBuilder("UPDATE SuperCrownKeyword SET CpcPlanId = " + planid.ToString());

            sqlBuilder.AppendFormat(" WHERE Planuuid = '{0}' and DeviceType={1}", EscapeSql(planuuid), (int)DeviceType.PC);
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sqlBuilder.ToString());
        }


        /// <summary>
        /// 更新所有关键词的组Id
        /// </summary>
        /// <param name="grpUuidAndIdDic">组UUID与组Id的对应关系</param>
        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sqlBuilder = new StringBuilder();
            // Builds one batch of statements separated by semicolons, one per group, sent in a
            // single call. An empty map sends an empty batch.
            foreach (KeyValuePair<string, long> item in grpUuidAndIdDic)
            {
                sqlBuilder.AppendFormat("UPDATE SuperCrownKeyword SET GroupId = {0} WHERE Groupuuid = '{1}' and DeviceType={2};", item.Value, EscapeSql(item.Key), (int)DeviceType.PC);
            }
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sqlBuilder.ToString());

        }


        /// <summary>
        /// 判断是否有相应状态的超级皇冠创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            SqlLimit sl = new SqlLimit()
            {
                EndLine = 1
            };
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(uuids.ToArray()))
                .Append("') and Tag = ")
                .Append((Int16)tag);
            var list = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, sl);
            return list != null && list.Count > 0;

        }


        /// <summary>
        /// 根据服务器返回的状态更新创意
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <returns></returns>
        public static void updateStatus(DBKey aDbkey, List<string> cpcSupercrownkeywordIdList, List<int> statusList,
           List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcSupercrownkeywordIdList == null || cpcSupercrownkeywordIdList.Count == 0)
                return;
            // Only Keyworduuid and KeywordId are loaded, so the update writes the status fields
            // onto these partial models by uuid.
            Dictionary<string, MSuperCrownkeyword> keywordIDDic = BSuperCrownkeyword.GetKeywordByKeywordIds(aDbkey,
                cpcSupercrownkeywordIdList.ToArray(), new ColumnName.ESuperCrownkeyword[]{
                            ColumnName.ESuperCrownkeyword.Keyworduuid,
                            ColumnName.ESuperCrownkeyword.KeywordId
                }
                );
            // Reason lists are often shorter than the id list; their lengths guard the index in
            // GetMSuperCrownkeywordDic.
            int ctAuditfailedReasons = auditfailedReasons == null ? 0 : auditfailedReasons.Count;
            int ctNotShowReasons = notshowReasons == null ? 0 : notshowReasons.Count;
            if (keywordIDDic != null && keywordIDDic.Count > 0)
            {
                for (int i = 0; i < cpcSupercrownkeywordIdList.Count; i++)
                {
                    string id = cpcSupercrownkeywordIdList[i];
                    GetMSuperCrownkeywordDic(statusList, pauseList, qualities, auditfailedReasons, notshowReasons, isShows, keywordIDDic, ctAuditfailedReasons, ctNotShowReasons, i, id);
                }
                // Every locally found creative is written, even if its id was absent from the
                // server list; ids unknown locally are ignored.
                Setting.iSuperCrownkeyword.Update(aDbkey, keywordIDDic.Values.ToList(), DeviceType.PC, AsyncUpdateQualityCallback);
            }

        }

        /// <summary>
        /// 获取MSuperCrownkeyword的更新队列
        /// </summary>
        /// <param name="statusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="qualities"></param>
        /// <param name="auditfailedReasons"></param>
        /// <param name="notshowReasons"></param>
        /// <param name="isShows"></param>
        /// <param name="keywordIDDic"></param>
        /// <param name="ctAuditfailedReasons"></param>
        /// <param name="ctNotShowReasons"></param>
        /// <param name="i"></param>
        /// <param name="id"></param>
        private static void GetMSuperCrownkeywordDic(List<int> statusList, List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, Dictionary<string, MSuperCrownkeyword> keywordIDDic, int ctAuditfailedReasons, int ctNotShowReasons, int i, string id)
        {
            // Ids the server returned but which are not stored locally are skipped.
            if (keywordIDDic.ContainsKey(id))
            {
                // The server encodes pause as 1 for paused; any other value means enabled.
                keywordIDDic[id].Pause = pauseList[i] == 1;
                keywordIDDic[id].Status = (StatusAll)statusList[i];
                keywordIDDic[id].CpcQuality = qualities[i];
                // The reason is set only when the list reaches index i; otherwise the existing
                // value is kept.
                if (ctAuditfailedReasons > i)
                    keywordIDDic[id].AuditFailedReason = auditfailedReasons[i];
                if (ctNotShowReasons > i)
                    keywordIDDic[id].NotShowReason = notshowReasons[i];
                keywordIDDic[id].IsShow = isShows[i];
            }
        }
        /// <summary>
        /// 获取指定创意的本地状态集合
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="extraideaUuids"></param>
        /// <returns></returns>
        public static HashSet<int> isHaveOtherLocalState(DBKey dBKey, List<string> extraideaUuids)
        {
            StringBuilder sbSql = new StringBuilder("select distinct localstate from SuperCrownKeyword where ");
            sbSql.Append(" DeviceType=" + ((int)DeviceType.PC).ToString());
            sbSql.Append(" and keyworduuid in ('");
            sbSql.Append(JoinEscaped(extraideaUuids.ToArray()));
            sbSql.Append("')");
            return Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sbSql.ToString());
        }

        /// <summary>
        /// 判断是否存在本地状态大于所给参数的创意
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode">存在大于所给参数的Localstate，则返回True</param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder sbSql = new StringBuilder("select localstate from SuperCrownKeyword where ");
            sbSql.Append(" DeviceType=" + ((int)DeviceType.PC).ToString());
            sbSql.Append(" and localstate > ");
            sbSql.Append((int)errorCode);
            sbSql.Append(" limit 1");
            if (Setting.iSuperCrownkeyword.GetCustomQueryLocalState(dBKey, sbSql.ToString()).Count > 0)
                return true;
            return false;
        }
        /// <summary>
        /// 判断创意组中是否存在创意
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool IsHaveSameIdeaInOneGroup(DBKey key, string planuuid, string groupuuid)
        {
            string sql = string.Format("select count(1) from [SuperCrownKeyword] where Planuuid='{0}' and Groupuuid='{1}' and DeviceType={2}",
                EscapeSql(planuuid), EscapeSql(groupuuid), (int)DeviceType.PC);
            if (Convert.ToInt32(Setting.iSuperCrownkeyword.ExecuteScalarCustom(key, sql)) <= 0)
                return false;
            return true;
        }

        //返回已筛选的uuids
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> uuids = new HashSet<string>();
            if (BSuperCrownkeyword.currentFilters != null && BSuperCrownkeyword.currentFilters.Count > 0)
            {
                bool first = true;
                foreach (Filter.BaseFilter item in BSuperCrownkeyword.currentFilters.Values)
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

        #region 查询与更新
        /// <summary>
        /// 获取Sql查询条件中的关键词组Uuids
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <returns></returns>
        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iSuperCrownkeyword.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// 获取当前最大PC工具超级皇冠创意UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.SuperCrownkeyword);
        }

        /// <summary>
        /// 获得当前账户下全部超级皇冠创意集合
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetListAll(DBKey key)
        {
            ColumnName.ESuperCrownkeyword[] SuperCrownkeyColumns = new ColumnName.ESuperCrownkeyword[]
                {
                    ColumnName.ESuperCrownkeyword.Keyworduuid,
                    ColumnName.ESuperCrownkeyword.Planuuid,
                    ColumnName.ESuperCrownkeyword.Groupuuid,
                    ColumnName.ESuperCrownkeyword.KeywordId,
                    ColumnName.ESuperCrownkeyword.Status,
                    ColumnName.ESuperCrownkeyword.AuditFailedReason,
                    ColumnName.ESuperCrownkeyword.CpcQuality,
                    ColumnName.ESuperCrownkeyword.IsShow,
                    ColumnName.ESuperCrownkeyword.NotShowReason,
                    ColumnName.ESuperCrownkeyword.Pause,
                    ColumnName.ESuperCrownkeyword.Isdelete
                };
            return Setting.iSuperCrownkeyword.GetList(key, null, null, null, null, SuperCrownkeyColumns);
        }

        /// <summary>
        /// 获得当前账户下全部超级皇冠创意关键词组UUID集合
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MSuperCrownkeyword> GetGroupUuids(DBKey key)
        {
            ColumnName.ESuperCrownkeyword[] SuperCrownkeyColumns = new ColumnName.ESuperCrownkeyword[]{
                    ColumnName.ESuperCrownkeyword.Keyworduuid,
                    ColumnName.ESuperCrownkeyword.Groupuuid
                };
            return Setting.iSuperCrownkeyword.GetList(key, null, null, null, null, SuperCrownkeyColumns);
        }

        public static IList<MSuperCrownkeyword> GetListByIndex(DBKey key, string[] indexs, ColumnName.ESuperCrownkeyword[] columns)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(indexs))
                .Append("')");
            return Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(), null, null, null, columns);
            #endregion
        }

        /// <summary>
        /// 执行Sql语句
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql">Sql语句</param>
        public static void ExecuteNonQuery(DBKey key, string sql)
        {
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sql);
        }
        #region 烂方法
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey key, List<string> keywordUuids, ColumnName.ESuperCrownkeyword column)
        {
            return Setting.iSuperCrownkeyword.GetDistinctColumnValuesByUuids(key, keywordUuids, column);
        }
        /// <summary>
        /// 更新数据通过筛选的值
        /// </summary>
        /// <param name="key"></param>
        /// <param name="updateValue"></param>
        /// <param name="localState"></param>
        /// <param name="uuids"></param>
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, ErrorCode localState, List<string> uuids)
        {
            #region update SupCrownKeyword set 创意
            StringBuilder sbSql = new StringBuilder("update SuperCrownKeyword set ");
            sbSql.Append(" localState=" + ((int)localState).ToString());

            List<SqlWhere> sqlWhereList = new List<SqlWhere>()
                ;
            double value1;
            if (updateValue.ContainsKey("price"))
            {
                // priceTag is 0 when the new price equals priceBackup and 1 otherwise. For
                // example, backup 1.5 with new price 1.5 gives 0, and a new price of 2 gives 1.
                sbSql.Append(",price=" + (value1 = (double)updateValue["price"]).ToString());
                sbSql.AppendFormat(",priceTag=(case {0} when priceBackup then {1} else {2} end)",
                    value1, 0, 1);
            }
            if (updateValue.ContainsKey("pause"))
            {
                var value = ((bool)updateValue["pause"]) ? 1 : 0;
                sbSql.Append(",Pause=" + value.ToString());
                sbSql.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)",
                    value, 0, 1);
                // Rows already at the requested pause value are excluded from the first statement,
                // so their PauseTag and localState stay as they were.
                SqlWhere sqlWhere4 = new SqlWhere()
                {
                    ColumnName = ColumnName.ESuperCrownkeyword.Pause.ToString(),
                    Search = SearchSign.NE,
                    Value = value
                };
                sqlWhereList.Add(sqlWhere4);
            }

            #endregion
            #region 更新目前的tag标记 
            StringBuilder sbSqlTag = new StringBuilder();
            // Tags 1 and 3 are kept. Otherwise a set price or pause flag makes tag 2, and with
            // neither flag tag becomes 0. The first two branches take precedence, so a row with
            // tag 1 and priceTag 1 stays 1.
            sbSqlTag.Append("UPDATE [SuperCrownKeyword] SET tag=(case " +
                " when  tag = 1" +
                " then 1" +
                " when  tag = 3" +
                " then 3" +
                " when  priceTag = 1" +
                " then 2" +
                " when  PauseTag = 1" +
                " then 2" +
                " else 0 end)");
            #endregion

            #region 更新执行条件
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = ColumnName.ESuperCrownkeyword.Keyworduuid.ToString(),
                Search = SearchSign.IN,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.AND
            };
            sqlWhereList.Add(sqlWhere);
            //isdelete=1
            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = ColumnName.ESuperCrownkeyword.Isdelete.ToString(),
                Search = SearchSign.EQ,
                Value = "1",
                Connection = ConnectionSign.AND
            };
            sqlWhereList.Add(sqlWhere1);

            #endregion

            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sbSql.ToString(), sqlWhereList);
            // The tag pass uses only the uuid and Isdelete conditions, not the pause filter, so it
            // also recomputes tag for rows skipped by the first statement.
            Setting.iSuperCrownkeyword.ExecuteNonQuery(key, sbSqlTag.ToString(), new List<SqlWhere>() { sqlWhere, sqlWhere1 });
        }
        /// <summary>
        /// Each call draws a new uuid from the shared generator for this type.
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.SuperCrownkeyword);
        }

        /// <summary>
        /// 由创建编辑-创建页面创意标题存在时更改为唯一基础地域发起请求更改
        /// 更改本地的搬家状态（假如本地数据存在服务器端绑定关系存在问题，则将状态改为服务器端重复）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <param name="repeatTag"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, string[] repeatTag)
        {
            Setting.iSuperCrownkeyword.DataValidation(key, groupuuids, repeatTag, DeviceType.PC);
        }

        /// <summary>
        /// 获得重复标记下的创意uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="repeatTags"></param>
        public static List<string> GetSuperCrownKeywordUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and RepeatTag in ('")
                .Append(JoinEscaped(repeatTags))
                .Append("')");
            var SuperCrownkeywords = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(),
                null, null, null, new ColumnName.ESuperCrownkeyword[] { ColumnName.ESuperCrownkeyword.Keyworduuid });
            List<string> uuidList = new List<string>();
            SuperCrownkeywords.ForEach(i =>
                uuidList.Add(i.Keyworduuid));

            return uuidList;
            #endregion
        }

        /// <summary>
        /// One entry per matching creative, so the same RepeatTag can appear several times.
        /// </summary>
        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, string[] uuids)
        {
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and Keyworduuid in ('")
                .Append(JoinEscaped(uuids))
                .Append("')");
            var SuperCrownkeywords = Setting.iSuperCrownkeyword.GetList(key, sbWhere.ToString(),
                null, null, null, new ColumnName.ESuperCrownkeyword[] { 
                    ColumnName.ESuperCrownkeyword.Keyworduuid,ColumnName.ESuperCrownkeyword.RepeatTag});
            List<string> repTagList = new List<string>();
            SuperCrownkeywords.ForEach(i =>
                repTagList.Add(i.RepeatTag.ToString()));
            return repTagList;
            #endregion
        }

        /// <summary>
        /// Keeps uuids whose KeywordId matches a keyword row with Isdelete other than 3. An empty
        /// or null input returns an empty list without a query.
        /// </summary>
        public static List<string> GetRestorableKeyword(DBKey key, List<string> uuids)
        {
            List<string> restorableKeyword = new List<string>();
            if (uuids == null || uuids.Count == 0)
                return restorableKeyword;
            List<MSuperCrownkeyword> SuperCrownkeywords = GetListByIndex(key,
                 uuids.ToArray(), new ColumnName.ESuperCrownkeyword[]{
                    ColumnName.ESuperCrownkeyword.Keyworduuid,
                    ColumnName.ESuperCrownkeyword.KeywordId
                     }
                 ).ToList();
            if (SuperCrownkeywords != null && SuperCrownkeywords.Count > 0)
            {
                List<long> cpcIds = SuperCrownkeywords.Select(r => r.KeywordId).ToList();
                var sqlWhere = new SqlWhere()
                {
                    ColumnName = EKeyWord.Id.ToString(),
                    Search = SearchSign.IN,
                    Value = Array.ConvertAll(cpcIds.ToArray(), x => x.ToString()),
                    Connection = ConnectionSign.AND
                };
                var sqlWhere1 = new SqlWhere()
                {
                    ColumnName = EKeyWord.Isdelete.ToString(),
                    Search = SearchSign.NE,
                    Value = 3,
                    Connection = ConnectionSign.AND
                };
                EKeyWord[] columns = new EKeyWord[]
                {EKeyWord.Id};
                List<MKeyWord> kwds = Setting.iKeyWord.GetList(key,
                    new List<SqlWhere>() { sqlWhere, sqlWhere1 },
                    null, null, null, columns);
                if (kwds != null && kwds.Count > 0)
                {


                    // Matching uses CpcId of the loaded keywords against KeywordId of the
                    // creatives; when nothing is found the result stays empty.
                    List<long> kwdIds = kwds.Select(r => r.CpcId).ToList();
                    restorableKeyword = SuperCrownkeywords.Where(r =>
                        kwdIds.Contains(r.KeywordId)
                        ).Select(r => r.Keyworduuid).ToList();
                }
            }
            return restorableKeyword;
        }
        /// <summary>
        /// 获取可检验的
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="list"></param>
        /// <param name="type"></param>
        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<string> list, DeviceType type)
        {
            List<MCheckFailedModel> failedCheck = new List<MCheckFailedModel>();
            var sqlList = Setting.iSuperCrownkeyword.getFailedlist(dbkey, list, type);

            return sqlList;
        }
        /// <summary>
        /// 按UUID获取创意
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="list"></param>
        public static List<MSuperCrownkeyword> GetSuperCrownKeywordByUUIds(DBKey dbkey, List<string> list)
        {
            if (list == null || list.Count == 0)
                return null;
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.PC).ToString())
                .Append(" and KeyworduuId in ('")
                .Append(JoinEscaped(list.ToArray()))
                .Append("')");

            return Setting.iSuperCrownkeyword.GetList(dbkey, sbWhere.ToString(), null, null, null);
            #endregion
        }

        /// <summary>
        /// Mobile counterpart; it also returns null on empty input.
        /// </summary>
        public static List<MSuperCrownkeyword> GetMobileSuperCrownKeywordByUUIds(DBKey dbkey, List<string> list)
        {
            if (list == null || list.Count == 0)
                return null;
            #region 绑定
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" where ")
                .Append(" DeviceType=" + ((int)DeviceType.Mobile).ToString())
                .Append(" and KeyworduuId in ('")
                .Append(JoinEscaped(list.ToArray()))
                .Append("')");

            return Setting.iSuperCrownkeyword.GetList(dbkey, sbWhere.ToString(), null, null, null);
            #endregion
        }
        #endregion

        #endregion

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        /// <param name="value">字符串值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转义并以','连接字符串列表
        /// </summary>
        /// <param name="values">字符串值</param>
        /// <returns></returns>
        private static string JoinEscaped(string[] values)
        {
            return string.Join("','", Array.ConvertAll(values, x => EscapeSql(x)));
        }

    }
}
