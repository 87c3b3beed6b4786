/*
 * Business layer for input styles. It builds SqlWhere conditions and hands them to
 * Setting.iInputStyle for reads, counts, inserts, updates and deletes, together with the picture
 * rows and group bindings tied to each style. Shadow styles are told apart by IsShadow and found
 * by StyleId, while ordinary lookups go by Styleuuid. Static state is shared by every caller:
 * filters registered through AddFilters are intersected by GetUuidsByFilter and applied by
 * GetBindingDataIndex to fill inputStyleIndexList, and bindingDataKey holds rows by uuid, emptied
 * on each index rebuild and pruned by Update. Deletes cascade from style rows to pictures and
 * bindings.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Bll.Filter;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;

namespace RENNOTIA.Bll
{
    public partial class BInputStyle
    {
        /// <summary>
        /// Rows keyed by Styleuuid and shared across calls; GetBindingDataIndex empties it, and
        /// Update removes the entry of every style it writes, so no row from before an update stays
        /// cached here.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Style uuids from the last GetBindingDataIndex call, in query order; the branch without
        /// filters replaces the list object instead of filling the existing one.
        /// </summary>
        public static List<string> inputStyleIndexList = new List<string>();
        /// <summary>
        /// Active filters under caller-chosen keys; AddFilters edits it and GetUuidsByFilter
        /// intersects the results of all entries.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

        private static bool filterEnabled = false;

        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }

        /// <summary>
        /// Splits groups for one style's tree: groups already bound to styleuuid go, with their
        /// plans, into the checked lists, and other groups are offered only while they have fewer
        /// than 5 bindings of any style. HashSets drop duplicates, so each plan appears once per
        /// list, but one plan can be in both the checked and unchecked plan lists when its groups
        /// fall on both sides.
        /// </summary>
        public static void GetNoInputStylePlanAndGroup(DBKey key,
            string styleuuid,
            out List<string> treePlans,
            out List<string> treeGroups,
            out List<string> treeCheckedPlans,
            out List<string> treeCheckedGroups)
        {
            var plans = new HashSet<string>();
            var groups = new HashSet<string>();
            var checkedPlans = new HashSet<string>();
            var checkedGroups = new HashSet<string>();
            var dbgroups = BGroup.GetList(key, EGroup.Groupuuid, EGroup.Planuuid);
            var bindings = BInputStyleBind.GetListExceptDelete(key);
            var closeGroups = new HashSet<string>();
            var closeCountGroups = new Dictionary<string, int>();

            // One pass counts bindings per group and marks the groups this style is bound to; two
            // bindings to the same group count 2 toward its total.
            foreach (var binding in bindings)
            {
                if (!closeCountGroups.ContainsKey(binding.Groupuuid))
                {
                    closeCountGroups[binding.Groupuuid] = 0;
                }
                closeCountGroups[binding.Groupuuid]++;
                if (binding.Styleuuid == styleuuid)
                {
                    closeGroups.Add(binding.Groupuuid);
                }
            }
            foreach (var group in dbgroups)
            {
                // Bound groups are checked whatever their count, e.g. a group with 5 bindings, one
                // of them to this style, still shows as checked.
                if (closeGroups.Contains(group.Groupuuid))
                {
                    checkedPlans.Add(group.Planuuid);
                    checkedGroups.Add(group.Groupuuid);
                }
                else if (!closeCountGroups.ContainsKey(group.Groupuuid) || closeCountGroups[group.Groupuuid] < 5)
                {
                    // Reached for a group with no binding at all (absent from closeCountGroups) or
                    // with 1 to 4 bindings; a group with 5 bindings, all to other styles, lands in
                    // no list.
                    plans.Add(group.Planuuid);
                    groups.Add(group.Groupuuid);
                }
            }
            treePlans = plans.ToList();
            treeGroups = groups.ToList();
            treeCheckedPlans = checkedPlans.ToList();
            treeCheckedGroups = checkedGroups.ToList();
        }

        /// <summary>
        /// Rebuilds inputStyleIndexList from a caller-supplied SQL query that yields style uuids,
        /// emptying both shared collections first.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex InputStyle");

            var page = new SqlLimit();
            page.EndLine = 1000;
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (inputStyleIndexList != null && inputStyleIndexList.Count > 0)
            {
                inputStyleIndexList.Clear();
            }

            // With filters active, only query results also in the filter intersection are kept, in
            // query order: query [a,b,c] with filter set {c,a} gives [a,c]. An empty intersection
            // leaves the list empty.
            if (CurrentFilters.Count > 0)
            {
                var filterHash = GetUuidsByFilter(key);
                var indexList = Setting.iInputStyle.GetCustomQuery(key, sql, parameters);
                if (indexList != null && indexList.Count > 0 && filterHash.Count > 0)
                {
                    foreach (var index in indexList)
                    {
                        if (filterHash.Contains(index))
                        {
                            inputStyleIndexList.Add(index);
                        }
                    }
                }
            }
            else
            {
                // Without filters the field becomes the query's list exactly as returned.
                inputStyleIndexList = Setting.iInputStyle.GetCustomQuery(key, sql, parameters);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex InputStyle");
        }

        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, MelrorixEnum.UUIDGeneratorType.InputStyle);
        }

        public static int GetInputStyleCount(DBKey key)
        {
            return Setting.iInputStyle.GetInputStyleCount(key);
        }

        /// <summary>
        /// Loads full table rows whose Styleuuid is one of indexs, ordered by sorts.
        /// </summary>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere>() { where }, sorts);
        }

        public static DataTable GetTableBySearchText(DBKey key, List<SqlSort> sorts, string searchText)
        {
            // An empty search, or one equal to the fixed prompt text, falls back to every style
            // not marked Deleted.
            if (!string.IsNullOrEmpty(searchText) && !searchText.Equals("请输入搜索内容"))
            {
                // The three clauses go in this order: MainTitle match, Or SubTitle match, And
                // LocalState not Deleted; how And and Or are grouped is left to the query builder.
                var where1 = new SqlWhere()
                {
                    ColumnName = EInputStyle.MainTitle.ToString(),
                    Search = SearchSign.Ciphertext,
                    Value = searchText
                };

                var where2 = new SqlWhere()
                {
                    Connection = ConnectionSign.Or,
                    ColumnName = EInputStyle.SubTitle.ToString(),
                    Search = SearchSign.Ciphertext,
                    Value = searchText
                };

                var where3 = new SqlWhere()
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EInputStyle.LocalState.ToString(),
                    Search = SearchSign.NotEqual,
                    Value = (int)EStyleLocalState.Deleted
                };

                return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere>() { where1, where2, where3 }, sorts);
            }
            else
            {
                var where = new SqlWhere()
                {
                    ColumnName = EInputStyle.LocalState.ToString(),
                    Search = SearchSign.NotEqual,
                    Value = (int)EStyleLocalState.Deleted
                };
                return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere>() { where }, sorts);
            }
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // Starts from the first filter's result and intersects each later one, so a uuid
            // survives only if every filter returns it: {a,b,c}, {b,c}, {c,d} give {c}. No
            // filters, or any filter returning nothing, gives an empty set, and enumeration order
            // does not change the result.
            HashSet<string> filterHash = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                var isFirst = true;
                foreach (var filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        filterHash.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        filterHash.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return filterHash;
        }

        /// <summary>
        /// 获得样式影子
        /// </summary>
        public static MInputStyle GetInputStyleShadowByStyleId(DBKey key, string styleId)
        {
            // Returns the first shadow row for this StyleId, or null when none exists.
            var where1 = new SqlWhere()
            {
                ColumnName = EInputStyle.StyleId.ToString(),
                Search = SearchSign.Equal,
                Value = new string[] { styleId }
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.Yes
            };
            var list = Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where1, where2 });
            if (list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 获得样式影子
        /// </summary>
        public static List<MInputStyle> GetInputStyleShadowByStyleIds(DBKey key, List<string> styleIds)
        {
            // styleIds must not be null; unlike the uuid lookups, an empty list is not
            // short-circuited and is still sent as an IN condition.
            var where1 = new SqlWhere()
            {
                ColumnName = EInputStyle.StyleId.ToString(),
                Search = SearchSign.In,
                Value = styleIds.ToArray()
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.Yes
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where1, where2 });
        }

        /// <summary>
        /// Null or empty input returns an empty list without a query. Styles whose Tag is Restored
        /// (unchanged) are left out.
        /// </summary>
        public static List<MInputStyle> GetListRestoreByUuids(DBKey key, List<string> uuids)
        {
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyle>();
            }
            var where1 = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray()
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.Tag.ToString(),
                Search = SearchSign.NotEqual,
                Value = (int)EStyleLocalState.Restored
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where1, where2 });
        }

        public static List<MInputStyle> GetInputStyleByStyleIds(DBKey key, List<string> ids)
        {
            // Null or empty ids return an empty list before any query, so no IN clause without
            // values is built.
            if (ids == null || ids.Count == 0)
            {
                return new List<MInputStyle>();
            }
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.StyleId.ToString(),
                Search = SearchSign.In,
                Value = ids.ToArray()
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where });
        }

        public static MInputStyle GetInputStyleByUuid(DBKey key, string uuid)
        {
            // Reuses the list lookup with a single uuid and returns its first row, or null when
            // nothing matches.
            var list = GetInputStyleByUuids(key, new List<string>() { uuid });
            if (list.Count != 0)
            {
                return list[0];
            }
            return null;
        }
        public static List<MInputStyle> GetInputStyleByUuids(DBKey key, List<string> uuids)
        {
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyle>();
            }
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray()
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where });
        }

        public static void DeleteShadowByIds(DBKey aDbkey, List<string> ids)
        {
            // Shadow rows are read before the delete so their Styleuuid values are still there for
            // removing pictures, whose Picuuid equals the style uuid.
            var styles = GetInputStyleShadowByStyleIds(aDbkey, ids);
            DeletePicByUuids(aDbkey, styles.Select(s => s.Styleuuid).ToArray());
            var where1 = new SqlWhere()
            {
                ColumnName = EInputStyle.StyleId.ToString(),
                Search = SearchSign.In,
                Value = ids.ToArray()
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.Yes
            };
            // Only shadow rows for these StyleIds are deleted; non-shadow rows with the same
            // StyleId stay.
            Setting.iInputStyle.Delete(aDbkey, new List<SqlWhere>() { where1, where2 });
        }

        /// <summary>
        /// Removes the style rows, then the pictures keyed by the same uuids, then the group
        /// bindings of those styles.
        /// </summary>
        public static void DeleteByUuids(DBKey aDbkey, string[] uuids)
        {
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids
            };
            Setting.iInputStyle.Delete(aDbkey, new List<SqlWhere>() { where });
            DeletePicByUuids(aDbkey, uuids);
            BInputStyleBind.DeleteByStyleUuids(aDbkey, uuids);
        }

        /// <summary>
        /// Pictures are matched on Picuuid against style uuids, so a picture row belongs to the
        /// style whose uuid it shares.
        /// </summary>
        public static void DeletePicByUuids(DBKey aDbkey, string[] uuids)
        {
            var where = new SqlWhere()
            {
                ColumnName = EInputStylePic.Picuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids
            };
            Setting.iInputStyle.DeletePic(aDbkey, new List<SqlWhere>() { where });
        }

        /// <summary>
        /// Upload candidates are non-shadow styles whose Tag is not Restored (unchanged: downloaded, uploaded or restored).
        /// </summary>
        public static List<MInputStyle> GetUploadInputStyles(DBKey dbkey)
        {
            var where1 = new SqlWhere()
            {
                ColumnName = EInputStyle.Tag.ToString(),
                Search = SearchSign.NotEqual,
                Value = (int)EStyleLocalState.Restored
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.No
            };
            return Setting.iInputStyle.GetList(dbkey, new List<SqlWhere>() { where1, where2 });
        }

        /// <summary>
        /// Returns uuids of non-shadow styles with the given Tag; for every tag except Square the
        /// LocalState must also equal Success, so Square styles are collected whatever their state.
        /// </summary>
        public static List<string> GetUploaduuIds(DBKey key, MelrorixEnum.OnlineType tag)
        {
            var wheres = new List<SqlWhere>();
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = (int)tag
            };
            wheres.Add(where);

            var where3 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.No
            };
            wheres.Add(where3);

            if (tag != MelrorixEnum.OnlineType.Square)
            {
                var where4 = new SqlWhere()
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EIdea.LocalState.ToString(),
                    Search = SearchSign.Equal,
                    Value = MelrorixEnum.ErrorCode.Success
                };
                wheres.Add(where4);
            }
            return Setting.iInputStyle.GetList(key, wheres, null, null, null, EInputStyle.Styleuuid).Select(s => s.Styleuuid).ToList();
        }

        /// <summary>
        /// Collects the StyleId, not the uuid, of each shadow style tagged Square.
        /// </summary>
        public static List<long> GetUploadShadowStyleIds(DBKey key)
        {
            var wheres = new List<SqlWhere>();
            var where = new SqlWhere()
            {
                ColumnName = EShadowExtraidea.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = MelrorixEnum.OnlineType.Square
            };
            wheres.Add(where);

            var where3 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.Yes
            };
            wheres.Add(where3);

            var result = Setting.iInputStyle.GetList(key, wheres);
            return result.Select(s => s.StyleId).ToList();
        }

        /// <summary>
        /// Writes through the data layer first, then evicts each written style from bindingDataKey;
        /// a uuid with no cached row is skipped.
        /// </summary>
        public static void Update(DBKey aDbkey, List<MInputStyle> list, AsyncCallback UpdateAsyncCallbackEvent = null)
        {
            Setting.iInputStyle.Update(aDbkey, list, UpdateAsyncCallbackEvent);
            foreach (var inputStyle in list)
            {
                if (bindingDataKey.ContainsKey(inputStyle.Styleuuid))
                {
                    bindingDataKey.Remove(inputStyle.Styleuuid);
                }
            }
        }

        /// <summary>
        /// True when at least one of the given styles has colName different from value, so the set
        /// is not uniform; at most one row is fetched, and uuids must not be null.
        /// </summary>
        public static bool IsHaveOtherValue(DBKey key, string colName, string value, List<string> uuids)
        {
            var page = new SqlLimit() { EndLine = 1 };
            var wheres = new List<SqlWhere>();
            var where1 = new SqlWhere()
            {
                ColumnName = colName,
                Search = SearchSign.NotEqual,
                Value = value
            };
            wheres.Add(where1);
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };
            wheres.Add(where);
            var list = Setting.iInputStyle.GetList(key, wheres, null, null, page, EInputStyle.Styleuuid);

            return list != null && list.Count > 0;
        }
        /// <summary>
        /// Same test as IsHaveOtherValue, run on picture rows through GetListPic, still filtering
        /// on the Styleuuid column.
        /// </summary>
        public static bool IsHaveOtherValuePic(DBKey key, string colName, string value, List<string> uuids)
        {
            var page = new SqlLimit() { EndLine = 1 };
            var wheres = new List<SqlWhere>();
            var where1 = new SqlWhere()
            {
                ColumnName = colName,
                Search = SearchSign.NotEqual,
                Value = value
            };
            wheres.Add(where1);
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };
            wheres.Add(where);

            var list = Setting.iInputStyle.GetListPic(key, wheres, null, null, page);

            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 检查比较 数据库中是否有除传入值外的其他值
        /// </summary>
        /// <returns></returns>
        public static HashSet<int> IsHaveOtherLocalState(DBKey dBKey, List<string> eadvStyleUuids)
        {
            // Builds the SQL text directly, doubling each single quote inside a uuid so it stays
            // within its literal: ab'c becomes 'ab''c'. String.Join turns a null uuid into an
            // empty literal. Returns the distinct localstate values found for these styles.
            var sql = new StringBuilder("select distinct localstate from InputStyle where ");
            sql.Append("Styleuuid in ('");
            sql.Append(String.Join("','", eadvStyleUuids.Select(u => u == null ? u : u.Replace("'", "''")).ToArray()));
            sql.Append("')");
            return Setting.iInputStyle.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /// <summary>
        /// 插入样式
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="inputStyleList"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        public static void Insert(DBKey aDbkey, List<MInputStyle> inputStyleList, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            Setting.iInputStyle.Insert(aDbkey, inputStyleList, InsertAsyncCallbackEvent);
        }

        public static bool IsHaveOtherLocalState(DBKey dBKey, MelrorixEnum.ErrorCode errorCode)
        {
            // True when any style has a localstate numerically above errorCode; limit 1 stops
            // after the first such row.
            var sql = new StringBuilder("select localstate from [InputStyle] where ");
            sql.Append(" localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            var list = Setting.iInputStyle.GetCustomQueryLocalState(dBKey, sql.ToString());
            if (list.Count > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 检查样本是否存在指定标记
        /// </summary>
        /// <param name="key"></param>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool IsHaveTag(DBKey key, MelrorixEnum.OnlineType tag, List<string> uuids)
        {
            // True when at least one of the given styles has the given Tag. At most one row is
            // read.
            var page = new SqlLimit() { EndLine = 1 };
            // uuids must not be null; the Tag is compared as its integer value.
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray()
            };
            var where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = (int)tag
            };
            var list = Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where, where1 }, null, null, page);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// 检验影子是否存在
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static bool IsHaveShadow(DBKey key, string[] ids)
        {
            // True only for a shadow of one of these StyleIds that is not marked Deleted; at most
            // one row is read.
            var page = new SqlLimit() { EndLine = 1 };
            var where = new SqlWhere()
            {
                ColumnName = EInputStyle.StyleId.ToString(),
                Search = SearchSign.In,
                Value = ids
            };
            var where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.IsShadow.ToString(),
                Search = SearchSign.Equal,
                Value = (int)EIsShadow.Yes
            };
            var where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.LocalState.ToString(),
                Search = SearchSign.NotEqual,
                Value = (int)EStyleLocalState.Deleted
            };
            var list = Setting.iInputStyle.GetList(key, new List<SqlWhere>() { where, where1, where2 }, null, null, page);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Merges into currentFilters: a non-null value adds or replaces its key, a null value
        /// removes an existing key and is ignored for an absent one. Keys not present in filters
        /// are kept as they are.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var filter in filters)
            {
                if (!currentFilters.ContainsKey(filter.Key))
                {
                    if (filter.Value != null)
                    {
                        currentFilters.Add(filter.Key, filter.Value);
                    }
                }
                else
                {
                    if (filter.Value != null)
                    {
                        currentFilters[filter.Key] = filter.Value;
                    }
                    else
                    {
                        currentFilters.Remove(filter.Key);
                    }
                }
            }
        }
    }
}
