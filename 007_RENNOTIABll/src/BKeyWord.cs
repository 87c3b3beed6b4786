/*
 * Reads and writes the keyword table of a per-account SQLite database, picked by a DBKey, for the
 * business layer. Most methods build lists of SqlWhere conditions and hand them to
 * Setting.iKeyWord; the rest write raw SQL strings, escaping text literals through SqlText. Two
 * static collections hold the current view: GetBindingDataIndex refills UuidIndexList,
 * GetDeleteRepeatKeywordCore reads it, and ModifyKeywordFromExcel drops entries from
 * BindingDataKey. Edits follow a tag scheme: each editable column has a Backup copy and a column
 * Tag that is Uploaded or Edited, and the row Tag (NewSyncing, Updated, Deleteding, Synced) is
 * derived from them to decide what is uploaded. The Excel import and modify paths convert sheet
 * rows to DTOs, validate each row against preloaded plans and groups, and then insert or update
 * the accepted keywords in bulk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENNOTIA.Bll
{
    using MyTools = RENNOTIA.Common.MyTools;
    using DalInterface;

    using Model;

    using RENNOTIA.Bll.ModelService;
    using RENNOTIA.Common;
    using RENNOTIA.DalSqlite;
    using RENNOTIA.DalSqlite.Common;
    using RENNOTIA.Model.Common;
    using RENNOTIA.Model.MelrorixEnum;
    using RENNOTIA.Log;

    using Filter;

    public partial class BKeyWord
    {
        /// <summary>
        /// Keyword uuids of the current view, in query order. GetBindingDataIndex clears and
        /// refills this list on the filtered path, but on the unfiltered path it swaps in the list
        /// returned by the query. A caller holding the old list object then does not see the new
        /// result. GetDeleteRepeatKeywordCore uses the current contents to limit its duplicate
        /// search.
        /// </summary>
        public static List<int> UuidIndexList = new List<int>();

        /// <summary>
        /// DataRows keyed by keyword uuid. GetBindingDataIndex clears this map on every call.
        /// ModifyKeywordFromExcel removes the entry of each keyword it writes back, so no row with
        /// the values from before the edit stays under that uuid.
        /// </summary>
        public static Dictionary<int, DataRow> BindingDataKey = new Dictionary<int, DataRow>();

        /// <summary>
        /// Read and written only through FilterEnabled. GetBindingDataIndex does not check this
        /// flag; it decides whether to filter from CurrentFilters.Count and the Region template.
        /// </summary>
        private static bool filterEnabled;

        /// <summary>
        /// Named filters. AddFilters merges into this map, and GetUuidsByFilter intersects the uuid
        /// sets that the filters return.
        /// </summary>
        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();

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

        /// <summary>
        /// Hands out the live dictionary rather than a copy. A caller that adds or removes entries
        /// changes the filters that the next GetBindingDataIndex applies.
        /// </summary>
        public static Dictionary<string, BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
        }

        /// <summary>
        /// Merges by key: a new key with a non-null filter is added, an existing key with a
        /// non-null filter is replaced, an existing key with null is removed, and a new key with
        /// null is ignored. Example: current {A:f1}, input {A:null, B:f2, C:null} gives {B:f2}. A
        /// null argument throws when the loop starts.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (var item in filters)
            {
                if (!CurrentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                    {
                        CurrentFilters.Add(item.Key, item.Value);
                    }
                }
                else if (item.Value != null)
                {
                    CurrentFilters[item.Key] = item.Value;
                }
                else
                {
                    CurrentFilters.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// 获取数据源,暂时以Uuid作为主键
        /// </summary>
        public static void GetBindingDataIndex(DBKey key, string sql, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            // Clears both caches first, so an empty or filtered-out query never leaves uuids or
            // rows from an earlier view behind.
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex KeyWord");
            if (UuidIndexList != null && UuidIndexList.Count > 0)
            {
                UuidIndexList.Clear();
            }

            if (BindingDataKey != null && BindingDataKey.Count > 0)
            {
                BindingDataKey.Clear();
            }

            // Filtered path, taken when any named filter exists or the account has a Region search
            // template. The filter result is a set of uuid strings; the caller's query result is
            // kept in its own order, minus the uuids not in that set. Example: query [5,7,9] with
            // filter set {"7","9","11"} gives [7,9]. If either side is empty, UuidIndexList stays
            // empty.
            if ((CurrentFilters.Count > 0) || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Region))
            {
                MyLog.Bll.Print.Debug("Begin select  KeyWord uuids");
                var filterUuids = GetUuidsByFilter(key);
                MyLog.Bll.Print.Debug("End select  KeyWord uuids");

                // The caller's SQL and parameters run on both paths; on this path the filter set
                // only narrows their result.
                List<int> uuids = Setting.iKeyWord.GetCustomQueryString(key, sql, parameters);

                if (uuids.Count > 0 && filterUuids.Count > 0)
                {
                    foreach (var u in uuids)
                    {
                        // The filter set holds strings, so each int uuid is turned into text
                        // before the lookup.
                        if (filterUuids.Contains(u.ToString()) && UuidIndexList != null)
                        {
                            UuidIndexList.Add(u);
                        }
                    }
                }
            }
            else
            {
                // No filter is active, so the query result becomes the list itself rather than
                // being copied into the cleared one.
                UuidIndexList = Setting.iKeyWord.GetCustomQueryString(key, sql, parameters);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex KeyWord");
        }

        /// <summary>
        /// Loads the rows whose KeyWorduuid is among indexs as a DataTable, in the given sort
        /// order.
        /// </summary>
        public static DataTable GetTableAll(DBKey key, List<SqlSort> sorts, int[] indexs)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs
            };

            return Setting.iKeyWord.GetTableALL(key, new List<SqlWhere> { where }, sorts, null, null, new EKeyWord[] { });
        }

        /// <summary>
        /// 统计查询
        /// </summary>
        /// <param name="key"></param>
        /// <param name="colummn"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        public static Dictionary<string, int> GetCountGroupByColumnGroupuuid2(DBKey key, EKeyWord colummn, string[] ids)
        {
            // Restricts rows to those whose column colummn is among ids, then counts them grouped
            // by Groupuuid, whichever column the restriction is on.
            SqlWhere where = new SqlWhere
            {
                ColumnName = colummn.ToString(),
                Search = SearchSign.LargeEqual,
                Value = ids
            };
            var counts = Setting.iKeyWord.GetCountGroupByColumn(key, EKeyWord.Groupuuid, new List<SqlWhere> { where });
            return counts;
        }

        /// <summary>
        /// Hands the batch and the callback to the data layer together with ifCountStatus.
        /// ImportKeywordFromExcel passes batches of at most 10000 keywords.
        /// </summary>
        public static void Insert(DBKey key, List<MKeyWord> list, AsyncCallback insertAsyncCallbackEvent = null, bool ifCountStatus = true)
        {
            Setting.iKeyWord.Insert(key, list, insertAsyncCallbackEvent, ifCountStatus);
        }

        public static int Recommit(DBKey key, List<MKeyWord> mkeyword)
        {
            return Setting.iKeyWord.Recommit(key, mkeyword);
        }

        /// <summary>
        /// Deletes every keyword whose CpcPlanId is among the given ids, using one condition.
        /// DeleteByCpcPlanuuid and DeleteByGroupuuids have the same shape and filter on Planuuid
        /// and Groupuuid.
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback deleteAsyncCallbackEvnet = null)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.CpcPlanId.ToString(),
                Search = SearchSign.LargeEqual,
                Value = cpcPlanIds,
            };

            Setting.iKeyWord.Delete(key, new List<SqlWhere> { where }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback deleteAsyncCallbackEvnet = null)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = planuuids,
            };
            Setting.iKeyWord.Delete(key, new List<SqlWhere> { where }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] groupuuids, AsyncCallback deleteAsyncCallbackEvnet = null)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = groupuuids,
            };
            Setting.iKeyWord.Delete(key, new List<SqlWhere> { where }, deleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 根据搜索引擎关键词Id获取关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="keywordids"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MKeyWord> GetKeywordByKeywordIds(DBKey key, string[] keywordids, EKeyWord[] columns)
        {
            // Loads only the requested columns of the keywords whose CpcId is among keywordids and
            // indexes them by that id as text. Rows with CpcId 0 are left out, so keywords created
            // by ImportKeywordFromExcel, which sets CpcId to 0, never appear. Two rows with the
            // same non-zero CpcId make Dictionary.Add throw.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.CpcId.ToString(),
                Search = SearchSign.LargeEqual,
                Value = keywordids,
            };
            wheres.Add(where);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
            Dictionary<string, MKeyWord> dic = new Dictionary<string, MKeyWord>();
            foreach (var item in list)
            {
                if (item.CpcId != 0)
                {
                    // The key is CpcId.ToString(), so callers must look up decimal text such as
                    // "123", as UpdateQualityAndStatus does with its cpcIdList.
                    dic.Add(item.CpcId.ToString(), item);
                }
            }

            return dic;
        }

        /// <summary>
        /// Returns the first row whose uuid equals keyworduuid, or null when there is none.
        /// </summary>
        public static MKeyWord GetKeywordByKeyworduuid(DBKey key, int keyworduuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.Equal,
                Value = keyworduuid,
            };
            wheres.Add(where);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
            if (list.Count > 0)
            {
                return list[0];
            }

            return null;
        }

        /// <summary>
        /// Three conditions joined by AND: the Cpc condition on the given text, uuid among indexs,
        /// and Tag equal to NewSyncing.
        /// </summary>
        public static List<MKeyWord> GetListCpcByIndex(DBKey key, int[] indexs, string cpc)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.Contain,
                Value = cpc
            };
            SqlWhere where2 = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs
            };
            SqlWhere where3 = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = (int)OnlineType.NewSyncing,
            };

            return Setting.iKeyWord.GetList(key, new List<SqlWhere> { where, where2, where3 }, null, null, null, new EKeyWord[] { });
        }

        /// <summary>
        /// The bool is stored as 1 or 0 in IsGroupPrice, so the filter value is converted before it
        /// goes into the condition.
        /// </summary>
        public static List<MKeyWord> GetListIsGroupPriceByIndex(DBKey key, int[] indexs, bool isGroupPrice)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where2 = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs
            };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.IsGroupPrice.ToString(),
                Search = SearchSign.Contain,
                Value = isGroupPrice ? 1 : 0,
            };
            wheres.Add(where3);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        public static List<MKeyWord> GetListDeleteByIndex(DBKey key, int[] indexs)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs
            };

            return Setting.iKeyWord.GetList(key, new List<SqlWhere> { where }, null, null, null, new EKeyWord[] { });
        }

        public static List<int> GetAllRepeatTags(DBKey key)
        {
            return Setting.iKeyWord.GetAllRepeatTags(key);
        }

        /// <summary>
        /// Finds duplicate keywords by columnName within the current view. The Cost variant adds
        /// the SQL fragment "and RCost != 0", which the data layer appends, so only keywords with
        /// recorded cost are considered.
        /// </summary>
        public static List<int> GetDeleteRepeatKeyword(DBKey key, string columnName)
        {
            return GetDeleteRepeatKeywordCore(key, columnName);
        }

        public static List<int> GetDeleteRepeatKeywordCost(DBKey key, string columnName)
        {
            return GetDeleteRepeatKeywordCore(key, columnName, "and RCost != 0");
        }

        /// <summary>
        /// The uuid condition comes from UuidIndexList, so GetBindingDataIndex must have run for
        /// the wanted view first. An empty list gives an empty IN set.
        /// </summary>
        private static List<int> GetDeleteRepeatKeywordCore(DBKey key, string columnName, string add = "")
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere wheredalBase = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = BKeyWord.UuidIndexList.ToArray()
            };
            wheres.Add(wheredalBase);
            return Setting.iKeyWord.GetDeleteRepeatKeyword(key, wheres, columnName, add);
        }

        /// <summary>
        /// Deletes by keyword uuid; DeleteBycpcId does the same with CpcId values as longs.
        /// </summary>
        public static void DeleteById(DBKey key, int[] keywordUuids, AsyncCallback deleteAsyncCallbackEvnet = null)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = keywordUuids
            };
            Setting.iKeyWord.Delete(key, new List<SqlWhere> { where }, deleteAsyncCallbackEvnet);
        }

        public static void DeleteBycpcId(DBKey key, long[] cpcid, AsyncCallback deleteAsyncCallbackEvnet)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.CpcId.ToString(),
                Search = SearchSign.LargeEqual,
                Value = cpcid,
            };
            Setting.iKeyWord.Delete(key, new List<SqlWhere> { where }, deleteAsyncCallbackEvnet);
        }

        public static void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            Setting.iKeyWord.DataValidation(key, groupuuids, aRepTags, bRepTags, columns);
        }

        /// <summary>
        /// Loads only the KeyWorduuid column, with the caller's conditions, sort order and paging
        /// limit.
        /// </summary>
        public static List<MKeyWord> GetListIndex(DBKey key, List<SqlWhere> wheres, SqlLimit limit, List<SqlSort> sorts)
        {
            return Setting.iKeyWord.GetList(key, wheres, sorts, null, limit, new EKeyWord[] { EKeyWord.KeyWorduuid });
        }

        /// <summary>
        /// 判断某个值是否在其他关键词中存在
        /// key-key
        /// col-属性
        /// value-属性的值
        /// uuids-其他关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static bool IsHaveOtherValue(DBKey key, string col, string value, List<int> uuids)
        {
            // EndLine = 1 limits the query to at most one row, since only the existence of a match
            // matters. The value condition on col is joined by AND with the uuid restriction. The
            // result is true when at least one keyword among uuids matches. An empty uuids list
            // gives an empty IN set.
            SqlLimit limit = new SqlLimit
            {
                EndLine = 1
            };

            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere
            {
                ColumnName = col,
                Search = SearchSign.Contain,
                Value = value
            };
            wheres.Add(where);
            SqlWhere where1 = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.AND
            };
            wheres.Add(where1);
            var list = Setting.iKeyWord.GetList(key, wheres, null, null, limit, new EKeyWord[] { EKeyWord.KeyWorduuid });
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Loads only the CpcId column for the given uuids.
        /// </summary>
        public static List<MKeyWord> GetListCpcIdsByUuids(DBKey key, int[] indexs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs,
            };
            wheres.Add(where);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { EKeyWord.CpcId });
        }

        public static List<long> GetListCpcIdsForSearchTermReport(DBKey key)
        {
            // Collects the CpcId of keywords whose Tag meets the NewSyncing condition and whose
            // LocalState is 0. The ids come back in query order with duplicates kept, and no CpcId
            // values are removed.
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.Tag.ToString(),
                Search = SearchSign.Contain,
                Connection = ConnectionSign.AND,
                Value = (int)OnlineType.NewSyncing
            };
            wheres.Add(where);

            SqlWhere where2 = new SqlWhere
            {
                ColumnName = EKeyWord.LocalState.ToString(),
                Search = SearchSign.Equal,
                Connection = ConnectionSign.AND,
                Value = 0,
            };
            wheres.Add(where2);

            var kwds = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { EKeyWord.CpcId });

            List<long> cpcIds = new List<long>();
            foreach (var item in kwds)
            {
                cpcIds.Add(item.CpcId);
            }

            return cpcIds;
        }

        /// <summary>
        /// Same uuid filter as GetTableAll, returned as a DataTable with no sort order.
        /// </summary>
        public static DataTable GetTableByIndex(DBKey key, int[] indexs)
        {
            SqlWhere where = new SqlWhere
            {
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = indexs
            };

            return Setting.iKeyWord.GetTable(key, new List<SqlWhere> { where }, null, null, null, new EKeyWord[] { });
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        public static void Insert(DBKey key, MKeyWord model, AsyncCallback insertAsyncCallbackEvent)
        {
            // Wraps the single model in a list so that it takes the batch insert path;
            // ifCountStatus keeps its default value.
            Setting.iKeyWord.Insert(key, new List<MKeyWord> { model }, insertAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        public static void Update(DBKey key, MKeyWord model, AsyncCallback updateAsyncCallbackEvnet = null)
        {
            // Single-model update through the batch path. The List overload also forwards
            // ifCountStatus, which the column-specific updaters in this class set to false.
            Setting.iKeyWord.Update(key, new List<MKeyWord> { model }, updateAsyncCallbackEvnet);
        }

        public static void Update(DBKey key, List<MKeyWord> list, AsyncCallback updateAsyncCallbackEvnet = null, bool ifCountStatus = true)
        {
            Setting.iKeyWord.Update(key, list, updateAsyncCallbackEvnet, ifCountStatus);
        }

        /// <summary>
        /// Builds one UPDATE from the lowercase keys of updateValue: price, visiturl,
        /// mobilevisiturl, matchtype, pause and color. Each value must be boxed as the type it is
        /// cast to (double, string, int, bool), or the cast throws. For each column it writes the
        /// new value and sets that column's Tag: Uploaded when the value equals its Backup column,
        /// Edited otherwise. A second statement then recomputes the row Tag from those column tags.
        /// </summary>
        public static void UpdateByIndexes(DBKey key, Dictionary<string, object> updateValue, ErrorCode localState, List<int> uuids)
        {
            StringBuilder sql = new StringBuilder(string.Format("update keyword set "));
            // localState is written on every call, even when updateValue holds none of the known
            // keys.
            sql.Append(string.Format(" localState={0}", (int)localState));
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (updateValue.ContainsKey("price"))
            {
                double price = (double)updateValue["price"];
                // Example: price 1.5 with priceBackup 1.5 sets priceTag to Uploaded; with
                // priceBackup 2.0 it sets Edited.
                sql.Append(string.Format(",price={0}", price));
                // An explicit price always turns off group pricing. IsGroupPriceTag compares the
                // new value 0 with IsGroupPriceBackup so that the group-price flag is tagged as
                // well.
                sql.Append(",IsGroupPrice=0");
                sql.Append(",IsGroupPriceTag=(case 0 when IsGroupPriceBackup then " + (int)ColumnState.Uploaded + " else " + (int)ColumnState.Edited + " end)");
                sql.Append(",priceTag=(case " + price + " when priceBackup then " + (int)ColumnState.Uploaded + " else " + (int)ColumnState.Edited + " end)");
            }

            if (updateValue.ContainsKey("visiturl"))
            {
                // The URL is normalized once through GetFormatUrl, so the value stored, the value
                // compared with VisitUrlBackup and the value in the row condition are the same
                // text.
                string visitUrl = MyTools.GetFormatUrl((string)updateValue["visiturl"]);
                // SqlText doubles single quotes, so a URL containing an apostrophe stays inside
                // the quoted SQL literal.
                sql.AppendFormat(",VisitUrl='{0}'", SqlText(visitUrl));
                sql.AppendFormat(",VisitUrlTag=(case '{0}' when VisitUrlBackup then {1} else {2} end)", SqlText(visitUrl), (int)ColumnState.Uploaded, (int)ColumnState.Edited);
                var whereLand = new SqlWhere { ColumnName = EKeyWord.VisitUrl.ToString(), Search = SearchSign.Contain, Value = visitUrl };
                // The condition is the URL differing from the new value, OR the URL being null.
                // The two parts are wrapped in one SqlWhere through Wheres, so they enter the
                // outer list as a single entry.
                var whereNull = new SqlWhere { ColumnName = EKeyWord.VisitUrl.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.OR };
                var whereLandNull = new List<SqlWhere>();
                whereLandNull.Add(whereLand);
                whereLandNull.Add(whereNull);
                var whereLandAddNull = new SqlWhere { Search = SearchSign.NULL, Wheres = whereLandNull };
                wheres.Add(whereLandAddNull);
            }

            if (updateValue.ContainsKey("mobilevisiturl"))
            {
                // Mirrors the visiturl branch for MobileVisitUrl, using its own Backup and Tag
                // columns and the same grouped condition on the current value or null.
                string mobilevisiturl = MyTools.GetFormatUrl((string)updateValue["mobilevisiturl"]);
                sql.AppendFormat(",MobileVisitUrl='{0}'", SqlText(mobilevisiturl));
                sql.AppendFormat(",MobileVisitUrlTag=(case '{0}' when MobileVisitUrlBackup then {1} else {2} end)", SqlText(mobilevisiturl), (int)ColumnState.Uploaded, (int)ColumnState.Edited);
                var whereLand = new SqlWhere { ColumnName = EKeyWord.MobileVisitUrl.ToString(), Search = SearchSign.Contain, Value = mobilevisiturl };
                var whereNull = new SqlWhere { ColumnName = EKeyWord.MobileVisitUrl.ToString(), Search = SearchSign.Equal, Value = null, Connection = ConnectionSign.OR };
                var whereLandNull = new List<SqlWhere>();
                whereLandNull.Add(whereLand);
                whereLandNull.Add(whereNull);
                var whereLandAddNull = new SqlWhere { Search = SearchSign.NULL, Wheres = whereLandNull };
                wheres.Add(whereLandAddNull);
            }

            if (updateValue.ContainsKey("matchtype"))
            {
                // Match type is written unquoted as its integer value; MatchTypeTag compares that
                // integer with MatchTypeBackup.
                int matchtype = (int)updateValue["matchtype"];
                sql.Append(string.Format(",MatchType={0}", matchtype));
                sql.AppendFormat(",MatchTypeTag=(case {0} when MatchTypeBackup then {1} else {2} end)", matchtype, (int)ColumnState.Uploaded, (int)ColumnState.Edited);
                var wherMatchType = new SqlWhere { ColumnName = EKeyWord.MatchType.ToString(), Search = SearchSign.Contain, Value = matchtype };
                wheres.Add(wherMatchType);
            }

            if (updateValue.ContainsKey("pause"))
            {
                // The bool is turned into 1 or 0 before both the SET clause and the comparison
                // with PauseBackup.
                int pause = (bool)updateValue["pause"] ? 1 : 0;
                sql.Append(string.Format(",Pause={0}", pause));
                sql.AppendFormat(",PauseTag=(case {0} when PauseBackup then {1} else {2} end)", pause, (int)ColumnState.Uploaded, (int)ColumnState.Edited);
                var wherePause = new SqlWhere { ColumnName = EKeyWord.Pause.ToString(), Search = SearchSign.Contain, Value = pause };
                wheres.Add(wherePause);
            }

            if (updateValue.ContainsKey("color"))
            {
                // The color goes into SQL unquoted, so its ToString must be a SQL number literal.
                string color = updateValue["color"].ToString();
                sql.Append(",color=" + color);
                sql.AppendFormat(",colorTag=(case when colorBackup=={0} then {1} else {2} end)", color, (int)ColumnState.Uploaded, (int)ColumnState.Edited);
                var whereColor = new SqlWhere { ColumnName = EKeyWord.Color.ToString(), Search = SearchSign.Contain, Value = color };
                wheres.Add(whereColor);
            }

            StringBuilder sqlTag = new StringBuilder();
            // Recomputes the row Tag in priority order. NewSyncing and Deleteding stay as they
            // are. Otherwise any of priceTag, VisitUrlTag, MobileVisitUrlTag, MatchTypeTag,
            // PauseTag or ColorTag being Edited gives Updated, and if none is Edited the row
            // becomes Synced. Example: a Synced row whose price was just changed becomes Updated;
            // an Updated row whose edits now equal the backups returns to Synced.
            sqlTag.Append("UPDATE [keyword] SET tag=(case  when  tag = " + (int)OnlineType.NewSyncing + " then " + (int)OnlineType.NewSyncing + " when  tag = " + (int)OnlineType.Deleteding + " then " + (int)OnlineType.Deleteding + " when  priceTag = " + (int)ColumnState.Edited + " then " + (int)OnlineType.Updated + " when  VisitUrlTag = " + (int)ColumnState.Edited
                + " then " + (int)OnlineType.Updated + " when  MobileVisitUrlTag = " + (int)ColumnState.Edited + " then " + (int)OnlineType.Updated + " when  MatchTypeTag = " + (int)ColumnState.Edited + " then " + (int)OnlineType.Updated + " when  PauseTag = " + (int)ColumnState.Edited + " then " + (int)OnlineType.Updated + " when  ColorTag = " + (int)ColumnState.Edited + " then " + (int)OnlineType.Updated + " else " + (int)OnlineType.Synced + " end)");

            // The uuid condition goes into both statements. The tag statement gets only this
            // condition, so it recomputes Tag on every listed row, including rows that the value
            // conditions left out of the first statement.
            var where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = uuids.ToArray(), Connection = ConnectionSign.AND };
            wheres.Add(where);
            // Order matters: the tag statement reads the column Tag values that the first
            // statement has just written.
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString(), wheres);
            Setting.iKeyWord.ExecuteNonQuery(key, sqlTag.ToString(), new List<SqlWhere> { where });
        }

        public static List<MKeyWord> GetKeywordByIDs(DBKey key, List<int> ids, EKeyWord[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // A null ids list sends no condition at all, which is different from an empty list,
            // which sends an empty IN set. The overload without columns passes null columns.
            if (ids == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere
                {
                    ColumnName = EKeyWord.KeyWorduuid.ToString(),
                    Search = SearchSign.LargeEqual,
                    Value = ids.ToArray()
                };
                wheres.Add(where);
            }

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
        }

        /// <summary>
        /// Same null rule as GetKeywordByIDs, applied to CpcId values as longs.
        /// </summary>
        public static List<MKeyWord> GetKeywordByCpcIDs(DBKey key, List<long> cpcIDs, params EKeyWord[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            if (cpcIDs == null)
            {
                wheres = null;
            }
            else
            {
                SqlWhere where = new SqlWhere
                {
                    ColumnName = EKeyWord.CpcId.ToString(),
                    Search = SearchSign.LargeEqual,
                    Value = cpcIDs.ToArray()
                };
                wheres.Add(where);
            }

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, columns);
        }

        public static List<MKeyWord> GetKeywordByIDs(DBKey key, List<int> ids)
        {
            return GetKeywordByIDs(key, ids, null);
        }

        /// <summary>
        /// Matches rows with the same RepeatTag as originKey, the value that
        /// KeywordValue.GetKeywordRepeatTag builds from group uuid and keyword text. The match is
        /// joined by AND with the Contain condition on the origin's own uuid.
        /// </summary>
        public static List<MKeyWord> GetSameNameKeywordsByRepeatTag(DBKey key, MKeyWord originKey)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.RepeatTag.ToString(),
                Search = SearchSign.Equal,
                Value = originKey.RepeatTag
            };
            wheres.Add(whereGc);
            var whereKeyworduuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.KeyWorduuid.ToString(),
                Search = SearchSign.Contain,
                Value = originKey.KeyWorduuid,
            };
            wheres.Add(whereKeyworduuid);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        /// <summary>
        /// Exact text match of Cpc within one group. ModifyKeywordFromExcel edits the first row
        /// this returns.
        /// </summary>
        public static List<MKeyWord> GetSameNameKeywords(DBKey key, string groupuuid, string cpc)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.Equal,
                Value = cpc
            };
            wheres.Add(whereGc);
            var whereGroupuuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.Equal,
                Value = groupuuid,
            };
            wheres.Add(whereGroupuuid);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        /// <summary>
        /// All keywords of one group, selected by Groupuuid equality.
        /// </summary>
        public static List<MKeyWord> GetKeywordsByGroupId(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.Equal,
                Value = originGroup.Groupuuid
            };
            wheres.Add(whereGc);
          
            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        public static List<MKeyWord> GetKeywordsByGroupUuids(DBKey key, string[] grpUuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = grpUuids
            };
            wheres.Add(whereGc);
            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        public static Dictionary<string, List<MKeyWord>> GetKeywordsByGroupId(DBKey key, string[] groupUuids)
        {
            // An empty array returns an empty map without a query; a null array throws on Length.
            if (groupUuids.Length == 0)
            {
                return new Dictionary<string, List<MKeyWord>>();
            }

            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = groupUuids
            };
            wheres.Add(whereGc);
            // The grouping runs on the (Groupuuid, KeyWorduuid) pair, which leaves one row per
            // keyword; the loop below then buckets rows by group in the order they arrive.
            var group = new SqlGroup
            {
                ColumnName = new string[] { EKeyWord.Groupuuid.ToString(), EKeyWord.KeyWorduuid.ToString() }
            };
            var keywords = Setting.iKeyWord.GetList(key, wheres, null, group, null, null);
            Dictionary<string, List<MKeyWord>> dicKeywords = new Dictionary<string, List<MKeyWord>>();
            foreach (MKeyWord key2 in keywords)
            {
                List<MKeyWord> currentlist;
                // TryGetValue sets currentlist to null for a group not seen before, so the first
                // keyword of each group seeds a new list.
                dicKeywords.TryGetValue(key2.Groupuuid, out currentlist);
                if (currentlist == null)
                {
                    currentlist = new List<MKeyWord>() { key2 };
                    dicKeywords.Add(key2.Groupuuid, currentlist);
                }
                else
                {
                    dicKeywords[key2.Groupuuid].Add(key2);
                }
            }

            return dicKeywords;
        }

        public static List<MKeyWord> GetKeywordsByPlan(DBKey key, MPlan originPlan)
        {
            // A null plan returns an empty list instead of querying.
            if (originPlan == null)
            {
                return new List<MKeyWord>();
            }

            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereGc = new SqlWhere
            {
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = originPlan.Planuuid
            };
            wheres.Add(whereGc);

            return Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
        }

        public static int KeywordCount(DBKey key)
        {
            // Passes count(1) as the selected expression with no conditions, so every row is
            // counted. Convert.ToInt32 turns the boxed scalar into an int.
            object value = Setting.iKeyWord.ExecuteScalar(key, "count(1)", null, null, null, null);
            return Convert.ToInt32(value);
        }

        public static int EnabledKeywordCount(DBKey key)
        {
            // Counts only the keywords whose Pause column is 0.
            var where = new SqlWhere { ColumnName = EKeyWord.Pause.ToString(), Value = 0, Search = SearchSign.Equal };
            object value = Setting.iKeyWord.ExecuteScalar(key, "count(1)", new List<SqlWhere> { where }, null, null, null);
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// 一次性获取planuuid下的数量，点击‘推广计划’页数据时用到
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        public static int GetKeywordCountByPlan(DBKey key, string planuuid)
        {
            // A null or empty uuid returns 0 without a query. The statement names the Keyword
            // table itself, so it is run through the idea accessor's custom scalar call.
            if (string.IsNullOrEmpty(planuuid))
            {
                return 0;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append("select count(1) from Keyword where ");
            // Appending the enum writes its name, Planuuid, as the column name; the uuid is quoted
            // and escaped through SqlText.
            sql.Append(EKeyWord.Planuuid);
            sql.Append("='");
            sql.Append(SqlText(planuuid));
            sql.Append("'");
            object value = Setting.iIdea.ExecuteScalarCustom(key, sql.ToString());

            return Convert.ToInt32(value);
        }

        public static Dictionary<string, List<MKeyWord>> GetKeywordsByPlanUuid(DBKey key, string planUuid, string[] groupUuids)
        {
            // An empty plan uuid returns an empty map. Otherwise it keeps keywords of that plan
            // whose group is among groupUuids and buckets them per group, like the other
            // GetKeywordsByGroupId overload.
            if (string.IsNullOrEmpty(planUuid))
            {
                return new Dictionary<string, List<MKeyWord>>();
            }

            List<SqlWhere> wheres = new List<SqlWhere>();
            var wherePlanuuid = new SqlWhere
            {
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planUuid
            };
            wheres.Add(wherePlanuuid);
            var whereGroupuuids = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = groupUuids,
            };
            wheres.Add(whereGroupuuids);
            var sqlGroup = new SqlGroup
            {
                ColumnName = new string[] { EKeyWord.Groupuuid.ToString(), EKeyWord.KeyWorduuid.ToString() }
            };

            var dicKeywords = new Dictionary<string, List<MKeyWord>>();
            var keywords = Setting.iKeyWord.GetList(key, wheres, null, sqlGroup, null, new EKeyWord[] { });
            foreach (MKeyWord key2 in keywords)
            {
                List<MKeyWord> currentlist;
                // Either branch leaves currentlist set to a list stored in the map, so the null
                // check below always passes.
                if (dicKeywords.ContainsKey(key2.Groupuuid))
                {
                    dicKeywords.TryGetValue(key2.Groupuuid, out currentlist);
                }
                else
                {
                    currentlist = new List<MKeyWord>();
                    dicKeywords.Add(key2.Groupuuid, currentlist);
                }

                if (currentlist != null)
                {
                    currentlist.Add(key2);
                }
            }

            return dicKeywords;
        }

        public static int GetPlanKeywordsCount(DBKey key, string cpc, string planuuid)
        {
            // Loads every matching row in full and counts them in memory. The result is 0 for a
            // null or empty result.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereText = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.Equal,
                Value = cpc
            };
            wheres.Add(whereText);
            var whereGroupUuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuid,
            };
            wheres.Add(whereGroupUuid);

            List<MKeyWord> models = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
            if (models != null && models.Count > 0)
            {
                return models.Count;
            }

            return 0;
        }

        public static int GetPlansKeywordsCounts(DBKey key, string cpc, List<string> planuuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Like GetPlanKeywordsCount, but the text is compared without case and the plan may be
            // any of planuuids. Example: "Shoes" also counts a keyword "shoes".
            var whereText = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.Equal,
                Value = cpc,
                CaseSensitive = false
            };
            wheres.Add(whereText);
            var whereGroupUuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = planuuids.ToArray(),
            };
            wheres.Add(whereGroupUuid);
           
            List<MKeyWord> models = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
            if (models != null && models.Count > 0)
            {
                return models.Count;
            }

            return 0;
        }

        /// <summary>
        /// 获取与否定关键词重复的关键词及所属计划名
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negativeWords">否定词</param>
        /// <param name="planuuids">计划uuid</param>
        /// <returns></returns>
        public static List<string> GetPlanKeywordsSamedWithNegativeWords(DBKey key, string[] negativeWords, List<string> planuuids)
        {
            // Finds keywords whose text equals one of negativeWords, without case, within the
            // given plans. A second query loads the names of those plans. Each hit becomes
            // "keyword<TAB>plan name", for example "shoes\tSpring Sale". A keyword whose plan is
            // not found in the second query is skipped.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereText = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.LargeEqual,
                Value = negativeWords,
                CaseSensitive = false
            };
            wheres.Add(whereText);
            var whereGroupUuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = planuuids.ToArray(),
            };
            wheres.Add(whereGroupUuid);
           
            List<MKeyWord> models = Setting.iKeyWord.GetList(key, wheres, null, null, null, new[] { EKeyWord.Cpc, EKeyWord.Planuuid });
            List<SqlWhere> wheresPla = new List<SqlWhere>();
            var wherePlapuuids = new SqlWhere
            {
                ColumnName = EKeyWord.Planuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = planuuids.ToArray(),
                CaseSensitive = false
            };
            wheresPla.Add(wherePlapuuids);

            var plans = Setting.iPlan.GetList(key, wheresPla, null, null, null, new[] { EPlan.Planuuid, EPlan.CpcPlanName });
            Dictionary<string, string> kws = new Dictionary<string, string>();
            if (plans != null)
            {
                // ToDictionary throws if two plan rows share a Planuuid.
                kws = plans.ToDictionary(k => k.Planuuid, v => v.CpcPlanName);
            }

            List<string> exceptKeys = new List<string>();
            foreach (MKeyWord model in models)
            {
                if (kws.ContainsKey(model.Planuuid))
                {
                    exceptKeys.Add(model.Cpc + '\t' + kws[model.Planuuid]);
                }
            }

            return exceptKeys;
        }

        /// <summary>
        /// 获取与否定关键词重复的关键词及所属分组名
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negativeWords">否定词</param>
        /// <param name="groupUuids">分组uuid</param>
        /// <returns></returns>
        public static List<string> GetGroupKeywordsSamedWithNegativeWords(DBKey key, string[] negativeWords, List<string> groupUuids)
        {
            // Group version of GetPlanKeywordsSamedWithNegativeWords: the same case-insensitive
            // text match, with group names instead of plan names in each "keyword<TAB>group name"
            // line.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var whereText = new SqlWhere
            {
                ColumnName = EKeyWord.Cpc.ToString(),
                Search = SearchSign.LargeEqual,
                Value = negativeWords,
                CaseSensitive = false
            };
            wheres.Add(whereText);
            var whereGroupUuid = new SqlWhere
            {
                Connection = ConnectionSign.AND,
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = groupUuids.ToArray(),
            };
            wheres.Add(whereGroupUuid);

            List<MKeyWord> models = Setting.iKeyWord.GetList(key, wheres, null, null, null, new[] { EKeyWord.Cpc, EKeyWord.Groupuuid });
            List<SqlWhere> wheresGrp = new List<SqlWhere>();
            var whereGrppuuids = new SqlWhere
            {
                ColumnName = EKeyWord.Groupuuid.ToString(),
                Search = SearchSign.LargeEqual,
                Value = groupUuids.ToArray(),
                CaseSensitive = false
            };
            wheresGrp.Add(whereGrppuuids);
            var groups = Setting.iGroup.GetList(key, wheresGrp, null, null, null, new[] { EGroup.Groupuuid, EGroup.GroupName });
            Dictionary<string, string> kws = new Dictionary<string, string>();
            if (groups != null)
            {
                kws = groups.ToDictionary(k => k.Groupuuid, v => v.GroupName);
            }

            List<string> exceptKeys = new List<string>();
            foreach (MKeyWord model in models)
            {
                if (kws.ContainsKey(model.Groupuuid))
                {
                    exceptKeys.Add(model.Cpc + '\t' + kws[model.Groupuuid]);
                }
            }

            return exceptKeys;
        }

        /// <summary>
        /// 更新关键词的状态，为批量暂停或批量开启提供服务
        /// </summary>
        /// <param name="key"></param>
        /// <param name="keywords"></param>
        /// <param name="tag"></param>
        /// <param name="updateStateCompleted"></param>
        public static void UpdateStateByIDs(DBKey key, List<MKeyWord> keywords, OnlineType tag, AsyncCallback updateStateCompleted = null)
        {
            // Sets the new Tag on every model and marks the Tag column through IsEnabled_Tag
            // before the batch update. The models passed in are changed in place.
            foreach (MKeyWord model in keywords)
            {
                model.Tag = tag;
                model.IsEnabled_Tag = true;
            }

            Update(key, keywords, updateStateCompleted);
        }

        /// <summary>
        /// 根据指定的列，更新关键词列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="keys"></param>
        /// <param name="updateCallBack"></param>
        /// <param name="columns"></param>
        public static void UpdateByColumns(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack, params EKeyWord[] columns)
        {
            // Only VisitUrl and MobileVisitUrl in columns set a flag on the models; any other
            // column listed changes nothing here. Inside the switch, continue moves on to the next
            // column. The update runs with ifCountStatus false.
            foreach (MKeyWord key2 in keys)
            {
                foreach (EKeyWord column in columns)
                {
                    switch (column)
                    {
                        case EKeyWord.VisitUrl:
                            key2.IsEnabled_VisitUrl = true;
                            continue;
                        case EKeyWord.MobileVisitUrl:
                            key2.IsEnabled_MobileVisitUrl = true;
                            continue;
                    }
                }
            }
            Update(key, keys, updateCallBack, false);
        }

        /// <summary>
        /// Marks VisitUrl on every model and updates with ifCountStatus false. UpdateMobileVisitUrl
        /// and UpdateClickValue follow the same pattern for their own column.
        /// </summary>
        public static void UpdateUrl(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack = null)
        {
            foreach (MKeyWord key2 in keys)
            {
                key2.IsEnabled_VisitUrl = true;
            }
            Update(key, keys, updateCallBack, false);
        }

        public static void UpdateMobileVisitUrl(DBKey key, List<MKeyWord> keys, AsyncCallback updateCallBack = null)
        {
            foreach (MKeyWord key2 in keys)
            {
                key2.IsEnabled_MobileVisitUrl = true;
            }
            Update(key, keys, updateCallBack, false);
        }

        public static void UpdateClickValue(DBKey key, List<MKeyWord> keys)
        {
            foreach (MKeyWord key2 in keys)
            {
                key2.IsEnabled_ClickValue = true;
            }

            Update(key, keys, null, false);
        }

        public static void ClearClickValue(DBKey key)
        {
            // The statement has no WHERE clause, so ClickValue is zeroed on every keyword in the
            // database.
            Setting.iKeyWord.ExecuteNonQuery(key, "update KeyWord set ClickValue = 0");
        }

        /// <summary>
        /// 还原至搜索引擎中设置的状态
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restoreKeywords"></param>
        /// <param name="restoreCompleted"></param>
        public static void Restore(DBKey key, List<MKeyWord> restoreKeywords, AsyncCallback restoreCompleted = null)
        {
            // For each editable column that differs from its Backup, copies the backup value back,
            // marks the column for writing and sets its Tag to Uploaded. Columns that already
            // equal their backup are not marked. Example: Price 2.0 with PriceBackup 1.5 becomes
            // 1.5 with PriceTag Uploaded. Tag is restored from TagBackup; it has no column tag of
            // its own.
            foreach (MKeyWord restoreKeyword in restoreKeywords)
            {
                //还原组出价
                if (restoreKeyword.IsGroupPrice != restoreKeyword.IsGroupPriceBackup)
                {
                    restoreKeyword.IsGroupPrice = restoreKeyword.IsGroupPriceBackup;
                    restoreKeyword.IsEnabled_IsGroupPrice = true;
                    restoreKeyword.IsGroupPriceTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.MatchType != restoreKeyword.MatchTypeBackup)
                {
                    restoreKeyword.MatchType = restoreKeyword.MatchTypeBackup;
                    restoreKeyword.IsEnabled_MatchType = true;
                    restoreKeyword.MatchTypeTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.Pause != restoreKeyword.PauseBackup)
                {
                    restoreKeyword.Pause = restoreKeyword.PauseBackup;
                    restoreKeyword.IsEnabled_Pause = true;
                    restoreKeyword.PauseTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.Color != restoreKeyword.ColorBackup)
                {
                    restoreKeyword.Color = restoreKeyword.ColorBackup;
                    restoreKeyword.IsEnabled_Color = true;
                    restoreKeyword.ColorTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.Price != restoreKeyword.PriceBackup)
                {
                    restoreKeyword.Price = restoreKeyword.PriceBackup;
                    restoreKeyword.IsEnabled_Price = true;
                    restoreKeyword.PriceTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.VisitUrl != restoreKeyword.VisitUrlBackup)
                {
                    restoreKeyword.VisitUrl = restoreKeyword.VisitUrlBackup;
                    restoreKeyword.IsEnabled_VisitUrl = true;
                    restoreKeyword.VisitUrlTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.MobileVisitUrl != restoreKeyword.MobileVisitUrlBackup)
                {
                    restoreKeyword.MobileVisitUrl = restoreKeyword.MobileVisitUrlBackup;
                    restoreKeyword.IsEnabled_MobileVisitUrl = true;
                    restoreKeyword.MobileVisitUrlTag = ColumnState.Uploaded;
                }

                if (restoreKeyword.Tag != restoreKeyword.TagBackup)
                {
                    restoreKeyword.Tag = restoreKeyword.TagBackup;
                    restoreKeyword.IsEnabled_Tag = true;
                }
            }

            Update(key, restoreKeywords, restoreCompleted);
        }

        /// <summary>
        /// 获取要上传的，在关键词页面的关键词数量
        /// </summary>
        /// <param name="dbkey"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetUploadLKeywordCount(DBKey dbkey, List<string> planUUids, List<string> NotInGroupUUids)
        {
            // Returns the matching rows themselves, not a number; the count is the Count of the
            // list. GetUploadLKeywordExcept uses the same conditions with the group test reversed.
            List<SqlWhere> wheres = new List<SqlWhere>();
            // These are keywords of the given plans outside NotInGroupUUids whose Tag is not
            // Synced, that is, changed locally. Only the uuid, Tag and LocalState columns are loaded.
            var where1 = new SqlWhere { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planUUids.ToArray() };
            wheres.Add(where1);
            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.NotLargeEqual, Value = NotInGroupUUids.ToArray() };
            wheres.Add(where2);
            var where3 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.NotEqual, Value = OnlineType.Synced };
            wheres.Add(where3);
            List<MKeyWord> list = Setting.iKeyWord.GetList(dbkey, wheres, null, null, null, new EKeyWord[] { EKeyWord.KeyWorduuid, EKeyWord.Tag, EKeyWord.LocalState });

            return list;
        }

        /// <summary>
        /// Keeps keywords whose group is among NotInGroupUUids. Together with
        /// GetUploadLKeywordCount, this splits a plan's locally changed keywords by membership in
        /// that group list.
        /// </summary>
        public static List<MKeyWord> GetUploadLKeywordExcept(DBKey dbkey, List<string> planUUids, List<string> NotInGroupUUids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where1 = new SqlWhere { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planUUids.ToArray() };
            wheres.Add(where1);
            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.LargeEqual, Value = NotInGroupUUids.ToArray() };
            wheres.Add(where2);
            var where3 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.NotEqual, Value = OnlineType.Synced };
            wheres.Add(where3);
            List<MKeyWord> list = Setting.iKeyWord.GetList(dbkey, wheres, null, null, null, new EKeyWord[] { EKeyWord.KeyWorduuid, EKeyWord.Tag, EKeyWord.LocalState });

            return list;
        }

        /// <summary>
        /// 获取计划状态是删除、推广关键词过多变成少的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetUploadKeywordsAll(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            // Collects keywords to upload from the plans in planSelect, minus failedPlan, in three
            // passes: NewSyncing, then Updated, then Deleteding. The results are appended in that
            // order. Any exception is logged and null is returned, so callers must handle null as
            // well as an empty list.
            try
            {
                List<MKeyWord> models = new List<MKeyWord>();
                List<string> planUUids = new List<string>();

                foreach (var item in planSelect)
                {
                    if (!failedPlan.Contains(item.Planuuid))
                    {
                        planUUids.Add(item.Planuuid);
                    }
                }

                List<SqlWhere> wheres = new List<SqlWhere>();
                var where = new SqlWhere { ColumnName = EKeyWord.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planUUids.ToArray() };
                wheres.Add(where);
                // The Tag value is sent as the integer text of the enum, for example "3" if
                // NewSyncing were 3.
                var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Tag.ToString(), Search = SearchSign.Equal, Value = MyTools.MyToInt32(OnlineType.NewSyncing).ToString() };
                wheres.Add(where1);
                var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Groupuuid.ToString(), Search = SearchSign.NotLargeEqual };
                // The NOT IN condition on failed groups is added only when there are some, so an
                // empty failedGroup list adds no condition.
                if (failedGroup != null && failedGroup.Count > 0)
                {
                    where2.Value = failedGroup.ToArray();
                    wheres.Add(where2);
                }

                List<MKeyWord> newSyncingKeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
                if (newSyncingKeywords != null && newSyncingKeywords.Count > 0)
                {
                    models.AddRange(newSyncingKeywords);
                }

                // wheres holds a reference to where1, so changing its Value reuses the same
                // condition list for the next pass.
                where1.Value = MyTools.MyToInt32(OnlineType.Updated).ToString();
                List<MKeyWord> updatedKeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
                if (updatedKeywords != null && updatedKeywords.Count > 0)
                {
                    models.AddRange(updatedKeywords);
                }

                where1.Value = MyTools.MyToInt32(OnlineType.Deleteding).ToString();
                List<MKeyWord> deletingKeywords = Setting.iKeyWord.GetList(key, wheres, null, null, null, null);
                if (deletingKeywords != null && deletingKeywords.Count > 0)
                {
                    models.AddRange(deletingKeywords);
                }

                return models;
            }
            catch (Exception e)
            {
                MyLog.Bll.Print.Error("Error:{0}", e);
                return null;
            }
        }

        /// <summary>
        /// Keywords of one plan whose LocalState is RefreshError and whose text is in neither
        /// negwords nor exnegwords. A null or empty list adds no condition.
        /// </summary>
        public static List<MKeyWord> GetNegKeywordsAll(DBKey key, string[] negwords, string[] exnegwords, string planuuId)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { ColumnName = EKeyWord.LocalState.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(ErrorCode.RefreshError) };
            wheres.Add(where);

            if (negwords != null && negwords.Length > 0)
            {
                var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.NotLargeEqual, Value = negwords };
                wheres.Add(where1);
            }

            if (exnegwords != null && exnegwords.Length > 0)
            {
                var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.NotLargeEqual, Value = exnegwords };
                wheres.Add(where1);
            }

            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuId };
            wheres.Add(where2);

            List<MKeyWord> list = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });

            return list;
        }

        /// <summary>
        /// 判断否定关键词是否与关键词表里的重复，若重复就提示不能添加。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negword"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        public static bool IsNegwordRepeatKwd(DBKey key, string negword, string planuuid)
        {
            // True when the plan already has a keyword equal to negword, ignoring case. Only the
            // uuid column is loaded, since only existence matters.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.Equal, Value = negword, CaseSensitive = false };
            wheres.Add(where);

            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Planuuid.ToString(), Search = SearchSign.Equal, Value = planuuid };
            wheres.Add(where2);

            List<MKeyWord> list = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.KeyWorduuid);
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Group version of GetNegKeywordsAll, restricted to Groupuuid instead of Planuuid.
        /// </summary>
        public static List<MKeyWord> GetNegKeywordsAllByGroup(DBKey key, string[] negwords, string[] exnegwords, string grpuuId)
        {           
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { ColumnName = EKeyWord.LocalState.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(ErrorCode.RefreshError) };
            wheres.Add(where);

            if (negwords != null && negwords.Length > 0)
            {
                var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.NotLargeEqual, Value = negwords };
                wheres.Add(where1);
            }

            if (exnegwords != null && exnegwords.Length > 0)
            {
                var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.NotLargeEqual, Value = exnegwords };
                wheres.Add(where1);
            }

            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Groupuuid.ToString(), Search = SearchSign.Equal, Value = grpuuId };
            wheres.Add(where2);

            List<MKeyWord> list = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
          
            return list;
        }

        /// <summary>
        /// 判断否定关键词是否与关键词表里的重复，若重复就提示不能添加。
        /// </summary>
        /// <param name="key"></param>
        /// <param name="negword"></param>
        /// <param name="grpuuid"></param>
        /// <returns></returns>
        public static bool IsNegwordRepeatKwdByGroup(DBKey key, string negword, string grpuuid)
        {
            // Group version of IsNegwordRepeatKwd.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.Equal, Value = negword, CaseSensitive = false };
            wheres.Add(where);

            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Groupuuid.ToString(), Search = SearchSign.Equal, Value = grpuuid };
            wheres.Add(where2);

            List<MKeyWord> list = Setting.iKeyWord.GetList(key, wheres, null, null, null, EKeyWord.KeyWorduuid);
            return list != null && list.Count > 0;
        }

        public static Dictionary<string, string> GetNegKeywordsAllPlanName(DBKey key, string negword, List<string> planuuIds)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Finds the plans among planuuIds that hold a keyword equal to negword, ignoring case.
            // It then returns their uuid and name. When no keyword matches, the plan query runs
            // with an empty IN set.
            var where = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Cpc.ToString(), Search = SearchSign.Equal, Value = negword, CaseSensitive = false };
            wheres.Add(where);
            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planuuIds.ToArray() };
            wheres.Add(where2);

            List<MKeyWord> keys = Setting.iKeyWord.GetList(key, wheres, null, null, null, new EKeyWord[] { });
            HashSet<string> planuuids = new HashSet<string>();
            // Collects the distinct plan uuids so that each plan is looked up once.
            foreach (MKeyWord k in keys)
            {
                if (!planuuids.Contains(k.Planuuid))
                {
                    planuuids.Add(k.Planuuid);
                }
            }

            var pwhere = new SqlWhere { ColumnName = EPlan.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planuuids.ToArray() };

            List<SqlWhere> pwheres = new List<SqlWhere> { pwhere };
            List<MPlan> plans = Setting.iPlan.GetList(key, pwheres, null, null, null, new[] { EPlan.Planuuid, EPlan.CpcPlanName });
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (MPlan p in plans)
            {
                names.Add(p.Planuuid, p.CpcPlanName);
            }

            return names;
        }

        /// <summary>
        /// A null or empty report returns without touching the database.
        /// </summary>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            if (report == null || report.Count == 0)
            {
                return;
            }

            StringBuilder sql = new StringBuilder();
            // Builds one UPDATE per report row and joins the statements with ';' into a single
            // batch. Each row matches keywords by cpcid, the KeywordID of the report row. Example:
            // a row with RClick 3 and KeywordID 42 produces "update Keyword set RClick=3,... where
            // cpcid=42;".
            foreach (MReportDay model in report)
            {
                sql.Append("update Keyword set RClick=");
                sql.Append(model.RClick);
                sql.Append(",RCost=");
                sql.Append(model.RCost);
                sql.Append(",RCpc=");
                sql.Append(model.RCpc);
                sql.Append(",RCtr=");
                sql.Append(model.RCtr);
                sql.Append(",RImpression=");
                sql.Append(model.RImpression);
                sql.Append(" where cpcid=");
                sql.Append(model.KeywordID);
                sql.Append(";");
            }

            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 关键词导入
        /// </summary>
        /// <param name="key"></param>
        /// <param name="liKeywords"></param>
        /// <param name="imp"></param>
        /// <returns></returns>
        public static List<ModelImpKeywordDTO> ImportKeywordFromExcel(DBKey key, List<ModelImpKeywordDTO> liKeywords, ref ImportResultDTO imp, AsyncCallback importCallback)
        {
            // Imports sheet rows as new keywords. Plans, groups and existing repeat tags are
            // loaded up front, then each row is checked in turn. It must have a known plan, pass
            // InsertValidate, name a group of that plan, not repeat a keyword of that group, not
            // be a negative word of the plan, and have a valid match type and price. A failing row
            // gets ImportResult false and a reason; accepted rows become NewSyncing keywords. The
            // same list is returned, annotated.
            bool result = true;
            if (liKeywords == null)
            {
                imp.OpResult = "导入失败";
                return null;
            }

            List<MKeyWord> keywords = new List<MKeyWord>();
            // The account is read by the id in imp. Its domains are used both by the row check and
            // by KeywordValue.Validate on each new keyword.
            var account = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(imp.AccountID));
            var existUuids = new HashSet<int>();

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            // Keyword and URL text are converted in place before any lookup, so the duplicate
            // checks compare converted text. Plan and group names are not converted.
            ConvertKeywords(liKeywords);

            ImportAsyncCallbackEvnetResult fileCKeyword = new ImportAsyncCallbackEvnetResult
            {
                Totality = liKeywords.Count  //计算待导入的总数，便于到时进行控制
            };

            // Counts rows as they are handled, valid or not, so the progress reported goes from 1
            // up to Totality.
            var currentNumber = 0;            //传值，当前的值

            #region 批量查询，添加缓存

            // 查所有相关计划
            var planNameSet = new HashSet<string>();

            // 组的集合
            var planGroupSet = new Dictionary<string, HashSet<string>>();
            var groupsDic = new Dictionary<string, List<MGroup>>();

            // Records, for each plan name, the group names used with it, so that each plan's
            // groups are fetched only for names that appear under that plan.
            foreach (ModelImpKeywordDTO item in liKeywords)
            {
                planNameSet.Add(item.PlanName);
                if (!planGroupSet.ContainsKey(item.PlanName))
                {
                    planGroupSet[item.PlanName] = new HashSet<string>();
                }

                planGroupSet[item.PlanName].Add(item.GroupName);
            }

            var plans = BPlan.GetPlansByName(key, planNameSet.ToArray());
            // ToDictionary throws if two returned plans share a CpcPlanName.
            var dicPlans = plans.ToDictionary(p => p.CpcPlanName, p => p);
            var allPlans = new HashSet<string>();
            foreach (var p in plans)
            {
                allPlans.Add(p.CpcPlanName);
                groupsDic.Add(p.Planuuid, BGroup.GetGroupsByName(key, planGroupSet[p.CpcPlanName].ToArray(), p.Planuuid));
            }

            // Every repeat tag already stored, held in a set for constant-time checks.
            var allTags = new HashSet<int>(GetAllRepeatTags(key));

            #endregion

            foreach (ModelImpKeywordDTO keyImp in liKeywords)
            {
                MGroup group = new MGroup();
                fileCKeyword.CurrentNumber = ++currentNumber;//当前记录的+1

                // The callback runs before the row is checked, once per row, so importCallback
                // must not be null.
                importCallback(new MyAsyncResult(fileCKeyword));

                if (!allPlans.Contains(keyImp.PlanName))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广计划名称不存在";
                    continue;
                }

                MPlan plan = dicPlans[keyImp.PlanName];

                List<string> failedReasons = new List<string>();

                // Overwrites Key on the caller's DBKey with the import account id, and the later
                // calls with key use that value.
                key.Key = imp.AccountID;

                keyImp.DomainUrls = account.domains;

                if (!keyImp.InsertValidate(ref failedReasons))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = string.Join(";", failedReasons.ToArray());
                    continue;
                }

                if (groupsDic.ContainsKey(plan.Planuuid))
                {
                    // Exact, case-sensitive group name match within the plan; Find returns null
                    // when no group matches.
                    group = groupsDic[plan.Planuuid].Find(g => g.GroupName.Equals(keyImp.GroupName));
                }

                if (group == null)
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广组名称不存在";
                    continue;
                }

                // The tag is built from group uuid and keyword text. It is checked against the
                // stored tags and against tags of rows accepted earlier in this import, including
                // rows already flushed in an earlier batch.
                var repeatTag = KeywordValue.GetKeywordRepeatTag(group.Groupuuid, keyImp.Keyword);
                if (existUuids.Contains(repeatTag) || allTags.Contains(repeatTag))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "同组内关键词已经存在";
                    continue;
                }

                // Also rejects a row whose plan, group and text match a keyword still pending in
                // the current batch.
                if (keywords.Exists(model =>
                        model.Planuuid.Equals(plan.Planuuid) && model.Groupuuid.Equals(group.Groupuuid) &&
                        model.Cpc.Equals(keyImp.Keyword)))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "同组内关键词已经存在";
                    continue;
                }

                if (plan != null)
                {
                    // Array.IndexOf needs an exact, case-sensitive match with a negative word or
                    // an exact negative word of the plan.
                    if ((plan.NegativeWords != null && Array.IndexOf(plan.NegativeWords, keyImp.Keyword) >= 0) ||
                        (plan.ExactNegativeWords != null && Array.IndexOf(plan.ExactNegativeWords, keyImp.Keyword) >= 0))
                    {
                        result = false;
                        keyImp.ImportResult = false;
                        keyImp.FailedReason = "关键词已经属于该组下的否定词/精确否定词";
                        continue;
                    }
                }

                MatchType matchType;
                if (!KeywordValue.StringToMatchType(keyImp.MatchType, out matchType))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "请填写正确的匹配模式，精确匹配、广泛匹配、短语（精确包含）、短语（同义包含）、短语（核心包含）";
                    continue;
                }

                // Price choice: the group's MaxPrice when the row asks for the group price, and an
                // explicit price overrides it and turns group pricing off. Example: use group
                // price with MaxPrice 2.0 and price text "1.2" gives price 1.2 and IsGroupPrice
                // false. double.TryParse reads the text with the current culture.
                double price = 0;
                if (keyImp.IsUseGroupPrice)
                {
                    price = group.MaxPrice;
                }

                if (!string.IsNullOrEmpty(keyImp.KeywordPrice))
                {
                    double parsedPrice;
                    if (!double.TryParse(keyImp.KeywordPrice, out parsedPrice))
                    {
                        result = false;
                        keyImp.ImportResult = false;
                        keyImp.FailedReason = "出价格式不正确";
                        continue;
                    }

                    price = parsedPrice;
                    keyImp.IsUseGroupPrice = false;
                }

                if (BAccount.CurrentAdType == MelrorixAdTypes.Mobile) // 移动
                {
                    // For mobile accounts the default URL is dropped, and only the keyword's own
                    // price is scaled by the plan's MobilePriceRate. Example: 1.2 with rate 1.5
                    // gives 1.8, while a group price stays unscaled.
                    keyImp.NavigateUrl = string.Empty;
                    if (!keyImp.IsUseGroupPrice)
                    {
                        price *= plan.MobilePriceRate;
                    }
                }

                // 数据实体
                MKeyWord keyword = new MKeyWord
                {
                    KeyWorduuid = MyConvert.ToInt(NewUuid(key)),
                    Planuuid = plan.Planuuid,
                    Groupuuid = group.Groupuuid,
                    Cpc = keyImp.Keyword,
                    CpcId = 0,
                    CpcQuality = 0,
                    CpcMobileQuality = 0,
                    CreateTime = DateTime.Now,
                    GroupID = group.GroupID,
                    IsShow = 1,
                    MatchType = matchType,
                    Pause = keyImp.Pause,
                    CpcPlanId = plan.CpcPlanId,
                    Price = price,
                    Status = (StatusAll)keyImp.Status,
                    Tag = OnlineType.NewSyncing,
                    UpdateTime = DateTime.Now,
                    VisitUrl = keyImp.NavigateUrl,
                    MobileVisitUrl = keyImp.MobileNavigateUrl,
                    IsGroupPrice = keyImp.IsUseGroupPrice,
                    LocalState = ErrorCode.NoError,
                    RepeatTag = repeatTag,
                };

                // The new model has a fresh uuid from NewUuid, CpcId 0 and Tag NewSyncing, so it
                // counts as a local keyword waiting for upload. LocalState starts as NoError and
                // is replaced here by the result of Validate against the account domains.
                keyword.LocalState = KeywordValue.Validate(keyword, account.domains);

                keywords.Add(keyword);

                // Recording the tag makes a later row in the same sheet with the same group and
                // text fail as a duplicate.
                if (!existUuids.Contains(keyword.RepeatTag))
                {
                    existUuids.Add(keyword.RepeatTag);
                }

                // 批量插入
                if (keywords.Count % 10000 == 0)
                {
                    // Flushes when the pending list reaches 10000, a count that the modulo test in
                    // the if above catches. Since the list is emptied after each flush, the test
                    // fires every 10000 accepted rows.
                    Insert(key, keywords, null);
                    keywords.Clear();
                }
            }

            // Writes the rest of the last batch, fewer than 10000 keywords.
            if (keywords.Count > 0)
            {
                Insert(key, keywords, null);
                keywords.Clear();
            }

            watch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库新增的关键词：{0}个，{1}毫秒", liKeywords.Count, watch.ElapsedMilliseconds));

            MyLog.Bll.Print.Debug("保存数据库操作完成");
                
            // One failed row is enough for the overall result text to report failure, even though
            // the accepted rows have already been inserted.
            imp.OpResult = result ? "导入成功" : "导入失败";

            return liKeywords;
        }

        /// <summary>
        /// 修改关键词，根据计划、组、关键词查找
        /// </summary>
        /// <param name="key"></param>
        /// <param name="liKeywords"></param>
        /// <param name="imp"></param>
        /// <returns></returns>
        public static List<ModelImpKeywordDTO> ModifyKeywordFromExcel(DBKey key, List<ModelImpKeywordDTO> liKeywords, ref ImportResultDTO imp, AsyncCallback importCallback)
        {
            // Applies sheet rows to existing keywords. Each is found by plan name, group name and
            // exact keyword text, changed in memory, and gets its Tag recomputed. Only keywords
            // whose Tag ends up Updated are collected, and they are written in one Update at the
            // end. A row with an empty plan name skips the lookup and works on the blank MKeyWord
            // created for it.
            bool result = true;
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            if (liKeywords == null)
            {
                imp.OpResult = "导入失败";
                return null;
            }

            watch.Reset();
            watch.Start();

            ConvertKeywords(liKeywords);

            List<MKeyWord> keywords = new List<MKeyWord>();
      
            ImportAsyncCallbackEvnetResult fileCKeyword = new ImportAsyncCallbackEvnetResult
            {
                Totality = liKeywords.Count  //计算待导入的总数，便于到时进行控制
            };

            var currentNumber = 0;            //传值，当前的值

            #region 批量查询，添加缓存
            // 所有相关计划
            var planNameSet = new List<string>();

            // 组的集合
            var planGroupSet = new List<string>();
            var groupsDic = new Dictionary<string, List<MGroup>>();

            // Unlike the import, group names are collected across all plans, so each plan's group
            // lookup gets every group name in the sheet.
            foreach (ModelImpKeywordDTO item in liKeywords)
            {
                if (!planNameSet.Contains(item.PlanName))
                {
                    planNameSet.Add(item.PlanName);
                }

                if (!planGroupSet.Contains(item.GroupName))
                {
                    planGroupSet.Add(item.GroupName);
                }
            }

            var plans = BPlan.GetPlansByName(key, planNameSet.ToArray());
            var allPlans = new HashSet<string>();
            foreach (var p in plans)
            {
                if (!allPlans.Contains(p.CpcPlanName))
                {
                    allPlans.Add(p.CpcPlanName);
                }

                if (!groupsDic.ContainsKey(p.Planuuid))
                {
                    groupsDic.Add(p.Planuuid, BGroup.GetGroupsByName(key, planGroupSet.ToArray(), p.Planuuid));
                }
            }
            #endregion

            foreach (ModelImpKeywordDTO keyImp in liKeywords)
            {
                MGroup group = new MGroup();
                MKeyWord keyword = new MKeyWord();
                fileCKeyword.CurrentNumber = ++currentNumber;//当前记录的+1

                importCallback(new MyAsyncResult(fileCKeyword));

                MPlan plan = null;
                if (!string.IsNullOrEmpty(keyImp.PlanName))
                {
                    if (!allPlans.Contains(keyImp.PlanName))
                    {
                        result = false;
                        keyImp.ImportResult = false;
                        keyImp.FailedReason = "推广计划名称不存在";
                        continue;
                    }

                    // Takes the first plan with that exact name.
                    plan = plans.Find(m => m.CpcPlanName.Equals(keyImp.PlanName));

                    if (!string.IsNullOrEmpty(keyImp.GroupName))
                    {
                        if (groupsDic.ContainsKey(plan.Planuuid))
                        {
                            group = groupsDic[plan.Planuuid].Find(g => g.GroupName.Equals(keyImp.GroupName));
                        }

                        if (group == null)
                        {
                            result = false;
                            keyImp.ImportResult = false;
                            keyImp.FailedReason = "推广组名称不存在";
                            continue;
                        }

                        if (!string.IsNullOrEmpty(keyImp.Keyword))
                        {
                            // Here the negative-word check runs only when both word lists are
                            // non-null and non-empty.
                            if (plan != null && plan.NegativeWords != null && plan.NegativeWords.Length > 0 &&
                                plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0)
                            {
                                if (Array.IndexOf(plan.NegativeWords, keyImp.Keyword) >= 0 ||
                                    Array.IndexOf(plan.ExactNegativeWords, keyImp.Keyword) >= 0)
                                {
                                    result = false;
                                    keyImp.ImportResult = false;
                                    keyImp.FailedReason = "关键词已经属于该组下的否定词/精确否定词";
                                    continue;
                                }
                            }

                            // One database query per row; the first keyword found is the one
                            // edited.
                            var kws = GetSameNameKeywords(key, group.Groupuuid, keyImp.Keyword);
                            if (kws == null || kws.Count < 1)
                            {
                                result = false;
                                keyImp.ImportResult = false;
                                keyImp.FailedReason = "推广组中不存在该关键字";
                                continue;
                            }

                            keyword = kws[0];
                        }
                    }
                }

                List<string> failedReasons = new List<string>();

                // Domains come from BAccount.CurrentAccount, not from the account named in imp.
                keyImp.DomainUrls = BAccount.CurrentAccount.domains;

                if (!keyImp.UpdateValidate(ref failedReasons))
                {
                    result = false;
                    // These reasons are added to imp.FailedReason as well as to the row; other
                    // kinds of failure mark only the row.
                    imp.FailedReason += string.Join(";", failedReasons.ToArray());
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = string.Join(";", failedReasons.ToArray());
                    continue;
                }

                MatchType matchType;
                if (!KeywordValue.StringToMatchType(keyImp.MatchType, out matchType))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "请填写正确的匹配模式，精确匹配、广泛匹配、短语（精确包含）、短语（同义包含）、短语（核心包含）";
                    continue;
                }

                // 推广模式下出价
                double price = 0;
                if (keyImp.IsUseGroupPrice)
                {
                    // Looks the group price up again by plan and group name. If either lookup
                    // returns nothing, indexing [0] throws.
                    price = BGroup.GetGroupsByName(key, new[] { keyImp.GroupName }, BPlan.GetPlansByName(key, new[] { keyImp.PlanName })[0].Planuuid)[0].MaxPrice;
                }

                if (!string.IsNullOrEmpty(keyImp.KeywordPrice))
                {
                    price = Convert.ToDouble(keyImp.KeywordPrice);
                    keyImp.IsUseGroupPrice = false;
                }

                keyword.Cpc = keyImp.Keyword;
                keyword.MatchType = matchType;
                keyword.Price = price;
                keyword.IsGroupPrice = keyImp.IsUseGroupPrice;
                keyword.UpdateTime = DateTime.Now;
                // An empty sheet URL keeps the current one, the marker text 删除 clears it, and any
                // other text replaces it. MobileVisitUrl on the next line follows the same rule.
                keyword.VisitUrl = string.IsNullOrEmpty(keyImp.NavigateUrl) ? keyword.VisitUrl : keyImp.NavigateUrl.Equals("删除") ? "" : keyImp.NavigateUrl;
                keyword.MobileVisitUrl = string.IsNullOrEmpty(keyImp.MobileNavigateUrl) ? keyword.MobileVisitUrl : keyImp.MobileNavigateUrl.Equals("删除") ? "" : keyImp.MobileNavigateUrl;
                keyword.LocalState = KeywordValue.Validate(keyword, null);

                // Keywords still NewSyncing keep that tag; others get a tag recomputed by
                // ValidateTag from their changed values.
                if (OnlineType.NewSyncing != keyword.Tag)
                {
                    keyword.Tag = KeywordValue.ValidateTag(keyword);
                }

                // Only rows that come out Updated are written back. Rows still NewSyncing or found
                // unchanged are not added, and their ImportResult is not set here.
                if (keyword.Tag == OnlineType.Updated)
                {
                    keywords.Add(keyword);
                    if (BindingDataKey.ContainsKey(keyword.KeyWorduuid))
                    {
                        BindingDataKey.Remove(keyword.KeyWorduuid);
                    }

                    keyImp.ImportResult = true;
                }
            }

            watch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("解析修改的关键词：{0}个，{1}毫秒", liKeywords.Count, watch.ElapsedMilliseconds));

            watch.Reset();
            watch.Start();
            // The collected keywords are passed through FormartKeywProperty before the single
            // batch update.
            KeywordValue.FormartKeywProperty(keywords);
            Update(key, keywords, null);
            watch.Stop();
            MyLog.TimeLog.Print.Debug(string.Format("入库修改的关键词：{0}个，{1}毫秒", liKeywords.Count, watch.ElapsedMilliseconds));
            imp.OpResult = result ? "导入成功" : "导入失败";

            return liKeywords;
        }

        /// <summary>
        /// Converts the keyword and both URL fields of each row in place with ConvertCHTToCHS; a
        /// null list is ignored.
        /// </summary>
        public static void ConvertKeywords(List<ModelImpKeywordDTO> liKeywords)
        {
            if (liKeywords == null)
            {
                return;
            }

            int count = liKeywords.Count;
            for (int i = 0; i < count; i++)
            {
                liKeywords[i].Keyword = MyConvert.ConvertCHTToCHS(liKeywords[i].Keyword);
                liKeywords[i].NavigateUrl = MyConvert.ConvertCHTToCHS(liKeywords[i].NavigateUrl);
                liKeywords[i].MobileNavigateUrl = MyConvert.ConvertCHTToCHS(liKeywords[i].MobileNavigateUrl);
            }
        }

        /// <summary>
        /// 检测同组内，是否有相同的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpc"></param>
        /// <param name="groupUuid"></param>
        /// <returns></returns>
        public static bool IsHaveSameKeyInOneGroup(DBKey key, string cpc, string groupUuid)
        {
            // Looks for the same repeat tag and group uuid; a count above 0 means the group
            // already has this keyword.
            var repeatTag = KeywordValue.GetKeywordRepeatTag(groupUuid, cpc);

            string sql = string.Format("select count(1) from [keyword] where RepeatTag={0} and Groupuuid ='{1}'", repeatTag, SqlText(groupUuid));
            var ext = Convert.ToInt32(Setting.iKeyWord.ExecuteScalarCustom(key, sql));
            return ext > 0;
        }

        /// <summary>
        /// 转化成表格datatable类型
        /// </summary>
        /// <param name="liKeyword"></param>
        /// <returns></returns>
        public static DataTable ConvertImpDtoToDataTable(List<ModelImpKeywordDTO> liKeyword)
        {
            // The column order matches the positions that GetKeywordImportDto reads (0 plan, 1
            // group, 2 keyword, 3 match type, 4 URL, 5 mobile URL, 6 price, 7 group-price flag),
            // so a result table can be read back in. A null list returns null after the columns
            // are built.
            DataTable dt = new DataTable("关键词");

            dt.Columns.Add("推广计划名称（必填）", typeof(string));
            dt.Columns.Add("推广组（必填）", typeof(string));
            dt.Columns.Add("关键词（必填）", typeof(string));
            dt.Columns.Add("匹配方式（选填）", typeof(string));
            dt.Columns.Add("默认访问url（选填）", typeof(string));
            dt.Columns.Add("移动访问URL（选填）", typeof(string));
            dt.Columns.Add("出价（选填）", typeof(string));
            dt.Columns.Add("是否使用组出价（必填）", typeof(string));
            dt.Columns.Add("导入结果", typeof(string));
            dt.Columns.Add("失败原因", typeof(string));
            if (liKeyword != null)
            {
                double price;
                foreach (ModelImpKeywordDTO keyword in liKeyword)
                {
                    price = 0;
                    // An empty price text is written as 0; other text goes through
                    // MyTools.MyToDouble.
                    if (!string.IsNullOrEmpty(keyword.KeywordPrice))
                    {
                        price = MyTools.MyToDouble(keyword.KeywordPrice);
                    }

                    DataRow row = dt.NewRow();
                    row["推广计划名称（必填）"] = keyword.PlanName;
                    row["推广组（必填）"] = keyword.GroupName;
                    row["关键词（必填）"] = keyword.Keyword;
                    row["匹配方式（选填）"] = keyword.MatchType;
                    row["默认访问url（选填）"] = keyword.NavigateUrl;
                    row["移动访问URL（选填）"] = keyword.MobileNavigateUrl;
                    row["出价（选填）"] = price;
                    // The group-price flag is written as 是 or 否; GetKeywordImportDto reads it back
                    // by comparing the cell with 是.
                    row["是否使用组出价（必填）"] = keyword.IsUseGroupPrice ? "是" : "否";
                    row["导入结果"] = keyword.ImportResult ? "导入成功" : "导入失败";
                    row["失败原因"] = keyword.ImportResult ? string.Empty : keyword.FailedReason;

                    dt.Rows.Add(row);
                }
            }
            else
            {
                return null;
            }

            return dt;
        }

        /// <summary>
        /// 关键词导入类型的转化
        /// </summary>
        /// <param name="dtKeyword"></param>
        /// <returns></returns>
        public static List<ModelImpKeywordDTO> GetKeywordImportDto(DataTable dtKeyword)
        {
            // Reads the sheet by column position, not by header. Text is trimmed, spaces are
            // handled by ReplaceSpace, characters are passed through ReplaceChar, and full-width
            // characters become half-width. The keyword, match type and group-price flag are also
            // converted with ConvertCHTToCHS. Every DTO starts with ImportResult true and Pause
            // false.
            List<ModelImpKeywordDTO> lIKeywords = new List<ModelImpKeywordDTO>();
            foreach (DataRow dr in dtKeyword.Rows)
            {
                // IsGroupPriceEmpty records whether column 7 was blank, separately from
                // IsUseGroupPrice, which is true only for the text 是.
                ModelImpKeywordDTO keywordImpDTO = new ModelImpKeywordDTO
                {
                    GroupName =
                        MyConvert.ReplaceChar(MyTools.ReplaceSpace(dr[1].ToString().Trim())),
                    IsGroupPriceEmpty = string.IsNullOrEmpty(dr[7].ToString().Trim()),
                    IsUseGroupPrice =
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(dr[7].ToString()))) ==
                        "是",
                    Keyword =
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertCHTToCHS(
                                MyConvert.ConvertFullToHalf(
                                    MyTools.ReplaceSpace(dr[2].ToString().Trim())))),
                    // A price in angle brackets is the group's, as the export writes it for a keyword on group
                    // price: it is no price of the keyword's own.
                    KeywordPrice = dr[6].ToString().Trim().StartsWith("<") ? string.Empty :
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertFullToHalf(
                                dr[6].ToString().Replace("<", "").Replace(">", ""))),
                    MatchType =
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertCHTToCHS(
                                MyConvert.ConvertFullToHalf(dr[3].ToString()))),
                    NavigateUrl =
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertFullToHalf(
                                MyTools.ReplaceSpace(dr[4].ToString().Trim()))).Replace('。', '.'),
                    MobileNavigateUrl =
                        MyConvert.ReplaceChar(
                            MyConvert.ConvertFullToHalf(
                                MyTools.ReplaceSpace(dr[5].ToString().Trim()))).Replace('。', '.'),
                    PlanName =
                        MyConvert.ReplaceChar(
                            MyTools.ReplaceSpace(dr[0].ToString().Trim())),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                };

                lIKeywords.Add(keywordImpDTO);
            }

            return lIKeywords;
        }

        /// <summary>
        /// 获取服务器上的关键词编号
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetKeywordIDsServer(DBKey key)
        {
            // Loads every keyword and returns each CpcId, including 0 for keywords that were
            // created locally.
            List<long> keywordIDs = new List<long>();
            List<MKeyWord> models = Setting.iKeyWord.GetList(key, null, null, null, null);
            foreach (MKeyWord model in models)
            {
                keywordIDs.Add(model.CpcId);
            }

            return keywordIDs;
        }

        /// <summary>
        /// 获取计划下的重复关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="matching">匹配类型</param>
        /// <returns></returns>
        public static List<int> GetPlanRepeateKeywords(DBKey key, SearchMatching matching)
        {
            // Duplicate search by plan, group or whole account is done in the data layer; matching
            // picks the comparison mode and the uuids come back as ints.
            return Setting.iKeyWord.GetPlanRepeateKeywords(key, matching);
        }

        /// <summary>
        /// 获取分组下重复的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="matching"></param>
        /// <returns></returns>
        public static List<int> GetGroupRepeateKeywords(DBKey key, SearchMatching matching)
        {
            return Setting.iKeyWord.GetGroupRepeateKeywords(key, matching);
        }

        /// <summary>
        /// 获取推广账户下重复的关键词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="matching"></param>
        /// <returns></returns>
        public static List<int> GetAccountRepeateKeywords(DBKey key, SearchMatching matching)
        {
            return Setting.iKeyWord.GetAccountRepeateKeywords(key, matching);
        }

        /// <summary>
        /// 一次性获取关键词个数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetTotalKeywordCount(DBKey key)
        {
            // Same count as KeywordCount, written as raw SQL and converted with MyToInt32.
            object value = Setting.iKeyWord.ExecuteScalarCustom(key, "SELECT count(1) From KeyWord");
            return MyTools.MyToInt32(value);
        }

        /// <summary>
        /// IF NOT EXISTS makes the call safe to repeat; the index is on the cpc text column.
        /// </summary>
        public static void CreateCpcIndex(DBKey key)
        {
            string sql = "CREATE INDEX IF NOT EXISTS i_cpc ON KeyWord (cpc)";
            Setting.iKeyWord.ExecuteNonQuery(key, sql);
        }

        /// <summary>
        /// 创建planuuid，tag索引
        /// </summary>
        /// <param name="key"></param>
        public static void CreatePlanuuidAndTagIndex(DBKey key)
        {
            // Plan uuid comes first and Tag second in this composite index, matching queries that
            // filter by plan and then tag, such as GetUploadKeywordsAll.
            string sql = "CREATE INDEX IF NOT EXISTS keyword_index_tag ON KeyWord (Planuuid,Tag)";
            Setting.iKeyWord.ExecuteNonQuery(key, sql);
        }

        /// <summary>
        /// 让数据库对Groupuuid字段自动构建缓存，以提高以后的查询速度
        /// </summary>
        /// <param name="key"></param>
        public static void PreCountQuery(DBKey key)
        {
            // Runs a grouped count over Groupuuid through the scalar call and discards the result.
            string sql = "SELECT Groupuuid, count(CpcId) FROM KeyWord GROUP BY Groupuuid";
            Setting.iKeyWord.ExecuteScalarCustom(key, sql);
        }

        /// <summary>
        /// 更新关键词搜索引擎计划Id状态
        /// </summary> 
        public static void UpdateKeywordPlanId(DBKey key, string planuuid, long planid)
        {
            // Sets CpcPlanId on every keyword of one plan; the uuid is quoted and escaped through
            // SqlText.
            StringBuilder sql = new StringBuilder("UPDATE KeyWord SET CpcPlanId = " + planid);
            sql.AppendFormat(" WHERE Planuuid = '{0}'", SqlText(planuuid));
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 更新关键词搜索引擎组Id状态
        /// </summary>
        public static void UpdateKeywordGroupId(DBKey key, Dictionary<string, long> grpUuidAndIdDic)
        {
            // One UPDATE per dictionary entry, joined into a single batch. An empty dictionary
            // leads to an empty SQL string being executed.
            StringBuilder sql = new StringBuilder();
            foreach (var item in grpUuidAndIdDic)
            {
                sql.AppendFormat("UPDATE KeyWord SET GroupId = {0} WHERE Groupuuid = '{1}';", item.Value, SqlText(item.Key));
            }

            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 更新关键词搜索引擎质量度及是否显示状态
        /// </summary>
        public static void UpdateQualityAndStatus(DBKey aDbkey, List<string> cpcIdList, List<long> qualityList, List<long> mbQualityList, List<int> statusList, List<int> pauseList, List<int> isShowList, List<string> notShowReasonList, List<int> isNotInsertList, List<string> notInsertReasonList, List<string> auditFailedReasonList, AsyncCallback updateQualityAsyncCallbackEvnet)
        {
            // The list arguments are parallel and indexed by position, so each must be at least as
            // long as cpcIdList. Example: entry 2 of cpcIdList receives qualityList[2],
            // statusList[2] and so on.
            if (cpcIdList == null || cpcIdList.Count == 0)
            {
                return;
            }
            // Only the uuid and the keyword id (the key of the result) are loaded. The models are
            // then filled in and written back.
            Dictionary<string, MKeyWord> keywords = GetKeywordByKeywordIds(aDbkey, cpcIdList.ToArray(), new EKeyWord[] { EKeyWord.KeyWorduuid, EKeyWord.CpcId });
            if (keywords != null && keywords.Count > 0)
            {
                // Ids with no local keyword are skipped, and every loaded keyword is written back
                // even if no list entry matched it.
                for (int i = 0; i < cpcIdList.Count; i++)
                {
                    var cpcId = cpcIdList[i];
                    if (keywords.ContainsKey(cpcId))
                    {
                        keywords[cpcId].CpcQuality = qualityList[i];
                        keywords[cpcId].CpcMobileQuality = mbQualityList[i];
                        keywords[cpcId].Status = (StatusAll)statusList[i];
                        keywords[cpcId].Pause = pauseList[i] == 1;
                        keywords[cpcId].PauseBackup = keywords[cpcId].Pause; // 防止出现编辑状态
                        // Tagging pause as Uploaded keeps the server value from looking like a
                        // local edit.
                        keywords[cpcId].PauseTag = ColumnState.Uploaded;
                        keywords[cpcId].IsShow = isShowList[i];
                        keywords[cpcId].NotShowReason = notShowReasonList[i];
                        keywords[cpcId].IsNotInsert = isNotInsertList[i];
                        keywords[cpcId].NotInsertReason = notInsertReasonList[i];
                        keywords[cpcId].AuditFailedReason = auditFailedReasonList[i];
                    }
                }

                Setting.iKeyWord.Update(aDbkey, keywords.Values.ToList(), updateQualityAsyncCallbackEvnet);
            }
        }

        /// <summary>
        /// Runs the caller's SQL as given, with no escaping.
        /// </summary>
        public static void AdvancedUpdate(DBKey aDbkey, string sql)
        {
            Setting.iKeyWord.ExecuteNonQuery(aDbkey, sql);
        }

        /// <summary>
        /// 获取可修改的关键词数目
        /// </summary>
        /// <returns></returns>
        public static int GetModifiableKeywordCount(DBKey aDbKey, List<string> selectedKwdUuidList)
        {
            // Counts the selected keywords whose Tag is NewSyncing; GetModifiableKeywords returns
            // the same rows in full.
            List<SqlWhere> wheres = new List<SqlWhere>();//查询条件
            var where = new SqlWhere { ColumnName = EKeyWord.Tag.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(OnlineType.NewSyncing) };
            wheres.Add(where);
            var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = selectedKwdUuidList.ToArray() };
            wheres.Add(where1);
            int count = Setting.iKeyWord.GetCount(aDbKey, wheres);

            return count;
        }

        /// <summary>
        /// 获取可修改的关键词（与GetModifiableKeywordCount同条件）
        /// </summary>
        public static List<MKeyWord> GetModifiableKeywords(DBKey aDbKey, List<string> selectedKwdUuidList)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere { ColumnName = EKeyWord.Tag.ToString(), Search = SearchSign.Equal, Value = Convert.ToInt32(OnlineType.NewSyncing) });
            wheres.Add(new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = selectedKwdUuidList.ToArray() });
            return Setting.iKeyWord.GetList(aDbKey, wheres, null, null, null);
        }

        /// <summary>
        /// Loads the selected keywords in full by uuid.
        /// </summary>
        public static List<MKeyWord> GetKeywordByKeyworduuids(DBKey aDbKey, List<string> selectedKwdUuidList)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = selectedKwdUuidList.ToArray() };
            wheres.Add(where);

            return Setting.iKeyWord.GetList(aDbKey, wheres,null,null,null);
        }

        /// <summary>
        /// 上传关键词
        /// </summary>
        /// <param name="aDbKey"></param>
        /// <param name="keyworduuids"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetUploadKeywordByKeyworduuids(DBKey aDbKey, List<string> keyworduuids)
        {
            // Same selection as GetKeywordByKeyworduuids; here an empty sort list is passed
            // instead of null.
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = keyworduuids.ToArray() };
            wheres.Add(where);

            List<SqlSort> sqlSorts = new List<SqlSort>();
            return Setting.iKeyWord.GetList(aDbKey, wheres, sqlSorts, null, null);
        }

        /// <summary>
        /// 获取关键词搜索引擎数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sqlSorts">查询条件-按字段排序</param>
        /// <param name="ids"></param>
        /// <returns>关键词list集合</returns>
        public static List<MKeyWord> GetKeywordByBatch(DBKey key, List<SqlSort> sqlSorts, List<string> ids, int pageNo, int pageSize)
        {
            // A null or empty id list returns an empty list without a query.
            if (ids == null || ids.Count == 0)
            {
                return new List<MKeyWord>();
            }

            List<SqlWhere> wheres = new List<SqlWhere>();
            string sql = "select * from keyword where 1=1 ";

            //特殊的情况，在批量搜索模式下，按rowid升序时，走这个判断
            bool areSequenceNumber = false;
            int startID = 0;
            int endID = 0;
            // Fast path for a sort on rowid only. The ids are read as descending numbers: startID
            // from the last and endID from the first. They count as contiguous when their number
            // equals endID - startID + 1. Example: ["105","104","103"] gives 103 to 105, three
            // ids, so a range test replaces the IN list. ["105","103"] fails, since 2 ≠ 3.
            // int.Parse throws on non-numeric ids.
            if (sqlSorts != null && sqlSorts.Count == 1 && sqlSorts[0].ColumnName == "rowid" && ids.Count > 1)
            {
                startID = int.Parse(ids.Last());
                endID = int.Parse(ids.First());
                areSequenceNumber = ids.Count == endID - startID + 1;
            }

            if (areSequenceNumber)
            {
                // The cast makes the range compare numbers rather than text.
                sql += string.Format(" and cast(Keyworduuid as int) >= {0} and cast(Keyworduuid as int) <= {1} ", startID, endID);
            }
            else
            {
                //如果带rowid也排序的话，会很慢，所以只按列顺序排序
                var where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = ids.ToArray() };
                wheres.Add(where);
            }

            // sqlSorts only chooses the path and is not passed on; the data layer gets the base
            // SQL, the conditions and the page.
            return Setting.iKeyWord.GetListCustom(key, sql, wheres, pageNo, pageSize);
        }

        public static List<MGroup> GetDistinctGroups(DBKey key, List<int> selectedKwdUuidList)
        {
            if (selectedKwdUuidList == null || selectedKwdUuidList.Count == 0)
            {
                return new List<MGroup>();
            }

            // Uuids are ints, so joining them into a quoted IN list needs no escaping.
            StringBuilder sql = new StringBuilder("select * from [Group] where Groupuuid in (select distinct Groupuuid from Keyword where keyworduuid in ('");
            sql.Append(string.Join("','", selectedKwdUuidList.ToArray()));
            sql.Append("'))");

            return Setting.iGroup.ExecuteQueryGroup(key, sql.ToString());
        }

        /// <summary>
        /// An empty or null selection returns an empty list. Otherwise the distinct plan uuids of
        /// the selected keywords are collected and the plans loaded through BPlan.
        /// </summary>
        public static List<MPlan> GetDistinctPlans(DBKey key, List<int> selectedKwdUuidList)
        {
            if (selectedKwdUuidList == null || selectedKwdUuidList.Count == 0)
            {
                return new List<MPlan>();
            }

            SqlWhere where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = selectedKwdUuidList.ToArray() };
            var planUuids = Setting.iKeyWord.GetDistinctPlanUuids(key, new List<SqlWhere>() { where });
            return BPlan.GetListByIndex(key, planUuids.ToArray());
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iKeyWord.GetDistinctGroupUuids(key, wheres);
        }

        public static void ExecuteNonQuery(DBKey key, String sql)
        {
            Setting.iKeyWord.ExecuteNonQuery(key, sql);
        }


        /// <summary>
        /// 获取重复关键词
        /// </summary>
        public static List<int> GetKeywordUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            // A null or empty tag array returns an empty list without a query; otherwise only the
            // uuid column is loaded.
            List<int> uuidList = new List<int>();
            if (repeatTags == null || repeatTags.Length <= 0)
            {
                return uuidList;
            }

            SqlWhere where = new SqlWhere { ColumnName = EKeyWord.RepeatTag.ToString(), Search = SearchSign.LargeEqual, Value = repeatTags };
            List<MKeyWord> list = Setting.iKeyWord.GetList(key, new List<SqlWhere> { where }, null, null, null, EKeyWord.KeyWorduuid);

            list.ForEach(i => uuidList.Add(i.KeyWorduuid));
            return uuidList;
        }

        /// <summary>
        /// 根据关键词uuid获取重复标记
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<string> GetRepeatTagsByKeywordUuids(DBKey key, int[] uuids)
        {
            // Loads only RepeatTag for the given uuids and returns each tag as text, one per row,
            // duplicates kept.
            SqlWhere where = new SqlWhere { ColumnName = EKeyWord.KeyWorduuid.ToString(), Search = SearchSign.LargeEqual, Value = uuids };
            List<MKeyWord> list = Setting.iKeyWord.GetList(key, new List<SqlWhere> { where }, null, null, null, EKeyWord.RepeatTag);
            List<string> repTagList = new List<string>();
            list.ForEach(i => repTagList.Add(i.RepeatTag.ToString()));
            return repTagList;
        }

        /// <summary>
        /// 通过列名获得不重复的列值
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="keywordUuids"></param>
        /// <param name="column">列名</param>
        /// <returns></returns>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<int> keywordUuids, EKeyWord column)
        {
            return Setting.iKeyWord.GetDistinctColumnValuesByUuids(dBKey, keywordUuids, column);
        }

        /// <summary>
        /// 是否有其他的类型的错误状态存在
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool IdHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode = ErrorCode.OK)
        {
            // Checks whether any keyword has a LocalState numerically above errorCode,
            // ErrorCode.OK by default. limit 1 stops at the first match; the query runs through
            // the idea accessor on the keyword table.
            StringBuilder sql = new StringBuilder("select localstate from keyword where localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            var list = Setting.iIdea.GetCustomQueryLocalState(dBKey, sql.ToString());

            if (list.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="keywords"></param>
        public static void UpdateKeywprdsTag(List<MKeyWord> keywords)
        {
            // Recomputes, in memory, the tags of MatchType, MobileVisitUrl, VisitUrl, Price, Pause
            // and IsGroupPrice by comparing each with its Backup: Edited if different, Uploaded if
            // equal. Nothing is saved here.
            foreach (MKeyWord key in keywords)
            {
                key.MatchTypeTag = key.MatchTypeBackup != key.MatchType
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;
                key.MobileVisitUrlTag = key.MobileVisitUrlBackup != key.MobileVisitUrl
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;
                key.VisitUrlTag = key.VisitUrlBackup != key.VisitUrl
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;
                key.PriceTag = key.PriceBackup != key.Price
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;
                key.PauseTag = key.PauseBackup != key.Pause
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;
                key.IsGroupPriceTag = key.IsGroupPriceBackup != key.IsGroupPrice
                                 ? ColumnState.Edited
                                 : ColumnState.Uploaded;

                // A keyword that is not NewSyncing becomes Synced once all six column tags are
                // Uploaded; otherwise its Tag is left unchanged.
                if (key.Tag != OnlineType.NewSyncing
                    && key.MatchTypeTag == ColumnState.Uploaded
                    && key.VisitUrlTag == ColumnState.Uploaded
                    && key.MobileVisitUrlTag == ColumnState.Uploaded
                    && key.PauseTag == ColumnState.Uploaded
                    && key.PriceTag == ColumnState.Uploaded
                    && key.IsGroupPriceTag == ColumnState.Uploaded)
                {
                    key.Tag = OnlineType.Synced;
                }
            }
        }

        /// <summary>
        /// 生成新的关键词uuid
        /// </summary>
        /// <returns></returns>
        public static string NewUuid(DBKey key)
        {
            // Returns the new uuid as text; ImportKeywordFromExcel converts it to int with
            // MyConvert.ToInt.
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.KEYWORD);
        }


        /// <summary>
        /// 获取筛选器的Uuid集合
        /// 多个筛选器取交集
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // The first filter's result seeds the set and each later filter intersects it. Region
            // filters from the account join the same chain, since first carries over between the
            // loops. Example: {1,2,3}, then {2,3,4}, then region {3,5} gives {3}. With no filters
            // at all the set is empty; an empty filter result empties it for good.
            bool first = true;
            HashSet<string> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
                foreach (var filter in currentFilters.Values)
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

            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Region))
            {
                foreach (var filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Region))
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

        /// <summary>
        /// 获取对应模式的数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="wheres"></param>
        /// <param name="sorts"></param>
        /// <param name="limit"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EKeyWord[] columns)
        {
            // Passes every argument straight to the data layer.
            return Setting.iKeyWord.GetList(key, wheres, sorts, group, limit, columns);
        }

        /// <summary>
        /// 获取所有列
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetListAll(DBKey key)
        {
            // Loads a fixed set of columns for every keyword, including the report values and the
            // backup columns.
            return Setting.iKeyWord.GetList(key, null, null, null, null, new EKeyWord[] { EKeyWord.Planuuid, EKeyWord.Groupuuid, EKeyWord.Cpc, EKeyWord.LocalState, EKeyWord.RepeatTag, EKeyWord.CpcQuality, EKeyWord.CpcMobileQuality, EKeyWord.Pause, EKeyWord.IsShow, EKeyWord.Status,
                                                            EKeyWord.NotInsertReason, EKeyWord.NotShowReason, EKeyWord.CpcPlanId, EKeyWord.GroupID, EKeyWord.Price, EKeyWord.VisitUrl, EKeyWord.MobileVisitUrl, EKeyWord.MatchType, EKeyWord.IsGroupPrice,
                                                            EKeyWord.RClick, EKeyWord.RCost, EKeyWord.RCpc, EKeyWord.RCtr, EKeyWord.RImpression,
                                                            EKeyWord.PriceBackup, EKeyWord.VisitUrlBackup, EKeyWord.MobileVisitUrlBackup, EKeyWord.MatchTypeBackup, EKeyWord.PauseBackup, EKeyWord.IsGroupPriceBackup, EKeyWord.TagBackup, });
        }

        /// <summary>
        /// 获取所有关键词uuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MKeyWord> GetALlkeywordUUids(DBKey key)
        {
            // Loads only the uuid column of every keyword.
            return Setting.iKeyWord.GetList(key, null, null, null, null, EKeyWord.KeyWorduuid);
        }

        public static List<MKeyWord> GetAllClickValues(DBKey key, params EKeyWord[] columns)
        {
            // Selects rows through a Contain condition on ClickValue with value 0, returning the
            // columns the caller asks for.
            SqlWhere where1 = new SqlWhere { ColumnName = EKeyWord.ClickValue.ToString(), Search = SearchSign.Contain, Value = 0 };
            return Setting.iKeyWord.GetList(key, new List<SqlWhere> { where1 }, null, null, null, columns);
        }

        /// <summary>
        /// 获取所有搜索引擎关键词Id
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetALlkeywordCpcIds(DBKey key)
        {
            // Loads every keyword and returns its CpcId in query order.
            List<MKeyWord> keywords = Setting.iKeyWord.GetList(key, null, null, null, null);
            return keywords.Select(k => k.CpcId).ToList();
        }

        /// <summary>
        /// 查询出的错误结果集集合数据
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public static List<MCheckFailedModel> GetFailedCheck(DBKey dbkey, List<string> planuuids)
        {
            // The empty list created first is replaced by the data layer's result.
            List<MCheckFailedModel> keywords = new List<MCheckFailedModel>();
            keywords = Setting.iKeyWord.GetFailedCheck(dbkey, planuuids);
            return keywords;
        }

        /// <summary>
        /// 获取要上传关键词
        /// </summary>
        /// <returns></returns>
        public static List<string> GetUploadkeyworduuids(DBKey key, List<string> planuuids, List<string> groupuuids, OnlineType tag)
        {
            // Keywords with the given tag and LocalState NoError, from the given plans, outside
            // the given groups. They are sorted by CpcId ascending, and only the uuid is loaded.
            List<MKeyWord> keywords = new List<MKeyWord>();//搜索引擎数据实体集合
            List<SqlWhere> wheres = new List<SqlWhere>();
            var where = new SqlWhere { ColumnName = EKeyWord.Tag.ToString(), Search = SearchSign.Equal, Value = tag };//根据tag不一样对应的状态过滤
            wheres.Add(where);
            var where1 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.LocalState.ToString(), Search = SearchSign.Equal, Value = ErrorCode.NoError };//状态正常
            wheres.Add(where1);
            var where2 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Planuuid.ToString(), Search = SearchSign.LargeEqual, Value = planuuids.ToArray() };//推广计划主键数组-IN
            wheres.Add(where2);
            var where3 = new SqlWhere { Connection = ConnectionSign.AND, ColumnName = EKeyWord.Groupuuid.ToString(), Search = SearchSign.NotLargeEqual, Value = groupuuids.ToArray() };//不属于groupuuids主键的数组-not in 计划下的部分组中的关键词
            wheres.Add(where3);
            List<SqlSort> sqlSorts = new List<SqlSort>();
            var sqlSort = new SqlSort { ColumnName = EKeyWord.CpcId.ToString(), Order = Order.Asc };//按关键词id排序，从小到大上传搜索引擎
            sqlSorts.Add(sqlSort);//加入集合
            keywords = Setting.iKeyWord.GetList(key, wheres, sqlSorts, null, null, new EKeyWord[] { EKeyWord.KeyWorduuid });

            // Uuids are returned as text, keeping the CpcId order of the query.
            return keywords.Select(r => r.KeyWorduuid.ToString()).ToList();
        }

        /// <summary>
        /// 获取状态集合
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="statusList"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            // Passes the status list to the data layer and returns its map unchanged.
            return Setting.iKeyWord.GetStatusCount(dbkey, statusList);
        }

        private static string SqlText(string value)
        {
            // Null becomes an empty string, and each single quote is doubled so the value can sit
            // inside a quoted SQL literal. Example: it's becomes it''s.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
