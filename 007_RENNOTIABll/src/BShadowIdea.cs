/*
 * Business-layer helpers for shadow ideas build SqlWhere and SqlSort lists, hand them to
 * Setting.iShadowIdea, and keep the related Idea rows in step. Writes that set a shadow's status
 * also copy it into the matching idea's ShadowStatus through Setting.iIdea or BIdea. DeleteById
 * resets that column to NULL once the shadow rows are deleted. Update also evicts entries from the
 * static bindingDataKey dictionary, which lives for the process and is shared by every caller.
 * UpdateStatus chains GetShadowIdeasByIDs, BIdea.GetIdeaByIdeaIds and both update paths into one
 * status refresh.
 */
using ColumnName = RENNOTIA.Model.ColumnName;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Log;
using System.Data;


namespace RENNOTIA.Bll
{
    public partial class BShadowIdea
    {
        #region CURD
        /// <summary>
        /// ShadowIdeaID和对应对象
        /// </summary>
        public static Dictionary<string, BindingKey> BindingDataKey = new Dictionary<string, BindingKey>();

        //消除主键绑定冲突
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();

        //索引
        public static List<string> ideaIndexList = null;

        /// <summary>
        /// 根据积木照排ID查询,返回指定的积木照排
        /// </summary>
        public static Dictionary<string, MShadowIdea> GetShadowIdeasByIDs(DBKey key, string[] shadowId, ColumnName.EShadowIdea[] columns)
        {
            // Matches the IdeaID column against the whole shadowId array with SearchSign.Like;
            // columns is passed through to the store unchanged.
            List<SqlWhere> list = new List<SqlWhere>();
            var sw = new SqlWhere() { ColumnName =ColumnName.EShadowIdea.IdeaID.ToString(), Search = SearchSign.Like, Value = shadowId };
            list.Add(sw);

            List<MShadowIdea> models= Setting.iShadowIdea.GetList(key, list, null, null, null, columns);
            var result = new Dictionary<string, MShadowIdea>();
            if (models.Count > 0)
            {
                // Keys are the IdeaID as a string, so IdeaID 1024 becomes "1024", which is how
                // UpdateStatus looks models up by its string IDs. Dictionary.Add throws if two
                // rows share an IdeaID. With no rows, an empty dictionary is returned rather than
                // null.
                foreach (var model in models)
                {
                    result.Add(model.IdeaID.ToString(), model);
                }
            }

            return result;
        }

        public static List<MShadowIdea> GetShadowIdeasByUuids(DBKey key, string[] shadowUuids, ColumnName.EShadowIdea[] columns)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            // Same pattern as the ID lookup, but it matches on Ideauuid and returns the raw list
            // without keying it.
            var sw = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Ideauuid.ToString(), Search = SearchSign.Like, Value = shadowUuids };
            list.Add(sw);

            return Setting.iShadowIdea.GetList(key, list, null, null, null, columns);
        }

        public static List<MShadowIdea> GetShadow(DBKey key, List<string> uuids)
        {
            return Setting.iShadowIdea.GetShadow(key, uuids);
        }

        /// <summary>
        /// 仅添加积木照排
        /// </summary>
        public static void InsertShadows(DBKey key, List<MShadowIdea> list)
        {
            Setting.iShadowIdea.Insert(key, list, null);
        }

        /// <summary>
        /// 添加积木照排并更改上次标记的创意
        /// </summary>
        public static void InsertAndUpdate(DBKey key, List<MShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            //插入数据
            Setting.iShadowIdea.Insert(key, list, InsertAsyncCallbackEvent);

            // Each shadow becomes a minimal MIdea carrying only IdeaID and a ShadowStatus copied
            // from the shadow's Status. The insert callback is not passed to this second call.
            var ideas = new List<MIdea>();
            list.ForEach(m => ideas.Add(new MIdea() { IdeaID = m.IdeaID,ShadowStatus = m.Status }));
            //更新创意
            Setting.iIdea.InsertAndUpdate(key, ideas);

        }

        /// <summary>
        /// 更新积木照排
        /// </summary>
        public static void Update(DBKey key, List<MShadowIdea> list, AsyncCallback UpdateAsyncCallbackEvnet)
        {
            //更新积木照排
            Setting.iShadowIdea.Update(key, list, UpdateAsyncCallbackEvnet);

            // After the store update, each model's Ideauuid is removed from the static
            // bindingDataKey dictionary; uuids that are not present are skipped by the ContainsKey
            // check.
            string Uuid = string.Empty;

            foreach (var m in list)
            {
                Uuid = m.Ideauuid;
                //清除积木创意缓存
                if (bindingDataKey.ContainsKey(Uuid))
                {
                    bindingDataKey.Remove(Uuid);
                }
            }
        }

        public static List<long> GetShadowIdeaIDs(DBKey key)
        {
            List<long> ideaIDs = Setting.iShadowIdea.GetList(key);
            return ideaIDs;
        }

        /// <summary>
        /// 审核结果更新状态(新建,更新和暂停)
        /// </summary>
        /// <param name="cpcShadowIdeaIdList">创意ID列表</param>
        /// <param name="statusList">状态列表</param>
        /// <param name="pauseList">是否暂停</param>
        public static void UpdateStatus(DBKey aDbkey, List<string> cpcShadowIdeaIdList, List<int> statusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // Null or empty input returns before any query, so no shadow or idea is touched.
            if (cpcShadowIdeaIdList == null || cpcShadowIdeaIdList.Count == 0)
            {
                return;
            }
            // Both lookups use the same string IDs, so shadowModels and ideaModels share keys and
            // can be indexed by the same list element.
            var shadowModels = GetShadowIdeasByIDs(aDbkey, cpcShadowIdeaIdList.ToArray(), new ColumnName.EShadowIdea[] { ColumnName.EShadowIdea.IdeaID, ColumnName.EShadowIdea.Ideauuid });
            var ideaModels = BIdea.GetIdeaByIdeaIds(aDbkey, cpcShadowIdeaIdList.ToArray(), new EIdea[] { EIdea.IdeaID, default(EIdea) });

            // If no shadow matched, nothing is written, even when matching ideas exist.
            if (shadowModels != null && shadowModels.Count > 0)
            {
                string uuid;
                // The three lists are parallel: statusList[i] and pauseList[i] belong to
                // cpcShadowIdeaIdList[i], so they need at least as many entries. For example, IDs
                // {"5","7"}, statuses {2,3} and pauses {1,0} set shadow 5 to status 2 and paused,
                // and shadow 7 to status 3 and not paused.
                for (int i = 0; i < cpcShadowIdeaIdList.Count; i++)
                {
                    uuid = cpcShadowIdeaIdList[i];
                    if (shadowModels.ContainsKey(uuid))
                    {
                        shadowModels[uuid].Status = (MelrorixEnum.StatusAll)statusList[i];
                        // Only the value 1 means paused; any other number clears Pause.
                        shadowModels[uuid].Pause = (pauseList[i] == 1 ? true : false);
                        
                    }
                    if (ideaModels.ContainsKey(uuid))
                    {
                        ideaModels[uuid].ShadowStatus = (MelrorixEnum.StatusAll)statusList[i];
                    }
                }
                // Shadows are written before ideas, and the callback goes only to the shadow
                // update.
                BShadowIdea.Update(aDbkey, shadowModels.Values.ToList(), AsyncUpdateQualityCallback);
                if (ideaModels != null&&ideaModels.Count>0)
                {
                    BIdea.Update(aDbkey, ideaModels.Values.ToList(),null,true);
                }
            }
        }

        /// <summary>
        /// 按创意ID删除积木照排
        /// </summary>
        public static void DeleteById(DBKey key, string[] ideaids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Shadow rows are deleted first; then one batch of update statements clears
            // ShadowStatus on the matching Idea rows.
            var sw = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.IdeaID.ToString(), Search = SearchSign.Like, Value = ideaids };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere> {sw}, DeleteAsyncCallbackEvnet); 

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < ideaids.Length; i++)
            {
                long ideaId;
                // Only IDs that parse as long reach the SQL text, and the rest are skipped. For
                // {"12","x"} the batch is "update Idea set ShadowStatus=NULL where IdeaID=12;".
                if (!long.TryParse(ideaids[i], out ideaId))
                {
                    continue;
                }
                sb.Append("update Idea set ShadowStatus=NULL");
                sb.Append(" where IdeaID=");
                sb.Append(ideaId);
                sb.Append(";");
            }
            Setting.iIdea.ExecuteNonQuery(key, sb.ToString());
        }

        /// <summary>
        /// 按计划uuid删除积木照排
        /// </summary>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            var sw = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Planuuid.ToString(), Search = SearchSign.Like, Value = planuuids };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere> { sw }, DeleteAsyncCallbackEvnet);
        }
        /// <summary>
        /// 按分组uuid删除积木照排
        /// </summary>
        public static void DeleteByGroupuuids(DBKey key, string[] groupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            var sw = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Groupuuid.ToString(), Search = SearchSign.Like, Value = groupuuids };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere> { sw }, DeleteAsyncCallbackEvnet); 
        }

        /// <summary>
        /// 按cpc计划ID删除积木照排
        /// </summary>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            // Uses the literal column name CpcPlanId rather than a ColumnName.EShadowIdea member.
            var sw = new SqlWhere() { ColumnName = "CpcPlanId", Search = SearchSign.Like, Value = cpcPlanIds };
            Setting.iShadowIdea.Delete(key, new List<SqlWhere> {sw }, DeleteAsyncCallbackEvnet);

        }
        #endregion

        public static bool isHaveShadow(DBKey key, List<string> uuids)
        {
            // Only existence matters, so the query passes a limit with EndLine 1, and any returned
            // row gives true while a null list gives false.
            SqlLimit limit = null;
            limit = new SqlLimit()
            {
                EndLine = 1
            };
            List<SqlWhere> wheres = new List<SqlWhere>();
            var sw2 = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Ideauuid.ToString(), Search = SearchSign.Like, Value = uuids.ToArray() };
            wheres.Add(sw2);

            // The second condition is joined with And and compares Status to OnlineType.编辑中 using
            // SearchSign.BitXor.
            var sw3 = new SqlWhere() { Connection=ConnectionSign.And,ColumnName=ColumnName.EShadowIdea.Status.ToString(),Search=SearchSign.BitXor,Value=MelrorixEnum.OnlineType.编辑中};
            wheres.Add(sw3);

            var list = Setting.iShadowIdea.GetList(key, wheres, null, null, limit, null);
            
            return list!=null&&list.Count > 0 ? true : false;
        }

        /// <summary>
        /// Returns idea IDs, not uuids, in descending IdeaID order. planuuids and notGroupuuids
        /// must not be null.
        /// </summary>
        /// <summary>
        /// 待上传（删除）的影子创意：选中计划中未失败的计划，排除失败的组
        /// </summary>
        public static List<MShadowIdea> GetUploadShadowIdeas(DBKey key, List<MPlan> planSelect, List<string> failedPlan, List<string> failedGroup)
        {
            // Plans whose uuid is in failedPlan are dropped, and a null failedPlan keeps every
            // selected plan. Selecting A, B and C with failedPlan {B} queries A and C.
            var planuuids = planSelect.Select(p => p.Planuuid).Where(planuuid => failedPlan == null || !failedPlan.Contains(planuuid)).ToArray();
            List<SqlWhere> wheres = new List<SqlWhere>();
            wheres.Add(new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Planuuid.ToString(), Search = SearchSign.IN, Value = planuuids });
            // Only rows whose Tag equals OnlineType.DELETE are returned; the value is converted
            // with MyTools.MyToInt32 and sent as a string.
            wheres.Add(new SqlWhere() { Connection = ConnectionSign.AND, ColumnName = ColumnName.EShadowIdea.Tag.ToString(), Search = SearchSign.Equal, Value = MyTools.MyToInt32(MelrorixEnum.OnlineType.DELETE).ToString() });
            // The group exclusion is added only when failedGroup has entries, so a null or empty
            // list applies no group filter.
            if (failedGroup != null && failedGroup.Count > 0)
            {
                wheres.Add(new SqlWhere() { Connection = ConnectionSign.AND, ColumnName = ColumnName.EShadowIdea.Groupuuid.ToString(), Search = SearchSign.NotIn, Value = failedGroup.ToArray() });
            }
            return Setting.iShadowIdea.GetList(key, wheres, null, null, null);
        }

        public static List<long> GetUploaduuids(DBKey key, List<string> planuuids, List<string> notGroupuuids, MelrorixEnum.OnlineType tag)
        {
            List<MShadowIdea> list = new List<MShadowIdea>();
            List<SqlWhere> wheres = new List<SqlWhere>();
            // Here the tag is passed as the enum value itself and forms the first condition, so
            // the plan and group conditions carry the And connection.
            var sw3 = new SqlWhere() { ColumnName = ColumnName.EShadowIdea.Tag.ToString(), Search = SearchSign.Equal, Value = tag };
            wheres.Add(sw3);
            //指定范围
            var sw = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = ColumnName.EShadowIdea.Planuuid.ToString(), Search = SearchSign.Like, Value = planuuids.ToArray() };
            wheres.Add(sw);
            //排除
            var sw2 = new SqlWhere() { Connection = ConnectionSign.And, ColumnName = ColumnName.EShadowIdea.Groupuuid.ToString(), Search = SearchSign.NotIn, Value = notGroupuuids.ToArray() };
            wheres.Add(sw2);
            List<SqlSort> sorts = new List<SqlSort>();
            // Sorting by IdeaID descending and fetching only the IdeaID column lets the rows be
            // flattened to longs in that order.
            var s = new SqlSort() { ColumnName = ColumnName.EShadowIdea.IdeaID.ToString(), Order = Order.Desc };
            sorts.Add(s);

            list = Setting.iShadowIdea.GetList(key, wheres, sorts, null, null, new ColumnName.EShadowIdea[] { ColumnName.EShadowIdea.IdeaID });
            return list.Select(r => r.IdeaID).ToList();
        }

        /// <summary>
        /// 按状态分类选中创意计数
        /// </summary>
        public static Dictionary<string, string> GetStatusCount(DBKey dbkey, List<string> statusList)
        {
            return Setting.iShadowIdea.GetStatusCount(dbkey, statusList);
        }
    }
}
