/*
 * Reads, writes and deletes shadow ideas through Setting.iShadowIdea and keeps the parent idea
 * rows in step. Inserting or status-updating shadows copies their status into the idea's
 * ShadowStatus, and deleting by idea id clears it. Queries are built as lists of SqlWhere filters,
 * mostly IN lists, with optional sorts, limits and column lists. The static bindingDataKey cache
 * is keyed by idea uuid and shared across calls, and Update evicts the entry of every idea it
 * saves. UpdateStatus ties the pieces together: it loads shadows and ideas by id, applies parallel
 * status lists, then saves both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using System.Data;
using RENNOTIA.DalSqlite;

namespace RENNOTIA.Bll
{
    public class BShadowIdea
    {
        public static Dictionary<string, BindingKey> BindingDataKey = new Dictionary<string, BindingKey>();
        /// <summary>
        /// Static and shared by all callers; this map is keyed by idea uuid, which is why Update
        /// removes entries by Ideauuid.
        /// </summary>
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        public static List<string> ideaIndexList = null;

        /// <summary>
        /// Returns the matching shadow ideas keyed by IdeaID as text, e.g. ids {"5","7"} give keys
        /// "5" and "7" for whichever rows exist. Only the requested columns are loaded, and
        /// Dictionary.Add throws if two rows share an IdeaID.
        /// </summary>
        public static Dictionary<string, MShadowIdea> GetShadowIdeasByIDs(DBKey key, string[] shadowId, EShadowIdea[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EShadowIdea.IdeaID.ToString(),
                Search = SearchSign.In,
                Value = shadowId
            };

            wheres.Add(where);
            var ideas = Setting.iShadowIdea.GetList(key, wheres, null, null, null, columns);
            var dic = new Dictionary<string, MShadowIdea>();
            if (ideas.Count > 0)
            {
                foreach (var idea in ideas)
                {
                    dic.Add(idea.IdeaID.ToString(), idea);
                }
            }
            return dic;
        }

        public static List<MShadowIdea> GetShadowIdeasByUuids(DBKey key, string[] shadowUuids, EShadowIdea[] columns)
        {
            List<SqlWhere> wheres = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EShadowIdea.Ideauuid.ToString(),
                Search = SearchSign.In,
                Value = shadowUuids
            };

            wheres.Add(where);
            List<MShadowIdea> ideas = Setting.iShadowIdea.GetList(key, wheres, null, null, null, columns);
            return ideas;
        }

        public static List<MShadowIdea> GetShadow(DBKey key, List<string> uuids) {
            return Setting.iShadowIdea.GetShadow(key, uuids);
        }



        public static void InsertShadows(DBKey key, List<MShadowIdea> list)
        {
            Setting.iShadowIdea.Insert(key, list, null);
        }

        /// <summary>
        /// 插入阴影创意 并更新创意状态
        /// 在创意后台创建阴影创意时使用
        /// </summary>
        /// <param name="list"></param>
        public static void InsertAndUpdate(DBKey key, List<MShadowIdea> list,AsyncCallback InsertAsyncCallbackEvent) {
            //插入
            Setting.iShadowIdea.Insert(key, list, InsertAsyncCallbackEvent);
            //更新创意
            List<MIdea> ideas = new List<MIdea>();
            // Each new MIdea carries only the IdeaID and the shadow's Status as ShadowStatus, so
            // the parent idea records the state of its shadow; the callback is given to the insert
            // only.
            list.ForEach(m => ideas.Add(new MIdea
            {
                IdeaID = m.IdeaID,
                ShadowStatus = m.Status,
            }));
            Setting.iIdea.InsertAndUpdate(key, ideas);
        }

        public static void Update(DBKey key, List<MShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            Setting.iShadowIdea.Update(key, list, UpdateAsyncCallbackEvnet);
            string tempk = string.Empty;
            // Drops each saved idea's cached row from bindingDataKey so later bindings reread the
            // changed data instead of a stale DataRow; ideas without an entry are ignored.
            foreach (var idea in list)
            {
                tempk = idea.Ideauuid;
                if (bindingDataKey.ContainsKey(tempk))
                {
                    bindingDataKey.Remove(tempk);
                }
            }
        }

        public static List<long> GetShadowIdeaIDs(DBKey key)
        {
            return Setting.iShadowIdea.GetList(key);
        }

        public static void UpdateStatus(DBKey aDbkey, List<string> cpcShadowIdeaIdList, 
            List<int> statusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            if (cpcShadowIdeaIdList == null || cpcShadowIdeaIdList.Count == 0)
            {
                return;
            }

            // Only IdeaID and Ideauuid are loaded: IdeaID matches the input list, and Ideauuid
            // lets Update evict the cache entry.
            Dictionary<string, MShadowIdea> dicIdea = BShadowIdea.GetShadowIdeasByIDs(aDbkey, 
                cpcShadowIdeaIdList.ToArray(), 
                new EShadowIdea[] { EShadowIdea.IdeaID, EShadowIdea.Ideauuid});
            Dictionary<string, MIdea> dicIdea1 = BIdea.GetIdeaByIdeaIds(aDbkey, cpcShadowIdeaIdList.ToArray(), new EIdea[] { EIdea.IdeaID, EIdea.Ideauuid});

            if (dicIdea != null && dicIdea.Count > 0)
            {
                // statusList and pauseList are read by the same index as the id list, so both must
                // be at least as long. E.g. ids ["11"], status [3], pause [1] give shadow 11
                // Status (StatusAll)3 with Pause true, and idea 11 ShadowStatus (StatusAll)3. A
                // pause value other than 1 means not paused, and ids missing from either map are
                // skipped.
                for (int i = 0; i < cpcShadowIdeaIdList.Count; i++)
                {
                    string Id = cpcShadowIdeaIdList[i];
                    if (dicIdea.ContainsKey(Id))
                    {
                        dicIdea[Id].Status = (StatusAll)statusList[i];
                        dicIdea[Id].Pause = (pauseList[i] == 1);
                    }

                    if (dicIdea1.ContainsKey(Id)) {
                        dicIdea1[Id].ShadowStatus = (StatusAll)statusList[i];
                    }
                }

                // Both saves happen only when at least one shadow was found; if none matched, the
                // idea rows are left alone even when dicIdea1 has entries.
                BShadowIdea.Update(aDbkey, dicIdea.Values.ToList(), AsyncUpdateQualityCallback);
                if (dicIdea1 != null && dicIdea1.Count > 0) {
                    BIdea.Update(aDbkey, dicIdea1.Values.ToList(), null, true);
                }
            }
        }

        public static void DeleteById(DBKey key, string[] ideaids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EShadowIdea.IdeaID.ToString(),
                Search = SearchSign.In,
                Value = ideaids
            };

            Setting.iShadowIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);


            // Next, one statement per id clears ShadowStatus on the parent idea, e.g. {"5","x"}
            // gives "update Idea set ShadowStatus=NULL where IdeaID=5;". Ids that do not parse as
            // long are still part of the delete filter but get no statement, and the whole batch
            // runs in one ExecuteNonQuery call.
            StringBuilder sbsql = new StringBuilder();
            for (int i = 0; i < ideaids.Length; i++)
            {
                long ideaId;
                if (!long.TryParse(ideaids[i], out ideaId))
                {
                    continue;
                }
                sbsql.Append("update Idea set ShadowStatus=NULL");
                sbsql.Append(" where IdeaID=");
                sbsql.Append(ideaId);
                sbsql.Append(";");
            }
            Setting.iIdea.ExecuteNonQuery(key, sbsql.ToString());
        }

        /// <summary>
        /// Deletes shadows by plan uuid; unlike DeleteById, this does not clear the parent ideas'
        /// ShadowStatus.
        /// </summary>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = ("Planuuid"),
                Search = SearchSign.In,
                Value = planuuids
            };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByGroupuuids(DBKey key, string[] groupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = EShadowIdea.Groupuuid.ToString(),
                Search = SearchSign.In,
                Value = groupuuids
            };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Filters on the CpcPlanId column by its literal name, with the same callback handling as
        /// the other deletes.
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            SqlWhere where = new SqlWhere()
            {
                ColumnName = ("CpcPlanId"),
                Search = SearchSign.In,
                Value = cpcPlanIds
            };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere>() { where }, DeleteAsyncCallbackEvnet);
        }


        public static bool isHaveShadow(DBKey key, List<string> uuids) {
            // EndLine=1 caps the query at one row, which is enough to answer whether any row
            // exists.
            SqlLimit limit = new SqlLimit() {
                EndLine=1
            };
            List<SqlWhere> lstWhere = new List<SqlWhere>(); 
            SqlWhere where = new SqlWhere() {
            ColumnName = EShadowIdea.Ideauuid.ToString(),
            Search = SearchSign.In,
            Value = uuids.ToArray()};
            lstWhere.Add(where);

            // Shadows whose Islocal equals OnlineType.Create do not count, so the result is true
            // only if some listed uuid has a shadow in another online state.
            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EShadowIdea.Islocal.ToString(),
                Search = SearchSign.NotEqual,
                Value = OnlineType.Create
            };
            lstWhere.Add(where1);

            List<MShadowIdea> ideas = Setting.iShadowIdea.GetList(key, lstWhere, null, null, limit, null);

            return (ideas != null && ideas.Count > 0);
        }

        /// <summary>
        /// 获取创意上传uuid集合
        /// </summary>
        public static List<long> GetUploaduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids,OnlineType tag)
        {
            List<MShadowIdea> ideas = new List<MShadowIdea>();

            List<SqlWhere> wherelist = new List<SqlWhere>();
            SqlWhere where = new SqlWhere()
            {
                // The Islocal column name comes from EShadowExtraidea but is queried on shadow
                // ideas. The three filters are ANDed: state equals tag, plan in planuuids, and
                // group not in notGroupuuids.
                ColumnName = EShadowExtraidea.Islocal.ToString(),
                Search = SearchSign.Equal,
                Value = tag
            };
            wherelist.Add(where);
            SqlWhere where2 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EShadowIdea.Planuuid.ToString(),
                Search = SearchSign.In,
                Value = planuuids.ToArray()
            };
            wherelist.Add(where2);

            SqlWhere where1 = new SqlWhere()
            {
                Connection = ConnectionSign.And,
                ColumnName = EShadowIdea.Groupuuid.ToString(),
                Search = SearchSign.NotIn,
                Value = notGroupuuids.ToArray()
            };
            wherelist.Add(where1);

            // Results are sorted by IdeaID descending and only IdeaID is loaded, so the returned
            // list holds ids from highest to lowest, e.g. 42, 17, 3.
            List<SqlSort> orderlist = new List<SqlSort>();
            SqlSort order = new SqlSort()
            {
                ColumnName = EShadowIdea.IdeaID.ToString(),
                Order = Order.Descending
            };
            orderlist.Add(order);

            EShadowIdea[] columns = new EShadowIdea[]
            {
                EShadowIdea.IdeaID,
            };

            ideas= Setting.iShadowIdea.GetList(key, wherelist, orderlist, null, null, columns);

            return ideas.Select(r => r.IdeaID).ToList();
        }

        public static Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            return Setting.iShadowIdea.GetStatusCount(dbkey, statusList);
        }

    }
}
