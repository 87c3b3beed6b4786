/*
 * Reads group records for a given DBKey through Setting.iGroup.GetList. Sort choices, uuid filters
 * and name searches become SqlSort and SqlWhere lists for that call. Each query names only the
 * columns its result needs: the tree and search lists load a few identifying columns, and the
 * single-group lookup loads the full set. GetGroupIndexList works in memory instead, filtering a
 * uuid list into the class's shared groupIndexList field. That field outlives each call, so its
 * contents depend on what earlier calls left there.
 */
using MyTools = RENNOTIA.Common.MyTools;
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
    public partial class BGroup
    {

        /// <summary>
        /// Names the same group columns that GetGroupByUuid passes to GetList one by one, so the
        /// full set of group fields can be referred to as one array.
        /// </summary>
        private static EGroup[] eGroup = new EGroup[]
        {
            EGroup.CpcPlanId, EGroup.Planuuid, EGroup.ExactNegativeWordsTag,
            EGroup.ExactNegativeWordsBackup, EGroup.ExactNegativeWords, EGroup.GroupName,
            EGroup.GroupNameBackup, EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause,
            EGroup.LocalState, EGroup.Status, EGroup.TagBackup, EGroup.DeepLink,
            EGroup.NegativeWordsTag, EGroup.NegativeWordsBackup, EGroup.NegativeWords,
            EGroup.DeepLinkBackup, EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag,
            EGroup.PauseBackup, EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick,
            EGroup.RCost, EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc,
            EGroup.PauseTag, EGroup.Tag, EGroup.MaxPriceBackup
        };

        /// <summary>
        /// 获取过滤后的组数据
        /// </summary>
        /// <param name="uuidSet"></param>
        /// <param name="tmpList"></param>
        private static void GetGroupIndexList(HashSet<string> uuidSet, List<string> tmpList)
        {
            // Short-circuit order matters: uuidSet.Count is read only once tmpList is known to be
            // non-null and non-empty, so a null uuidSet is never touched when tmpList is empty.
            if (tmpList != null && tmpList.Count > 0 && uuidSet.Count > 0)
            {
                // Keeps tmpList's order and any duplicates it holds. For tmpList [a, b, c] and
                // uuidSet {b, c, d}, this appends b then c.
                foreach (string uuid in tmpList)
                {
                    if (uuidSet.Contains(uuid))
                    {
                        // Appends to the existing groupIndexList without clearing it, so entries
                        // left by an earlier call stay ahead of the new ones.
                        groupIndexList.Add(uuid);
                    }
                }
            }
            else
            {
                // An empty or null input replaces the shared list with a fresh empty one rather
                // than clearing the old instance.
                groupIndexList = new List<string>();
            }
        }

        /// <summary>
        /// 获得第一行（用以树杈右键菜单显示内容）
        /// </summary>
        private static MGroup curGroup;

        /// <summary>
        /// 取得所有的组
        /// </summary>
        /// <param name="sortMode">排序方式</param>
        /// <param name="sortAscending">升序／降序</param>
        public static List<MGroup> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            //推广组排序
            List<SqlSort> sorts = new List<SqlSort>();
            // Both sort columns in a mode use the same direction. A mode with no case here leaves
            // the sort list empty, and GetList gets no ordering.
            switch (sortMode)
            {
                // Orders by pause state first, with the name as a tie-breaker inside each state.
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
                    break;
                case MyTools.SortMode.Name:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    break;
            }
            // With no where list, this returns every group under the key. Only the five listed
            // columns are requested, which is enough to build the tree.
            return Setting.iGroup.GetList(key, null, sorts, null, null,
                EGroup.Planuuid, EGroup.Groupuuid, EGroup.Tag, EGroup.LocalState, EGroup.GroupName);
        }
        #region 撤销还原

        #endregion


        /// <summary>
        /// 根据groupuuid查询单个组
        /// </summary>
        /// <param name="key"></param>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public static MGroup GetGroupByUuid(DBKey key, string uuid)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            // Matches a single group by exact uuid.
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.Equal,
                Value = uuid
            };
            list.Add(sqlWhere);
            //该对象的使用经常涉及到否定词等外部属性，需要取全部属性！
            List<MGroup> models = Setting.iGroup.GetList(key, list, null, null, null,
                EGroup.CpcPlanId, EGroup.ExactNegativeWordsTag, EGroup.ExactNegativeWordsBackup,
                EGroup.ExactNegativeWords, EGroup.GroupName, EGroup.GroupNameBackup,
                EGroup.MaxPrice, EGroup.Groupuuid, EGroup.Pause, EGroup.LocalState,
                EGroup.Status, EGroup.TagBackup, EGroup.DeepLink, EGroup.NegativeWordsTag,
                EGroup.NegativeWordsBackup, EGroup.NegativeWords, EGroup.DeepLinkBackup,
                EGroup.GroupNameTag, EGroup.Planuuid, EGroup.DeepLinkTag, EGroup.PauseBackup,
                EGroup.MaxPriceTag, EGroup.RImpression, EGroup.RClick, EGroup.RCost,
                EGroup.RCtr, EGroup.RepeatTag, EGroup.RCpc, EGroup.PauseTag,
                EGroup.Tag, EGroup.MaxPriceBackup);
            // If several rows share the uuid, the first one GetList returns is used; no sort is
            // given, so that order is whatever the store yields. No match returns null, so callers
            // must check for it.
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
        /// 得到组的计划uuid
        /// </summary>
        /// <param name="key"></param>
        /// <param name="groupuuids"></param>
        /// <returns></returns>
        public static List<string> GetPlanUUIDsByGroupUUIDs(DBKey key, string[] groupuuids)
        {
            List<SqlWhere> sqlwhere = new List<SqlWhere>();
            // An In filter over the whole array selects all the given groups in one query.
            SqlWhere sqlWhere = new SqlWhere()
            {
                ColumnName = EGroup.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = groupuuids
            };
            sqlwhere.Add(sqlWhere);
            // Only the Planuuid column is loaded. Distinct collapses groups that share a plan, so
            // groups g1 and g2 in plan p1 and g3 in plan p2 give two uuids, p1 and p2.
            return Setting.iGroup.GetList(key, sqlwhere, null, null, null, EGroup.Planuuid).Select(m => m.Planuuid).Distinct().ToList();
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
            // Repeats the sort rules of GetListTree, so a search result orders the same way as the
            // tree for the same mode.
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
                    break;
                case MyTools.SortMode.Name:
                    sorts.Add(new SqlSort()
                    {
                        ColumnName = EGroup.GroupName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Ascending ? Order.ASC : Order.DESC
                    });
                    break;
            }
            // Requests the tree's columns plus CpcPlanId, so search results also carry the plan's
            // CPC id.
            return Setting.iGroup.GetList(key, new List<SqlWhere>() { sqlWhere }, sorts, null, null,
               EGroup.Planuuid,
               EGroup.CpcPlanId,
               EGroup.Groupuuid,
               
               EGroup.Tag,
               EGroup.LocalState,
               EGroup.GroupName
               );
        }
        #endregion
    }
}
