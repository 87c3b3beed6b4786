/*
 * Maintains the bindings between input words and word packages (styles), where each bind row ties
 * a bind uuid to a style, a plan and a group, with an online status. Each query is built as a list
 * of SqlWhere conditions joined with And and passed to Setting.iInputStyleBind. Insert, Update,
 * Delete, DeleteByPlanuids and DeleteByGroupUuids gather the style uuids they touch and then call
 * UpdatePlanAndGroupCountByStyleuuid, so the plan and group counts stored on those styles are
 * recomputed. The filter dictionary and the index list filled by GetBindingDataIndex are static,
 * so every caller shares them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using System.Linq;

using RENNOTIA.Bll.Filter;
using RENNOTIA.DalSqlite;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    public class BInputStyleBind
    {
        /// <summary>
        /// Shared static map; GetBindingDataIndex clears it at the start of every run.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Bind index list produced by GetBindingDataIndex. With filters it is cleared and
        /// refilled; without filters the field is replaced by the list the query returns.
        /// </summary>
        public static List<string> inputStyleBindIndexList = new List<string>();

        #region 过滤器

        /// <summary>
        /// Registered filters keyed by name. AddFilters changes them, and GetUuidsByFilter combines
        /// their results with AND.
        /// </summary>
        static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }
        static bool filterEnabled = false;
        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }
        #endregion

        /// <summary>
        /// Delegates to the shared generator with the inputStyleBind generator type, so the new ids
        /// belong to this table's sequence.
        /// </summary>
        public static string NewUUID(DBKey key)
        {
            return DalSqlite.Common.UUIDGenerator.NewUUID(key, UUIDGeneratorType.inputStyleBind);
        }
        /// <summary>
        /// The affected style uuids are taken from the input before the insert, and the counts are
        /// recomputed only after the rows are written. This order lets the recount see the new
        /// binds.
        /// </summary>
        public static void Insert(DBKey aDbkey, List<MInputStyleBind> inputStyleBindList,AsyncCallback InsertAsyncCallbackEvent)
        {
            //查找受影响的styleids
            List<string>  affectStyleids= inputStyleBindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            Setting.iInputStyleBind.Insert(aDbkey, inputStyleBindList, InsertAsyncCallbackEvent);
            //重新更新计划数和推广组数
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, affectStyleids);
        }
        /// <summary>
        /// An empty or null list returns an empty result without querying. Otherwise rows whose
        /// Binduuid is in the list are returned.
        /// </summary>
        public static List<MInputStyleBind> GetInputStyleBindByUuids(DBKey key, List<string> uuids) {
            if(uuids == null || uuids.Count==0){
                return new List<MInputStyleBind>();
            }
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids.ToArray()
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where });
        }
        /// <summary>
        /// 查找回收站绑定的词包词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetListRestoreByUuids(DBKey key, List<string> uuids) {
            // An empty or null list returns early with an empty result.
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyleBind>();
            }
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids.ToArray()
            };
            // Excludes rows whose Online equals Head, so only binds in the other states are
            // returned.
            SqlWhere where2 = new SqlWhere()
            {
                Connection=ConnectionSign.And,
                ColumnName = EInputStyleBind.Online.ToString(),
                Search = SearchSign.NotEqual,
                Value = (int)OnlineType.Head
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where,where2 });
        }

        public static List<MInputStyleBind> GetList(DBKey key)
        {
            return Setting.iInputStyleBind.GetList(key);
        }
        public static List<MInputStyleBind> GetListExceptDelete(DBKey key)
        {
            // Keeps every row except those whose Online equals Delete.
            SqlWhere where2 = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Online.ToString(),
                Search = SearchSign.NotEqual,
                Value = (int)OnlineType.Delete
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where2 });
        }
        /// <summary>
        /// 根据词包uuids查找绑定的input词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleUuids"></param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetListByStyleUuid(DBKey key, List<string> styleUuids) {
            // An empty or null list returns early; otherwise all binds whose Styleuuid is in the
            // list are returned.
            if (styleUuids == null || styleUuids.Count == 0) {
                return new List<MInputStyleBind>();
            }
            //查询绑定的inputUuids
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.Include,
                Value = styleUuids.ToArray()
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where });
        }
        /// <summary>
        /// Deletes, in one call, every bind whose Styleuuid is in the array.
        /// </summary>
        public static void DeleteByStyleUuids(DBKey aDbkey, string[] uuids)
        {

            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids
            };

            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where },null);
        }

        /// <summary>
        /// 通过计划Id删除关联表记录
        /// </summary>
        /// <param name="aDbkey">数据库名称</param>
        /// <param name="uuids">计划Id数组</param>
        public static void DeleteByPlanuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Planuuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids
            };
            //将数据先查询出来
            List<MInputStyleBind> inputStyleBindList = Setting.iInputStyleBind.GetList(aDbkey, new List<SqlWhere>() { where });
            // When no bind matches, both the delete and the recount are skipped.
            if(inputStyleBindList.Count==0){
                return;
            }
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where },null);
            //查找受影响的styleids
            List<string>  affectStyleids= inputStyleBindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            //重新更新计划数和推广组数
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, affectStyleids);
        }
        /// <summary>
        /// 通过推广组Id删除关联表记录
        /// </summary>
        /// <param name="aDbkey">数据库名称</param>
        /// <param name="uuids">推广组Id数组</param>
        public static void DeleteByGroupUuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids
            };
            //将数据先查询出来
            List<MInputStyleBind> inputStyleBindList = Setting.iInputStyleBind.GetList(aDbkey, new List<SqlWhere>() { where });
            if(inputStyleBindList.Count==0){
                return;
            }
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where },null);
            //查找受影响的styleids
            List<string>  affectStyleids= inputStyleBindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            //重新更新计划数和推广组数
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, affectStyleids);
        }

        /// <summary>
        /// Returns the matching binds as a DataTable rather than as model objects, selecting by
        /// Binduuid.
        /// </summary>
        public static DataTable GetTableAll(DBKey key, string[] indexs)
        {
            SqlWhere iswhere = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = indexs
            };

            return Setting.iInputStyleBind.GetTabllAll(key, new List<SqlWhere>() { iswhere });
        }
        /// <summary>
        /// The update is written first, then the counts of every style named in bindList are
        /// recomputed.
        /// </summary>
        public static void Update(DBKey aDbkey, List<MInputStyleBind> bindList)
        {
            Setting.iInputStyleBind.Update(aDbkey, bindList,null);
            List<string> affectStyleids = bindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            //重新更新计划数和推广组数
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, affectStyleids);
        }
        /// <summary>
        /// Returns the binds of one style that sit in the given groups, using Styleuuid equal AND
        /// Groupuuid in the list. A null or empty group list returns empty without querying.
        /// </summary>
        public static List<MInputStyleBind> GetBindsByCancelGroups(DBKey aDbkey, string styleuuid, List<string> cancelGroupUuids)
        {
            if (cancelGroupUuids == null || cancelGroupUuids.Count==0) {
                return new List<MInputStyleBind>();
            }
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.Equal,
                Value = styleuuid
            };
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.Include,
                Value = cancelGroupUuids.ToArray()
            };
            return Setting.iInputStyleBind.GetList(aDbkey, new List<SqlWhere>() { where1, where2 });
        }
        /// <summary>
        /// Selects binds whose plan is in planuuids AND whose group is not in GroupUuids AND whose
        /// Online is not Head. Both lists are turned into arrays, so neither may be null.
        /// </summary>
        public static List<MInputStyleBind> GetUploadInputStyleBinds(DBKey dbkey, List<string> planuuids, List<string> GroupUuids)
        {
            List<SqlWhere> queryWhere = new List<SqlWhere>();
            SqlWhere condition = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Planuuid.ToString(),
                Search = SearchSign.Include,
                Value = planuuids.ToArray()
            };
            queryWhere.Add(condition);
            SqlWhere condition1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.NotInclude,
                Value = GroupUuids.ToArray()
            };
            queryWhere.Add(condition1);
            SqlWhere condition2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Online.ToString(),
                Search = SearchSign.NotEqual,
                Value = OnlineType.Head
            };
            queryWhere.Add(condition2);
            return Setting.iInputStyleBind.GetList(dbkey, queryWhere);
        }
        /// <summary>
        /// Conditions are Online equal to tag AND plan in planuuids AND group not in notGroupuuids.
        /// Only the Binduuid of each matching row is returned.
        /// </summary>
        public static List<string> GetUploaduuIds(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            List<SqlWhere> where = new List<SqlWhere>();
            SqlWhere w1 = new SqlWhere
            {
                ColumnName = EIdea.Online.ToString(),
                Search = SearchSign.Equal,
                Value = tag
            };
            where.Add(w1);
            SqlWhere w2 = new SqlWhere
            {
                Connection = ConnectionSign.And,
                ColumnName = EIdea.Planuuid.ToString(),
                Search = SearchSign.Include,
                Value = planuuids.ToArray()
            };
            where.Add(w2);
            SqlWhere condition1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EIdea.Groupuuid.ToString(),
                Search = SearchSign.NotInclude,
                Value = notGroupuuids.ToArray()
            };
            where.Add(condition1);
            return Setting.iInputStyleBind.GetList(key, where).Select(s => s.Binduuid).ToList();
        }

        public static void Delete(DBKey aDbkey, List<MInputStyleBind> bindList)
        {
            // Style uuids are collected before the delete, while the bind objects still describe
            // which styles lose binds.
            List<string> affectStyleids = bindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            string[] uuids = bindList.Select(b => b.Binduuid.ToString()).ToArray();

            SqlWhere iswhere = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids
            };
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { iswhere }, null);
            //重新更新计划数和推广组数
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, affectStyleids);
        }


        /// <summary>
        /// Rebuilds inputStyleBindIndexList from the custom SQL. Whether the filter path is used
        /// depends on CurrentFilters.Count. When filters exist, only query results that also appear
        /// in the filter set are kept, and they stay in query order. For example, a query giving a,
        /// b, c with a filter set {b, c, d} yields b, c. If either side is empty, the list stays
        /// empty.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            ((MyLogParent)MyLog.Bll).Print.Debug("Begin GetBindingDataIndex InputStyleBind");
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (inputStyleBindIndexList != null && inputStyleBindIndexList.Count > 0)
            {
                inputStyleBindIndexList.Clear();
            }
            if (BInputStyleBind.CurrentFilters.Count > 0)
            {
                HashSet<string> uuids = BInputStyleBind.GetUuidsByFilter(key);
                List<string> styleUuids = Setting.iInputStyleBind.GetCustomQuery(key, sql);
                if (styleUuids != null && styleUuids.Count > 0 && uuids.Count > 0)
                {
                    foreach (string uuid in styleUuids)
                    {
                        //获取满足过滤条件的Uuids 
                        if (uuids.Contains(uuid))
                        {
                            inputStyleBindIndexList.Add(uuid);
                        }
                    }
                }
            }
            else
            {
                inputStyleBindIndexList = Setting.iInputStyleBind.GetCustomQuery(key, sql);
            }
            ((MyLogParent)MyLog.Bll).Print.Debug("End GetBindingDataIndex InputStyleBind");

        }
        #region 词包绑定词过滤方法
        /// <summary>
        /// 获取满足过滤条件的Uuids
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // When no filter is registered, the set stays empty.
            HashSet<string> stringList = new HashSet<string>();
            if (BInputStyleBind.currentFilters != null && currentFilters.Count > 0)
            {
                bool firstFlag = true;
                foreach (var kv in BInputStyleBind.currentFilters.Values)
                {
                    // The first filter's result is unioned into the empty set, which copies it,
                    // and each later result is intersected with it. For example, {1,2,3} and then
                    // {2,3,4} gives {2,3}. Dictionary order does not change the final set.
                    if (firstFlag)
                    {
                        firstFlag = false;
                        stringList.UnionWith(kv.Exceute(key));
                    }
                    else
                    {
                        stringList.IntersectWith(kv.Exceute(key));
                    }
                }
            }
            return stringList;
        }
        /// <summary>
        /// 添加一组过滤条件
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // For a key not yet present, a non-null filter is added and a null one is ignored. For
            // an existing key, a non-null value replaces the filter and a null value removes it.
            foreach (var kv in filters)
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

        /// <summary>
        /// EndLine = 1 limits the query to one row, because only existence is needed. The result is
        /// true when any bind in uuids has Online equal to tag.
        /// </summary>
        public static bool IsHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids.ToArray()
            };
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Online.ToString(),
                Search = SearchSign.Equal,
                Value = (int)tag
            };
            IList<MInputStyleBind> ideaList = Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where, where1 }, null, null, limit);
            return ideaList != null && ideaList.Count > 0;
        }

        /// <summary>
        /// 是否有其他状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool IsHaveOtherValue(DBKey key,string colName, string value, List<string> uuids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            List<SqlWhere> list = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = colName,
                Search = SearchSign.NotEqual,
                Value = value
            };
            list.Add(where1);

            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.Include,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };
            list.Add(where);
            IList<MInputStyleBind> ideaList = Setting.iInputStyleBind.GetList(key, list, null, null, limit);
            return ideaList != null && ideaList.Count > 0;
        }


        /// <summary>
        /// The data layer works out which styles need new plan and group counts, and
        /// BInputStyle.Update writes those styles back.
        /// </summary>
        public static void UpdatePlanAndGroupCountByStyleuuid(DBKey aDbkey, List<string> styleUuids)
        {
            List<MInputStyle> upInputStyle=Setting.iInputStyleBind.GetNeedUpdateInputListByStyleuuids(aDbkey, styleUuids);
            //更新词包计划数和推广组数
            BInputStyle.Update(aDbkey, upInputStyle, null);
        }
    }
}
