/*
 * Provides static business-layer access to input style records: lookups, searches, deletes, upload
 * selection, existence checks and the grouping choices used when binding a style. Most methods
 * build a list of SqlWhere conditions, joined by their Connection signs, and pass it to
 * Setting.iInputStyle, which runs the query. Rows with Shadow = 1 are copies looked up by Styleid,
 * and the other rows are looked up by Styleuuid. Static state is shared across calls: AddFilters
 * edits currentFilters, GetUuidsByFilter intersects their results, and GetBindingDataIndex uses
 * that set to narrow a custom query into inputStyleIndexList.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Linq;
using Melrorix.Framework.Base;
using Melrorix.Framework.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.BizConstants;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
	/// <summary>
	/// 主界面输入风格列表
	/// </summary>
	public class BInputStyle
	{
        /// <summary>
        /// 当前选中导航的过滤器
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        /// <summary>
        /// 是否启用过滤
        /// </summary>
        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set { filterEnabled = value; }
        }



        #region 风格方案关系

        /// <summary>
        /// 去除新建分组，只获取树上其他分组及被分组绑定的风格数量未满
        /// </summary>
        /// <param name="key"></param>        
        /// <param name="styleuuid"></param>
        /// <param name="treePlans"></param>
        /// <param name="treeGroups"></param>
        /// <param name="treeCheckedPlans"></param>
        /// <param name="treeCheckedGroups"></param>
        public static void GetNoInputStylePlanAndGroup(DBKey key, string styleuuid,
            out List<string> treePlans, out List<string> treeGroups,
            out List<string> treeCheckedPlans, out List<string> treeCheckedGroups)
        {
            // Sets remove duplicates, because several groups can share one plan and a plan should
            // appear once in each output list.
            HashSet<string> hlsPlans = new HashSet<string>();
            HashSet<string> hlsGroups = new HashSet<string>();
            HashSet<string> hlsCheckedPlans = new HashSet<string>();
            HashSet<string> hlsCheckedGroups = new HashSet<string>();

            // 其他分组
            List<MGroup> lstOhterGroup = BGroup.GetList(key, EGroup.Other, EGroup.Local);
            
            // 全部风格绑定表
            List<MInputStyleBind> lstSIB = BInputStyleBind.GetListExceptDelete(key);
           
            // 被当前风格绑定的分组
            HashSet<string> thisStyleGroups = new HashSet<string>();

            // 各分组的绑定风格数
            Dictionary<string, int> dicStyleGroupNum = new Dictionary<string, int>();

            // Counts every binding row per group, so a duplicate binding row raises the count
            // twice, and also records which groups this style is already bound to.
            foreach (MInputStyleBind isb in lstSIB)
            {
                // The key must be created at zero before the first increment, because the
                // dictionary indexer throws on a missing key when reading.
                if (!dicStyleGroupNum.ContainsKey(isb.Groupuuid))
                {
                    dicStyleGroupNum[isb.Groupuuid] = 0;
                }
                dicStyleGroupNum[isb.Groupuuid]++;

                if (isb.Styleuuid == styleuuid)
                {
                    thisStyleGroups.Add(isb.Groupuuid);
                }
            }

            // 依次遍历各个方案下面的分组
            foreach (MGroup mg in lstOhterGroup)
            {
                // 已经被风格绑定的分组，在绑定关系面板中被选中
                if (thisStyleGroups.Contains(mg.Groupuuid))
                {
                    // A group already bound to this style is listed as checked whatever its count.
                    // So a group with 5 bindings, one of which is this style, still appears as
                    // checked.
                    hlsCheckedPlans.Add(mg.Planuuid);
                    hlsCheckedGroups.Add(mg.Groupuuid);
                }
                else if (!dicStyleGroupNum.ContainsKey(mg.Groupuuid) || dicStyleGroupNum[mg.Groupuuid] < 5) // 而被风格绑定的分组要满足未满条件（分组绑定未满5个风格）
                {
                    // A free group is offered only when fewer than 5 styles are bound to it. For
                    // example, a group with 4 bindings is listed, a group with 5 is skipped, and a
                    // group with no binding rows has no key and is listed. A plan can end up in
                    // both the checked and the unchecked plan lists when it holds one bound group
                    // and one free group.
                    hlsPlans.Add(mg.Planuuid);
                    hlsGroups.Add(mg.Groupuuid);
                }
            }

            // The out parameters are all assigned only here at the end, so on an exception partway
            // through the caller gets none of them.
            treePlans = hlsPlans.ToList();
            treeGroups = hlsGroups.ToList();
            treeCheckedPlans = hlsCheckedPlans.ToList();
            treeCheckedGroups = hlsCheckedGroups.ToList();
        }

        #endregion


        #region 预先加载

        /// <summary>
        /// 绑了数据的所有indexkey
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        /// <summary>
        /// 筛选后的风格
        /// </summary>
        public static List<string> inputStyleIndexList = new List<string>();

        /// <summary>
        /// Fills inputStyleIndexList with the uuids returned by the custom query in sql. When any
        /// filter is active, only the uuids that are also in the filter intersection are kept, in
        /// the query's order. Both static collections are emptied first, so each call replaces the
        /// previous result rather than adding to it.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex InputStyle");

            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;//加载一千个风格列表

            // Clearing empties the shared dictionary in place, so any other code holding a
            // reference to this dictionary sees it emptied too.
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }

            if (inputStyleIndexList != null && inputStyleIndexList.Count > 0)
            {
                inputStyleIndexList.Clear();
            }

            if (CurrentFilters.Count > 0)
            {
                // The filter set is computed before the query runs. If either the query result or
                // the filter set is empty, the list stays empty.
                HashSet<string> uuids = GetUuidsByFilter(key);
                List<string> qStyleIndexList = Setting.iInputStyle.GetCustomQuery(key, sql);
                if (qStyleIndexList != null && qStyleIndexList.Count > 0 && uuids.Count > 0)
                {
                    foreach (string uuid in qStyleIndexList)
                    {
                        // HashSet lookups keep this loop linear in the query size. A uuid that the
                        // query returns twice is added twice.
                        if (uuids.Contains(uuid))
                        {
                            inputStyleIndexList.Add(uuid);
                        }
                    }
                }
            }
            else
            {
                // With no filters, the field is pointed at the list the query returns instead of
                // being filled, so the earlier cleared list object is dropped and the field may
                // become null if the query returns null.
                inputStyleIndexList = Setting.iInputStyle.GetCustomQuery(key, sql);
            }

            MyLog.Bll.Print.Debug("End GetBindingDataIndex InputStyle");
        }


        #endregion


        #region 输入风格增删改查、生成UUID


        /// <summary>
        /// 获取输入风格表中的主键Uuid
        /// </summary>
        /// <returns></returns>
        public static string NewUUID(DBKey key)
        {
            // The generator receives the key and the InputStyle type, so uuids are produced for
            // this table on the given database.
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.InputStyle);
        }

        /// <summary>
        /// 获取输入风格表数量
        /// </summary>
        /// <returns></returns>
        public static int GetInputStyleCount(DBKey key)
        {
            return Setting.iInputStyle.GetInputStyleCount(key);
        }

        /// <summary>
        /// Returns the rows whose Styleuuid is in indexs, ordered by sorts. This is the step that
        /// loads full rows for the uuids collected in inputStyleIndexList.
        /// </summary>
        public static System.Data.DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            SqlWhere sw = new SqlWhere { ColumnName = EInputStyle.Styleuuid.ToString(), Search = SearchSign.In, Value = indexs };
            return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere> { sw }, sorts);
        }

        /// <summary>
        /// 根据搜索条件查找本地风格
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="searchText"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetTableBySearchText(DBKey key, List<SqlSort> sorts, string searchText)
        {
            // The placeholder text shown in an empty search box is treated the same as no search
            // text, so it never becomes a LIKE pattern.
            if (!string.IsNullOrEmpty(searchText) && !searchText.Equals("请输入搜索内容"))
            {
                SqlWhere sw = new SqlWhere
                {
                    ColumnName = EInputStyle.Name.ToString(),
                    Search = SearchSign.Like,
                    Value = searchText
                };
                // The Word condition is joined with Or, so a row matches when the text is found in
                // either Name or Word, and the third condition then adds the Online check.
                SqlWhere sw1 = new SqlWhere
                {
                    Connection = ConnectionSign.Or,
                    ColumnName = EInputStyle.Word.ToString(),
                    Search = SearchSign.Like,
                    Value = searchText
                };

                // The Online != 3 condition is applied on both branches, so rows with Online equal
                // to 3 never appear in the local list, searched or not.
                SqlWhere sw2 = new SqlWhere { Connection = ConnectionSign.And, ColumnName = EInputStyle.Online.ToString(), Search = SearchSign.NotEqual, Value = 3 };
                return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere> { sw, sw1, sw2 }, sorts);
            }

            // With no usable search text, all rows except those with Online equal to 3 are
            // returned in the requested order.
            SqlWhere sw3 = new SqlWhere { ColumnName = EInputStyle.Online.ToString(), Search = SearchSign.NotEqual, Value = 3 };
            return Setting.iInputStyle.GetTableALL(key, new List<SqlWhere> { sw3 }, sorts);
        }

        /// <summary>
        /// 获取列表数据By当前选中的过滤器
        /// </summary>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // With no filters the result is an empty set. Callers such as GetBindingDataIndex
            // check CurrentFilters.Count first so that an empty set is not read as no match.
            HashSet<string> result = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                bool first = true;
                // The first filter seeds the set and each later one intersects it, so the result
                // is the uuids that every filter returns. For example, {a,b,c} and {b,c,d} give
                // {b,c}. The order of the dictionary does not change the outcome, but every
                // filter's Exceute runs on every call, so each call queries the database again.
                foreach (var filter in currentFilters.Values)
                {
                    if (first)
                    {
                        first = false;
                        result.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        result.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 根据StyleId取复制输入风格
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleId"></param>
        /// <returns></returns>
        public static MInputStyle GetInputStyleShadowByStyleId(DBKey key, string styleId)
        {
            // Styleid is matched with an In over a one-item array, and Shadow = 1 limits the match
            // to copy rows.
            SqlWhere swStyleId = new SqlWhere
            {
                ColumnName = EInputStyle.Styleid.ToString(),
                Search = SearchSign.Equal,
                Value = new[] { styleId },
            };

            SqlWhere swState = new SqlWhere
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.Shadow.ToString(),
                Search = SearchSign.Equal,
                Value = 1
            };
            var ret = Setting.iInputStyle.GetList(key, new List<SqlWhere> { swStyleId, swState });
            // Only the first match is returned. If several copy rows share the Styleid, which one
            // comes back depends on the order the query returns them in.
            if (ret.Count > 0)
            {
                return ret[0];
            }
            return null;
        }

        /// <summary>
        /// 根据StyleId取复制输入风格
        /// </summary>
        /// <param name="key"></param>
        /// <param name="styleIds"></param>
        /// <returns></returns>
        public static List<MInputStyle> GetInputStyleShadowByStyleIds(DBKey key, List<string> styleIds)
        {
            // A list-based form of the same lookup. styleIds must not be null, because ToArray is
            // called on it directly, unlike the uuid lookups below that return early for a null
            // list.
            SqlWhere swStyleId = new SqlWhere
            {
                ColumnName = EInputStyle.Styleid.ToString(),
                Search = SearchSign.In,
                Value = styleIds.ToArray(),
            };

            SqlWhere swState = new SqlWhere
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.Shadow.ToString(),
                Search = SearchSign.Equal,
                Value = 1
            };
            var ret = Setting.iInputStyle.GetList(key, new List<SqlWhere> { swStyleId, swState });
            return ret;
        }

        /// <summary>
        /// 根据Uuid获取输入风格列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MInputStyle> GetListRestoreByUuids(DBKey key, List<string> uuids)
        {
            // A null or empty list returns an empty list at once, so no query with an empty In
            // clause is sent.
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyle>();
            }

            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
            };

            // Rows with Online equal to 0 are excluded. Other rows are returned whether they are
            // copies or not, because Shadow is not checked here.
            SqlWhere sw1 = new SqlWhere
            {
                Connection = ConnectionSign.And,
                ColumnName = EInputStyle.Online.ToString(),
                Search = SearchSign.NotEqual,
                Value = 0
            };

            return Setting.iInputStyle.GetList(key, new List<SqlWhere> { sw, sw1 });
        }

        /// <summary>
        /// 根据StyleId获取输入风格列表(包含删除/正常/修改...状态)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static List<MInputStyle> GetInputStyleByStyleIds(DBKey key, List<string> ids)
        {
            // No Online or Shadow condition is added, so originals and copies in every state are
            // returned for the given Styleids.
            if (ids == null || ids.Count == 0)
            {
                return new List<MInputStyle>();
            }

            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Styleid.ToString(),
                Search = SearchSign.In,
                Value = ids.ToArray(),
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere> { sw });
        }

        /// <summary>
        /// 根据Uuid获取输入风格(包含删除/正常/修改...状态)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MInputStyle GetInputStyleByUuid(DBKey key, string uuid)
        {
            // Wraps the uuid in a one-item list. Because that list is never empty, a null uuid
            // still sends a query, and the method returns null when nothing matches.
            var resultList = GetInputStyleByUuids(key, new List<string> { uuid });
            return resultList.Count == 0 ? null : resultList[0];
        }

        /// <summary>
        /// 根据Uuid获取输入风格列表(包含删除/正常/修改...状态)
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MInputStyle> GetInputStyleByUuids(DBKey key, List<string> uuids)
        {
            if (uuids == null || uuids.Count == 0)
            {
                return new List<MInputStyle>();
            }

            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
            };
            return Setting.iInputStyle.GetList(key, new List<SqlWhere> { sw });
        }

        /// <summary>
        /// Deletes the copy rows for the given Styleids together with their pictures. The copies
        /// are read first because the pictures are keyed by Styleuuid. Once the rows are deleted,
        /// those uuids can no longer be found by Styleid, so the picture delete has to come first.
        /// </summary>
        public static void DeleteShadowByIds(DBKey aDbkey, List<string> ids)
        {
            var lst = GetInputStyleShadowByStyleIds(aDbkey, ids);
            DeletePicByUuids(aDbkey, lst.Select((s) => { return s.Styleuuid; }).ToArray());
            SqlWhere sw = new SqlWhere { ColumnName = EInputStyle.Styleid.ToString(), Search = SearchSign.In, Value = ids.ToArray() };
            SqlWhere sw1 = new SqlWhere { Connection = ConnectionSign.And, ColumnName = EInputStyle.Shadow.ToString(), Search = SearchSign.Equal, Value = 1 };
            Setting.iInputStyle.Delete(aDbkey, new List<SqlWhere> { sw, sw1 });
        }

        /// <summary>
        /// Removes the styles with the given uuids from the style table, then their pictures, then
        /// their binding rows, so no pictures or group bindings are left pointing at a deleted
        /// style. Unlike DeleteShadowByIds, this matches on uuid only, so a copy row is deleted
        /// only if its own uuid is listed.
        /// </summary>
        public static void DeleteByUuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids
            };

            Setting.iInputStyle.Delete(aDbkey, new List<SqlWhere> { sw });
            DeletePicByUuids(aDbkey, uuids);
            BInputStyleBind.DeleteByStyleUuids(aDbkey, uuids);//delete inputstylebundle by Styleuuids
        }

        /// <summary>
        /// Only the picture table is touched, matched on its own Styleuuid column, so the style
        /// rows and bindings stay in place.
        /// </summary>
        public static void DeletePicByUuids(DBKey aDbkey, string[] uuids)
        {
            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStylePic.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids
            };
            Setting.iInputStyle.DeletePic(aDbkey, new List<SqlWhere> { sw });
        }

        /// <summary>
        /// 获取需要上传的输入风格
        /// </summary>
        /// <returns></returns>
        public static List<MInputStyle> GetUploadInputStyles(DBKey dbkey)
        {
            // Selects non-copy rows (Shadow = 0) whose Online is not 0, so these are the original
            // styles that take part in an upload.
            var wheres = new List<SqlWhere>
            {
                 new SqlWhere(){ColumnName = EInputStyle.Online.ToString(), Search = SearchSign.NotEqual, Value = 0 },
                 new SqlWhere(){ Connection = ConnectionSign.And, ColumnName = EInputStyle.Shadow.ToString(), Search = SearchSign.Equal, Value = 0 }
            };
            return Setting.iInputStyle.GetList(dbkey, wheres);
        }

        /// <summary>
        /// Returns the uuids of non-copy styles whose Online equals the given tag. For every tag
        /// except OnlineType.Shadow, the rows must also have an Errcode column equal to
        /// ErrorCode.Success. Only the Styleuuid column is requested, so the other fields of the
        /// returned models are not relied on here.
        /// </summary>
        public static List<string> GetUploaduuIds(DBKey key, OnlineType tag)
        {
            var wheres = new List<SqlWhere>();

            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Online.ToString(),
                Search = SearchSign.Equal,
                Value = (int)tag
            };

            wheres.Add(sw);
            wheres.Add(new SqlWhere { Connection = ConnectionSign.And, ColumnName = EInputStyle.Shadow.ToString(), Search = SearchSign.Equal, Value = 0 });

            if (tag != OnlineType.Shadow)
            {
                // The Errcode condition is skipped for the Shadow tag, so rows carrying that tag
                // are returned whatever their error code.
                wheres.Add(new SqlWhere { Connection = ConnectionSign.And, ColumnName = EIdea.Errcode.ToString(), Search = SearchSign.Equal, Value = ErrorCode.Success });
            }

            var styles = Setting.iInputStyle.GetList(key, wheres, null, null, null, EInputStyle.Styleuuid);

            return styles.Select(s => { return s.Styleuuid; }).ToList();
        }

        /// <summary>
        /// 获取需要上传的复制输入风格
        /// </summary>
        /// <returns></returns>
        public static List<long> GetUploadShadowStyleIds(DBKey key)
        {
            // Unlike GetUploaduuIds, this method selects copy rows (Shadow = 1) tagged
            // OnlineType.Shadow and returns their numeric StyleId instead of the uuid.
            var wheres = new List<SqlWhere>();

            SqlWhere sw = new SqlWhere
            {
                ColumnName = EInputStyle.Online.ToString(),
                Search = SearchSign.Equal,
                Value = (int)OnlineType.Shadow
            };

            wheres.Add(sw);
            wheres.Add(new SqlWhere { Connection = ConnectionSign.And, ColumnName = EInputStyle.Shadow.ToString(), Search = SearchSign.Equal, Value = 1 });
                
            var styles = Setting.iInputStyle.GetList(key, wheres);

            return styles.Select(s => { return s.StyleId; }).ToList();
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aDbkey">DBKey</param>
        /// <param name="list">输入风格</param>
        /// <param name="UpdateAsyncCallbackEvent">数据库更新完成回调方法</param>
        public static void Update(DBKey aDbkey, List<MInputStyle> list, AsyncCallback UpdateAsyncCallbackEvent)
        {
            // The write goes to the data layer first. Cached rows for every updated uuid are then
            // dropped from bindingDataKey, so a later read does not use a stale row. This happens
            // right after the call returns, which may be before the callback reports completion.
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
        /// Returns true when at least one style among uuids has colName different from value. This
        /// answers whether the selection is mixed. For example, three uuids with values 1, 1 and 2
        /// checked against 1 give true. Only one row is fetched, because the answer needs just one.
        /// An empty uuid list matches nothing and gives false.
        /// </summary>
        public static bool IsHaveOtherValue(DBKey key, string colName, string value, List<String> uuids)
        {
            SqlLimit slLimit = new SqlLimit { EndLine = 1 };

            var wheres = new List<SqlWhere>();

            var sqlWhere = new SqlWhere
            {
                ColumnName = colName,
                Search = SearchSign.NotEqual,
                Value = value
            };

            wheres.Add(sqlWhere);

            var sqlWhere2 = new SqlWhere
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };

            wheres.Add(sqlWhere2);
            var tmp = Setting.iInputStyle.GetList(key, wheres, null, null, slLimit, EInputStyle.Styleuuid);

            if (tmp != null && tmp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The same mixed-value check as IsHaveOtherValue, run against the picture rows of the
        /// styles through GetListPic and selecting the picture table's Styleuuid column.
        /// </summary>
        public static bool IsHaveOtherValuePic(DBKey key, string colName, string value, List<String> uuids)
        {
            SqlLimit slLimit = new SqlLimit { EndLine = 1 };

            var wheres = new List<SqlWhere>();

            var sqlWhere = new SqlWhere
            {
                ColumnName = colName,
                Search = SearchSign.NotEqual,
                Value = value
            };

            wheres.Add(sqlWhere);

            var sqlWhere2 = new SqlWhere
            {
                ColumnName = EInputStyle.Styleuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };

            wheres.Add(sqlWhere2);

            var tmp = Setting.iInputStyle.GetListPic(key, wheres, null, null, slLimit, EInputStylePic.Styleuuid);

            if (tmp != null && tmp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断是否在其他状态存在
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="eadvStyleUuids"></param>
        /// <returns></returns>
        public static HashSet<int> IsHaveOtherLocalState(DBKey dBKey, List<string> eadvStyleUuids)
        {
            // The uuids are put into the SQL text as quoted literals. Each single quote is doubled
            // so that a uuid containing a quote stays inside its literal. A null entry is passed
            // to Join unchanged and becomes an empty literal.
            var sb = new System.Text.StringBuilder("select distinct localstate from InputStyle where ");
            sb.Append("Styleuuid in ('");
            sb.Append(string.Join("','", eadvStyleUuids.Select(u => u == null ? u : u.Replace("'", "''")).ToArray()));
            sb.Append("')");

            // Distinct localstate values are returned as a set. A result with more than one
            // element means the selected styles are in different local states.
            return Setting.iInputStyle.GetCustomQueryLocalState(dBKey, sb.ToString());
        }

        /// <summary>
        /// 批量添加输入风格
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="inputStyleList"></param>
        /// <param name="InsertAsyncCallbackEvent"></param>
        public static void Insert(DBKey aDbkey, List<MInputStyle> inputStyleList, AsyncCallback InsertAsyncCallbackEvent)
        {
            // The whole list is handed to the data layer in one call. Completion is reported
            // through the callback, and bindingDataKey is not touched.
            Setting.iInputStyle.Insert(aDbkey, inputStyleList, InsertAsyncCallbackEvent);
        }
        #endregion

        /// <summary>
        /// 判断是否已经修改
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool IsHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // Checks the whole table, not a selection. The result is true when any row has a
            // localstate numerically greater than the ErrorCode value passed in. limit 1 stops the
            // query at the first such row.
            var sb = new System.Text.StringBuilder("select localstate from [InputStyle] where ");

            sb.Append(" localstate > ");
            // The enum is cast to int, so it is placed in the SQL as a number and no quoting is
            // needed.
            sb.Append((int)errorCode);
            sb.Append(" limit 1");

            if (Setting.iInputStyle.GetCustomQueryLocalState(dBKey, sb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least one of the given uuids has Online equal to the tag. One row
        /// is enough, so the query is limited to a single result.
        /// </summary>
        public static bool IsHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            var limit = new SqlLimit { EndLine = 1 };
            var wheres = new List<SqlWhere>
            {
                new SqlWhere
                {
                    ColumnName = EInputStyle.Styleuuid.ToString(),
                    Search = SearchSign.In,
                    Value = uuids.ToArray()
                },
                new SqlWhere
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EInputStyle.Online.ToString(),
                    Search = SearchSign.Equal,
                    Value = (int)tag
                }
            };
            var tmp = Setting.iInputStyle.GetList(key, wheres, null, null, limit);

            if (tmp != null && tmp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true when any of the given Styleids already has a copy row (Shadow = 1) whose
        /// Online is not 3. A copy with Online equal to 3 is not counted as existing.
        /// </summary>
        public static bool IsHaveShadow(DBKey key, string[] ids)
        {
            var limit = new SqlLimit { EndLine = 1 };
            var wheres = new List<SqlWhere>
            {
                new SqlWhere
                {
                    ColumnName = EInputStyle.Styleid.ToString(),
                    Search = SearchSign.In,
                    Value = ids
                },
                new SqlWhere
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EInputStyle.Shadow.ToString(),
                    Search = SearchSign.Equal,
                    Value = 1
                },
                new SqlWhere
                {
                    Connection = ConnectionSign.And,
                    ColumnName = EInputStyle.Online.ToString(),
                    Search = SearchSign.NotEqual,
                    Value = 3
                }
            };
            var tmp = Setting.iInputStyle.GetList(key, wheres, null, null, limit);

            if (tmp != null && tmp.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 添加风格筛选过滤条件
        /// </summary>
        /// <param name="filters"></param>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            // A null filter value removes the entry if its key is present and is ignored if not. A
            // non-null value is added or replaces the old one. Keys that are not mentioned keep
            // their current filters, so callers clear a filter by passing its key with null.
            foreach (var item in filters)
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
        /// The filters are shared across the whole application through this static field, keyed by
        /// a caller-chosen string. Each one narrows the list, because GetUuidsByFilter intersects
        /// their results.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        /// <summary>
        /// Starts false and is only read and written through FilterEnabled. The filtering in
        /// GetBindingDataIndex depends on whether any filters are present, not on this flag.
        /// </summary>
        private static bool filterEnabled = false;

    }

}
