using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll.Filter;

namespace RENNOTIA.Bll
{
    public class BGroup
    {
        /// <summary>
        /// The bound grid pages through these uuids. They are static and are replaced or cleared on
        /// each GetBindingDataIndex call.
        /// </summary>
        public static List<string> groupIndexList = new List<string>();

        public static List<string> keywordIndexList = new List<string>();

        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        private static bool filterEnabled = false;
        public static bool FilterEnabled { get { return filterEnabled; } set { filterEnabled = value; } }

        private static Dictionary<string, BaseFilter> currentFilters = new Dictionary<string, BaseFilter>();
        public static Dictionary<string, BaseFilter> CurrentFilters { get { return currentFilters; } }

        /// <summary>
        /// This is the column set used by the list methods that load groups with their negative
        /// words, backups and report figures.
        /// </summary>
        private static EGroup[] eGroup = new EGroup[]
        {
            EGroup.CpcPlanId, EGroup.Planuuid, EGroup.Similarity, EGroup.ExactNegativeWordsTag,
            EGroup.ExactNegativeWordsBackup, EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName,
            EGroup.GroupNameBackup, EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause,
            EGroup.LocalState, EGroup.Status, EGroup.TagBackup, EGroup.DeepLink,
            EGroup.NegativeWordsTag, EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled,
            EGroup.DeepLinkBackup, EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag,
            EGroup.PauseBackup, EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick,
            EGroup.RCost, EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc,
            EGroup.PauseTag, EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage,
            EGroup.DeletionRecords
        };

        /// <summary>
        /// Merges filters into CurrentFilters by key. A non-null value adds or replaces the filter
        /// for that key. A null value removes an existing key, and a null value for an unknown key
        /// is ignored.
        /// </summary>
        public static void AddFilters(Dictionary<string, BaseFilter> filters)
        {
            foreach (KeyValuePair<string, BaseFilter> item in filters)
            {
                if (!currentFilters.ContainsKey(item.Key))
                {
                    if (item.Value != null)
                        currentFilters.Add(item.Key, item.Value);
                }
                else
                {
                    // Passing null for a key that is already present is how a single filter gets
                    // cleared.
                    if (item.Value != null)
                        currentFilters[item.Key] = item.Value;
                    else
                        currentFilters.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// 组总数
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GroupCount(DBKey key)
        {
            return Convert.ToInt32(Setting.iGroup.ExecuteScalar(key, "count(1)", null, null, null, null));
        }

        /// <summary>
        /// 按Enabled列统计组数量
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int EnabledGroupCount(DBKey key)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Enabled.ToString(),
                Value = 0,
                Search = SearchSign.Equal
            };
            return Convert.ToInt32(Setting.iGroup.ExecuteScalar(key, "count(1)", new List<SqlWhere>() { sqlWhere }, null, null, null));
        }

        /// <summary>
        /// 获取选中计划下的组索引
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sql"></param>
        public static void GetBindingDataIndex(DBKey key, string sql)
        {
            MyLog.Bll.Print.Debug("Begin GetBindingDataIndex Group");
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1000;
            //清空上次查询的内容
            if (bindingDataKey != null && bindingDataKey.Count > 0)
            {
                bindingDataKey.Clear();
            }
            if (groupIndexList != null && groupIndexList.Count > 0)
                groupIndexList.Clear();
            //如果有过滤项，先查询过滤结果，然后删除groupIndexList中不符合过滤条件的项
            if (currentFilters.Count > 0 || BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Group))
            {
                HashSet<string> uuidSet = GetUuidsByFilter(key);
                List<string> tmpList = Setting.iGroup.GetCustomQuery(key, sql);
                GetGroupIndexList(uuidSet, tmpList);
            }
            else
            {
                // Replaces the list instance instead of filling it. Code holding the previous
                // reference will not see the new rows.
                groupIndexList = Setting.iGroup.GetCustomQuery(key, sql);
            }
            MyLog.Bll.Print.Debug("End GetBindingDataIndex Group");
        }

        /// <summary>
        /// 获取过滤后的组数据
        /// </summary>
        /// <param name="uuidSet"></param>
        /// <param name="tmpList"></param>
        private static void GetGroupIndexList(HashSet<string> uuidSet, List<string> tmpList)
        {
            // An empty uuidSet means either that no filter ran or that the filters matched
            // nothing. In both cases the bound list becomes empty rather than showing everything.
            if (tmpList != null && tmpList.Count > 0 && uuidSet.Count > 0)
            {
                // Walks tmpList rather than uuidSet so that the result keeps the order the custom
                // query produced.
                foreach (string uuid in tmpList)
                {
                    if (uuidSet.Contains(uuid))
                    {
                        // Appends to groupIndexList, which GetBindingDataIndex has already
                        // cleared. Calling this helper on its own would add to the previous
                        // results.
                        groupIndexList.Add(uuid);
                    }
                }
            }
            else
            {
                groupIndexList = new List<string>();
            }
        }

        /// <summary>
        ///获得DataTable数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="sorts"></param>
        /// <param name="indexs"></param>
        /// <returns></returns>
        public static DataTable GetTableALL(DBKey key, List<SqlSort> sorts, string[] indexs)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            return Setting.iGroup.GetTableALL(key, new List<SqlWhere>() { sqlWhere }, sorts, null, null);
        }

        /// <summary>
        /// 根据主键列表查询推广组列表
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="indexs">主键uuid列表</param>
        /// <returns></returns>
        public static List<MGroup> GetListGroupByIndex(DBKey key, string[] indexs)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sqlWhere }, null, null, null);
        }

        /// <summary>
        /// 获得第一行（用以树杈右键菜单显示内容）
        /// </summary>
        private static MGroup curGroup;
        /// <summary>
        /// Holds the group used for the tree's context menu. It is static state shared by every
        /// caller.
        /// </summary>
        public static MGroup CurrentGroup
        {
            get { return curGroup; }
            set { curGroup = value; }
        }

        /// <summary>
        /// 取得所有的组
        /// </summary>
        /// <param name="planuuid">计划Uuid</param>
        /// <param name="sortMode">排序方式</param>
        /// <param name="sortAscending">升序／降序</param>
        public static List<MGroup> GetListTree(DBKey key, string planuuid, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            //推广组条件
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuid
            };
            //推广组排序
            List<SqlSort> sorts = new List<SqlSort>();
            // In the StateName mode, rows are sorted by pause state and then by name. Similarity
            // is sorted in the direction opposite to the other two keys.
            switch (sortMode)
            {
                case MyTools.SortMode.StateName:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Pause.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    //精准搜索下排序需要加上相似关键词排序
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Similarity.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.DESC : Order.ASC
                    });
                    break;
                case MyTools.SortMode.Name:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    break;
            }
            // Only the columns needed for the tree are loaded. Other properties on the returned
            // models keep their defaults.
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sqlWhere }, sorts, null, null,
                EGroup.Planuuid, EGroup.CpcGrpId, EGroup.Groupuuid, EGroup.Tag, EGroup.LocalState, EGroup.GroupName, EGroup.Enabled);
        }

        /// <summary>
        /// 取得所有的组
        /// </summary>
        /// <param name="sortMode">排序方式</param>
        /// <param name="sortAscending">升序／降序</param>
        public static List<MGroup> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            //推广组排序
            List<SqlSort> sorts = new List<SqlSort>();
            switch (sortMode)
            {
                case MyTools.SortMode.StateName:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Pause.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    //精准搜索下排序需要加上相似关键词排序
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Similarity.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.DESC : Order.ASC
                    });
                    break;
                case MyTools.SortMode.Name:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    break;
            }
            // Has no where condition, so the groups of every plan are returned.
            return Setting.iGroup.GetList(key, null, sorts, null, null,
                EGroup.Planuuid, EGroup.CpcGrpId, EGroup.Groupuuid, EGroup.Tag, EGroup.LocalState, EGroup.GroupName, EGroup.Enabled);
        }

        /// <summary>
        /// Returns one group or null. The sort order by Pause, Similarity and then CpcGrpId, all
        /// descending, with a limit of one row, decides which row is returned if several share the
        /// uuid.
        /// </summary>
        public static MGroup GetModelTree(DBKey key, string gropuuid)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();

            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.Equal,
                Value = gropuuid
            };
            sqlWheres.Add(sqlWhere);
            List<SqlSort> sorts = new List<SqlSort>();
            sorts.Add(new SqlSort()
            {
                ColumnName = EGroup.Pause.ToString(),
                Order = Order.DESC
            });
            sorts.Add(new SqlSort()
            {
                ColumnName = EGroup.Similarity.ToString(),
                Order = Order.DESC
            });
            sorts.Add(new SqlSort()
            {
                ColumnName = EGroup.CpcGrpId.ToString(),
                Order = Order.DESC
            });
            // Combined with the sort above, this makes the result deterministic for the ordering
            // columns.
            SqlLimit sqlLimit = new SqlLimit()
            {
                StartLine = 0,
                EndLine = 1
            };
            List<MGroup> models = Setting.iGroup.GetList(key, sqlWheres, sorts, null, sqlLimit,
                EGroup.Planuuid, EGroup.Groupuuid, EGroup.CpcGrpId, EGroup.Tag, EGroup.LocalState, EGroup.GroupName, EGroup.Enabled, EGroup.Status);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 计划ID，返回组数量
        /// (计划ID，不能和 计划UUID 弄混)
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, int> GetCountGroupByColumnPlanuuid(DBKey key)
        {
            return Setting.iGroup.GetCountGroupByColumn(key, EGroup.Planuuid, null);
        }

        /// <summary>
        /// 根据planuuid获取组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        public static Dictionary<string, int> GroupCountByPlanuuid(DBKey key, string[] planuuids)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids
            };
            return Setting.iGroup.GetCountGroupByColumn(key, EGroup.Planuuid, new List<SqlWhere>() { sqlWhere });
        }

        #region 撤销还原

        /// <summary>
        /// 根据主键列表查询撤销数据
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="indexs">主键uuid列表</param>
        /// <returns></returns>
        public static List<MGroup> GetListRestoreByIndex(DBKey key, string[] indexs)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            sqlWheres.Add(sqlWhere);
            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Tag.ToString(),
                Search = SearchSign.NotEqual,
                Value = 0
            };
            sqlWheres.Add(sqlWhere2);
            // Loads the backup columns and RepeatTag, which Restore needs to roll the values back.
            return Setting.iGroup.GetList(key, sqlWheres, null, null, null,
                EGroup.Planuuid, EGroup.Groupuuid, EGroup.GroupNameBackup, EGroup.Tag, EGroup.MaxPriceBackup, EGroup.DeepLinkBackup, EGroup.PauseBackup, EGroup.TagBackup,
                EGroup.NegativeWordsBackup, EGroup.ExactNegativeWordsBackup, EGroup.RepeatTag);
        }
        #endregion


        /// <summary>
        /// 根据主键列表查询推广组列表
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="indexs">主键uuid列表</param>
        /// <returns></returns>
        public static List<MGroup> GetListByIndex(DBKey key, string[] indexs)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = indexs
            };
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sqlWhere }, null, null, null);
        }

        /// <summary>
        /// 插入推广组记录(DataTable)(异步)
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="model">数据实体</param>
        public static void Insert(DBKey key, MGroup model, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iGroup.Insert(key, new List<MGroup>() { model }, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 插入推广组记录(DataTable)(异步)
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="list">数据表单</param>
        /// <returns></returns>
        public static void Insert(DBKey key, List<MGroup> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            Setting.iGroup.Insert(key, list, InsertAsyncCallbackEvent);
        }

        /// <summary>
        /// 更新推广组记录(异步)
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="model">数据实体</param>
        public static void Update(DBKey key, MGroup model, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iGroup.Update(key, new List<MGroup>() { model }, UpdateAsyncCallbackEvnet, true);
        }

        /// <summary>
        /// 获取需要上传的组uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="notGroupuuids"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static List<string> GetUploadGroupUUids(DBKey key, List<string> planuuids, List<string> notGroupuuids, int tag)
        {
            return Setting.iGroup.GetuploadGroupUUid(key, planuuids, notGroupuuids, tag);
        }

        /// <summary>
        /// 更新推广组记录(异步)
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="list">数据表单</param>
        public static void Update(DBKey key, List<MGroup> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iGroup.Update(key, list, UpdateAsyncCallbackEvnet, true);
        }

        /// <summary>
        /// 按计划删除推广组
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="cpcPlanIds">要删除推广组的计划Id</param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.CpcPlanId.ToString(),
                Search = SearchSign.In,
                Value = cpcPlanIds
            };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sqlWhere }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 按计划删除推广组（异步）
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="planuuids">要删除推广组的计划主键</param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids
            };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sqlWhere }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 按uuid查找组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuids"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByUuids(DBKey key, List<string> uuids)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            // A null list drops the where clause, so every group is returned. An empty list still
            // builds an IN condition.
            if (uuids == null)
            {
                list = null;
            }
            else
            {
                SqlWhere sqlWhere = new SqlWhere()
                {
                    ColumnName = EGroup.Groupuuid.ToString(),
                    Search = SearchSign.In,
                    Value = uuids.ToArray()
                };
                list.Add(sqlWhere);
            }
            return Setting.iGroup.GetList(key, list, null, null, null, eGroup);
        }

        /// <summary>
        /// 按组Id查找组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByIds(DBKey key, List<string> Ids)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            // Same rule as GetGroupByUuids: null means all groups, keyed here by CpcGrpId.
            if (Ids == null)
            {
                list = null;
            }
            else
            {
                SqlWhere sqlWhere = new SqlWhere()
                {
                    ColumnName = EGroup.CpcGrpId.ToString(),
                    Search = SearchSign.In,
                    Value = Ids.ToArray()
                };
                list.Add(sqlWhere);
            }
            return Setting.iGroup.GetList(key, list, null, null, null, eGroup);
        }

        /// <summary>
        /// 根据groupuuid查询单个组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MGroup GetGroupByUuid(DBKey key, string uuid)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.Equal,
                Value = uuid
            };
            list.Add(sqlWhere);
            //该对象的使用经常涉及到否定词等外部属性，需要取全部属性！
            List<MGroup> models = Setting.iGroup.GetList(key, list, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 按ID查找组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupId"></param>
        /// <returns></returns>
        public static MGroup GetGroupByGroupId(DBKey key, long groupId)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();

            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.CpcGrpId.ToString(),
                Search = SearchSign.Equal,
                Value = groupId
            };
            sqlWheres.Add(sqlWhere);

            //该对象的使用经常涉及到否定词等外部属性，需要取全部属性！
            List<MGroup> models = Setting.iGroup.GetList(key, sqlWheres, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
            if (models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        ///  获取所选组所属的不重复计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="selectedUuidList"></param>
        /// <returns></returns>
        public static List<MPlan> GetDistinctPlans(DBKey key, List<string> selectedUuidList)
        {
            if (selectedUuidList == null || selectedUuidList.Count == 0)
            {
                return new List<MPlan>();
            }
            SqlWhere sqlwhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = selectedUuidList.ToArray()
            };
            // Plan uuids are made distinct in the query, so each plan is loaded once.
            List<string> planUuids = Setting.iGroup.GetDistinctPlanUuids(key, new List<SqlWhere>() { sqlwhere });
            return BPlan.GetListByIndex(key, planUuids.ToArray());
        }

        /// <summary>
        /// 得到某几个计划中指定名称的组列表
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupNames"></param>
        /// <param name="planUuids"></param>
        /// <returns></returns>
        public static Dictionary<string, List<MGroup>> GetGroupsByNames(DBKey key, string[] groupNames, string[] planUuids)
        {
            // An empty name array returns an empty map without querying. A null array is not
            // checked here.
            if (groupNames.Length == 0)
            {
                return new Dictionary<string, List<MGroup>>();
            }
            List<SqlWhere> sqlwheres = new List<SqlWhere>();

            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.GroupName.ToString(),
                Search = SearchSign.In,
                Value = groupNames
            };
            sqlwheres.Add(sqlWhere1);

            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planUuids
            };
            sqlwheres.Add(sqlWhere2);
            List<MGroup> groups = Setting.iGroup.GetList(key, sqlwheres, null, null, null, eGroup);
            Dictionary<string, List<MGroup>> dic = new Dictionary<string, List<MGroup>>();
            foreach (MGroup group in groups)
            {
                // TryGetValue returns the same list instance that is stored in the map, so adding
                // to it updates the entry.
                if (dic.ContainsKey(group.GroupName))
                {
                    List<MGroup> tList = null;
                    dic.TryGetValue(group.GroupName, out tList);
                    tList.Add(group);
                }
                else
                {
                    dic.Add(group.GroupName, new List<MGroup>() { group });
                }
            }
            return dic;
        }

        /// <summary>
        ///  按计划Uuid查找推广组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByPlanuuid(DBKey key, string planuuid)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuid
            };
            sqlwhere.Add(sqlWhere);
            //该对象的使用经常涉及到否定词等外部属性，需要取全部属性！
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }

        /// <summary>
        /// 上传所有用户提交修改的计划下的组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MGroup> GetUploadGroupsCount(DBKey key, List<string> planuuids)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids.ToArray()
            };
            sqlwhere.Add(sqlWhere1);
            SqlWhere sqlWhere = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Tag.ToString(),
                Search = SearchSign.NotEqual,
                Value = OnlineType.LocalNew
            };
            sqlwhere.Add(sqlWhere);
            // Only the uuid, local state and tag are loaded for the upload decision.
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null,
                    EGroup.Groupuuid,
                    EGroup.LocalState,
                    EGroup.Tag);
        }

        /// <summary>
        /// 获取计划下的负词
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        public static Dictionary<string, List<MGroup>> GetNegativeWordsByPlanuuid(DBKey key, List<string> planuuids)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuids.ToArray()
            };
            sqlWheres.Add(sqlWhere1);

            List<MGroup> Groups = Setting.iGroup.GetList(key, sqlWheres, null, null, null,
                EGroup.Planuuid,
                EGroup.CpcPlanId,
                EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup,
                EGroup.NegativeWords,
                EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords,
                EGroup.ExactNegativeWordsTag,
                EGroup.Groupuuid,
                EGroup.CpcGrpId);
            Dictionary<string, List<MGroup>> dicGroups = new Dictionary<string, List<MGroup>>();
            if (Groups != null && Groups.Count > 0)
            {
                foreach (MGroup group in Groups)
                {
                    if (dicGroups.ContainsKey(group.Planuuid))
                    {
                        dicGroups[group.Planuuid].Add(group);
                    }
                    else
                    {
                        dicGroups.Add(group.Planuuid, new List<MGroup>() { group });
                    }
                }
            }
            return dicGroups;
        }

        /// <summary>
        /// 按计划Uuid查找推广组（只查找单列）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByPlanuuid(DBKey key, string planuuid, EGroup[] columns)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuid
            };
            sqlwhere.Add(sqlWhere);
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null, columns);
        }

        /// <summary>
        /// 按计划Uuid查找推广组（只查找单列）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupByPlanuuids(DBKey key, string[] planuuids, EGroup[] columns)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids
            };
            sqlwhere.Add(sqlWhere);
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null, columns);
        }

        /// <summary>
        /// 得到组的计划uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <returns></returns>
        public static List<string> GetPlanUUIDsByGroupUUIDs(DBKey key, string[] groupuuids)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = groupuuids
            };
            sqlwhere.Add(sqlWhere);
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null, EGroup.Planuuid).Select(m => m.Planuuid).Distinct().ToList();
        }

        /// <summary>
        /// 批量更新推广组状态（异步）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groups"></param>
        /// <param name="tag"></param>
        public static void UpdateStateByIDs(DBKey key, List<MGroup> groups, OnlineType tag, AsyncCallback UpdateStateCompleted)
        {
            foreach (MGroup group in groups)
            {
                group.Tag = tag;
                group.IsEnabled_Tag = true;
            }
            Update(key, groups, UpdateStateCompleted);
        }

        /// <summary>
        /// 按Id删除推广组（异步）
        /// </summary>
        /// <param name="cpcGroupIds"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupId(DBKey key, string[] cpcGroupIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.CpcGrpId.ToString(),
                Search = SearchSign.In,
                Value = cpcGroupIds
            };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sqlWhere }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// 按Uuid删除推广组（异步）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        /// <param name="DeleteAsyncCallbackEvnet"></param>
        public static void DeleteByGroupuuid(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = cpcGroupuuids
            };
            Setting.iGroup.Delete(key, new List<SqlWhere>() { sqlWhere }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// (报表查询用）按CPC组ID批量查找组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupids"></param>
        /// <returns></returns>
        public static Dictionary<string, MGroup> GetGroupByGroupids(DBKey key, string[] groupids, EGroup[] columns)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();

            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.CpcGrpId.ToString(),
                Search = SearchSign.In,
                Value = groupids
            };
            sqlWheres.Add(sqlWhere1);

            List<MGroup> Groups = Setting.iGroup.GetList(key, sqlWheres, null, null, null, columns);

            Dictionary<string, MGroup> dictionaryGroup = new Dictionary<string, MGroup>();
            foreach (MGroup group in Groups)
            {
                if (group.GroupID != 0)
                    dictionaryGroup.Add(group.GroupID.ToString(), group);
            }
            return dictionaryGroup;
        }

        /// <summary>
        /// 得到相同名称的组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="originGroup"></param>
        /// <returns></returns>
        public static List<MGroup> GetSameNameGroups(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.GroupName.ToString(),
                Search = SearchSign.Equal,
                Value = originGroup.GroupName
            };
            sqlWheres.Add(sqlWhere1);

            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = originGroup.Planuuid
            };
            sqlWheres.Add(sqlWhere2);

            SqlWhere sqlWhere3 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.NotEqual,
                Value = originGroup.Groupuuid
            };
            sqlWheres.Add(sqlWhere3);
            return Setting.iGroup.GetList(key, sqlWheres, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }

        /// <summary>
        /// 得到相同名称的组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="originGroup"></param>
        /// <returns></returns>
        public static List<MGroup> GetSameNameGroupsByRepeatTag(DBKey key, MGroup originGroup)
        {
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.RepeatTag.ToString(),
                Search = SearchSign.Equal,
                Value = originGroup.RepeatTag
            };
            sqlWheres.Add(sqlWhere1);
            SqlWhere sqlWhere3 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.NotEqual,
                Value = originGroup.Groupuuid
            };
            sqlWheres.Add(sqlWhere3);
            return Setting.iGroup.GetList(key, sqlWheres, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }

        /// <summary>
        /// 获取组的Uuids 
        /// </summary>
        /// <param name="repeatTags"></param>
        /// <returns></returns>
        public static List<string> GetGroupUuidsByRepeatTags(DBKey key, string[] repeatTags)
        {
            List<SqlWhere> Wheres = new List<SqlWhere>();
            SqlWhere sqlwhere = new SqlWhere()
            {
                ColumnName = "RepeatTag",
                Search = SearchSign.In,
                Value = repeatTags
            };
            Wheres.Add(sqlwhere);
            List<MGroup> list = Setting.iGroup.GetList(key, Wheres, null, null, null, EGroup.Groupuuid);
            List<string> uuidList = new List<string>();
            list.ForEach(i => uuidList.Add(i.Groupuuid));
            return uuidList;
        }

        /// <summary>
        /// 获得具有此名称的组名
        /// </summary>
        /// <param name="key"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupNamesByName(DBKey key, string[] names, string planUuid)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new List<MGroup>();
            }
            List<SqlWhere> sqlwheres = new List<SqlWhere>();

            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.GroupName.ToString(),
                Search = SearchSign.In,
                Value = names
            };
            sqlwheres.Add(sqlWhere1);


            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planUuid
            };
            sqlwheres.Add(sqlWhere2);
            return Setting.iGroup.GetList(key, sqlwheres, null, null, null, EGroup.GroupName);
        }
        /// <summary>
        /// 获得此计划下具有此名称的组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="names"></param>
        /// <returns></returns>
        public static List<MGroup> GetGroupsByName(DBKey key, string[] names, string planUuid)
        {
            if (string.IsNullOrEmpty(planUuid))
            {
                return new List<MGroup>();
            }
            List<SqlWhere> sqlwheres = new List<SqlWhere>();

            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = EGroup.GroupName.ToString(),
                Search = SearchSign.In,
                Value = names
            };
            sqlwheres.Add(sqlWhere1);


            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planUuid
            };
            sqlwheres.Add(sqlWhere2);
            //该对象的使用经常涉及到否定词等外部属性，需要取全部属性！
            return Setting.iGroup.GetList(key, sqlwheres, null, null, null,
                EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }


        /// <summary>
        /// 撤销数据还原
        /// </summary>
        /// <param name="key"></param>
        /// <param name="restoreGroups"></param>
        public static void Restore(DBKey key, List<MGroup> restoreGroups, AsyncCallback RestoreCompleted)
        {

            foreach (MGroup group in restoreGroups)
            {
                // For groups in the UpdateUpload state, the keywords and ideas under the group are
                // restored first. Those restores receive a null callback, so their completion is
                // not awaited before the group update is queued.
                if (group.Tag == OnlineType.UpdateUpload)
                {
                    List<MKeyWord> keywords = BKeyWord.GetKeywordsByGroupId(key, group);
                    List<MIdea> ideas = BIdea.GetIdeaByGroupuuid(key, group.Groupuuid);
                    BKeyWord.Restore(key, keywords, null);
                    BIdea.Restore(key, ideas, null);
                }
                // Each field is copied back only when it differs from its backup. Its IsEnabled_
                // flag is set so the update writes that column, and its column tag returns to
                // Normal.
                if (group.GroupName != group.GroupNameBackup)
                {
                    group.GroupName = group.GroupNameBackup;
                    group.IsEnabled_GroupName = true;
                    group.GroupNameTag = ColumnState.Normal;
                    // RepeatTag is derived from the plan uuid and the group name, so it must be
                    // recomputed after the name changes. It is placed after the assignment so it
                    // uses the restored name.
                    group.RepeatTag = GroupValue.GetGroupRepeatTag(group.Planuuid, group.GroupName);
                }
                if (group.MaxPrice != group.MaxPriceBackup)
                {
                    group.MaxPrice = group.MaxPriceBackup;
                    group.IsEnabled_MaxPrice = true;
                    group.MaxPriceTag = ColumnState.Normal;
                }
                if (group.Pause != group.PauseBackup)
                {
                    group.Pause = group.PauseBackup;
                    group.IsEnabled_Pause = true;
                    group.PauseTag = ColumnState.Normal;
                }
                if (group.DeepLink != group.DeepLinkBackup)
                {
                    group.DeepLink = group.DeepLinkBackup;
                    group.IsEnabled_DeepLink = true;
                    group.DeepLinkTag = ColumnState.Normal;
                }
                // Tag has no column-state flag, so only the write flag is set here.
                if (group.Tag != group.TagBackup)
                {
                    group.Tag = group.TagBackup;
                    group.IsEnabled_Tag = true;
                }
                // LocalState is reset for every group in the list, whether or not any field
                // changed.
                group.LocalState = ErrorCode.Normal;
            }
            // The objects passed in are modified in place before the update, so callers see the
            // restored values immediately.
            Update(key, restoreGroups, RestoreCompleted);
        }

        /// <summary>
        /// 得到修改过的组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        /// <param name="groupuuid"></param>
        /// <returns></returns>
        public static List<MGroup> GetModifiedGroups(DBKey key, List<string> planuuids, List<string> groupuuid)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.ModifyFlag.ToString(),
                Search = SearchSign.NotEqual,
                Value = 0
            };
            sqlwhere.Add(sqlWhere);
            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids.ToArray()
            };
            sqlwhere.Add(sqlWhere2);
            SqlWhere sqlWhere3 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.NotIn,
                Value = groupuuid.ToArray()
            };
            sqlwhere.Add(sqlWhere3);
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null);
        }

        /// <summary>
        /// 上传所有用户提交修改的计划下的组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MGroup> GetUploadGroupsAll(DBKey key, List<MPlan> plans, List<string> failedPlans)
        {
            List<string> planuuids = new List<string>();
            foreach (MPlan plan in plans)
            {
                if (!failedPlans.Contains(plan.Planuuid))
                    planuuids.Add(plan.Planuuid);
            }
            var Wheres = new List<SqlWhere>();
            // The tag values are passed as the string form of their integer codes for the IN
            // condition.
            var AddWhere = new SqlWhere()
            {
                ColumnName = EGroup.Tag.ToString(),
                Search = SearchSign.In,
                Value =
                    new[]
                        {
                            MyTools.MyToInt32(OnlineType.Upload).ToString(), MyTools.MyToInt32(OnlineType.SupplyUpload).ToString(),
                            MyTools.MyToInt32(OnlineType.UpdateUpload).ToString()
                        }
            };
            Wheres.Add(AddWhere);
             AddWhere = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids.ToArray()
            };
            Wheres.Add(AddWhere);

            return Setting.iGroup.GetList(key, Wheres, null, null, null,
                   EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                   EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                   EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                   EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                   EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                   EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                   EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                   EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                   EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }

        /// <summary>
        /// 上传所有用户提交修改的计划下的组
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<MGroup> GetUploadGroups(DBKey key, List<string> planuuids, List<string> groupuuids)
        {
            var Wheres = new List<SqlWhere>();
            var AddWhere = new SqlWhere()
            {
                ColumnName = EGroup.Tag.ToString(),
                Search = SearchSign.In,
                Value =
                    new[]
                        {
                            MyTools.MyToInt32(OnlineType.Upload).ToString(), MyTools.MyToInt32(OnlineType.SupplyUpload).ToString(),
                            MyTools.MyToInt32(OnlineType.UpdateUpload).ToString()
                        }
            };
            Wheres.Add(AddWhere);
            AddWhere = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids.ToArray()
            };
            Wheres.Add(AddWhere);
            AddWhere = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = groupuuids.ToArray()
            };
            Wheres.Add(AddWhere);

            AddWhere = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.LocalState.ToString(),
                Search = SearchSign.Equal,
                Value = ErrorCode.Normal
            };
            Wheres.Add(AddWhere);
            return Setting.iGroup.GetList(key, Wheres, null, null, null,
                   EGroup.CpcPlanId, EGroup.Similarity, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                   EGroup.ExactNegativeWords, EGroup.CpcGrpId, EGroup.GroupName, EGroup.GroupNameBackup,
                   EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                   EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                   EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.Enabled, EGroup.DeepLinkBackup,
                   EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                   EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                   EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                   EGroup.Tag, EGroup.MaxPriceBackup, EGroup.ValidateMessage, EGroup.DeletionRecords);
        }

        /// <summary>
        /// 用来添加修改过的计划
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuId"></param>
        /// <returns></returns>
        public static int GetUploadGroupCount(DBKey key, string planuuId)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Tag.ToString(),
                Search = SearchSign.Equal,
                Value = Convert.ToInt32(OnlineType.LocalNew)
            };
            sqlwhere.Add(sqlWhere);

            SqlWhere sqlWhere2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EGroup.Planuuid.ToString(),
                Search = SearchSign.Equal,
                Value = planuuId
            };
            sqlwhere.Add(sqlWhere2);

            return Setting.iGroup.GetList(key, sqlwhere, null, null, null).Count;
        }

        /// <summary>
        /// 更新推广组报表数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="report"></param>
        public static void UpdateReport(DBKey key, List<MReportDay> report)
        {
            List<MGroup> groups = new List<MGroup>();
            foreach (MReportDay mod in report)
            {
                // The lookup returns null when no local group has this id, and the next line
                // dereferences the result.
                MGroup group = GetGroupByGroupId(key, mod.GroupID);
                group.RClick = mod.RClick;
                group.RCost = mod.RCost;
                group.RCpc = mod.RCpc;
                // The report CTR is converted to double explicitly to match the type of the group
                // field.
                group.RCtr = (double)mod.RCtr;
                group.RImpression = mod.RImpression;
                groups.Add(group);
            }
            // The update gets a null callback, so completion is not reported to the caller.
            BGroup.Update(key, groups, null);
        }

        /// <summary>
        /// 获取所有组的GroupId
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetGroupIDsServer(DBKey key)
        {
            // Loads every group and collects the GroupID of each one, including groups whose id is
            // 0.
            List<long> ids = new List<long>();

            foreach (MGroup group in Setting.iGroup.GetList(key, null, null, null, null))
            {
                ids.Add(group.GroupID);
            }
            return ids;
        }

        /// <summary>
        /// 更新组的计划Id
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <param name="planid"></param>
        public static void UpdateGroupPlanId(DBKey key, string planuuid, long planid)
        {
            // The plan id is a long, so it is concatenated into the SQL as a number without
            // quoting.
            StringBuilder updateText = new StringBuilder("UPDATE [Group] SET CpcPlanId = " + planid);
            // Single quotes are doubled to form a valid SQL string literal, so a'b becomes 'a''b'.
            // A null uuid becomes '' and so matches only groups whose Planuuid is empty.
            updateText.AppendFormat(" WHERE Planuuid = '{0}'", (planuuid ?? string.Empty).Replace("'", "''"));
            Setting.iGroup.ExecuteNonQuery(key, updateText.ToString());
        }
        /// <summary>
        /// 更新组的状态及暂停状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcGrpIdList"></param>
        /// <param name="statusList"></param>
        /// <param name="UpdateQualityAsyncCallbackEvnet"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcGrpIdList, List<int> statusList, List<int> pauseList, AsyncCallback UpdateQualityAsyncCallbackEvnet)
        {
            if (cpcGrpIdList == null || cpcGrpIdList.Count == 0)
            {
                return;
            }
            // Only CpcGrpId and Groupuuid are loaded. The update therefore relies on the models
            // carrying just the key plus the Status and Pause values set below.
            Dictionary<string, MGroup> updatedPlanDic = GetGroupByGroupids(aDbkey, cpcGrpIdList.ToArray(), new[] { EGroup.CpcGrpId, EGroup.Groupuuid });
            if (updatedPlanDic != null && updatedPlanDic.Count > 0)
            {
                for (int i = 0; i < cpcGrpIdList.Count; i++)
                {
                    string cpcgrpId = cpcGrpIdList[i];
                    // Ids from the server that have no local group are skipped.
                    if (updatedPlanDic.ContainsKey(cpcgrpId))
                    {
                        updatedPlanDic[cpcgrpId].Status = (StatusAll)statusList[i];
                        // A pause value of 1 means paused. Any other value, for example 0 or 2, is
                        // stored as not paused.
                        updatedPlanDic[cpcgrpId].Pause = (pauseList[i] == 1);
                    }
                }
                // Groups found locally but not mentioned in the id list are still included in the
                // update with their loaded values.
                Update(aDbkey, updatedPlanDic.Values.ToList(), UpdateQualityAsyncCallbackEvnet);
            }
        }

        /// <summary>
        /// 数据本地状态是否存在ErrorCode值以外的
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public static bool isHaveOtherLocalState(DBKey dBKey, ErrorCode errorCode)
        {
            StringBuilder sb = new StringBuilder("select localstate from [group] where localstate > ");
            sb.Append(Convert.ToInt32(errorCode));
            sb.Append(" limit 1");
            if (Setting.iIdea.GetCustomQueryLocalState(dBKey, sb.ToString()).Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// add for checking all data is right or not.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool isHaveOtherValue(DBKey key, string col, string value, List<string> uuids)
        {
            SqlLimit sqlLimit = new SqlLimit();
            sqlLimit.EndLine = 1;
            List<SqlWhere> sqlwheres = new List<SqlWhere>();

            SqlWhere sqlWhere1 = new SqlWhere()
            {
                ColumnName = col,
                Search = SearchSign.NotEqual,
                Value = value
            };
            sqlwheres.Add(sqlWhere1);


            // The uuid condition is combined with AND, so rows outside the given uuids are never
            // considered.
            SqlWhere sqlWhere2 = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = uuids.ToArray(),
                Connection = ConnectionSign.And
            };
            sqlwheres.Add(sqlWhere2);
            List<MGroup> models = Setting.iGroup.GetList(key, sqlwheres, null, null,
    sqlLimit, EGroup.Groupuuid);
            return models != null && models.Count > 0;
        }


        /// <summary>
        /// 根据主键集合查询出不重复的列值集合
        /// </summary>
        /// <param name="dBKey"></param>
        /// <param name="groupUuids"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        public static HashSet<int> GetDistinctColumnValuesByUuids(DBKey dBKey, List<string> groupUuids, EGroup column)
        {
            return Setting.iGroup.GetDistinctColumnValuesByUuids(dBKey, groupUuids, column);
        }
        /// <summary>
        /// 数据异常校验
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="columns">需要校验的列</param>
        public static void DataValidation(DBKey key, string[] planuuids, string[] aRepTags, string[] bRepTags, params EValidationcolumn[] columns)
        {
            Setting.iGroup.DataValidation(key, planuuids,aRepTags, bRepTags, columns);
        }

        /// <summary>
        /// 生成新的UUID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string NewUUID(DBKey key)
        {
            return UUIDGenerator.NewUUID(key, UUIDGeneratorType.Group);
        }


        /// <summary>
        /// 获得符合过滤条件的组Uuids
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static HashSet<string> GetUuidsByFilter(DBKey key)
        {
            // Builds the set of group uuids that pass every active filter. The first filter to run
            // seeds the set by union and each later one narrows it by intersection, so the filters
            // combine as AND. For example, {a,b,c} followed by {b,c,d} leaves {b,c}. If no filter
            // runs at all, the set stays empty.
            bool flag = true;
            HashSet<string> uuidSet = new HashSet<string>();
            // User filters from CurrentFilters run first, then the account's special group
            // filters. The flag is shared by both loops, so a special filter only seeds the set
            // when no user filter has run.
            if (currentFilters != null && currentFilters.Count > 0)
            {
                foreach (var filter in currentFilters.Values)
                {
                    if (flag)
                    {
                        flag = false;
                        uuidSet.UnionWith(filter.Exceute(key));
                    }
                    else
                    {
                        uuidSet.IntersectWith(filter.Exceute(key));
                    }
                }
            }
            // This check matches the one in GetBindingDataIndex. A template-only filter therefore
            // still takes the filtered path even when CurrentFilters is empty.
            if (BAccount.HasSpecialSearchTypeFilterTemplate(EMAdvanceSearchType.Group))
            {
                foreach (var filter in BAccount.GetSpecialSearchTypeFilters(EMAdvanceSearchType.Group))
                {
                    if (flag)
                    {
                        flag = false;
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


        /// <summary>
        /// 获得组列表
        /// </summary>
        /// <returns></returns>
        public static List<MGroup> GetListAll(DBKey key)
        {
            return Setting.iGroup.GetList(key, null, null, null, null, eGroup);
        }


        /// <summary>
        /// 获得组列表（组合某几列的结果集）
        /// </summary>
        /// <param name="key"></param>
        /// <param name="group"></param>
        /// <returns></returns>
        public static List<MGroup> GetList(DBKey key,EGroup[] group)
        {
            return Setting.iGroup.GetList(key, null, null, null, null, group);
        }

        /// <summary>
        /// 获得当前表中最大uuid值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static int GetCurMaxUUID(DBKey key)
        {
            return UUIDGenerator.GetCurMaxUUID(key, UUIDGeneratorType.Group);
        }

        public static List<MCheckFailedModel> getFailedCheck(DBKey dbkey,List<string> Planuuids)
        {
            return Setting.iGroup.getFailedCheck(dbkey, Planuuids);
        }

        #region 搜索查询
        /// <summary>
        /// 格式化组名搜索
        /// </summary>
        /// <param name="key"></param>
        /// <param name="searchText">搜索内容</param>
        /// <param name="sortMode"></param>
        /// <param name="sortAscending">排序方式</param>
        /// <param name="isExactSearch">是否精确搜索</param>
        /// <returns></returns>
        public static List<MGroup> GetSearchList(DBKey key, string searchText, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending, bool isExactSearch=false)
        {
            //搜索条件
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.GroupName.ToString(),
                Search = isExactSearch ? SearchSign.Equal : SearchSign.StartAndEnd,
                Value = searchText
            };
            //搜索排序
            List<SqlSort> sorts = new List<SqlSort>();
            // The ordering rules match those in GetListTree.
            switch (sortMode)
            {
                case MyTools.SortMode.StateName:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Pause.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    //精准搜索下排序需要加上相似关键词排序
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.Similarity.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.DESC : Order.ASC
                    });
                    break;
                case MyTools.SortMode.Name:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    break;
            }
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sqlWhere }, sorts, null, null,
               EGroup.Planuuid,
               EGroup.CpcPlanId,
               EGroup.Groupuuid,
               EGroup.CpcGrpId,
               EGroup.Tag,
               EGroup.LocalState,
               EGroup.GroupName,
               EGroup.Enabled);
        }
        #endregion
    }
}
