/*
 * Manages shadow idea rows in the ExtraShadowIdea table and keeps the shadow status columns of
 * Extraidea in step with them, using the data-layer objects on Setting. Writes go to
 * ExtraShadowIdea first and to Extraidea second. The list Insert copies statuses across with one
 * SQL statement, updateStatus saves both tables from parallel status lists, and DeleteById sets
 * the Extraidea columns back to NULL. Identifier arrays are spliced into SQL text, so numeric-ID
 * paths pass through NumericIds and the Planuuid path through EscapedTexts before joining.
 */
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace RENNOTIA.Bll
{
    public partial class BExtraShadowIdea
    {
        public static Dictionary<string, MExtraShadowIdea> extraideaDic = new Dictionary<string, MExtraShadowIdea>();
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        /// <summary>
        /// Starts as null, unlike the two dictionaries above, so any reader must check for null
        /// before use.
        /// </summary>
        public static List<string> extraIdeaIndexList = null;

        #region 影子意见列表的插入和删除
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="key"></param>
        public static MExtraShadowIdea Insert(DBKey key, MExtraShadowIdea model, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            // Wraps the single model in a one-element list and returns the first model the data
            // layer gives back, or null when it returns null or an empty list. Unlike the list
            // overload, this path does not copy statuses into Extraidea.
            List<MExtraShadowIdea> models = Setting.iExtraShadowIdea.Insert(key, new List<MExtraShadowIdea>() { model }, InsertAsyncCallbackEvent);
            if (models != null && models.Count > 0)
            {
                return models[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="key"></param>
        public static void Insert(DBKey key, List<MExtraShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent = null)
        {
            Setting.iExtraShadowIdea.Insert(key, list, InsertAsyncCallbackEvent);

            StringBuilder sBuilder = new StringBuilder();
            // The UPDATE has no WHERE clause, so every Extraidea row is rewritten. Each row takes
            // PicStatus and SubchainStatus from the ExtraShadowIdea row with the same ExtraideaId,
            // and a row with no shadow gets NULL from the empty subquery. It runs after the insert
            // so the new shadow rows are included.
            sBuilder.Append("UPDATE Extraidea SET ShadowPicStatus = (SELECT PicStatus FROM ExtraShadowIdea WHERE Extraidea.ExtraideaId = ExtraShadowIdea.ExtraideaId)");
            sBuilder.Append(",ShadowSubchainStatus = (SELECT SubchainStatus FROM ExtraShadowIdea WHERE Extraidea.ExtraideaId = ExtraShadowIdea.ExtraideaId)");

            Setting.iExtraidea.ExecuteScalarCustom(key, sBuilder.ToString());
        }

        /// <summary>
        /// 获得所有的影子意见
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static List<long> GetShadowIdeaIDs(DBKey key)
        {
            List<long> list = Setting.iExtraShadowIdea.GetList(key);
            return list;
        }

        /// <summary>
        /// 根自ideaid查找到相对应的影子创意对象集合
        /// </summary>
        /// <param name="key"></param>
        /// <param name="ExtraideaIds">创意的ideaid</param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public static Dictionary<string, MExtraShadowIdea> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds,
            EShadowExtraidea[] columns)
        {
            // IDs that do not parse as a long are dropped before being spliced into the IN list.
            StringBuilder whereStr = new StringBuilder(" where ExtraideaId in (").Append(String.Join(",", NumericIds(ExtraideaIds))).Append(")");
            IList<MExtraShadowIdea> list = Setting.iExtraShadowIdea.GetList(key, whereStr.ToString(), null, null, null, columns, null, null);


            Dictionary<string, MExtraShadowIdea> shadowExtraidea = new Dictionary<string, MExtraShadowIdea>();
            foreach (MExtraShadowIdea idea in list)
            {
                // Rows whose ExtraideaId is 0 are left out. Keys are the long's ToString, so an
                // input of "0012" still matches row 12 in SQL but is keyed "12", and a lookup by
                // the raw input string misses it. Add throws if two rows share an ExtraideaId.
                if (idea.ExtraideaId != 0)
                {
                    shadowExtraidea.Add(idea.ExtraideaId.ToString(), idea);
                }
            }

            return shadowExtraidea;
        }

        /// <summary>
        /// 修改审核状态
        /// </summary>
        /// <param name="aDbkey"></param>
        /// <param name="cpcExtraideaIdList"></param>
        /// <param name="subchainStatusList"></param>
        /// <param name="picStatusList"></param>
        /// <param name="pauseList"></param>
        /// <param name="AsyncUpdateQualityCallback"></param>
        public static void updateStatus(DBKey aDbkey, List<string> cpcExtraideaIdList, List<int> subchainStatusList, List<int> picStatusList, List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback)
        {
            // A null or empty ID list returns without touching either table.
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0)
            {
                return;
            }
            //设置ExtraShadowIdea
            Dictionary<string, MExtraShadowIdea> shadowExtraideas = GetShadowExtraideaByExtraideaIds(aDbkey,
                cpcExtraideaIdList.ToArray(), new EShadowExtraidea[] { EShadowExtraidea.Extraideauuid, EShadowExtraidea.ExtraideaId });

            if (shadowExtraideas != null && shadowExtraideas.Count > 0)
            {
                // The ID list and the three status lists are parallel: index i of each belongs to
                // the same idea, so every status list must be at least as long as the ID list. A
                // pause value of 1 maps to true and any other value to false. Status ints are cast
                // to StatusAll without a range check.
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcIdeaId = cpcExtraideaIdList[i];
                    if (shadowExtraideas.ContainsKey(cpcIdeaId))
                    {
                        shadowExtraideas[cpcIdeaId].Pause = (pauseList[i] == 1) ? true : false;
                        shadowExtraideas[cpcIdeaId].PicStatus = (StatusAll)picStatusList[i];
                        shadowExtraideas[cpcIdeaId].SubchainStatus = (StatusAll)subchainStatusList[i];
                    }
                }

                // Only shadow rows found by the query are saved; IDs with no shadow row are
                // skipped.
                Setting.iExtraShadowIdea.Update(aDbkey, shadowExtraideas.Values.ToList(), AsyncUpdateQualityCallback);
            }

            //设置extraidea
            Dictionary<string, MExtraidea> extraideaDic = BExtraidea.GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new EExtraidea[] { EExtraidea.Extraideauuid, EExtraidea.ExtraideaId });

            if (shadowExtraideas != null && shadowExtraideas.Count > 0)
            {
                // Extraidea rows are changed only for IDs that have a shadow row, and the indexer
                // requires each such ID to also be a key of extraideaDic, otherwise it throws
                // KeyNotFoundException. The Update sends every loaded Extraidea, changed or not.
                for (int i = 0; i < cpcExtraideaIdList.Count; i++)
                {
                    string cpcIdeaId = cpcExtraideaIdList[i];
                    if (shadowExtraideas.ContainsKey(cpcIdeaId))
                    {
                        extraideaDic[cpcIdeaId].ShadowSubchainStatus = (StatusAll)subchainStatusList[i];
                        extraideaDic[cpcIdeaId].ShadowPicStatus = (StatusAll)picStatusList[i];
                    }
                }

                Setting.iExtraidea.Update(aDbkey, extraideaDic.Values.ToList(), AsyncUpdateQualityCallback);
            }
        }
        #endregion

        #region 删除系列
        /// <summary>
        /// 通过影子创意Id删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="exShadowIdeaIds"></param>
        public static void DeleteById(DBKey key, string[] exShadowIdeaIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            #region extraShadowIdea的处理
            // The match is on ExtraideaId, so the passed values are the idea IDs of the shadows to
            // remove; non-numeric entries are dropped.
            StringBuilder whereStr = new StringBuilder(" where ExtraideaId in (").Append(String.Join(",", NumericIds(exShadowIdeaIds))).Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
            #endregion


            #region Extraidea的处理
            StringBuilder sb = new StringBuilder();
            // Builds one UPDATE per numeric ID, separated by semicolons, and runs them all in a
            // single ExecuteNonQuery call. For example, IDs "5" and "x" yield only the statement
            // for ExtraideaId=5.
            for (int i = 0; i < exShadowIdeaIds.ToList().Count; i++)
            {
                if (!IsNumericId(exShadowIdeaIds[i]))
                {
                    continue;
                }
                sb.Append("update Extraidea set ShadowPicStatus=NULL");//启用后，图片审核状态复位
                sb.Append(", ShadowSubchainStatus=NULL ");//启用后，子链状态复位
                sb.Append(" where ExtraideaId=");
                sb.Append(exShadowIdeaIds[i]);
                sb.Append(";");
            }
            Setting.iExtraidea.ExecuteNonQuery(key, sb.ToString());
            #endregion
        }
        /// <summary>
        /// 通过CpcPlanuuid删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuids"></param>
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            #region extraShadowIdea的处理
            // Planuuid values are quoted text. EscapedTexts doubles single quotes, so a'b becomes
            // 'a''b' in the IN list. Only shadow rows are deleted here; Extraidea statuses are
            // left as they are.
            StringBuilder whereStr = new StringBuilder(" where Planuuid in ('").Append(String.Join("','", EscapedTexts(planuuids))).Append("')");
            Setting.iExtraShadowIdea.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }
        /// <summary>
        /// 通过CpcGroupuuid删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcGroupuuids"></param>
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            #region extraShadowIdea的处理
            // Groupuuid is treated as a number here, so any value that does not parse as a long,
            // such as one containing letters, is dropped from the IN list.
            StringBuilder whereStr = new StringBuilder(" where Groupuuid in (").Append(String.Join(",", NumericIds(cpcGroupuuids))).Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }
        /// <summary>
        /// 通过cpcplanid删除
        /// </summary>
        /// <param name="key"></param>
        /// <param name="cpcPlanIds"></param>
        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds, AsyncCallback DeleteAsyncCallbackEvnet = null)
        {
            #region extraShadowIdea的处理
            StringBuilder whereStr = new StringBuilder(" where CpcPlanId in (").Append(String.Join(",", NumericIds(cpcPlanIds))).Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereStr.ToString(), DeleteAsyncCallbackEvnet);
            #endregion
        }
        #endregion

        /// <summary>
        /// long.TryParse with default integer styles accepts a leading sign and surrounding white
        /// space. It returns false for null and for values outside the long range.
        /// </summary>
        private static bool IsNumericId(string id)
        {
            long value;
            return long.TryParse(id, out value);
        }

        private static string[] NumericIds(string[] ids)
        {
            return ids.Where(IsNumericId).ToArray();
        }

        /// <summary>
        /// Null entries pass through unchanged, and String.Join then writes them as empty strings,
        /// giving ''.
        /// </summary>
        private static string[] EscapedTexts(string[] texts)
        {
            return texts.Select(t => t == null ? t : t.Replace("'", "''")).ToArray();
        }
    }
}
