using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Framework;
using System.Diagnostics;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Static filter and paging state for the keyword grid. Every member is static, so the filters,
    /// the uuid index list and the cached rows are shared by every caller in the process.
    /// </summary>
    public class BKeyWord
    {
        /// <summary>
        /// Filters are keyed by name, and one filter at most is kept per key. AddFilters is the
        /// only code here that changes this dictionary.
        /// </summary>
        private static Dictionary<string, Filter.BaseFilter> currentFilters = new Dictionary<string, Filter.BaseFilter>();

        private static bool filterEnabled = false;
        public static bool FilterEnabled
        {
            get { return filterEnabled; }
            set
            {
                filterEnabled = value;
            }
        }

        public static Dictionary<string, Filter.BaseFilter> CurrentFilters
        {
            get { return currentFilters; }
        }

        /// <summary>
        /// Merges filters into the current set. A non-null value adds the filter or replaces the
        /// one under the same key. A null value removes an existing key. A null value for a key
        /// that is not present is ignored, so passing null never leaves a null entry in the
        /// dictionary.
        /// </summary>
        public static void AddFilters(Dictionary<string, Filter.BaseFilter> filters)
        {
            foreach (var keyValue in filters)
            {
                if (!currentFilters.ContainsKey(keyValue.Key))
                {
                    if (keyValue.Value != null)
                    {
                        currentFilters.Add(keyValue.Key, keyValue.Value);
                    }
                    continue;
                }

                if (keyValue.Value != null)
                {
                    currentFilters[keyValue.Key] = keyValue.Value;
                }
                else
                {
                    currentFilters.Remove(keyValue.Key);
                }
            }
        }

        /// <summary>
        /// Keyword uuids in grid order. In the unfiltered first load, every position past the first
        /// 1000 is a 0 placeholder, so a 0 here means "row not loaded yet", not a real uuid.
        /// </summary>
        public static List<int> UuidIndexList = new List<int>();
        /// <summary>
        /// Rows cached by grid index. This is cleared together with UuidIndexList so that cached
        /// rows never outlive the index list they were built against.
        /// </summary>
        public static Dictionary<int, DataRow> BindingDataKey = new Dictionary<int, DataRow>();
        /// <summary>
        /// Rebuilds UuidIndexList for the grid. With a name filter or a keyword filter template
        /// active, it keeps the rows of the custom query that also pass every filter, in the
        /// query's order. With neither active, it loads the query result directly.
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, String sql, bool isFirst)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex KeyWord");

            // Clearing must happen before the list is refilled. In the filtered branch, ids are
            // appended with Add, so without a clear the results of earlier calls would stay in the
            // list.
            ClearUuidIndexListAndBindingDataKey(isFirst);

            if (CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.KeywordFilter))
            {
                MyLog.Bll.Print.Debug("Begin select  KeyWord uuids");

                var keyworduuids = GetUuidsByFilter(key);

                MyLog.Bll.Print.Debug("End select  KeyWord uuids");

                var customquery = Setting.iKeyWord.GetCustomQueryString(key, sql);
                // If either set is empty, the intersection is empty too. Both queries still run,
                // but UuidIndexList is left with whatever the clear step left in it.
                if (customquery.Count > 0 && keyworduuids.Count > 0)
                {
                    foreach (int indx in customquery)
                    {
                        // The filter results are uuid strings, while the custom query yields ints,
                        // so each int is converted before the lookup.
                        if (keyworduuids.Contains(indx.ToString()) && UuidIndexList != null)
                        {
                            UuidIndexList.Add(indx);
                        }
                    }
                }
            }
            else
            {
                if (isFirst)
                {
                    // Turns the uuid select into a count over the same table and conditions. This
                    // depends on the query text containing exactly "select Keyworduuid from"; any
                    // other casing or column leaves the query unchanged, and then int.Parse gets a
                    // uuid instead of a count.
                    string counsql = sql.Replace("select Keyworduuid from", "select count(1) from");
                    // Drops the order by clause and everything after it, since it does not matter
                    // for a count. The pattern is case sensitive, so "ORDER BY" in upper case
                    // stays in the query.
                    counsql = Regex.Replace(counsql, "order by .+", "");
                    int indexCount = int.Parse(Setting.iKeyWord.ExecuteScalarCustom(key, counsql).ToString());
                    // On the first load only 1000 uuids are fetched, so a large account shows
                    // quickly.
                    string newsql = sql + " limit 1000";
                    UuidIndexList = Setting.iKeyWord.GetCustomQueryString(key, newsql);
                    // The list is padded with 0 so its length equals the full row count, and the
                    // grid can size its scroll range before the remaining uuids are loaded. For
                    // example, 2500 matching rows give 1000 real uuids followed by 1500 zeros.
                    if (indexCount > 1000)
                    {
                        for (int i = 1000; i < indexCount; i++)
                        {
                            UuidIndexList.Add(0);
                        }
                    }
                }
                else
                {
                    // Later calls load the full query with no limit, which replaces the padded
                    // list.
                    UuidIndexList = Setting.iKeyWord.GetCustomQueryString(key, sql);
                }
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex KeyWord");
        }

        /// <summary>
        /// The lists are cleared only on a first load or while name filters are active. A later
        /// call with only a filter template active therefore keeps the old entries and appends to
        /// them.
        /// </summary>
        private static void ClearUuidIndexListAndBindingDataKey(bool isFirst)
        {
            if (isFirst || CurrentFilters.Count > 0)
            {
                if (UuidIndexList != null && UuidIndexList.Count > 0)
                {
                    UuidIndexList.Clear();
                }
                if (BindingDataKey != null && BindingDataKey.Count > 0)
                {
                    BindingDataKey.Clear();
                }
            }
        }

        /// <summary>
        /// Loads grid rows for the given uuids, in the order of the sorts passed in.
        /// </summary>
        public static DataTable GetTableAll(DBKey key, List<SqlSort> sorts, int[] indexs)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs };
            var res = Setting.iKeyWord.GetTableALL(key, new List<SqlWhere>() { wheres }, sorts, null, null);
            return res;
        }

        //查询列聚合GroupUuids
        public static Dictionary<string, int> GetCountGroupByColumnGroupuuid2(DBKey key, EKeyWord colummn, string[] ids)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = colummn.ToString(), Search = SearchSign.Included, Value = ids };
            return Setting.iKeyWord.GetCountGroupByColumn(key, EKeyWord.groupuuid, new List<SqlWhere>() { wheres });
        }

        /// <summary>
        /// ifCountStatus is passed straight through to the data layer. It is true by default, and
        /// single-model Insert always passes true.
        /// </summary>
        public static void Insert(DBKey key, List<MKeyWord> list, AsyncCallback insertAsyncCallbackEvent, bool ifCountStatus = true)
        {
            Setting.iKeyWord.Insert(key, list, insertAsyncCallbackEvent, ifCountStatus);
        }

        //恢复删除的数据
        public static int Recommit(DBKey key, List<MKeyWord> mkeyword)
        {
            return Setting.iKeyWord.Recommit(key, mkeyword);
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.cpcPlanid_int.ToString(), Search = SearchSign.Included, Value = cpcPlanIds };
            Setting.iKeyWord.Delete(key, new List<SqlWhere>() { wheres }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids };
            Setting.iKeyWord.Delete(key, new List<SqlWhere>() { wheres }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] groupuuids, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = groupuuids };
            Setting.iKeyWord.Delete(key, new List<SqlWhere>() { wheres }, deleteAsyncCallbackEvnet);
        }
        public static Dictionary<string, MKeyWord> GetKeywordByKeywordIds(DBKey key, string[] keywordids, EKeyWord[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpcId.ToString(), Search = SearchSign.Included, Value = keywordids };
            wheres.Add(where);
            List<MKeyWord> listKey = Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
            Dictionary<string, MKeyWord> ret = new Dictionary<string, MKeyWord>();
            // Keywords that have no server id (CpcId 0) are left out. Dictionary.Add throws if two
            // loaded keywords share the same non-zero CpcId.
            foreach (var k in listKey)
            {
                if (k.CpcId != 0)
                {
                    ret.Add(k.CpcId.ToString(), k);
                }
            }
            return ret;
        }

        public static MKeyWord GetKeywordByKeyworduuid(DBKey key, int keyworduuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Equal, Value = keyworduuid };
            wheres.Add(where);
            List<MKeyWord> listKey = Setting.iKeyWord.GetList(key, wheres, null, null, null);
            if (listKey.Count > 0)
            {
                return listKey[0];
            }
            return null;
        }

        /// <summary>
        /// Matches keywords with the given text among the given uuids whose tag equals 1.
        /// </summary>
        public static List<MKeyWord> GetListCpcByIndex(DBKey key, int[] indexs, string cpc)
        {
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.CaseSensitive, Value = cpc };
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs, Connection = ConnectionSign.And };
            SqlWhere where3 = new SqlWhere() { ColumnName = EKeyWord.tag.ToString(), Search = SearchSign.Equal, Value = 1, Connection = ConnectionSign.And };
            return Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where, where2, where3 }, null, null, null, new EKeyWord[] { });
        }

        //获取对应的关键词列表
        public static List<MKeyWord> GetListIsGroupPriceByIndex(DBKey key, int[] indexs, bool isGroupPrice)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs };
            wheres.Add(where);
            // The flag is stored as an integer column, so true becomes 1 and false becomes 0.
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.isGroupPrice_int.ToString(), Search = SearchSign.CaseSensitive, Value = isGroupPrice == true ? 1 : 0, Connection = ConnectionSign.And };
            wheres.Add(where2);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        public static List<MKeyWord> GetListDeleteByIndex(DBKey key, int[] indexs)
        {
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs };
            return Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where }, null, null, null, new EKeyWord[] { });
        }

        public static List<int> GetAllRepeatTags(DBKey key)
        {
            return Setting.iKeyWord.GetAllRepeatTags(key);
        }

        public static List<int> GetDeleteRepeatKeyword(DBKey key, string columnName)
        {
            return GetDeleteRepeatKeywordCore(key, columnName);
        }

        /// <summary>
        /// 获取需要修改价格且RepeatTag为空的关键词uuid
        /// </summary>
        public static List<int> GetDeleteRepeatKeywordCost(DBKey key, string columnName)
        {
            // Only duplicates whose reported cost RCost is non-zero are considered.
            return GetDeleteRepeatKeywordCore(key, columnName, "and RCost != 0");
        }

        /// <summary>
        /// Limits the duplicate search to the uuids the grid currently holds. Placeholder zeros in
        /// UuidIndexList are passed along with the rest. The add text is appended to the data
        /// layer's SQL as written, so it has to start with "and".
        /// </summary>
        private static List<int> GetDeleteRepeatKeywordCore(DBKey key, string columnName, string add = "")
        {
            var where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = UuidIndexList.ToArray() };
            return Setting.iKeyWord.GetDeleteRepeatKeyword(key, new List<SqlWhere>() { where }, columnName, add);
        }

        public static void DeleteById(DBKey key, int[] keywordUuids, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = keywordUuids };
            Setting.iKeyWord.Delete(key, new List<SqlWhere>() { wheres }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteBycpcId(DBKey key, long[] cpcid, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.cpcId.ToString(), Search = SearchSign.Included, Value = cpcid };
            Setting.iKeyWord.Delete(key, new List<SqlWhere>() { wheres }, deleteAsyncCallbackEvnet);
        }

        public static void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            Setting.iKeyWord.DataValidation(key, groupuuids, aRepTags, bRepTags, columns);
        }

        public static List<MKeyWord> GetListIndex(DBKey key, List<SqlWhere> wheres, SqlLimit limit, List<SqlSort> sorts)
        {
            return Setting.iKeyWord.GetList(key, wheres, sorts, null, limit, EKeyWord.keyworduuid);
        }

        //判断除了本词之外，有没有其他的词是同一个cpcId
        public static bool IsHaveOtherValue(DBKey key, string col, string value, List<int> uuids)
        {
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1;
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = col, Search = SearchSign.CaseSensitive, Value = value };
            wheres.Add(where);
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = uuids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where2);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, limit, EKeyWord.keyworduuid);
            return list != null && list.Count > 0;
        }


        //根据Uuid获取对应的CPCId
        public static List<MKeyWord> GetListCpcIdsByUuids(DBKey key, int[] indexs)
        {
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs };
            return Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where }, null, null, null, EKeyWord.cpcId);
        }

        /// <summary>
        /// 获取关键词中除工具自动创建的关键词中的CpcIDs
        /// </summary>
        public static List<long> GetListCpcIdsForSearchTermReport(DBKey key)
        {
            // Excludes keywords created locally, which have tag Add, and keeps only those with
            // localState 0.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.tag.ToString(), Search = SearchSign.CaseSensitive, Connection = ConnectionSign.And, Value = (int)OnlineType.Add };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.localState.ToString(), Search = SearchSign.Equal, Connection = ConnectionSign.And, Value = 0 };
            wheres.Add(where1);
            var merkeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.cpcId);
            List<long> ret = new List<long>();
            foreach (var v in merkeywords)
            {
                ret.Add(v.CpcId);
            }
            return ret;
        }

        //根据索引得到关键词DataTable 


        public static DataTable GetTableByIndex(DBKey key, int[] indexs)
        {
            SqlWhere wheres = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = indexs };
            return Setting.iKeyWord.GetTable(key, new List<SqlWhere>() { wheres }, null, null, null);
        }


        public static void Insert(DBKey key, MKeyWord model, AsyncCallback insertAsyncCallbackEvent)
        {
            Setting.iKeyWord.Insert(key, new List<MKeyWord> { model }, insertAsyncCallbackEvent, true);
        }

        public static void Update(DBKey key, MKeyWord model, AsyncCallback updateAsyncCallbackEvnet)
        {
            Setting.iKeyWord.Update(key, new List<MKeyWord>() { model }, updateAsyncCallbackEvnet, true);
        }

        public static void Update(DBKey key, List<MKeyWord> list, AsyncCallback updateAsyncCallbackEvnet, bool ifCountStatus = true)
        {
            Setting.iKeyWord.Update(key, list, updateAsyncCallbackEvnet, ifCountStatus);
        }


        //修改按照UUID进行修改
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, ErrorCode localState, List<int> uuids)
        {
            StringBuilder setsql = new StringBuilder("update keyword set ");
            // localState is always written, even when updateValue has no recognised key. In that
            // case the statement only changes localState, limited by the uuid filter.
            setsql.Append(" localState=" + ((int)localState).ToString());
            List<SqlWhere> updateWhereList = new List<SqlWhere>();
            // The values in updateValue are unboxed with direct casts: price must be a boxed
            // double, matchtype an int, pause a bool. A value of another boxed type throws
            // InvalidCastException.
            if (updateValue.ContainsKey("price"))
            {
                double price = (double)updateValue["price"];
                // double.ToString follows the current culture. Under a culture that uses a decimal
                // comma, 1.5 would be written as "1,5", which SQL reads as two separate values.
                setsql.Append(",price=" + price.ToString());

                //商品组合词
                setsql.Append(",IsGroupPrice=0");
                //商品组合词tag设置
                setsql.Append(",IsGroupPriceTag=(case 0 when IsGroupPriceBackup then " + ((int)ColumnState.UnChange).ToString() + " else " + ((int)ColumnState.Edited).ToString() + " end)");
                //设置只有改变之后的价格和原始价格不同的时候才置为已编辑状态
                setsql.Append(",priceTag=(case " + price.ToString() + " when priceBackup then " + ((int)ColumnState.UnChange).ToString() + " else " + ((int)ColumnState.Edited).ToString() + " end)");
            }
            if (updateValue.ContainsKey("visiturl"))
            {
                // The URL is normalised before it is stored and compared. The value in the where
                // clause is the normalised one as well, so every comparison uses the same form.
                string visiturl = MyTools.GetFormatUrl((string)updateValue["visiturl"]);
                // Single quotes are doubled through EscapeSql because the value is inserted into
                // the SQL text directly.
                setsql.AppendFormat(",VisitUrl='{0}'", EscapeSql(visiturl));
                setsql.AppendFormat(",VisitUrlTag=(case '{0}' when VisitUrlBackup then {1} else {2} end)", EscapeSql(visiturl), (int)ColumnState.UnChange, (int)ColumnState.Edited);
                List<SqlWhere> whereList = new List<SqlWhere>();
                // This where group is wrapped in parentheses so that its OR does not combine with
                // the uuid AND condition added later. It is built from a comparison with the new
                // URL, joined by OR to a null check on the column.
                SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.visitUrl.ToString(), Search = SearchSign.CaseSensitive, Value = visiturl };
                SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.visitUrl.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.Or };
                whereList.Add(where1);
                whereList.Add(where2);
                SqlWhere where = new SqlWhere() { Search = SearchSign.Parenthesis, Wheres = whereList };
                updateWhereList.Add(where);
            }
            if (updateValue.ContainsKey("mobilevisiturl"))
            {
                string mobilevisiturl = MyTools.GetFormatUrl((string)updateValue["mobilevisiturl"]);
                setsql.AppendFormat(",MobileVisitUrl='{0}'", EscapeSql(mobilevisiturl));
                setsql.AppendFormat(",MobileVisitUrlTag=(case '{0}' when MobileVisitUrlBackup then {1} else {2} end)", EscapeSql(mobilevisiturl), (int)ColumnState.UnChange, (int)ColumnState.Edited);
                List<SqlWhere> whereList = new List<SqlWhere>();
                SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.mobileVisitUrl.ToString(), Search = SearchSign.CaseSensitive, Value = mobilevisiturl };
                SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.mobileVisitUrl.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.Or };
                whereList.Add(where1);
                whereList.Add(where2);
                SqlWhere where = new SqlWhere() { Search = SearchSign.Parenthesis, Wheres = whereList };
                updateWhereList.Add(where);
            }
            // Unlike the visit URLs, the app invoke URL and the app package are stored as given,
            // with no normalisation.
            if (updateValue.ContainsKey("AppInvokeUrl"))
            {
                string invokeUrl = (string)updateValue["AppInvokeUrl"];
                setsql.AppendFormat(",AppInvokeUrl='{0}'", EscapeSql(invokeUrl));
                setsql.AppendFormat(",AppInvokeUrlTag=(case '{0}' when AppInvokeUrlBackup then {1} else {2} end)", EscapeSql(invokeUrl), (int)ColumnState.UnChange, (int)ColumnState.Edited);
                List<SqlWhere> whereList = new List<SqlWhere>();
                SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.appInvokeUrl.ToString(), Search = SearchSign.CaseSensitive, Value = invokeUrl };
                SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.appInvokeUrl.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.Or };
                whereList.Add(where1);
                whereList.Add(where2);
                SqlWhere where = new SqlWhere() { Search = SearchSign.Parenthesis, Wheres = whereList };
                updateWhereList.Add(where);
            }
            if (updateValue.ContainsKey("AppPackage"))
            {
                var appPackage = (string)updateValue["AppPackage"];
                setsql.AppendFormat(", AppPackage='{0}'", EscapeSql(appPackage));
                setsql.AppendFormat(", AppPackageTag=(case '{0}' when AppPackageBackup then {1} else {2} end)", EscapeSql(appPackage), (int)ColumnState.UnChange, (int)ColumnState.Edited);
                var whereList = new List<SqlWhere>();
                SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.appPackage.ToString(), Search = SearchSign.CaseSensitive, Value = appPackage };
                SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.appPackage.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.Or };
                whereList.Add(where1);
                whereList.Add(where2);
                SqlWhere where = new SqlWhere() { Search = SearchSign.Parenthesis, Wheres = whereList };
                updateWhereList.Add(where);
            }
            if (updateValue.ContainsKey("matchtype"))
            {
                int matchtype = (int)updateValue["matchtype"];
                setsql.Append(",MatchType=" + matchtype.ToString());
                setsql.AppendFormat(",MatchTypeTag=(case {0} when MatchTypeBackup then {1} else {2} end)", matchtype, (int)ColumnState.UnChange, (int)ColumnState.Edited);
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.matchType.ToString(), Search = SearchSign.CaseSensitive, Value = matchtype };
                updateWhereList.Add(where);
            }
            if (updateValue.ContainsKey("pause"))
            {
                // The bool is stored as 1 or 0, so PauseBackup is compared against the same
                // integer form.
                int paused = (bool)updateValue["pause"] == true ? 1 : 0;
                setsql.Append(",Pause=" + paused.ToString());
                setsql.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)", paused, (int)ColumnState.UnChange, (int)ColumnState.Edited);
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.pause.ToString(), Search = SearchSign.CaseSensitive, Value = paused };
                updateWhereList.Add(where);
            }
            if (updateValue.ContainsKey("color"))
            {
                // Colour is inserted without quotes or escaping, so the value must be a number.
                // Its tag uses the "case when ... ==" form rather than the "case value when" form
                // used for the other columns.
                string color = updateValue["color"].ToString();
                setsql.Append(",color=" + color);
                setsql.AppendFormat(",colorTag=(case when colorBackup=={0} then {1} else {2} end)", color, (int)ColumnState.UnChange, (int)ColumnState.Edited);
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.color.ToString(), Search = SearchSign.CaseSensitive, Value = color };
                updateWhereList.Add(where);
            }

            // Statement that recomputes the row tag. Its order is significant. Rows tagged Add or
            // Del keep their tag, because a new or deleted keyword stays that way after an edit.
            // Otherwise, any edited column tag makes the row Edit. If no column tag is edited, the
            // row goes back to UnChange.
            StringBuilder tagsql = new StringBuilder();
            tagsql.Append("UPDATE [keyword] SET tag=(case " +
                          " when  tag = " + ((int)OnlineType.Add).ToString() + " then " + ((int)OnlineType.Add).ToString() +    //新添加的，更新操作保持不变
                          " when  tag = " + ((int)OnlineType.Del).ToString() + " then " + ((int)OnlineType.Del).ToString() +    //删除的，更新操作保持不变
                          " when  priceTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +  //如果价格被修改了
                          " when  VisitUrlTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断落地页是否被修改
                          " when  MobileVisitUrlTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断移动落地页是否被修改
                          " when  AppInvokeUrlTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断AppInvokeUrl是否被修改
                          " when  AppPackageTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断AppPackage是否被修改
                          " when  MatchTypeTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断匹配方式是否被修改
                          " when  PauseTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断暂停状态是否被修改
                          " when  ColorTag = " + ((int)ColumnState.Edited).ToString() + " then " + ((int)OnlineType.Edit).ToString() +    //判断颜色是否被修改
                          " else " + ((int)OnlineType.UnChange).ToString() + " end)");

            // This uuid condition is added to the value update's where list and is also the only
            // condition of the tag update. The tag update is therefore not limited by the
            // per-column conditions.
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = uuids.ToArray(), Connection = ConnectionSign.And };
            updateWhereList.Add(where2);
            Setting.iKeyWord.ExecuteNonQuery(key, setsql.ToString(), updateWhereList);
            Setting.iKeyWord.ExecuteNonQuery(key, tagsql.ToString(), new List<SqlWhere>() { where2 });
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. For example, a'b
        /// becomes a''b. A null value returns null, and string.Format then writes it as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// A null ids list means no filter, so every keyword is returned. An empty list becomes an
        /// empty IN list.
        /// </summary>
        public static List<MKeyWord> GetKeywordByIDs(DBKey key, List<int> ids, EKeyWord[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (ids == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = ids.ToArray() };
                wheres.Add(where);
            }
            return Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
        }
        /// <summary>
        /// Same null rule as GetKeywordByIDs: a null list returns every keyword.
        /// </summary>
        public static List<MKeyWord> GetKeywordByCpcIDs(DBKey key, List<long> cpcIDs, EKeyWord[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (cpcIDs == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpcId.ToString(), Search = SearchSign.Included, Value = cpcIDs.ToArray() };
                wheres.Add(where);
            }
            return Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
        }
        public static List<MKeyWord> GetKeywordByIDs(DBKey key, List<int> ids)
        {
            return GetKeywordByIDs(key, ids, null);
        }

        /// <summary>
        /// Returns the keywords that share the RepeatTag of originKey. The keyworduuid condition
        /// uses SearchSign.CaseSensitive with the uuid of originKey.
        /// </summary>
        public static List<MKeyWord> GetSameNameKeywordsByRepeatTag(DBKey key, MKeyWord originKey)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.RepeatTag.ToString(), Search = SearchSign.Equal, Value = originKey.RepeatTag };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.CaseSensitive, Value = originKey.KeyWorduuid, Connection = ConnectionSign.And };
            wheres.Add(where1);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        public static List<MKeyWord> GetSameNameKeywords(DBKey key, string groupuuid, string cpc)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = cpc };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Equal, Value = groupuuid, Connection = ConnectionSign.And };
            wheres.Add(where1);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        public static List<MKeyWord> GetKeywordsByGroupId(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Equal, Value = originGroup.Groupuuid };
            wheres.Add(where);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        public static List<MKeyWord> GetKeywordsByGroupUuids(DBKey key, string[] grpUuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = grpUuids };
            wheres.Add(where);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }
        /// <summary>
        /// Groups keywords by group uuid. An empty input returns an empty map without querying.
        /// Groups with no keywords do not appear in the result.
        /// </summary>
        public static Dictionary<string, List<MKeyWord>> GetKeywordsByGroupId(DBKey key, string[] groupUuids)
        {
            if (groupUuids.Length == 0)
            {
                return new Dictionary<string, List<MKeyWord>>();
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = groupUuids };
            wheres.Add(where);

            SqlGroup group = new SqlGroup();
            group.ColumnName = new string[] { EKeyWord.groupuuid.ToString(), EKeyWord.keyworduuid.ToString() };

            // The rows are grouped on group uuid and keyword uuid, so each keyword appears once.
            var list = Setting.iKeyWord.GetList(key, wheres, null, group, null, null);
            Dictionary<string, List<MKeyWord>> ret = new Dictionary<string, List<MKeyWord>>();
            foreach (var k in list)
            {
                List<MKeyWord> klist;
                ret.TryGetValue(k.Groupuuid, out klist);
                if (klist == null)
                {
                    klist = new List<MKeyWord>() { k };
                    ret.Add(k.Groupuuid, klist);
                }
                else
                {
                    ret[k.Groupuuid].Add(k);
                }
            }
            return ret;
        }

        /// <summary>
        /// A null plan returns an empty list rather than querying.
        /// </summary>
        public static List<MKeyWord> GetKeywordsByPlan(DBKey key, MPlan originPlan)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (originPlan == null)
            {
                return new List<MKeyWord>();
            }
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Equal, Value = originPlan.Planuuid };
            wheres.Add(where);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        public static int KeywordCount(DBKey key)
        {
            var obj = Setting.iKeyWord.ExecuteScalar(key, "count(1)", null, null, null, null);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获取有效关键词数据（按KeywordCount方法封装）
        /// </summary>
        public static int EnabledKeywordCount(DBKey key)
        {
            var wheres = new SqlWhere() { ColumnName = EKeyWord.pause.ToString(), Value = 0, Search = SearchSign.Equal };
            var obj = Setting.iKeyWord.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { wheres }, null, null, null);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获取指定计划中的关键字数量
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        public static int GetKeywordCountByPlan(DBKey key, string planuuid)
        {
            // A null or empty plan uuid returns 0 without querying.
            if (string.IsNullOrEmpty(planuuid))
            {
                return 0;
            }
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from Keyword where ");
            builder.Append(EKeyWord.planuuid);
            builder.Append("='");
            builder.Append(EscapeSql(planuuid));
            builder.Append("'");
            var obj = Setting.iIdea.ExecuteScalarCustom(key, builder.ToString());
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 获取计划下所有分组下关键词
        /// </summary>
        public static Dictionary<string, List<MKeyWord>> GetKeywordsByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // An empty plan uuid returns an empty map. The groupUuids list further limits the
            // result to those groups within the plan.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MKeyWord>>();
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Equal, Value = planUuid };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = groupUuids, Connection = ConnectionSign.And };
            wheres.Add(where1);

            SqlGroup group = new SqlGroup();
            group.ColumnName = new string[] { EKeyWord.groupuuid.ToString(), EKeyWord.keyworduuid.ToString() };

            var list = Setting.iKeyWord.GetList(key, wheres, null, group, null);
            var dic = new Dictionary<string, List<MKeyWord>>();
            foreach (var item in list)
            {
                List<MKeyWord> klist;
                if (dic.ContainsKey(item.Groupuuid))
                {
                    dic.TryGetValue(item.Groupuuid, out klist);
                }
                else
                {
                    klist = new List<MKeyWord>();
                    dic.Add(item.Groupuuid, klist);
                }
                if (klist != null)
                {
                    klist.Add(item);
                }
            }
            return dic;
        }

        /// <summary>
        /// 在指定的计划中查找cpc对应的关键词个数
        /// </summary>
        public static int GetPlanKeywordsCount(DBKey key, string cpc, string planuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = cpc };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid, Connection = ConnectionSign.And };
            wheres.Add(where1);
            var merkeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null);
            if (merkeywords != null && merkeywords.Count > 0)
            {
                return merkeywords.Count;
            }
            return 0;
        }

        /// <summary>
        /// 在指定的计划List中查找cpc对应的关键词个数
        /// </summary>
        public static int GetPlansKeywordsCounts(DBKey key, string cpc, List<string> planuuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // This text comparison is case insensitive, while GetPlanKeywordsCount compares the
            // text as given.
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = cpc, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where1);
            var merkeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null);
            if (merkeywords != null && merkeywords.Count > 0)
            {
                return merkeywords.Count;
            }
            return 0;
        }

        /// <summary>
        /// 查找一个计划性别被排除的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negativeWords"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public static List<string> GetPlanKeywordsSamedWithNegativeWords(DBKey key, string[] negativeWords, List<string> planuuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Included, Value = negativeWords, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where1);
            var merkeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.cpc, EKeyWord.planuuid);
            List<SqlWhere> wheres1 = new List<SqlWhere>();
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids.ToArray(), CaseSensitive = false };
            wheres1.Add(where2);
            var merplans = Setting.iPlan.GetList(key, wheres1, null, null, null, EPlan.Planuuid, EPlan.cpcAccountName);
            Dictionary<string, string> planDictionary = new Dictionary<string, string>();
            if (merplans != null)
            {
                // ToDictionary throws if the plan query returns the same plan uuid twice.
                planDictionary = merplans.ToDictionary(k => k.Planuuid, v => v.CpcPlanName);
            }
            List<string> ret = new List<string>();
            foreach (var k in merkeywords)
            {
                // Keywords whose plan was not loaded are skipped, so they do not appear in the
                // result.
                if (planDictionary.ContainsKey(k.Planuuid))
                {
                    ret.Add(k.Cpc + "\t" + planDictionary[k.Planuuid]);
                }
            }
            return ret;
        }

        /// <summary>
        /// 查找一个计划性别被排除的关键词
        /// </summary>
        public static List<string> GetGroupKeywordsSamedWithNegativeWords(DBKey key, string[] negativeWords, List<string> groupUuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Included, Value = negativeWords, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = groupUuids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where1);
            var merkeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.cpc, EKeyWord.groupuuid);
            List<SqlWhere> wheres1 = new List<SqlWhere>();
            SqlWhere where2 = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Included, Value = groupUuids.ToArray(), CaseSensitive = false };
            wheres1.Add(where2);
            var merplans = Setting.iGroup.GetList(key, wheres1, null, null, null, EGroup.Groupuuid, EGroup.GroupName);
            Dictionary<string, string> planDictionary = new Dictionary<string, string>();
            if (merplans != null)
            {
                planDictionary = merplans.ToDictionary(k => k.Groupuuid, v => v.GroupName);
            }
            List<string> ret = new List<string>();
            foreach (var k in merkeywords)
            {
                if (planDictionary.ContainsKey(k.Groupuuid))
                {
                    ret.Add(k.Cpc + "\t" + planDictionary[k.Groupuuid]);
                }
            }
            return ret;
        }


        /// <summary>
        /// Sets the tag on each keyword and marks only the tag column as enabled, so the update
        /// writes just that column.
        /// </summary>
        public static void UpdateStateByIDs(DBKey key, List<MKeyWord> keywords, OnlineType tag, AsyncCallback updateStateCompleted)
        {
            foreach (MKeyWord keyword in keywords)
            {
                keyword.Tag = tag;
                keyword.IsEnabled_Tag = true;
            }
            Update(key, keywords, updateStateCompleted, true);
        }

        /// <summary>
        /// Of the given columns, only the two visit URL columns are handled. Any other column is
        /// ignored. The update passes false for ifCountStatus.
        /// </summary>
        public static void UpdateByColumns(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack, params EKeyWord[] columns)
        {
            foreach (MKeyWord keyword in keys)
            {
                foreach (EKeyWord col in columns)
                {
                    switch (col)
                    {
                        case EKeyWord.visitUrl: keyword.IsEnabled_VisitUrl = true; break;
                        case EKeyWord.mobileVisitUrl: keyword.IsEnabled_MobileVisitUrl = true; break;
                    }
                }
            }
            Update(key, keys, updateCallBack, false);
        }

        /// <summary>
        /// 专门针对URL的更新方法，便于URL的更新状态与其他的状态分开
        /// </summary>
        public static void UpdateUrl(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack)
        {
            foreach (MKeyWord keyword in keys)
            {
                keyword.IsEnabled_VisitUrl = true;
            }
            Update(key, keys, updateCallBack, false);
        }
        /// <summary>
        /// 专门针对移动URL的更新方法，便于URL的更新状态与其他的状态分开
        /// </summary>
        public static void UpdateMobileVisitUrl(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack)
        {
            foreach (MKeyWord keyword in keys)
            {
                keyword.IsEnabled_MobileVisitUrl = true;
            }
            Update(key, keys, updateCallBack, false);
        }


        /// <summary>
        /// 更新关键词的点击量
        /// </summary>
        public static void UpdateClickValue(DBKey key, List<MKeyWord> keys)
        {
            // Only the click value column is marked. No callback is passed.
            foreach (var keyword in keys)
            {
                keyword.IsEnabled_ClickValue = true;
            }
            Update(key, keys, null, false);
        }


        /// <summary>
        /// 清除所有关键词的clickvalue值
        /// </summary>
        public static void ClearClickValue(DBKey key)
        {
            Setting.iKeyWord.ExecuteNonQuery(key, "update KeyWord set ClickValue = 0");
        }


        /// <summary>
        /// Copies each backed-up value back into its live column, but only for columns that differ.
        /// For each restored column it marks the column as enabled and resets its tag. The row tag
        /// is restored last, through SetKeyWordAppPackageAndTag, after all the column values.
        /// </summary>
        public static void Restore(DBKey key, List<MKeyWord> restoreKeywords, AsyncCallback restoreCompleted)
        {
            foreach (var merkeyword in restoreKeywords)
            {
                if (merkeyword.IsGroupPrice != merkeyword.IsGroupPriceBackup)
                {
                    merkeyword.IsGroupPrice = merkeyword.IsGroupPriceBackup;
                    merkeyword.IsEnabled_IsGroupPrice = true;
                    // Restoring the group price flag resets PriceTag, because this class has no
                    // separate tag for that flag here.
                    merkeyword.PriceTag = ColumnState.UnChange;
                }
                if (merkeyword.MatchType != merkeyword.MatchTypeBackup)
                {
                    merkeyword.MatchType = merkeyword.MatchTypeBackup;
                    merkeyword.IsEnabled_MatchType = true;
                    merkeyword.MatchTypeTag = ColumnState.UnChange;
                }
                if (merkeyword.Pause != merkeyword.PauseBackup)
                {
                    merkeyword.Pause = merkeyword.PauseBackup;
                    merkeyword.IsEnabled_Pause = true;
                    merkeyword.PauseTag = ColumnState.UnChange;
                }
                if (merkeyword.Color != merkeyword.ColorBackup)
                {
                    merkeyword.Color = merkeyword.ColorBackup;
                    merkeyword.IsEnabled_Color = true;
                    merkeyword.ColorTag = ColumnState.UnChange;
                }
                if (merkeyword.Price != merkeyword.PriceBackup)
                {
                    merkeyword.Price = merkeyword.PriceBackup;
                    merkeyword.IsEnabled_Price = true;
                    merkeyword.PriceTag = ColumnState.UnChange;
                }
                if (merkeyword.VisitUrl != merkeyword.VisitUrlBackup)
                {
                    merkeyword.VisitUrl = merkeyword.VisitUrlBackup;
                    merkeyword.IsEnabled_VisitUrl = true;
                    merkeyword.VisitUrlTag = ColumnState.UnChange;
                }
                if (merkeyword.MobileVisitUrl != merkeyword.MobileVisitUrlBackup)
                {
                    merkeyword.MobileVisitUrl = merkeyword.MobileVisitUrlBackup;
                    merkeyword.IsEnabled_MobileVisitUrl = true;
                    merkeyword.MobileVisitUrlTag = ColumnState.UnChange;
                }
                if (merkeyword.AppInvokeUrl != merkeyword.AppInvokeUrlBackup)
                {
                    merkeyword.AppInvokeUrl = merkeyword.AppInvokeUrlBackup;
                    merkeyword.IsEnabled_AppInvokeUrl = true;
                    merkeyword.AppInvokeUrlTag = ColumnState.UnChange;
                }
                SetKeyWordAppPackageAndTag(merkeyword);
            }
            Update(key, restoreKeywords, restoreCompleted, true);
        }

        /// <summary>
        /// Restores the app package, then the row tag, from their backups. The tag goes last, so
        /// the row ends in its original upload state.
        /// </summary>
        private static void SetKeyWordAppPackageAndTag(MKeyWord keyword)
        {
            if (keyword.AppPackage != keyword.AppPackageBackup)
            {
                keyword.AppPackage = keyword.AppPackageBackup;
                keyword.IsEnabled_AppPackage = true;
                keyword.AppPackageTag = ColumnState.UnChange;
            }
            if (keyword.Tag != keyword.TagBackup)
            {
                keyword.Tag = keyword.TagBackup;
                keyword.IsEnabled_Tag = true;
            }
        }

        /// <summary>
        /// Returns keywords in the given plans that are outside the excluded groups and whose tag
        /// matches UnChange through SearchSign.CaseSensitive. The columns are named with EIdea
        /// values, so this relies on the keyword table having columns of the same names.
        /// </summary>
        public static List<MKeyWord> GetUploadLKeywordCount(DBKey dbkey, List<String> planUUids, List<String> NotInGroupUUids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.planuuid.ToString(), Search = SearchSign.Included, Value = planUUids.ToArray() };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.groupuuid.ToString(), Search = SearchSign.NotInList, Value = NotInGroupUUids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere() { ColumnName = EIdea.tag.ToString(), Search = SearchSign.CaseSensitive, Value = OnlineType.UnChange, Connection = ConnectionSign.And };
            wheres.Add(where2);
            return Setting.iKeyWord.GetList(dbkey, wheres, null, null, null, EKeyWord.keyworduuid, EKeyWord.tag, EKeyWord.localState);
        }

        /// <summary>
        /// Same as GetUploadLKeywordCount, except that it keeps only the listed groups instead of
        /// excluding them.
        /// </summary>
        public static List<MKeyWord> GetUploadLKeywordExcept(DBKey dbkey, List<String> planUUids, List<String> NotInGroupUUids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.planuuid.ToString(), Search = SearchSign.Included, Value = planUUids.ToArray() };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.groupuuid.ToString(), Search = SearchSign.Included, Value = NotInGroupUUids.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere() { ColumnName = EIdea.tag.ToString(), Search = SearchSign.CaseSensitive, Value = OnlineType.UnChange, Connection = ConnectionSign.And };
            wheres.Add(where2);
            return Setting.iKeyWord.GetList(dbkey, wheres, null, null, null, EKeyWord.keyworduuid, EKeyWord.tag, EKeyWord.localState);
        }

        /// <summary>
        /// Collects the keywords to upload from the plans that did not fail, in the order added,
        /// then edited, then deleted. Groups that failed are excluded. Any exception is logged and
        /// null is returned, so callers have to handle a null result.
        /// </summary>
        public static List<MKeyWord> GetUploadKeywordsAll(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            try
            {
                List<MKeyWord> result = new List<MKeyWord>();
                List<string> planuuids = new List<string>();
                foreach (var p in planSelect)
                {
                    if (!failedPlan.Contains(p.Planuuid))
                    {
                        planuuids.Add(p.Planuuid);
                    }
                }

                List<SqlWhere> where = new List<SqlWhere>();
                SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids.ToArray() };
                where.Add(whereplan);
                // The tag value starts as Add. SetKeyWordListValue changes this same object
                // between its queries.
                SqlWhere tag = new SqlWhere() { ColumnName = EKeyWord.tag.ToString(), Search = SearchSign.Equal, Value = Common.MyTools.MyToInt32(OnlineType.Add).ToString(), Connection = ConnectionSign.And };
                where.Add(tag);

                SqlWhere groupuuidWhere = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.NotInList, Connection = ConnectionSign.And };
                // The NOT IN condition is added only when there are failed groups, because an
                // empty NOT IN list is never added.
                if (failedGroup != null && failedGroup.Count > 0)
                {
                    groupuuidWhere.Value = failedGroup.ToArray();
                    where.Add(groupuuidWhere);
                }

                SetKeyWordListValue(key, result, where, tag);
                return result;
            }
            catch (Exception ex)
            {
                MyLog.Bll.Print.Error("Error:{0}", ex);
                return null;
            }
        }

        /// <summary>
        /// Runs the same where list three times, changing only whereTag.Value, which must be an
        /// object inside wheres. The result keeps the order Add, Edit, Del. After the call,
        /// whereTag holds Del.
        /// </summary>
        private static void SetKeyWordListValue(DBKey key, List<MKeyWord> result, List<SqlWhere> wheres, SqlWhere whereTag)
        {
            var add = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (add != null && add.Count > 0)
            {
                result.AddRange(add);
            }
            whereTag.Value = Common.MyTools.MyToInt32(OnlineType.Edit).ToString();
            var edit = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (edit != null && edit.Count > 0)
            {
                result.AddRange(edit);
            }
            whereTag.Value = Common.MyTools.MyToInt32(OnlineType.Del).ToString();
            var del = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
            if (del != null && del.Count > 0)
            {
                result.AddRange(del);
            }
        }

        /// <summary>
        /// Returns keywords in the plan that are marked with the plan negative-word conflict state
        /// and whose text is not among the given negative or exact-negative words. A null or empty
        /// word list adds no condition.
        /// </summary>
        public static List<MKeyWord> GetNegKeywordsAll(DBKey key, string[] negwords, string[] exnegwords, string planuuId)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere planstate = new SqlWhere() { ColumnName = EKeyWord.localState.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(ErrorCode.KeywordPlanNegativeWordSamedError) };
            wheres.Add(planstate);
            if (negwords != null && negwords.Length > 0)
            {
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.NotInList, Value = negwords, Connection = ConnectionSign.And };
                wheres.Add(where);
            }
            if (exnegwords != null && exnegwords.Length > 0)
            {
                SqlWhere whereex = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.NotInList, Value = exnegwords, Connection = ConnectionSign.And };
                wheres.Add(whereex);
            }
            SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Equal, Value = planuuId, Connection = ConnectionSign.And };
            wheres.Add(whereplan);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        /// <summary>
        /// Ignores case and reads only the uuid column, because only whether a match exists is
        /// needed.
        /// </summary>
        public static bool IsNegwordRepeatKwd(DBKey key, string negword, string planuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = negword, Connection = ConnectionSign.And, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid, Connection = ConnectionSign.And };
            wheres.Add(whereplan);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.keyworduuid);
            return list != null && list.Count > 0;
        }

        //按照组进行查找
        public static List<MKeyWord> GetNegKeywordsAllByGroup(DBKey key, string[] negwords, string[] exnegwords, string grpuuId)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere planstate = new SqlWhere() { ColumnName = EKeyWord.localState.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(ErrorCode.KeywordPlanNegativeWordSamedError) };
            wheres.Add(planstate);
            if (negwords != null && negwords.Length > 0)
            {
                SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.NotInList, Value = negwords, Connection = ConnectionSign.And };
                wheres.Add(where);
            }
            if (exnegwords != null && exnegwords.Length > 0)
            {
                SqlWhere whereex = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.NotInList, Value = exnegwords, Connection = ConnectionSign.And };
                wheres.Add(whereex);
            }
            SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Equal, Value = grpuuId, Connection = ConnectionSign.And };
            wheres.Add(whereplan);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null);
        }

        //判断替换的词语是否和本组里的词语重复
        public static bool IsNegwordRepeatKwdByGroup(DBKey key, string negword, string grpuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = negword, Connection = ConnectionSign.And, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.Equal, Value = grpuuid, Connection = ConnectionSign.And };
            wheres.Add(whereplan);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.keyworduuid);
            return list != null && list.Count > 0;
        }

        ///<summary>
        ///返回一个含有计划名称的词
        ///</summary>
        public static Dictionary<string, string> GetNegKeywordsAllPlanName(DBKey key, string negword, List<string> planuuIds)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EKeyWord.cpc.ToString(), Search = SearchSign.Equal, Value = negword, Connection = ConnectionSign.And, CaseSensitive = false };
            wheres.Add(where);
            SqlWhere whereplan = new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuIds.ToArray(), Connection = ConnectionSign.And };
            wheres.Add(whereplan);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, null);
            // A HashSet is used so that each plan uuid is looked up once, however many keywords
            // match.
            HashSet<string> planUUids = new HashSet<string>();
            foreach (var v in list)
            {
                if (!planUUids.Contains(v.Planuuid))
                {
                    planUUids.Add(v.Planuuid);
                }
            }
            SqlWhere whereplan2 = new SqlWhere() { ColumnName = EPlan.Planuuid.ToString(), Search = SearchSign.Included, Value = planUUids.ToArray() };
            var list1 = Setting.iPlan.GetList(key, new List<SqlWhere>() { whereplan2 }, null, null, null, EPlan.Planuuid, EPlan.cpcAccountName);
            Dictionary<string, string> dicResult = new Dictionary<string, string>();
            foreach (var list2 in list1)
            {
                dicResult.Add(list2.Planuuid, list2.CpcPlanName);
            }
            return dicResult;
        }

        /// <summary>
        /// Builds one batch of update statements, one per report row, all joined with ";". A null
        /// or empty report does nothing. Numbers are written through culture-dependent ToString, as
        /// in UpdateByIndexes.
        /// </summary>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            if (report == null || report.Count == 0)
            {
                return;
            }
            StringBuilder sql = new StringBuilder();
            foreach (var v in report)
            {
                sql.Append("update Keyword set RClick=");
                sql.Append(v.RClick);
                sql.Append(",RCost=");
                sql.Append(v.RCost);
                sql.Append(",RCpc=");
                sql.Append(v.RCpc);
                sql.Append(",RCtr=");
                sql.Append(v.RCtr);
                sql.Append(",RImpression=");
                sql.Append(v.RImpression);
                sql.Append(" where cpcid=");
                sql.Append(v.KeywordID);
                sql.Append(";");
            }
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 判断一个在同一组下有没有相同的关键词
        /// </summary>
        public static bool IsHaveSameKeyInOneGroup(DBKey key, string cpc, string groupUuid)
        {
            var repTag = KeywordValue.GetKeywordRepeatTag(groupUuid, cpc);
            string sql = string.Format("select count(1) from [keyword] where RepeatTag={0} and Groupuuid ='{1}'", repTag, EscapeSql(groupUuid));
            return Convert.ToInt32(Setting.iKeyWord.ExecuteScalarCustom(key, sql)) > 0;
        }

        public static List<long> GetKeywordIDsServer(DBKey key)
        {
            List<long> ret = new List<long>();
            var merkws = Setting.iKeyWord.GetList(key, null, null, null, null, EKeyWord.cpcId);
            foreach (var k in merkws)
            {
                ret.Add(k.CpcId);
            }
            return ret;
        }
        //获取计划之间有冲突的关键词
        public static List<int> GetPlanRepeateKeywords(DBKey key, SearchMatching matching)
        {
            return Setting.iKeyWord.GetPlanRepeateKeywords(key, matching);
        }
        //获取组内有冲突的关键词
        public static List<int> GetGroupRepeateKeywords(DBKey key, SearchMatching matching)
        {
            return Setting.iKeyWord.GetGroupRepeateKeywords(key, matching);
        }
        //获取账户内有冲突的关键词
        public static List<int> GetAccountRepeateKeywords(DBKey key, SearchMatching matching)
        {
            return Setting.iKeyWord.GetAccountRepeateKeywords(key, matching);
        }

        public static int GetTotalKeywordCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iKeyWord.ExecuteScalarCustom(key, "SELECT count(1) From KeyWord"));
        }

        public static void CreateCpcIndex(DBKey key)
        {
            Setting.iKeyWord.ExecuteNonQuery(key, "CREATE INDEX IF NOT EXISTS i_cpc ON KeyWord (cpc)");
        }
        public static void CreatePlanuuidAndTagIndex(DBKey key)
        {
            Setting.iKeyWord.ExecuteNonQuery(key, "CREATE INDEX IF NOT EXISTS keyword_index_tag ON KeyWord (Planuuid,Tag)");
        }

        /// <summary>
        /// Runs the grouped count once and discards the result.
        /// </summary>
        public static void PreCountQuery(DBKey key)
        {
            Setting.iKeyWord.ExecuteScalarCustom(key, "SELECT Groupuuid, count(CpcId) FROM KeyWord GROUP BY Groupuuid");
        }

        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            StringBuilder sql = new StringBuilder("UPDATE KeyWord SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}'", EscapeSql(planuuid));
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// One UPDATE per group, all joined into a single batch. An empty map sends an empty SQL
        /// string.
        /// </summary>
        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (var kv in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE KeyWord SET GroupId = {0} WHERE Groupuuid = '{1}';", kv.Value, EscapeSql(kv.Key));
            }
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// All of these lists are parallel to cpcIdList and indexed the same way, so each must be
        /// at least as long as cpcIdList. Ids with no local keyword are skipped.
        /// </summary>
        public static void UpdateQualityAndStatus(DBKey aDbkey, List<string> cpcIdList, List<long> qualityList, List<long> mbQualityList, List<int> statusList, List<int> pauseList, List<int> isShowList, List<string> notShowReasonList, List<int> isNotInsertList, List<string> notInsertReasonList, List<string> auditFailedReasonList, AsyncCallback updateQualityAsyncCallbackEvnet)
        {
            if (cpcIdList == null || cpcIdList.Count == 0)
            {
                return;
            }
            var merkeywordDic = GetKeywordByKeywordIds(aDbkey, cpcIdList.ToArray(), new EKeyWord[] { EKeyWord.keyworduuid, EKeyWord.cpcId });
            if (merkeywordDic != null && merkeywordDic.Count > 0)
            {
                for (int i = 0; i < cpcIdList.Count; i++)
                {
                    string key = cpcIdList[i];
                    if (merkeywordDic.ContainsKey(key))
                    {
                        merkeywordDic[key].CpcQuality = qualityList[i];
                        merkeywordDic[key].CpcMobileQuality = mbQualityList[i];
                        merkeywordDic[key].Status = (StatusAll)statusList[i];
                        merkeywordDic[key].Pause = (pauseList[i] == 1);
                        // The server pause state is stored as the new original, with its tag set
                        // to UnChange. Without this, a pause value that came from the server would
                        // show as a local edit.
                        merkeywordDic[key].PauseBackup = merkeywordDic[key].Pause;
                        merkeywordDic[key].PauseTag = ColumnState.UnChange;
                        merkeywordDic[key].IsShow = isShowList[i];
                        merkeywordDic[key].NotShowReason = notShowReasonList[i];
                        merkeywordDic[key].IsNotInsert = isNotInsertList[i];
                        merkeywordDic[key].NotInsertReason = notInsertReasonList[i];
                        merkeywordDic[key].AuditFailedReason = auditFailedReasonList[i];
                    }
                }
                Setting.iKeyWord.Update(aDbkey, merkeywordDic.Values.ToList(), updateQualityAsyncCallbackEvnet, true);
            }
        }

        public static void AdvancedUpdate(DBKey aDbkey, string sql)
        {
            Setting.iKeyWord.ExecuteNonQuery(aDbkey, sql);
        }

        /// <summary>
        /// 获取可修改的关键词数量
        /// </summary>
        /// <param name="aDbKey"></param>
        /// <param name="selectedKwdUuidList">选中的关键词UUID列表</param>
        /// <returns></returns>
        public static int GetModifiableKeywordCount(DBKey aDbKey, List<string> selectedKwdUuidList)
        {
            var wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.tag.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(OnlineType.Add) });
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = selectedKwdUuidList.ToArray(), Connection = ConnectionSign.And });
            return Setting.iKeyWord.GetCount(aDbKey, wheres);
        }

        public static List<MKeyWord> GetKeywordByKeyworduuids(DBKey aDbKey, List<string> selectedKwdUuidList)
        {
            var wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = selectedKwdUuidList.ToArray() });
            return Setting.iKeyWord.GetList(aDbKey, wheres, null, null, null);
        }

        public static List<MKeyWord> GetUploadKeywordByKeyworduuids(DBKey aDbKey, List<string> keyworduuids)
        {
            var wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = keyworduuids.ToArray() });
            var sorts = new List<SqlSort>();
            return Setting.iKeyWord.GetList(aDbKey, wheres, sorts, null, null);
        }

        /// <summary>
        /// 获取指定关键词
        /// </summary>
        public static List<MKeyWord> GetKeywordByBatch(DBKey key, List<SqlSort> sqlSorts, List<string> ids, int pageNo, int pageSize)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<MKeyWord>();
            }
            var wheres = new List<SqlWhere>();
            string sql = "select * from keyword where 1=1 ";
            bool isUseSimpleFilter = false;
            int startNum = 0;
            int endNum = 0;

            if (sqlSorts != null && sqlSorts.Count == 1 && sqlSorts[0].ColumnName == "rowid" && ids.Count > 1)
            {
                startNum = int.Parse(ids.Last());
                endNum = int.Parse(ids.First());
                // The ids count as contiguous when their count equals the span between the first
                // and last. For example, ids 105 down to 101 give 5 ids and 105 - 101 + 1 = 5.
                // This assumes the ids are unique and run from largest to smallest.
                isUseSimpleFilter = ids.Count == (endNum - startNum + 1);
            }

            if (isUseSimpleFilter)
            {
                sql += string.Format(" and cast(Keyworduuid as int) >= {0} and cast(Keyworduuid as int) <= {1} ", startNum, endNum);
            }
            else
            {
                var where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = ids.ToArray() };
                wheres.Add(where);
            }
            return Setting.iKeyWord.GetListCustom(key, sql, wheres, pageNo, pageSize);
        }

        /// <summary>
        /// 获取指定关键词关联的不重复的分组列表
        /// </summary>
        public static List<MGroup> GetDistinctGroups(DBKey key, List<int> selectedKwdUuidList)
        {
            if (selectedKwdUuidList == null || selectedKwdUuidList.Count == 0)
            {
                return new List<MGroup>();
            }
            // The uuids are ints, joined as quoted literals inside the SQL.
            var sb = new StringBuilder("select * from [Group] where Groupuuid in (select distinct Groupuuid from Keyword where keyworduuid in ('");
            sb.Append(string.Join("','", selectedKwdUuidList.ToArray()));
            sb.Append("'))");
            return Setting.iGroup.ExecuteQueryGroup(key, sb.ToString());
        }

        public static List<MPlan> GetDistinctPlans(DBKey key, List<int> selectedKwdUuidList)
        {
            if (selectedKwdUuidList == null || selectedKwdUuidList.Count == 0)
            {
                return new List<MPlan>();
            }
            var where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = selectedKwdUuidList.ToArray() };
            var sorts = Setting.iKeyWord.GetDistinctPlanUuids(key, new List<SqlWhere>() { where });
            return BPlan.GetListByIndex(key, sorts.ToArray());
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iKeyWord.GetDistinctGroupUuids(key, wheres);
        }

        public static void ExecuteNonQuery(DBKey key, string sql)
        {
            Setting.iKeyWord.ExecuteNonQuery(key, sql);
        }

        /// <summary>
        /// 根据重复标记，获取关键词的uuid列表
        /// </summary>
        public static List<int> GetKeywordUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            var uuidList = new List<int>();
            if (repeatTags == null || repeatTags.Length == 0)
            {
                return uuidList;
            }
            var where = new SqlWhere() { ColumnName = EKeyWord.RepeatTag.ToString(), Search = SearchSign.Included, Value = repeatTags };
            Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where }, null, null, null, EKeyWord.keyworduuid).ForEach(i => uuidList.Add(i.KeyWorduuid));
            return uuidList;
        }

        /// <summary>
        /// 根据关键词uuid获取关键词的重复标记集合
        /// </summary>
        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, int[] uuids)
        {
            var where = new SqlWhere() { ColumnName = EKeyWord.keyworduuid.ToString(), Search = SearchSign.Included, Value = uuids };
            var keywords = Setting.iKeyWord.GetList(key, new List<SqlWhere>() { where }, null, null, null, EKeyWord.RepeatTag);
            var repTagList = new List<string>();
            keywords.ForEach(i => repTagList.Add(i.RepeatTag.ToString()));
            return repTagList;
        }

        //得到字段的去重列表
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<int> keywordUuids, EKeyWord column)
        {
            return Setting.iKeyWord.GetDistinctColumnValuesByUuids(dBKey, keywordUuids, column);
        }

        //获取是否列表有错误码
        public static bool IdHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            var sBuilder = new StringBuilder("select localstate from keyword where localstate > ");
            sBuilder.Append((int)errorCode);
            sBuilder.Append(" limit 1");
            if (Setting.iIdea.GetCustomQueryLocalState(dBKey, sBuilder.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        //根据替换状态设置是否不替换的状态
        public static void UpdateKeywprdsTag(List<MKeyWord> keywords)
        {
            foreach (var key in keywords)
            {
                key.MatchTypeTag = key.MatchTypeBackup == key.MatchType ? ColumnState.UnChange : ColumnState.Edited;
                key.MobileVisitUrlTag = key.MobileVisitUrlBackup == key.MobileVisitUrl ? ColumnState.UnChange : ColumnState.Edited;
                key.VisitUrlTag = key.VisitUrlBackup == key.VisitUrl ? ColumnState.UnChange : ColumnState.Edited;
                key.PriceTag = key.PriceBackup == key.Price ? ColumnState.UnChange : ColumnState.Edited;
                key.PauseTag = key.PauseBackup == key.Pause ? ColumnState.UnChange : ColumnState.Edited;
                key.IsGroupPriceTag = key.IsGroupPriceBackup == key.IsGroupPrice ? ColumnState.UnChange : ColumnState.Edited;

                if (CheckMKeyWord(key))
                {
                    key.Tag = OnlineType.UnChange;
                }
            }
        }

        /// <summary>
        /// Colour and the app columns are not part of this check.
        /// </summary>
        private static bool CheckMKeyWord(MKeyWord m)
        {
            return m.Tag != OnlineType.Add &&
            m.MatchTypeTag == ColumnState.UnChange &&
            m.VisitUrlTag == ColumnState.UnChange &&
            m.MobileVisitUrlTag == ColumnState.UnChange &&
            m.PauseTag == ColumnState.UnChange &&
            m.PriceTag == ColumnState.UnChange &&
            m.IsGroupPriceTag == ColumnState.UnChange;
        }

        public static string NewUuid(DBKey key)
        {
            return DalSqlite.Common.UUIDGenerator.NewUUID(key, UUIDGeneratorType.TableKeyWord);
        }

        /// <summary>
        /// 获取同时满足号过滤以及特殊过滤条件的uuids集合
        /// </summary>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            bool isFirst = true;
            HashSet<string> uuidSet = new HashSet<string>();

            if (currentFilters != null && currentFilters.Count > 0)
            {
                foreach (var filter in currentFilters.Values)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        uuidSet.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuidSet.IntersectWith(filter.Exceute(key));
                    }
                }
            }

            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.KeywordFilter))
            {
                foreach (Filter.BaseFilter filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.KeywordFilter))
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        uuidSet.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuidSet.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            return uuidSet;
        }

        public static List<MKeyWord> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            return Setting.iKeyWord.GetList(key, wheres, sorts, group, limit, columns);
        }

        public static List<MKeyWord> GetListAll(DBKey key)
        {
            return Setting.iKeyWord.GetList(key, null, null, null, null, EKeyWord.planuuid, EKeyWord.groupuuid, EKeyWord.price, EKeyWord.localState
                , EKeyWord.RepeatTag, EKeyWord.priceBackup, EKeyWord.priceTag, EKeyWord.visitUrlBackup, EKeyWord.visitUrlTag, EKeyWord.mobileVisitUrlBackup, EKeyWord.mobileVisitUrlTag, EKeyWord.cpc
                , EKeyWord.tagBackup, EKeyWord.visitUrl, EKeyWord.mobileVisitUrl, EKeyWord.matchType, EKeyWord.pause, EKeyWord.isGroupPrice_int
                , EKeyWord.isGroupPriceBackup, EKeyWord.isGroupPriceTag, EKeyWord.matchTypeBackup, EKeyWord.matchTypeTag, EKeyWord.pauseBackup, EKeyWord.pauseTag, EKeyWord.cpcQuality, EKeyWord.cpcMobileQuality, EKeyWord.status, EKeyWord.groupId
                , EKeyWord.isShow, EKeyWord.notShowReason, EKeyWord.isNotInsert, EKeyWord.notInsertReason, EKeyWord.auditFailedReason, EKeyWord.appInvokeUrlBackup, EKeyWord.appInvokeUrlTag);
        }

        public static List<MKeyWord> GetALlkeywordUUids(DBKey key)
        {
            return Setting.iKeyWord.GetList(key, null, null, null, null, EKeyWord.keyworduuid);
        }

        /// <summary>
        /// Filters on clickValue with SearchSign.CaseSensitive and the value 0.
        /// </summary>
        public static List<MKeyWord> GetAllClickValues(DBKey key, params EKeyWord[] columns)
        {
            var wheres = new SqlWhere() { ColumnName = EKeyWord.clickValue.ToString(), Search = SearchSign.CaseSensitive, Value = 0 };
            return Setting.iKeyWord.GetList(key, new List<SqlWhere>() { wheres }, null, null, null, columns);
        }

        public static List<long> GetALlkeywordCpcIds(DBKey key)
        {
            return Setting.iKeyWord.GetList(key, null, null, null, null, EKeyWord.cpcId).Select(k => k.CpcId).ToList();
        }

        public static List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            return Setting.iKeyWord.GetFailedCheck(dbkey, planuuids);
        }

        /// <summary>
        /// Returns the uuids of keywords with this tag, a Success state, inside the plans and
        /// outside the excluded groups, ordered by server id from highest to lowest.
        /// </summary>
        public static List<string> GetUploadkeyworduuids(DBKey key, List<string> planuuids, List<string> groupuuids, OnlineType tag)
        {
            var wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.tag.ToString(), Search = SearchSign.Equal, Value = tag });
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.localState.ToString(), Search = SearchSign.Equal, Value = ErrorCode.Success, Connection = ConnectionSign.And });
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.planuuid.ToString(), Search = SearchSign.Included, Value = planuuids.ToArray(), Connection = ConnectionSign.And });
            wheres.Add(new SqlWhere() { ColumnName = EKeyWord.groupuuid.ToString(), Search = SearchSign.NotInList, Value = groupuuids.ToArray(), Connection = ConnectionSign.And });
            return Setting.iKeyWord.GetList(key, wheres, new List<SqlSort>() { new SqlSort() { ColumnName = EKeyWord.cpcId.ToString(), Order = Order.Desc } }, null, null, EKeyWord.keyworduuid).Select(r => r.KeyWorduuid.ToString()).ToList();
        }

        public static Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            return Setting.iKeyWord.GetStatusCount(dbkey, statusList);
        }
    }
}
