using System;
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using System.Text;
using RENNOTIA.Bll.ModelService;
using System.Linq;
using RENNOTIA.Common;
using System.Data;
using RENNOTIA.Model.MelrorixEnum;
using System.Text.RegularExpressions;
using RENNOTIA.Bll.Filter;
using RENNOTIA.Bll.Main;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Static business layer for creatives. All state here is static and shared by every caller:
    /// the binding cache, the index list and the active filters.
    /// </summary>
    public class BIdea
    {
        /// <summary>
        /// Key = 创意UUID , Value=DataRow后台绑定使用
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// 搜索条件获得ideaUUID列表，后台绑定使用
        /// </summary>
        public static List<string> ideaIndexList = new List<string>();
        #region 筛选功能
        /// <summary>
        /// 是否开启筛选功能
        /// </summary>
        private static Boolean filterEnabled = false;
        public static Boolean FilterEnabled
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
        /// 打开筛选器的时候初始化为当前的筛选器，保存的时候将当前筛选器赋值保存，再触发刷新
        /// </summary>
        private static Dictionary<String, BaseFilter> currentFilters = new Dictionary<String, BaseFilter>();
        /// <summary>
        /// 当前的筛选器
        /// </summary>
        public static Dictionary<String, BaseFilter> CurrentFilters
        {
            get
            {
                return currentFilters;
            }
        }
        /// <summary>
        /// This merges the filters into the current set. A non-null value adds or replaces its key,
        /// a null value removes an existing key, and a null for a key that is not present is
        /// ignored.
        /// </summary>
        public static void AddFilters(Dictionary<String, BaseFilter> filters)
        {
            foreach (KeyValuePair<String, BaseFilter> pair in filters)
            {
                if (!currentFilters.ContainsKey(pair.Key))
                {
                    if (pair.Value != null)
                    {
                        currentFilters.Add(pair.Key, pair.Value);
                    }
                }
                else
                {
                    if (pair.Value != null)
                    {
                        currentFilters[pair.Key] = pair.Value;
                    }
                    else
                    {
                        currentFilters.Remove(pair.Key);
                    }
                }
            }
        }
        #endregion 筛选功能
        //不要直接修改哦
        /// <param name="isFirst">第一次取数据</param>
        public static void GetBindingDataIndex(DBKey key, string sql, Boolean isFirst)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Idea");
            SqlLimit limit = new SqlLimit();
            limit.EndLine = 1000;
            // This must run before the list is filled. Otherwise the filter branch below would
            // append onto stale UUIDs from the previous query.
            ClearBindingDataKeyIdeaIndexList(isFirst);
            //带widget搜索条件刷新
            if (CurrentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Serach))
            {
                //GetUuidsByFilter是所有符合显示的创意的UUID集合
                HashSet<String> filteredUuids = GetUuidsByFilter(key);
                // This query already applies the tree selection. Keeping only the UUIDs that are
                // also in the filtered set preserves the tree's order.
                List<string> tempIdeaIndexList = Setting.iIdea.GetCustomQuery(key, sql);//已经是根据项目树确定情况下，形成的indexList
                // 项目树是确定的，剩下的部分符合条件的创意就是项目树要显示的结果集
                if (tempIdeaIndexList != null && tempIdeaIndexList.Count > 0 && filteredUuids.Count > 0)
                {
                    // The loop appends to ideaIndexList. It relies on
                    // ClearBindingDataKeyIdeaIndexList having emptied the list, because this
                    // branch always has filters or a search template.
                    foreach (string uuid in tempIdeaIndexList)
                    {
                        if (filteredUuids.Contains(uuid))
                        {
                            ideaIndexList.Add(uuid);
                        }
                    }
                }
                else
                {
                    // 如果没取到，给一个空列表，为了关掉任务的时候不触发缓存清理
                    ideaIndexList = new List<string>();
                }
            }
            else
            {
                if (isFirst)
                {
                    // This counts the same rows the list query would return. It swaps the selected
                    // column for count(1) and drops the ORDER BY clause, so the count SQL depends
                    // on the caller's text starting exactly with "select Ideauuid from".
                    String countSql = sql.Replace("select Ideauuid from", "select count(1) from");
                    countSql = Regex.Replace(countSql, @"order by .+", "");
                    // The scalar is parsed as text, so a null or non-numeric result throws here.
                    int count = int.Parse(Setting.iKeyWord.ExecuteScalarCustom(key, countSql).ToString());
                    // On the first fetch only the first 1000 rows are loaded, and the rest are
                    // represented by the padding below.
                    String limitString = sql + " limit 1000";
                    ideaIndexList = Setting.iIdea.GetCustomQuery(key, limitString);
                    // The list is padded with "0" placeholders so that its length always equals
                    // the full row count, while only the first 1000 UUIDs are real. For example, a
                    // count of 2500 gives 1000 real UUIDs followed by 1500 "0" entries.
                    if (count > 1000)
                    {
                        for (int i = 1000; i < count; i++)
                        {
                            ideaIndexList.Add("0");
                        }
                    }
                }
                else
                {
                    // Later fetches load the full result with no limit. They replace the list
                    // instead of appending to it.
                    ideaIndexList = Setting.iIdea.GetCustomQuery(key, sql);
                }
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Idea");
        }

        /// <summary>
        /// Both caches are cleared only on the first fetch or while filters are active. Any other
        /// call keeps the cached rows and the index list as they are.
        /// </summary>
        private static void ClearBindingDataKeyIdeaIndexList(bool isFirst)
        {
            //这一块超级敏感，不要瞎改，里面的条件本来是!isFirst但是为了更新计划改为了isFirst，慎重修改哦！
            if (isFirst || CurrentFilters.Count > 0)
            {
                if (bindingDataKey != null && bindingDataKey.Count > 0)
                {
                    bindingDataKey.Clear();
                }
                if (ideaIndexList != null && ideaIndexList.Count > 0)
                {
                    ideaIndexList.Clear();
                }
            }
        }
        /// <summary>
        /// 创意是否包含状态
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static Boolean isHaveTag(DBKey key, OnlineType tag, List<string> uuids)
        {
            // An EndLine of 1 turns the query into an existence check.
            SqlLimit aSqlLimit = new SqlLimit() { EndLine = 1 };
            List<SqlWhere> aSqlWheres = new List<SqlWhere>();

            SqlWhere aSqlWhere1 = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = uuids.ToArray() };
            aSqlWheres.Add(aSqlWhere1);
            SqlWhere aSqlWhere2 = new SqlWhere() { ColumnName = "Tag", Search = SearchSign.EqualsTo, Value = (short)tag, Connection = ConnectionSign.AndAlso };
            aSqlWheres.Add(aSqlWhere2);

            List<MIdea> list = Setting.iIdea.GetList(key, aSqlWheres, null, null, aSqlLimit);
            return (list != null && list.Count > 0);
        }
        /// <summary>
        /// 创意是否包含状态除外的其他状态
        /// </summary>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static Boolean isHaveOtherValue(DBKey key, String col, String value, List<string> uuids)
        {
            SqlLimit aSqlLimit = new SqlLimit() { EndLine = 1 };
            List<SqlWhere> aSqlWheres = new List<SqlWhere>();

            // The value comparison comes first, and the UUID restriction is ANDed onto it.
            SqlWhere aSqlWhere1 = new SqlWhere() { ColumnName = col, Search = SearchSign.NotEqual, Value = value };
            aSqlWheres.Add(aSqlWhere1);
            SqlWhere aSqlWhere2 = new SqlWhere() { ColumnName = "Ideauuid", Search = SearchSign.Contains, Value = uuids.ToArray(), Connection = ConnectionSign.AndAlso };
            aSqlWheres.Add(aSqlWhere2);

            List<MIdea> list = Setting.iIdea.GetList(key, aSqlWheres, null, null, aSqlLimit, EIdea.Ideauuid);
            return (list != null && list.Count > 0);
        }
        /// <summary>
        /// 拖拽排序时要取排好序的index
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, String[] indexs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = indexs };
            wheres.Add(where1);
            return Setting.iIdea.GetTableALL(key, wheres, sorts, null, null);
        }

        public static List<string> GetIdeaUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            List<string> ideaUuids = new List<string>();
            // An empty or null tag list returns an empty list without a query.
            if (repeatTags == null || repeatTags.Length == 0) return ideaUuids;

            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.RepeatTag.ToString(), Search = SearchSign.Contains, Value = repeatTags };
            wheres.Add(where);
            List<MIdea> list = Setting.iIdea.GetList(key, wheres, null, null, null, EIdea.Ideauuid);
            return list.Select(i => i.Ideauuid).ToList();
        }

        public static List<MIdea> GetListRestoreByIndex(DBKey key, String[] indexs)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = indexs };
            wheres.Add(where1);
            // Only creatives that are not Normal are loaded for restoring, together with the
            // backup columns that Restore copies back.
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.NotEqual, Value = (int)OnlineType.Normal };
            wheres.Add(where2);
            return Setting.iIdea.GetList(key, wheres, null, null, null, EIdea.Ideauuid,
            EIdea.Planuuid, EIdea.Tag, EIdea.Groupuuid, EIdea.TitleBackup, EIdea.IdeaID, EIdea.Description1Backup, EIdea.Description2Backup, EIdea.VisitUrlBackup, EIdea.ShowUrlBackup,
            EIdea.MobileVisitUrlBackup, EIdea.MobileShowUrlBackup, EIdea.PauseBackup, EIdea.ColorBackup, EIdea.TagBackup, EIdea.PreferenceBackup, EIdea.RepeatTag);
        }


        /// <summary>
        /// 创意数据验证
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <param name="aRepTags"></param>
        /// <param name="bRepTags"></param>
        /// <param name="columns"></param>
        public static void DataValidation(DBKey key, string[] groupuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            Setting.iIdea.DataValidation(key, groupuuids, aRepTags, bRepTags, columns);
        }

        /// <summary>
        /// 查找repleatTag是否已经被占用了
        /// </summary>
        /// <param name="key"></param>
        /// <param name="repleatTags"></param>
        /// <returns></returns>
        public static List<MIdea> GetExistRepeatTags(DBKey key, List<string> repleatTags)
        {
            // An empty or null list returns an empty list without a query.
            if (repleatTags == null || repleatTags.Count == 0) return new List<MIdea>();

            SqlWhere where3 = new SqlWhere() { ColumnName = EIdea.RepeatTag.ToString(), Search = SearchSign.Contains, Value = repleatTags.ToArray() };
            return Setting.iIdea.GetList(key, new List<SqlWhere>() { where3 }, null, null, null, EIdea.RepeatTag);
        }

        public static void Insert(DBKey key, MIdea model, AsyncCallback InsertAsyncCallbackEvent)
        {
            // A single creative is wrapped in a list and always counted with status.
            Setting.iIdea.Insert(key, new List<MIdea>() { model }, InsertAsyncCallbackEvent, true);
        }
        public static void Insert(DBKey key, List<MIdea> list, AsyncCallback InsertAsyncCallbackEvent, Boolean ifCountStatus = true)
        {
            Setting.iIdea.Insert(key, list, InsertAsyncCallbackEvent, ifCountStatus);
        }

        public static void Update(DBKey key, MIdea model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iIdea.Update(key, new List<MIdea>() { model }, UpdateAsyncCallbackEvnet);
        }

        public static void Update(DBKey key, List<MIdea> list, AsyncCallback UpdateAsyncCallbackEvnet, Boolean ifCountStatus = true)
        {
            // The database update runs first. The cached DataRows of the updated creatives are
            // then dropped so the grid rebuilds them from fresh data.
            Setting.iIdea.Update(key, list, UpdateAsyncCallbackEvnet, ifCountStatus);

            //update之后移除掉
            String index = String.Empty;
            foreach (MIdea model in list)
            {
                index = model.Ideauuid;
                // A UUID that is not in the cache is skipped, so updating creatives that were
                // never bound does no harm.
                if (bindingDataKey.ContainsKey(index))
                {
                    bindingDataKey.Remove(index);
                }
            }
        }

        public static void DeleteByCpcPlanId(DBKey key, String[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere() { ColumnName = "CpcPlanId", Search = SearchSign.Contains, Value = cpcPlanIds };
            Setting.iIdea.Delete(key, new List<SqlWhere>() { where1 }, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanuuid(DBKey key, String[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere() { ColumnName = "Planuuid", Search = SearchSign.Contains, Value = planuuids };
            Setting.iIdea.Delete(key, new List<SqlWhere>() { where1 }, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByGroupuuids(DBKey key, String[] groupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.Contains, Value = groupuuids };
            Setting.iIdea.Delete(key, new List<SqlWhere>() { where1 }, DeleteAsyncCallbackEvnet);
        }

        public static MIdea GetIdeaByID(DBKey key, String uuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.EqualsTo, Value = uuid };
            wheres.Add(where1);

            // An empty result returns null, and the first row is used when several match.
            List<MIdea> list = Setting.iIdea.GetList(key, wheres, null, null, null);
            if (list.Count > 0)
            {
                return list[0];
            }
            else
            {
                return null;
            }
        }

        public static Dictionary<String, MIdea> GetIdeaByIdeaIds(DBKey key, String[] ideaids)
        {
            return GetIdeaByIdeaIds(key, ideaids, null);
        }

        public static Dictionary<String, MIdea> GetIdeaByIdeaIds(DBKey key, String[] ideaids, EIdea[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.IdeaID.ToString(), Search = SearchSign.Contains, Value = ideaids };
            wheres.Add(where);

            List<MIdea> ideas = Setting.iIdea.GetList(key, wheres, null, null, null, columns);

            Dictionary<String, MIdea> ideaDictionary = new Dictionary<String, MIdea>();
            foreach (MIdea idea in ideas)
            {
                // Rows with IdeaID 0 are skipped. A non-zero IdeaID that appears twice would make
                // Add throw.
                if (idea.IdeaID != 0)
                {
                    ideaDictionary.Add(idea.IdeaID.ToString(), idea);
                }
            }
            return ideaDictionary;
        }

        /// <summary>
        /// 找到所有大于0的点击量
        /// </summary>
        /// <param name="key"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static List<MIdea> GetAllClickValues(DBKey key, params EIdea[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Rows with a click value of 0 are excluded.
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.ClickValue.ToString(), Search = SearchSign.NotEqual, Value = 0 };
            wheres.Add(where);
            return Setting.iIdea.GetList(key, wheres, null, null, null, columns);
        }

        public static List<MIdea> GetIdeaByIDs(DBKey key, List<String> ids)
        {
            List<SqlWhere> wheres = null;
            // An empty or null list returns an empty list without a query.
            if (ids == null || ids.Count == 0) return new List<MIdea>();
            wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = ids.ToArray() };
            wheres.Add(where);
            return Setting.iIdea.GetList(key, wheres, null, null, null);
        }

        public static List<MIdea> ExportIdeas(DBKey key, List<String> ids)
        {
            // This returns null, not an empty list, when there are no IDs or no key.
            if (ids == null || ids.Count == 0) return null;
            if (key == null) return null;
            return Setting.iIdea.GetEportIdeas(key, ids);
        }

        /// <summary>
        /// 按条件搜索ID v5.3最新搜索方式
        /// </summary>
        /// <param name="sqlSorts">排序</param>
        /// <param name="ids">搜索条件</param>
        /// <param name="pageNo">页码</param>
        /// <param name="pageSize">列表number</param>
        static public List<MIdea> GetIdeaByBatch(DBKey key, List<SqlSort> sqlSorts, List<String> ids, int pageNo, int pageSize)
        {
            if (ids == null || ids.Count == 0) return new List<MIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            string sql = "select * from idea where 1=1 ";
            bool idsIsConform = false;
            int minValue = 0, maxValue = 0;
            // The range shortcut is used only for a single sort on rowid with at least two IDs.
            // The first ID is taken as the maximum and the last as the minimum, which assumes the
            // IDs are numeric and sorted in descending order.
            if (sqlSorts != null && sqlSorts.Count == 1 && sqlSorts[0].ColumnName == "rowid" && ids.Count > 1)
            {
                // int.Parse throws if a UUID is not numeric.
                minValue = int.Parse(ids.Last());
                maxValue = int.Parse(ids.First());
                // The IDs count as contiguous when their count equals the span. For example, IDs
                // 120 down to 101 give 20 = 120 - 101 + 1, so a BETWEEN-style range replaces the
                // long IN list.
                idsIsConform = (ids.Count == (maxValue - minValue + 1));
            }
            if (idsIsConform == false)
            {
                SqlWhere where = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = ids.ToArray() };
                wheres.Add(where);
            }
            else
            {
                // The bounds are integers produced by int.Parse, so formatting them directly into
                // the SQL cannot break the quoting.
                sql += string.Format(" and cast(Ideauuid as int) >= {0} and cast(Ideauuid as int) <= {1} ", minValue, maxValue);
            }
            return Setting.iIdea.GetListCustom(key, sql, wheres, pageNo, pageSize);
        }

        public static Dictionary<String, List<MIdea>> GetIdeasByGroupId(DBKey key, String[] groupUuids)
        {
            if (groupUuids.Length == 0)
            {
                return new Dictionary<string, List<MIdea>>();
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.Contains, Value = groupUuids };
            wheres.Add(where);
            SqlGroup group = new SqlGroup() { ColumnName = new string[] { EIdea.Groupuuid.ToString(), EIdea.Ideauuid.ToString() } };
            List<MIdea> ideas = Setting.iIdea.GetList(key, wheres, null, group, null);
            Dictionary<String, List<MIdea>> ideaDic = new Dictionary<string, List<MIdea>>();
            foreach (MIdea idea in ideas)
            {
                List<MIdea> ls = null;
                // Creatives are grouped by group UUID, and the first creative seen creates the
                // group's list.
                if (ideaDic.ContainsKey(idea.Groupuuid))
                {
                    ideaDic.TryGetValue(idea.Groupuuid, out ls);
                }
                if (ls == null)
                {
                    ls = new List<MIdea>();
                    ls.Add(idea);
                    ideaDic.Add(idea.Groupuuid, ls);
                }
                else
                {
                    ideaDic[idea.Groupuuid].Add(idea);
                }
            }
            return ideaDic;
        }

        public static List<MIdea> GetIdeaByGroupuuid(DBKey key, String groupuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.EqualsTo, Value = groupuuid };
            wheres.Add(where);

            return Setting.iIdea.GetList(key, wheres, null, null, null);
        }

        public static List<MIdea> GetIdeaByPlanuuid(DBKey key, String planuuid)
        {
            // An empty plan UUID returns an empty list.
            if (String.IsNullOrEmpty(planuuid)) return new List<MIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.EqualsTo, Value = planuuid };
            wheres.Add(where);

            return Setting.iIdea.GetList(key, wheres, null, null, null);
        }

        /// <summary>
        /// 总创意数，如果4个账号不一样，会有问题
        /// </summary>
        /// <returns></returns>
        public static Int32 IdeaCount(DBKey key)
        {
            return Convert.ToInt32(Setting.iIdea.ExecuteScalar(key, "count(1)", null, null, null, null));
        }

        public static Int32 EnabledIdeaCount(DBKey key)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EIdea.Pause.ToString(),
                Value = 0,
                Search = SearchSign.EqualsTo
            };
            return Convert.ToInt32(Setting.iIdea.ExecuteScalar(
                key,
                "count(1)",
                new List<SqlWhere>() { where },
                null,
                null,
                null));

        }

        /// <summary>
        /// 通过筛选好的创意找到相关的计划
        /// </summary>
        /// <returns></returns>
        public static List<MPlan> GetDistinctPlans(DBKey key, List<String> selectedUuidList)
        {
            // Only plans that contain at least one of the selected creatives are returned.
            if (selectedUuidList == null || selectedUuidList.Count == 0) return new List<MPlan>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = selectedUuidList.ToArray() };
            wheres.Add(where);
            List<String> planUuids = Setting.iIdea.GetDistinctPlanUuids(key, wheres);
            return BPlan.GetListByIndex(key, planUuids.ToArray());
        }

        /// <summary>
        /// 通过筛选好的创意找到相关的组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="selectedUuidList"></param>
        /// <returns></returns>
        public static List<MGroup> GetDistinctGroups(DBKey key, List<String> selectedUuidList)
        {
            if (selectedUuidList == null || selectedUuidList.Count == 0) return new List<MGroup>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = selectedUuidList.ToArray() };
            wheres.Add(where);
            List<String> groupUuids = Setting.iIdea.GetDistinctGroupUuids(key, wheres);
            return BGroup.GetListByIndex(key, groupUuids.ToArray());
        }

        [Obsolete("使用到改方法的地方需要去掉组的条件筛选")]
        public static Int32 GetIdeaCountByPlanuuid(DBKey key, String planuuid)
        {
            // The count covers the whole plan, with no group condition.
            if (String.IsNullOrEmpty(planuuid)) return 0;
            StringBuilder sql = new StringBuilder();
            sql.Append("select count(1) from Idea where ");
            sql.Append(EIdea.Planuuid.ToString());
            sql.Append("='");
            sql.Append(EscapeSql(planuuid));
            sql.Append("'");

            return Convert.ToInt32(Setting.iIdea.ExecuteScalarCustom(key, sql.ToString()));
        }

        /// <summary>
        /// 通过计划uuid找到符合条件的组和创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planUuid"></param>
        public static Dictionary<String, List<MIdea>> GetIdeasByPlanUuid(DBKey key, String planUuid, String[] groupUuids)
        {
            if (String.IsNullOrEmpty(planUuid)) return new Dictionary<string, List<MIdea>>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.EqualsTo, Value = planUuid };
            wheres.Add(where1);
            // The group condition is ANDed with the plan, so only the listed groups under that
            // plan are returned.
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.Contains, Value = groupUuids };
            wheres.Add(where2);
            SqlGroup group = new SqlGroup() { ColumnName = new string[] { EIdea.Groupuuid.ToString(), EIdea.Ideauuid.ToString() } };
            List<MIdea> ideas = Setting.iIdea.GetList(key, wheres, null, group, null);
            Dictionary<String, List<MIdea>> ideaDic = new Dictionary<string, List<MIdea>>();
            foreach (MIdea idea in ideas)
            {
                List<MIdea> ls = null;
                if (ideaDic.ContainsKey(idea.Groupuuid))
                {
                    ideaDic.TryGetValue(idea.Groupuuid, out ls);
                }
                else
                {
                    ls = new List<MIdea>();
                    ideaDic.Add(idea.Groupuuid, ls);
                }
                ls.Add(idea);
            }

            return ideaDic;
        }

        public static void DeleteById(DBKey key, String[] ideaUuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere() { ColumnName = "Ideauuid", Search = SearchSign.Contains, Value = ideaUuids };
            Setting.iIdea.Delete(key, new List<SqlWhere>() { where1 }, DeleteAsyncCallbackEvnet);

        }

        public static void DeleteByideaIDs(DBKey key, long[] ideaIDs, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.IdeaID.ToString(), Search = SearchSign.Contains, Value = ideaIDs };
            Setting.iIdea.Delete(key, new List<SqlWhere>() { where1 }, DeleteAsyncCallbackEvnet);

        }

        /// <summary>
        /// 组件下根据创意的title,描述.链接，是不是有重复的创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="title"></param>
        /// <param name="desc1"></param>
        /// <param name="desc2"></param>
        /// <param name="visiturl"></param>
        /// <param name="showurl"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static MIdea GetIdeaByTitle(DBKey key, String title, string desc1, string desc2, string visiturl, string showurl,string groupuuid)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            // The mobile URL conditions reuse the desktop visit and show URLs, so a match needs
            // both the mobile and desktop values to be equal.
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Title.ToString(), Search = SearchSign.EqualsTo, Value = title };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere() { Connection=ConnectionSign.AndAlso, ColumnName = EIdea.Description1.ToString(), Search = SearchSign.EqualsTo, Value = desc1 };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Description2.ToString(), Search = SearchSign.EqualsTo, Value = desc2 };
            wheres.Add(where3);
            SqlWhere where4 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.VisitUrl.ToString(), Search = SearchSign.EqualsTo, Value = visiturl };
            wheres.Add(where4);
            SqlWhere where5 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.ShowUrl.ToString(), Search = SearchSign.EqualsTo, Value = showurl };
            wheres.Add(where5);
            SqlWhere where6 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.MobileVisitUrl.ToString(), Search = SearchSign.EqualsTo, Value = visiturl };
            wheres.Add(where6);
            SqlWhere where7 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.MobileShowUrl.ToString(), Search = SearchSign.EqualsTo, Value = showurl };
            wheres.Add(where7);
            SqlWhere where8 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.EqualsTo, Value = groupuuid };
            wheres.Add(where8);
            List<MIdea> list = Setting.iIdea.GetList(key, wheres, null, null, null);
            // No match returns null.
            if (list == null || list.Count < 1) return null;
            return list[0];
        }

        /// <summary>
        /// 还原创意
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restoreIdeas"></param>
        /// <param name="RestoreCompleted"></param>
        public static void Restore(DBKey key, List<MIdea> restoreIdeas, AsyncCallback RestoreCompleted)
        {
            foreach (MIdea model in restoreIdeas)
            {
                // Each field that differs from its backup is reverted and flagged. The IsEnabled
                // flag marks the column for the update, and the column tag is reset to Original.
                if (model.Description1 != model.Description1Backup)
                {
                    model.Description1 = model.Description1Backup;
                    model.IsEnabled_Description1 = true;
                    model.Description1Tag = ColumnState.Original;
                }
                if (model.Description2 != model.Description2Backup)
                {
                    model.Description2 = model.Description2Backup;
                    model.IsEnabled_Description2 = true;
                    model.Description2Tag = ColumnState.Original;
                }
                if (model.Pause != model.PauseBackup)
                {
                    model.Pause = model.PauseBackup;
                    model.IsEnabled_Pause = true;
                    model.PauseTag = ColumnState.Original;
                }
                if (model.Color != model.ColorBackup)
                {
                    model.Color = model.ColorBackup;
                    model.IsEnabled_Color = true;
                    model.ColorTag = ColumnState.Original;
                }
                if (model.ShowUrl != model.ShowUrlBackup)
                {
                    model.ShowUrl = model.ShowUrlBackup;
                    model.IsEnabled_ShowUrl = true;
                    model.ShowUrlTag = ColumnState.Original;
                }
                if (model.VisitUrl != model.VisitUrlBackup)
                {
                    model.VisitUrl = model.VisitUrlBackup;
                    model.IsEnabled_VisitUrl = true;
                    model.VisitUrlTag = ColumnState.Original;
                }
                if (model.MobileShowUrl != model.MobileShowUrlBackup)
                {
                    model.MobileShowUrl = model.MobileShowUrlBackup;
                    // Mobile show URL sets IsEnabled_MobileShowUrlTag, while UpdateUrl sets
                    // IsEnabled_MobileShowUrl for the same column.
                    model.IsEnabled_MobileShowUrlTag = true;
                    model.MobileShowUrlTag = ColumnState.Original;
                }
                if (model.MobileVisitUrl != model.MobileVisitUrlBackup)
                {
                    model.MobileVisitUrl = model.MobileVisitUrlBackup;
                    model.IsEnabled_MobileVisitUrl = true;
                    model.MobileVisitUrlTag = ColumnState.Original;
                }
                if (model.Preference != model.PreferenceBackup)
                {
                    model.Preference = model.PreferenceBackup;
                    model.IsEnabled_Preference = true;
                    model.PreferenceTag = ColumnState.Original;
                }
                // The row state is restored from TagBackup after the fields, so the creative
                // returns to the state it had before editing.
                SetMIdeaTagAndIsEnabled(model);
                // The repeat tag is a derived value that depends on group, title, descriptions and
                // URLs. It has to be recomputed after the reverts, or it would describe the edited
                // content.
                model.RepeatTag = IdeaValue.GetIdeaRepeatTag(model.Groupuuid, model.Title, model.Description1, model.Description2, model.ShowUrl, model.VisitUrl);
            }
            // This goes through Update, so the restored creatives are also evicted from the
            // binding cache.
            Update(key, restoreIdeas, RestoreCompleted);
        }

        /// <summary>
        /// 设置创意本身的Tag、IsEnabled
        /// </summary>
        /// <param name="idea"></param>
        private static void SetMIdeaTagAndIsEnabled(MIdea idea)
        {
            // Tag is written only when it differs from its backup, so an unchanged tag is not sent
            // in the update.
            if (idea.Tag != idea.TagBackup)
            {
                idea.Tag = idea.TagBackup;
                idea.IsEnabled_Tag = true;
            }
        }

        public static void UpdateStateByIDs(DBKey key, List<MIdea> ideas, OnlineType tag, AsyncCallback UpdateStateCompleted)
        {
            foreach (MIdea model in ideas)
            {
                // Every creative gets the given tag and is flagged for the update.
                model.Tag = tag;
                model.IsEnabled_Tag = true;
            }
            BIdea.Update(key, ideas, UpdateStateCompleted);
        }

        /// <summary>
        /// 更新CLICK指标
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideas"></param>
        public static void UpdateClickValue(DBKey key, List<MIdea> ideas)
        {
            foreach (MIdea model in ideas)
            {
                // Only the click column is flagged. Status counting is turned off and no callback
                // is passed.
                model.IsEnabled_ClickValue = true;
            }
            BIdea.Update(key, ideas, null, false);
        }

        public static void ClearClickValue(DBKey key)
        {
            // This resets the click value of every creative to 0.
            Setting.iIdea.ExecuteNonQuery(key, "update Idea set ClickValue = 0");
        }

        /// <summary>
        /// 更新URL
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ideas"></param>
        /// <param name="updateCallBack"></param>
        public static void UpdateUrl(DBKey key, List<MIdea> ideas, AsyncCallback updateCallBack)
        {
            foreach (MIdea model in ideas)
            {
                // Each URL column is compared with its backup and marked Changed or Original. All
                // four are always flagged for writing, whether or not they changed.
                if (model.VisitUrl == model.VisitUrlBackup)
                {
                    model.VisitUrlTag = ColumnState.Original;
                }
                else
                {
                    model.VisitUrlTag = ColumnState.Changed;
                }
                model.IsEnabled_VisitUrl = true;
                if (model.ShowUrl == model.ShowUrlBackup)
                {
                    model.ShowUrlTag = ColumnState.Original;
                }
                else
                {
                    model.ShowUrlTag = ColumnState.Changed;
                }
                model.IsEnabled_ShowUrl = true;
                if (model.MobileVisitUrl == model.MobileVisitUrlBackup)
                {
                    model.MobileVisitUrlTag = ColumnState.Original;
                }
                else
                {
                    model.MobileVisitUrlTag = ColumnState.Changed;
                }
                model.IsEnabled_MobileVisitUrl = true;
                if (model.MobileShowUrl == model.MobileShowUrlBackup)
                {
                    model.MobileShowUrlTag = ColumnState.Original;
                }
                else
                {
                    model.MobileShowUrlTag = ColumnState.Changed;
                }
                model.IsEnabled_MobileShowUrl = true;
                // A creative whose URLs all match their backups again, with no other changes,
                // falls back to Normal.
                if (CheckMIdea(model))
                {
                    model.Tag = OnlineType.Normal;
                }
            }
            // ifCountStatus is false here, unlike the default used by the other update paths.
            Update(key, ideas, updateCallBack, false);
        }

        private static Boolean CheckMIdea(MIdea i)
        {
            // A creative counts as back to Normal only if it is not New and every listed column
            // matches its backup. Preference is not part of this check, unlike in UpdateIdeasTag.
            if (i.Tag != OnlineType.New &&
                i.Description1Tag == ColumnState.Original &&
                i.Description2Tag == ColumnState.Original &&
                i.PauseTag == ColumnState.Original &&
                i.ShowUrlTag == ColumnState.Original &&
                i.TitleTag == ColumnState.Original &&
                i.VisitUrlTag == ColumnState.Original &&
                i.MobileShowUrlTag == ColumnState.Original &&
                i.MobileVisitUrlTag == ColumnState.Original)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 创建上传的所有新建、修改
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planSelect"></param>
        /// <param name="failedPlan"></param>
        /// <param name="failedGroup"></param>
        /// <returns></returns>
        public static List<MIdea> GetUploadIdeas(DBKey key, List<MPlan> planSelect, List<String> failedPlan, List<String> failedGroup)
        {
            // This collects New, Edited and Deleting creatives from the selected plans, skipping
            // plans whose upload failed.
            List<MIdea> ideas = new List<MIdea>();
            List<String> planuuids = new List<string>();
            foreach (MPlan plan in planSelect)
            {
                // Plans whose upload failed are skipped, so none of their creatives are collected.
                if (failedPlan.Contains(plan.Planuuid)) continue;
                planuuids.Add(plan.Planuuid);
            }
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.Contains, Value = planuuids.ToArray() };
            wheres.Add(where1);
            // The tag is compared as an integer string. The same where2 object is rewritten below,
            // so the three queries differ only in this value.
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.EqualsTo, Value = MyTools.MyToInt32(OnlineType.New).ToString() };
            wheres.Add(where2);

            // The group exclusion is added only when there are failed groups. An empty NotContains
            // list is never sent.
            SqlWhere where3 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.NotContains };
            if (failedGroup != null && failedGroup.Count > 0)
            {
                where3.Value = failedGroup.ToArray();
                wheres.Add(where3);
            };

            ideas.AddRange(Setting.iIdea.GetList(key, wheres, null, null, null));

            // Changing where2.Value after the first query reuses the whole condition list for
            // Edited.
            where2.Value = MyTools.MyToInt32(OnlineType.Edited).ToString();
            ideas.AddRange(Setting.iIdea.GetList(key, wheres, null, null, null));

            where2.Value = MyTools.MyToInt32(OnlineType.Deleting).ToString();
            ideas.AddRange(Setting.iIdea.GetList(key, wheres, null, null, null));

            if (ideas.Count > 0)
            {
                // This drops Edited creatives that revalidate as Normal, so unchanged rows are not
                // uploaded.
                ideas.RemoveAll(idea => idea.Tag == OnlineType.Edited && IdeaValue.ValidateTag(idea) == OnlineType.Normal);
            }

            return ideas;
        }


        /// <summary>
        /// 创建上传新增，修改创意
        /// </summary>
        /// <param name="dbkey">数据库连接</param>
        /// <param name="planuuids">新增计划</param>
        /// <param name="GroupUuids">新增组</param>
        /// <returns></returns>
        public static List<MIdea> GetUploadIdeasCount(DBKey dbkey, List<String> planuuids, List<String> GroupUuids)
        {
            List<MIdea> ideas = new List<MIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Creatives in the excluded groups and Normal creatives are left out. Only the UUID,
            // tag and local state columns are loaded.
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.Contains, Value = planuuids.ToArray() };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.NotContains, Value = GroupUuids.ToArray() };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.NotEqual, Value = OnlineType.Normal };
            wheres.Add(where3);
            ideas.AddRange(Setting.iIdea.GetList(dbkey, wheres, null, null, null,
                EIdea.Ideauuid, EIdea.Tag, EIdea.LocalState));

            return ideas;
        }

        /// <summary>
        /// 任务里面的创意  去掉已上传成功的
        /// </summary>
        /// <param name="dbkey">数据库连接</param>
        /// <param name="planuuids">新增计划</param>
        /// <param name="GroupUuids">新增组</param>
        /// <returns></returns>
        public static List<MIdea> GetUploadIdeasExcept(DBKey dbkey, List<String> planuuids, List<String> GroupUuids)
        {
            List<MIdea> ideas = new List<MIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where1 = new SqlWhere() { ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.Contains, Value = planuuids.ToArray() };
            wheres.Add(where1);
            // Unlike the count method, this keeps the listed groups and also requires no local
            // error.
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.Contains, Value = GroupUuids.ToArray() };
            wheres.Add(where2);
            SqlWhere where3 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Tag.ToString(), Search = SearchSign.NotEqual, Value = OnlineType.Normal };
            wheres.Add(where3);
            SqlWhere where4 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.LocalState.ToString(), Search = SearchSign.EqualsTo, Value = ErrorCode.NoError };
            wheres.Add(where4);
            ideas.AddRange(Setting.iIdea.GetList(dbkey, wheres, null, null, null,
                EIdea.Ideauuid, EIdea.Tag, EIdea.LocalState));

            return ideas;
        }

        /// <summary>
        /// 根据账户uuids获取状态为add的ideauuids
        /// </summary>
        public static List<String> GetUploaduuids(DBKey key, List<String> planuuids, List<String> notGroupuuids, OnlineType tag)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Tag.ToString(), Search = SearchSign.EqualsTo, Value = tag };
            wheres.Add(where);
            // Creatives being deleted are included whatever their LocalState is. New and edited
            // ones must have no local error.
            if (tag != OnlineType.Deleting)
            {
                SqlWhere where3 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.LocalState.ToString(), Search = SearchSign.EqualsTo, Value = ErrorCode.NoError };
                wheres.Add(where3);
            }

            SqlWhere where1 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Planuuid.ToString(), Search = SearchSign.Contains, Value = planuuids.ToArray() };
            wheres.Add(where1);
            SqlWhere where2 = new SqlWhere() { Connection = ConnectionSign.AndAlso, ColumnName = EIdea.Groupuuid.ToString(), Search = SearchSign.NotContains, Value = notGroupuuids.ToArray() };
            wheres.Add(where2);
            List<SqlSort> sorts = new List<SqlSort>();
            // The result is ordered by IdeaID descending.
            SqlSort sort = new SqlSort() { ColumnName = EIdea.IdeaID.ToString(), Order = Order.DESC };
            sorts.Add(sort);
            return Setting.iIdea.GetList(key, wheres, sorts, null, null, EIdea.Ideauuid).Select(r => r.Ideauuid.ToString()).ToList();
        }

        /// <summary>
        /// 根据uuids获取创意
        /// </summary>
        public static List<MIdea> GetUploadIdeaByuuids(DBKey key, List<String> ideauuids)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere() { ColumnName = EIdea.Ideauuid.ToString(), Search = SearchSign.Contains, Value = ideauuids.ToArray() };
            wheres.Add(where);
            return Setting.iIdea.GetList(key, wheres, null, null, null);
        }

        /// <summary>
        /// 更新汇报
        /// </summary>
        /// <param name="key"></param>
        /// <param name="report"></param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            if (report == null || report.Count == 0) return;
            // One UPDATE per report row, separated by semicolons, is sent as a single batch. The
            // values are numeric fields formatted directly into the SQL.
            StringBuilder sql = new StringBuilder();
            foreach (MReportDay model in report)
            {
                sql.Append("update Idea set RClick=");
                sql.Append(model.RClick);
                sql.Append(",RCost=");
                sql.Append(model.RCost);
                sql.Append(",RCpc=");
                sql.Append(model.RCpc);
                sql.Append(",RCtr=");
                sql.Append(model.RCtr);
                sql.Append(",RImpression=");
                sql.Append(model.RImpression);
                sql.Append(" where ideaid=");
                sql.Append(model.IdeaID);
                sql.Append(";");
            }
            Setting.iKeyWord.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 查询所有Repeat为1的tag
        /// </summary>
        /// <returns></returns>
        public static List<Int32> GetAllRepeatTags(DBKey key)
        {
            return Setting.iIdea.GetAllRepeatTags(key);
        }

        /// <summary>
        /// 创建Idea的Planuuid和Tag的索引
        /// </summary>
        /// <param name="key"></param>
        public static void CreatePlanuuidAndTagIndex(DBKey key)
        {
            // IF NOT EXISTS makes repeated calls harmless.
            Setting.iKeyWord.ExecuteNonQuery(key, "CREATE INDEX IF NOT EXISTS idea_index_tag ON Idea (Planuuid,Tag)");
        }

        /// <summary>
        /// 获得所有idea的IdeaIDs，全账户删除时用到
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<Int64> GetIdeaIDsServer(DBKey key)
        {
            List<Int64> ideaIDs = new List<long>();
            // This loads every row in order to read the IdeaIDs. Rows not yet uploaded contribute
            // 0.
            List<MIdea> ideas = Setting.iIdea.GetList(key, null, null, null, null);
            foreach (MIdea idea in ideas)
            {
                ideaIDs.Add(idea.IdeaID);
            }
            return ideaIDs;
        }

        public static Int32 GetTotalIdeaCount(DBKey key)
        {
            return MyTools.MyToInt32(Setting.iIdea.ExecuteScalarCustom(key, "SELECT count(1) From Idea"));
        }

        /// <summary>
        /// V5.6.6 解决: 异常关闭程序后，再打开程序，改旧计划后，上传，报 "找不到 改旧计划1 的计划ID"
        /// </summary>
        /// <param name="key"></param>
        public static void UpdateIdeaPlanId(DBKey key, String planuuid, Int64 planid)
        {
            // planid is a long, so only planuuid needs escaping.
            StringBuilder sql = new StringBuilder("UPDATE Idea SET CpcPlanId = " + planid.ToString());
            sql.AppendFormat(" WHERE Planuuid = '{0}'", EscapeSql(planuuid));
            Setting.iIdea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 赋值idea 组id
        /// </summary>
        /// <param name="key"></param>
        /// <param name="grpUuidAndIdDic"></param>
        public static void UpdateIdeaGroupId(DBKey key, Dictionary<String, Int64> grpUuidAndIdDic)
        {
            StringBuilder sql = new StringBuilder();
            foreach (KeyValuePair<String, Int64> kvp in grpUuidAndIdDic)
            {
                // All statements are joined into one batch and run in a single call. The group ID
                // is a long and the UUID is escaped.
                sql.AppendFormat("UPDATE Idea SET GroupId = {0} WHERE Groupuuid = '{1}';", kvp.Value, EscapeSql(kvp.Key));
            }
            Setting.iIdea.ExecuteNonQuery(key, sql.ToString());
        }

        /// <summary>
        /// 批量编辑
        /// </summary>
        /// <param name="key"></param>
        /// <param name="aModelIdeas"></param>
        /// <param name="ComBoxValue"></param>
        /// <param name="UpdateAsyncCallbackEvnet"></param>
        public static void UpdateMisc(DBKey key, List<MIdea> aModelIdeas, ComBoxValue4AdvancedEditor ComBoxValue, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            foreach (MIdea model in aModelIdeas)
            {
                switch (ComBoxValue)
                {
                    case ComBoxValue4AdvancedEditor.Title: //标题
                        // The columns are compared with Equals on the backup value, so the backup
                        // must be non-null in this path.
                        if (model.TitleBackup.Equals(model.Title))
                        {
                            model.TitleTag = ColumnState.Original;
                        }
                        else
                        {
                            model.TitleTag = ColumnState.Changed;
                        }
                        model.IsEnabled_Title = true;
                        break;
                    case ComBoxValue4AdvancedEditor.Description1: //描述1
                        if (model.Description1Backup.Equals(model.Description1))
                        {
                            model.Description1Tag = ColumnState.Original;
                        }
                        else
                        {
                            model.Description1Tag = ColumnState.Changed;
                        }
                        model.IsEnabled_Description1 = true;
                        break;
                    case ComBoxValue4AdvancedEditor.Description2: //描述2
                        if (model.Description2Backup.Equals(model.Description2))
                        {
                            model.Description2Tag = ColumnState.Original;
                        }
                        else
                        {
                            model.Description2Tag = ColumnState.Changed;
                        }
                        model.IsEnabled_Description2 = true;
                        break;
                    // The Description12 mode also re-marks the title together with both
                    // descriptions.
                    case ComBoxValue4AdvancedEditor.Description12: //描述12
                        if (model.TitleBackup.Equals(model.Title))
                        {
                            model.TitleTag = ColumnState.Original;
                        }
                        else
                        {
                            model.TitleTag = ColumnState.Changed;
                        }
                        model.IsEnabled_Title = true;
                        if (model.Description1Backup.Equals(model.Description1))
                        {
                            model.Description1Tag = ColumnState.Original;
                        }
                        else
                        {
                            model.Description1Tag = ColumnState.Changed;
                        }
                        model.IsEnabled_Description1 = true;
                        if (model.Description2Backup.Equals(model.Description2))
                        {
                            model.Description2Tag = ColumnState.Original;
                        }
                        else
                        {
                            model.Description2Tag = ColumnState.Changed;
                        }
                        model.IsEnabled_Description2 = true;
                        break;
                }

                // This applies the same fall-back-to-Normal rule as CheckMIdea, after re-marking
                // only the columns of the chosen edit mode.
                if (model.Tag != OnlineType.New
                    && model.Description1Tag == ColumnState.Original
                    && model.Description2Tag == ColumnState.Original
                    && model.PauseTag == ColumnState.Original
                    && model.ShowUrlTag == ColumnState.Original
                    && model.TitleTag == ColumnState.Original
                    && model.VisitUrlTag == ColumnState.Original
                    && model.MobileVisitUrlTag == ColumnState.Original
                    && model.MobileShowUrlTag == ColumnState.Original
                     )
                {
                    model.Tag = OnlineType.Normal;
                }
            }
            Update(key, aModelIdeas, UpdateAsyncCallbackEvnet);
        }

        /// <summary>
        /// 更新创意 质量度 - v5.5.0 新增
        /// </summary>
        /// <returns>操作结果</returns>
        public static void UpdateStatus(DBKey aDbkey, List<String> cpcIdeaIdList, List<int> statusList, List<int> pauseList, List<string> auditFailedReasonList, List<long> qualities, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcIdeaIdList == null || cpcIdeaIdList.Count == 0) return;
            Dictionary<String, MIdea> ideaDic = GetIdeaByIdeaIds(aDbkey, cpcIdeaIdList.ToArray(), new EIdea[] { EIdea.Ideauuid, EIdea.IdeaID });
            if (ideaDic != null && ideaDic.Count > 0)
            {
                // statusList, pauseList, auditFailedReasonList and qualities are read by the same
                // index as cpcIdeaIdList, so each must have at least as many entries.
                for (int i = 0; i < cpcIdeaIdList.Count; i++)
                {
                    string cpcIdeaId = cpcIdeaIdList[i];
                    if (ideaDic.ContainsKey(cpcIdeaId))
                    {
                        ideaDic[cpcIdeaId].Status = (StatusAll)statusList[i];
                        // A pause value of 1 means paused, and any other value means not paused.
                        ideaDic[cpcIdeaId].Pause = (pauseList[i] == 1) ? true : false;
                        ideaDic[cpcIdeaId].AuditFailedReason = auditFailedReasonList[i];
                        ideaDic[cpcIdeaId].Quality = qualities[i];
                    }
                }
                // Every loaded creative is written, including those whose ID matched but got no
                // new values.
                Setting.iIdea.Update(aDbkey, ideaDic.Values.ToList(), AsyncUpdateQualityCallback);
            }
        }

        //account select
        public static HashSet<int> idHaveOtherLocalState(DBKey dBKey, List<string> ideaUuids)
        {
            // The UUIDs are escaped and joined into one quoted IN list. An empty list produces in
            // ('').
            StringBuilder sql = new StringBuilder("select distinct localstate from idea where ideauuid in ('");
            sql.Append(String.Join("','", ideaUuids.Select(u => EscapeSql(u)).ToArray()));
            sql.Append("')");
            return Setting.iIdea.GetCustomQueryLocalState(dBKey, sql.ToString());
        }

        /*是否存在其他值*/
        public static Boolean idHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            // This checks whether any creative has a local state greater than the given code.
            // limit 1 stops at the first match.
            StringBuilder sql = new StringBuilder("select localstate from idea where localstate > ");
            sql.Append((int)errorCode);
            sql.Append(" limit 1");
            if (Setting.iIdea.GetCustomQueryLocalState(dBKey, sql.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        //将创意的相关字段更新为按钮的List的idea
        public static void UpdateIdeasTag(List<MIdea> ideas)
        {
            // This works only in memory: it recomputes the column tags from the backups and never
            // writes to the database.
            foreach (MIdea result in ideas)
            {
                if (result.Description1Backup == result.Description1)
                {
                    result.Description1Tag = ColumnState.Original;
                }
                else
                {
                    result.Description1Tag = ColumnState.Changed;
                }
                if (result.Description2Backup == result.Description2)
                {
                    result.Description2Tag = ColumnState.Original;
                }
                else
                {
                    result.Description2Tag = ColumnState.Changed;
                }
                if (result.TitleBackup == result.Title)
                {
                    result.TitleTag = ColumnState.Original;
                }
                else
                {
                    result.TitleTag = ColumnState.Changed;
                }
                if (result.PauseBackup == result.Pause)
                {
                    result.PauseTag = ColumnState.Original;
                }
                else
                {
                    result.PauseTag = ColumnState.Changed;
                }
                if (result.VisitUrlBackup == result.VisitUrl)
                {
                    result.VisitUrlTag = ColumnState.Original;
                }
                else
                {
                    result.VisitUrlTag = ColumnState.Changed;
                }
                if (result.MobileVisitUrlBackup == result.MobileVisitUrl)
                {
                    result.MobileVisitUrlTag = ColumnState.Original;
                }
                else
                {
                    result.MobileVisitUrlTag = ColumnState.Changed;
                }
                if (result.ShowUrlBackup == result.ShowUrl)
                {
                    result.ShowUrlTag = ColumnState.Original;
                }
                else
                {
                    result.ShowUrlTag = ColumnState.Changed;
                }
                if (result.MobileShowUrlBackup == result.MobileShowUrl)
                {
                    result.MobileShowUrlTag = ColumnState.Original;
                }
                else
                {
                    result.MobileShowUrlTag = ColumnState.Changed;
                }
                if (result.PreferenceBackup == result.Preference)
                {
                    result.PreferenceTag = ColumnState.Original;
                }
                else
                {
                    result.PreferenceTag = ColumnState.Changed;
                }
                // This version of the Normal rule also requires Preference to be unchanged.
                if (result.Tag != OnlineType.New &&
                    result.Description1Tag == ColumnState.Original &&
                    result.Description2Tag == ColumnState.Original &&
                    result.PauseTag == ColumnState.Original &&
                    result.ShowUrlTag == ColumnState.Original &&
                    result.TitleTag == ColumnState.Original &&
                    result.VisitUrlTag == ColumnState.Original &&
                    result.MobileShowUrlTag == ColumnState.Original &&
                    result.MobileVisitUrlTag == ColumnState.Original &&
                    result.PreferenceTag == ColumnState.Original)
                {
                    result.Tag = OnlineType.Normal;
                }
            }
        }

        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.Idea);
        }

        /// <summary>
        /// 获得符合当前筛选器数量的所有UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static HashSet<String> GetUuidsByFilter(DBKey key)
        {
            // The first filter to run seeds the set and every later filter intersects with it, so
            // the result is the UUIDs that match all filters. Once any filter returns nothing, the
            // result stays empty.
            bool first = true;
            HashSet<String> uuids = new HashSet<string>();
            if (currentFilters != null && currentFilters.Count > 0)
            {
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
            // The account's search-template filters share the same "first" flag, so they intersect
            // with the widget filters instead of starting a new set.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Serach))
            {
                List<BaseFilter> filters = BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Serach);
                foreach (BaseFilter filter in filters)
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
            // This returns an empty set when no filter and no template applies.
            return uuids;
        }

        public static List<string> GetDistinctGroupUuids(DBKey key, List<SqlWhere> wheres)
        {
            return Setting.iIdea.GetDistinctGroupUuids(key, wheres);
        }

        /// <summary>
        /// 按条件搜索
        /// </summary>
        /// <param name="wheres">搜索条件</param>
        /// <param name="sorts">排序条件</param>
        /// <param name="group">结果分组条件</param>
        /// <param name="limit">取前N条数据</param>
        /// <param name="columns">返回SQL查询中字段比较多，只需要返回某字段，*代表所有</param>
        /// <returns>广告点子列表</returns>
        public static List<MIdea> GetList(DBKey key, List<SqlWhere> wheres, List<SqlSort> sorts, SqlGroup group, SqlLimit limit, params EIdea[] columns)
        {
            return Setting.iIdea.GetList(key, wheres, sorts, group, limit, columns);
        }
        public static List<MIdea> GetListAll(DBKey key)
        {
            // The Ideauuid and server IDs are not selected, because copies get new ones.
            EIdea[] retCols=new EIdea[]
            {
                EIdea.Groupuuid , EIdea.Planuuid , EIdea.CpcPlanId , EIdea.LocalState , EIdea.RepeatTag , EIdea.CreateTime , EIdea.Editor , EIdea.Modifier , EIdea.RClick
                , EIdea.RImpression , EIdea.RCost , EIdea.RCpc , EIdea.RCtr , EIdea.Pause , EIdea.Title , EIdea.Description1 , EIdea.Description2 , EIdea.VisitUrl
                , EIdea.ShowUrl , EIdea.MobileVisitUrl , EIdea.MobileShowUrl , EIdea.Color , EIdea.Preference
                , EIdea.TitleBackup , EIdea.Description1Backup , EIdea.Description2Backup , EIdea.VisitUrlBackup , EIdea.ColorBackup , EIdea.WordNum , EIdea.TagBackup , EIdea.IKeywordIds
            };
            return Setting.iIdea.GetList(key, null, null, null, null, retCols);
        }

        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.Idea);
        }

        public static List<MIdea> GetAllIdeauuids(DBKey dBKey)
        {
            return Setting.iIdea.GetList(dBKey, null, null, null, null, EIdea.Ideauuid);
        }

        public static void CopyDb(DBKey keySrc, DBKey keyDst)
        {
            // This copies creatives into another database by shifting the plan and group UUIDs
            // past the destination's current maximum. For example, plan 5 with a destination
            // maximum of 40 becomes 45.
            List<MIdea> ideasSrc = GetListAll(keySrc);
            if (ideasSrc != null)
            {
                Int32 iMaxPlanid = BPlan.GetCurMaxUUID(keyDst);
                Int32 iMaxGroupid = BGroup.GetCurMaxUUID(keyDst);
                foreach (MIdea idea in ideasSrc)
                {
                    // Convert.ToInt32 requires numeric UUIDs in the source.
                    idea.Planuuid = (Convert.ToInt32(idea.Planuuid) + iMaxPlanid).ToString();
                    idea.Groupuuid = (Convert.ToInt32(idea.Groupuuid) + iMaxGroupid).ToString();
                    // Server IDs, the UUID and timestamps are reset, and the copy is marked New so
                    // that it uploads as a new creative.
                    idea.Ideauuid = string.Empty;
                    idea.GroupID = 0;
                    idea.CpcPlanId = 0;
                    idea.CreateTime = DateTime.Now;
                    idea.IdeaID = 0;
                    idea.Tag = OnlineType.New;
                    idea.UpdateTime = DateTime.Now;
                    idea.LocalState = ErrorCode.NoError;
                    // The repeat tag is computed from the shifted group UUID, so it matches the
                    // destination group.
                    idea.RepeatTag = IdeaValue.GetIdeaRepeatTag(idea.Groupuuid, idea.Title, idea.Description1, idea.Description2, idea.ShowUrl, idea.VisitUrl);
                    // This overwrites the NoError set just above with the validation result for
                    // the current account's domains.
                    idea.LocalState = IdeaValue.Validate(idea, BAccount.CurrentAccount.domains);
                }
                Insert(keyDst, ideasSrc, null, true);
            }
        }

        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey, List<String> planuuids)
        {
            return Setting.iIdea.GetFailedCheck(dbkey, planuuids);
        }

        /// <summary>
        /// 更新创意为影子状态
        /// </summary>
        /// <param name="dbkey">数据库路径</param>
        /// <param name="ideaid">需要更新的影子创意id</param>
        public static void UpdateShadowIdea(DBKey dbkey, List<Int64> ideaid)
        {
            Setting.iIdea.UpdateShadowStatus(dbkey, ideaid);
        }

        /// <summary>
        /// 开启搜索模式时取客户端数量，这个方法的作用在于，对创意分批，分批创建widgets，分批插入界面
        /// </summary>
        /// <param name="dbkey"></param>
        /// <param name="statusList"></param>
        /// <returns></returns>
        public static Dictionary<String, String> GetStatusCount(DBKey dbkey, List<String> statusList)
        {
            return Setting.iIdea.GetStatusCount(dbkey, statusList);
        }

        private static String EscapeSql(String value)
        {
            // Single quotes are doubled so a value can sit inside a quoted SQL literal. A null is
            // returned as is.
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
