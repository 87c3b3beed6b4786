/*
 * Business-layer access to bind rows that link a style (Styleuuid) to plans and groups; each row
 * is identified by Binduuid and carries a Tag state, and all storage goes through
 * Setting.iInputStyleBind. Queries are built as lists of SqlWhere conditions joined with And. The
 * write methods Insert, Update, Delete, DeleteByPlanuids and DeleteByGroupUuids collect the
 * distinct Styleuuid values of the rows they touch and then call
 * UpdatePlanAndGroupCountByStyleuuid, so the affected MInputStyle records are refreshed after each
 * change. For list display, static filter and index state is shared by all callers. AddFilters
 * edits the filter set, and GetBindingDataIndex rebuilds the index list, keeping only IDs that
 * pass every filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using RENNOTIA.Bll.Filter;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Log;
namespace RENNOTIA.Bll
{
    public class BInputStyleBind
    {
        #region 过滤器
        /// <summary>
        /// Read and written only through FilterEnabled. GetBindingDataIndex decides whether to
        /// filter by the count of currentFilters, not by this flag.
        /// </summary>
        private static bool filterEnabled = false;

        public static bool FilterEnabled
        {
            get { return BInputStyleBind.filterEnabled; }
            set { BInputStyleBind.filterEnabled = value; }
        }
        /// <summary>
        /// Hands out the live dictionary, so callers can change it directly without the
        /// null-removal rules of AddFilters.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return BInputStyleBind.currentFilters; }
        }
        /// <summary>
        /// GetBindingDataIndex clears this map at the start of each load.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// The unfiltered branch of GetBindingDataIndex replaces this field with the query's own
        /// list, so a reference taken earlier stops seeing later loads.
        /// </summary>
        public static List<String> inputStyleBindIndexList = new List<String>();
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        #endregion
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.StyleBind);
        }
        //绑定方式
        public static void Insert(DBKey aDbkey, List<MInputStyleBind> inputStyleBindList, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Style IDs are collected before the insert and the recount runs after it, so the
            // refreshed records include the new rows. Duplicates are removed so each style is
            // refreshed once.
            List<string> sids = inputStyleBindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            Setting.iInputStyleBind.Insert(aDbkey, inputStyleBindList, InsertAsyncCallbackEvent);
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, sids);
        }


        /// <summary>
        /// 不包括废弃的
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetInputStyleBindByUuids(DBKey key, List<string> uuids)
        {
            // Null or empty input returns a new empty list without querying.
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyleBind>();
            }
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids.ToArray()
            };

            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where });
        }
        /// <summary>
        /// 包括废弃的
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetListRestoreByUuids(DBKey key, List<string> uuids)
        {
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyleBind>();
            }
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids.ToArray()
            };
            // Adds Tag != 0 to the Binduuid match, so rows whose Tag is 0 are left out.
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Tag.ToString(),
                Search = SearchSign.NotEquals,
                Value = 0
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where, where1 });
        }
        public static List<MInputStyleBind> GetList(DBKey key)
        {
            return Setting.iInputStyleBind.GetList(key);
        }
        public static List<MInputStyleBind> GetListExceptDelete(DBKey key)
        {
            // Keeps every row whose Tag differs from OnlineType.Drop, compared as its int value.
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Tag.ToString(),
                Search = SearchSign.NotEquals,
                Value = (int)OnlineType.Drop
            };
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where1 });
        }
        /// <summary>
        /// 查询关联关系集合，实际查询条件为，实际上绑定方式不一定存在，但是根据styleuuid查询，只会返回绑定方式所绑定的关联关系
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleUuids">绑定方式uuid</param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetListByStyleUuid(DBKey key, List<string> styleUuids)
        {
            if (styleUuids == null || styleUuids.Count == 0)
            {
                return new List<MInputStyleBind>();
            }
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = styleUuids.ToArray()
            };
            // Returns every bind row of the listed styles, whatever their Tag.
            return Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where });
        }
        /// <summary>
        /// 删除的是关联关系
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="uuids"></param>
        public static void DeleteByStyleUuids(DBKey aDbkey, string[] uuids)
        {
            // Deletes every bind row of the given styles with no prior read and no recount, unlike
            // the plan and group deletes below.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids
            };
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where });
        }
        /// <summary>
        /// 删除的是关联关系
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="uuids"></param>
        public static void DeleteByPlanuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Planuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids
            };
            // Rows are read before deleting so their Styleuuid values are still known for the
            // recount. When nothing matches, neither the delete nor the recount runs.
            List<MInputStyleBind> bindings = Setting.iInputStyleBind.GetList(aDbkey, new List<SqlWhere>() { where });
            if (bindings.Count == 0)
            {
                return;
            }
            // The delete reuses the exact condition of the read, so it removes the same rows whose
            // styles were collected.
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where });
            List<string> sids = bindings.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, sids);
        }
        /// <summary>
        /// 删除的是关联关系
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="uuids"></param>
        public static void DeleteByGroupUuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids
            };
            // Uses the same read, delete and recount order as DeleteByPlanuids, keyed on
            // Groupuuid.
            List<MInputStyleBind> bindings = Setting.iInputStyleBind.GetList(aDbkey, new List<SqlWhere>() { where });
            if (bindings.Count == 0)
            {
                return;
            }
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where });
            List<string> sids = bindings.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, sids);
        }

        /// <summary>
        /// 为绑定数据加载专用。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static DataTable GetTableAll(DBKey key, string[] indexs)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = indexs,
            };
            // Returns the matching rows as a DataTable rather than as model objects.
            return Setting.iInputStyleBind.GetTabllAll(key, new List<SqlWhere>() { where });
        }

        public static void Update(DBKey aDbkey, List<MInputStyleBind> bindList)
        {
            Setting.iInputStyleBind.Update(aDbkey, bindList);
            // Counts are refreshed for the Styleuuid values the passed rows carry, read after the
            // update is sent.
            List<string> sids = bindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, sids);
        }
        /// <summary>
        /// 获取取消绑定方式中的关联关系
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="styleuuid">绑定方式uuid</param>
        /// <param name="cancelGroupUuids">取消绑定的关联关系涉及到的推广组</param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetBindsByCancelGroups(DBKey aDbkey, string styleuuid, List<string> cancelGroupUuids)
        {
            // An empty group list returns no rows instead of matching on the style alone.
            if (cancelGroupUuids == null || cancelGroupUuids.Count == 0)
            {
                return new List<MInputStyleBind>();
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Styleuuid.ToString(),
                Search = SearchSign.Equal,
                Value = styleuuid
            };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = cancelGroupUuids.ToArray()
            };
            wheres.Add(where1);
            return Setting.iInputStyleBind.GetList(aDbkey, wheres);
        }

        /// <summary>
        /// 获取上传的绑定关系
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <param name="GroupUuids"></param>
        /// <returns></returns>
        public static List<MInputStyleBind> GetUploadInputStyleBinds(DBKey dbkey, List<string> planuuids, List<string> GroupUuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Selects rows in the given plans, outside the given groups, and whose Tag is not
            // OnlineType.On. Both lists must be non-null, because ToArray is called on them.
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Planuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = planuuids.ToArray()
            };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Groupuuid.ToString(),
                Search = SearchSign.EqualsNotIn,
                Value = GroupUuids.ToArray()
            };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Tag.ToString(),
                Search = SearchSign.NotEquals,
                Value = OnlineType.On
            };
            wheres.Add(where2);
            return Setting.iInputStyleBind.GetList(dbkey, wheres);

        }
        /// <summary>
        /// 获取绑定的创意的Uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<string> GetUploaduuIds(DBKey key, List<string> planuuids, List<string> notGroupuuids, OnlineType tag)
        {
            // Uses the same plan and group conditions plus an exact Tag match. Only the Binduuid
            // of each resulting row is returned.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EIdea.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = tag
            };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EIdea.Planuuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = planuuids.ToArray()
            };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EIdea.Groupuuid.ToString(),
                Search = SearchSign.EqualsNotIn,
                Value = notGroupuuids.ToArray()
            };
            wheres.Add(where2);
            List<MInputStyleBind> binds = Setting.iInputStyleBind.GetList(key, wheres);
            return binds.Select(s => s.Binduuid).ToList<String>();
        }
        public static void Delete(DBKey aDbkey, List<MInputStyleBind> bindList)
        {
            // Style IDs are read from the passed rows before deletion. The delete matches on
            // Binduuid only, so the other fields of bindList need not match the stored rows.
            List<string> sids = bindList.Select(b => b.Styleuuid.ToString()).Distinct().ToList();
            string[] bindUuids = bindList.Select(b => b.Binduuid.ToString()).ToArray();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = bindUuids
            };
            Setting.iInputStyleBind.Delete(aDbkey, new List<SqlWhere>() { where });
            UpdatePlanAndGroupCountByStyleuuid(aDbkey, sids);
        }

        /// <summary>
        /// 绑定值从缓存中获得
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static void GetBindingDataIndex(DBKey key, String sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex InputStyleBind");
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;
            // Both caches are emptied first, so a load with no matches leaves them empty rather
            // than holding the previous result.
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
                // With filters set, the filter set is computed first and then the raw query runs,
                // and the query's order is kept. For example, query [a, b, c] with filter set {c,
                // a} gives [a, c]. An empty filter result leaves the list empty.
                HashSet<String> selectFilter = BInputStyleBind.GetUuidsByFilter(key);
                List<String> dtAllfilter = Setting.iInputStyleBind.GetCustomQuery(key, sql, parameters);
                if (dtAllfilter != null && dtAllfilter.Count > 0 && selectFilter.Count > 0)
                {
                    foreach (String index in dtAllfilter)
                    {
                        if (selectFilter.Contains(index))
                        {
                            inputStyleBindIndexList.Add(index);
                        }
                    }
                }
            }
            else
            {
                // Without filters, the query's list replaces the field as is.
                inputStyleBindIndexList = Setting.iInputStyleBind.GetCustomQuery(key, sql, parameters);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex InputStyleBind");
        }

        /// <summary>
        /// 遍历当前的过滤器，选取符合所有过滤器的数据。
        /// </summary>
        /// <param name="key"></param>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            HashSet<string> inputBindFilted = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                // The first filter seeds the set and each later one narrows it, so the result is
                // the intersection: {a,b,c} and {b,c,d} give {b,c}. With no filters the set is
                // empty, not everything. The order in which filters are enumerated does not change
                // the result.
                bool isFirst = true;
                foreach (BaseFilter filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        inputBindFilted.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        inputBindFilted.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return inputBindFilted;
        }
        /// <summary>
        /// 向Dictionary添加Filter。
        /// 
        /// 如果Filter为null,则将相应的项从Dictionary删除。
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // A non-null value adds or replaces the filter under its key. A null value removes an
            // existing key and is ignored for an absent one, so {"x": null} removes filter x only
            // if it is present.
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                if (!currentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                    {
                        currentFilters.Add(item.Key, item.Value);
                    }
                }
                else
                {
                    if (item.Value != null)
                    {
                        currentFilters[item.Key] = item.Value;
                    }
                    else
                    {
                        currentFilters.Remove(item.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 现在只用在绑定删除的时候用，判断绑定的创意是否存在其他绑定的值
        /// 所以，validateColumnName以绑定数据为主
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static Boolean IsHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            // Returns true when the query, limited by EndLine 1, yields any row whose Binduuid is
            // in uuids and whose Tag equals the int value of tag.
            SqlLimit limit = new SqlLimit()
            {
                EndLine = 1
            };
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids.ToArray(),
            };

            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyleBind.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = (int)tag,
            };
            IList<MInputStyleBind> ideaUuids = Setting.iInputStyleBind.GetList(key, new List<SqlWhere>() { where, where1 }, null, null, limit);
            return (ideaUuids != null && ideaUuids.Count > 0);
        }

        /// <summary>
        /// 现在只用在绑定删除的时候用，判断绑定的创意是否存在其他绑定的值
        /// 所以，validateColumnName以绑定数据为主
        /// </summary>
        /// <param name="key"></param>
        /// <param name="colName"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static Boolean IsHaveOtherValue(DBKey key, string colName, string value,List<string> uuids)
        {
            // colName is used as a column name exactly as given. The result is true when any bind
            // in uuids has a value in that column other than value. For example, colName Planuuid,
            // value p1 and uuids [b1, b2] give true if b1 or b2 belongs to another plan.
            SqlLimit limit = new SqlLimit()
            {
                EndLine = 1
            };
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = colName,
                Search = SearchSign.NotEquals,
                Value = value,
            };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere()
            {
                ColumnName = EInputStyleBind.Binduuid.ToString(),
                Search = SearchSign.EqualsIn,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };
            wheres.Add(where1);
            IList<MInputStyleBind> ideaUuids = Setting.iInputStyleBind.GetList(key, wheres, null, null, limit);
            return (ideaUuids != null && ideaUuids.Count > 0); 
        }
        /// <summary>
        /// 绑定关系影响cpcStyleInput中的绑定创意数和绑定推广组数。
        /// 每次绑定关系变动后，进行重新绑定创意数和推广组数。
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="styleUuids"></param>
        public static void UpdatePlanAndGroupCountByStyleuuid(DBKey aDbkey, List<string> styleUuids)
        {
            // The data layer picks and builds the MInputStyle records for these styles, and
            // BInputStyle.Update saves them. No counting happens in this method itself, so the
            // count logic sits in GetNeedUpdateInputListByStyleuuids.
            List<MInputStyle> all = Setting.iInputStyleBind.GetNeedUpdateInputListByStyleuuids(aDbkey, styleUuids);
            BInputStyle.Update(aDbkey, all);
        }
    }
}
