using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;

using RENNOTIA.Bll.Filter;
using RENNOTIA.DalSqlite;

using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll
{
    /// <summary>
    /// Business operations on the shadow copy of extra ideas, keyed by ExtraideaId, and on the
    /// shadow status columns it mirrors into Extraidea.
    /// </summary>
    public class BExtraShadowIdea
    {
        public static Dictionary<string, MExtraShadowIdea> extraideaDic = new Dictionary<string, MExtraShadowIdea>();
        public static Dictionary<string, DataRow> bindingDataKey = new Dictionary<string, DataRow>();
        public static List<string> extraIdeaIndexList = null;
        /// <summary>
        /// Inserts a single model and returns the first row the data layer hands back, or null when
        /// it returns nothing.
        /// </summary>
        public static MExtraShadowIdea Insert(DBKey key, MExtraShadowIdea model,AsyncCallback InsertAsyncCallbackEvent)
        {
            List<MExtraShadowIdea> results = Setting.iExtraShadowIdea.Insert(key, new List<MExtraShadowIdea>() { model },InsertAsyncCallbackEvent);
            if (results != null && results.Count != 0)
            {
                return results[0];
            }
            return null;
        }
        public static void Insert(DBKey key, List<MExtraShadowIdea> list, AsyncCallback InsertAsyncCallbackEvent)
        {
            // The shadow rows have to be written before the UPDATE below, because that statement
            // reads their PicStatus and SubchainStatus.
            Setting.iExtraShadowIdea.Insert(key, list, InsertAsyncCallbackEvent);
            StringBuilder updateExtraidea = new StringBuilder();
            // This UPDATE has no WHERE, so it refreshes every Extraidea row; rows with no matching
            // shadow row get NULL in both shadow columns.
            updateExtraidea.Append("UPDATE Extraidea SET ShadowPicStatus = (SELECT PicStatus FROM ExtraShadowIdea WHERE Extraidea.ExtraideaId = ExtraShadowIdea.ExtraideaId)" +
                ",ShadowSubchainStatus = (SELECT SubchainStatus FROM ExtraShadowIdea WHERE Extraidea.ExtraideaId = ExtraShadowIdea.ExtraideaId)");
            Setting.iExtraidea.ExecuteScalarCustom(key, updateExtraidea.ToString());
        }

        public static List<long> GetShadowIdeaIDs(DBKey key)
        {
            return Setting.iExtraShadowIdea.GetList(key);
        }

        public static Dictionary<string, MExtraShadowIdea> GetShadowExtraideaByExtraideaIds(DBKey key, string[] ExtraideaIds, EShadowExtraidea[] columns) {
            // Ids that do not parse as long are dropped, so an input with no numeric ids produces
            // "in ()".
            StringBuilder whereSql = new StringBuilder(" where ExtraideaId in (").Append(JoinNumericIds(ExtraideaIds))
                    .Append(")");
            List<MExtraShadowIdea> Extraideas = Setting.iExtraShadowIdea.GetList(key, whereSql.ToString(),null,null,null,columns,null,null);
            Dictionary<string, MExtraShadowIdea> ExtraideaDic = new Dictionary<string, MExtraShadowIdea>();
            foreach (var exShadowIdea in Extraideas)
            {
                // A row with ExtraideaId 0 is left out of the result. Duplicate ids would make Add
                // throw.
                if(exShadowIdea.ExtraideaId!=0)
                ExtraideaDic.Add(exShadowIdea.ExtraideaId.ToString(), exShadowIdea);
            }
            return ExtraideaDic;
        }
        /// <summary>
        /// The four lists run in parallel: entry i of each status list belongs to
        /// cpcExtraideaIdList[i], so every list must be at least as long as the id list.
        /// </summary>
        public static void updateStatus(DBKey aDbkey,List<string> cpcExtraideaIdList,List<int> subchainStatusList
            ,List<int> picStatusList ,List<int> pauseList, AsyncCallback AsyncUpdateQualityCallback){
            if (cpcExtraideaIdList == null || cpcExtraideaIdList.Count == 0){
                return;
            }
            // Only ExtraideaId and Width are loaded, and the same partial models are later passed
            // to Update.
            Dictionary<string, MExtraShadowIdea> extraideaShadowIDDic = BExtraShadowIdea.GetShadowExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new EShadowExtraidea[] { EShadowExtraidea.ExtraideaId, EShadowExtraidea.Width });
            if (extraideaShadowIDDic != null && extraideaShadowIDDic.Count > 0)
            {
                //修改IdeaShadowID的数据
                SetExtraIdeaShadowIDDic(cpcExtraideaIdList, subchainStatusList,picStatusList,pauseList, extraideaShadowIDDic);
                Setting.iExtraShadowIdea.Update(aDbkey, extraideaShadowIDDic.Values.ToList(), AsyncUpdateQualityCallback);
            }

            // The Extraidea rows are loaded by the same ids, so the shadow status columns stay in
            // step with the shadow table.
            Dictionary<string, MExtraidea> extraideas = BExtraidea.GetExtraideaByExtraideaIds(aDbkey, cpcExtraideaIdList.ToArray(), new EExtraidea[] { EExtraidea.ExtraideaId, EExtraidea.Width });
            // The shadow dictionary decides which ids get updated. An id that has a shadow row but
            // no Extraidea row would make the indexer throw.
            if (extraideaShadowIDDic != null && extraideaShadowIDDic.Count > 0)
            {
                for (int i = 0; i < cpcExtraideaIdList.Count; i++) {
                    string cpcExtraIdeaId = cpcExtraideaIdList[i];
                    if (extraideaShadowIDDic.ContainsKey(cpcExtraIdeaId))
                    {
                        extraideas[cpcExtraIdeaId].ShadowSubchainStatus = (StatusAll)subchainStatusList[i];
                        extraideas[cpcExtraIdeaId].ShadowPicStatus = (StatusAll)picStatusList[i];
                    }
                }
                Setting.iExtraidea.Update(aDbkey, extraideas.Values.ToList(), AsyncUpdateQualityCallback);
            }
        }
        /// <summary>
        /// Copies the parallel status values onto the shadow models that exist; ids with no shadow
        /// row are skipped. A pause value of 1 means paused and any other value means not paused.
        /// </summary>
        private static void SetExtraIdeaShadowIDDic(List<string> cpcExtraideaIdList, List<int> subchainStatusList, List<int> picStatusList, List<int> pauseList,
                                         Dictionary<string, MExtraShadowIdea> extraideaShadowIDDic) {
            for (int i = 0; i < cpcExtraideaIdList.Count; i++) {
                string cpcExtraIdeaId = cpcExtraideaIdList[i];
                if (extraideaShadowIDDic.ContainsKey(cpcExtraIdeaId)) {
                    extraideaShadowIDDic[cpcExtraIdeaId].Pause = pauseList[i] == 1;
                    extraideaShadowIDDic[cpcExtraIdeaId].PicStatus = (StatusAll)picStatusList[i];
                    extraideaShadowIDDic[cpcExtraIdeaId].SubchainStatus = (StatusAll)subchainStatusList[i];
                }
            }
        }
        /// <summary>
        /// Deletes shadow rows by ExtraideaId, then sets the matching Extraidea shadow columns to
        /// NULL.
        /// </summary>
        public static void DeleteById(DBKey key, string[] exShadowIdeaIds, AsyncCallback DeleteAsyncCallbackEvnet) {
            StringBuilder whereSql = new StringBuilder(" where ExtraideaId in (").Append(JoinNumericIds(exShadowIdeaIds))
                .Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereSql.ToString(), DeleteAsyncCallbackEvnet);

            StringBuilder extraideaSql = new StringBuilder();
            // Builds one UPDATE per numeric id as a batch separated by semicolons. Non-numeric ids
            // are skipped here as well as in the delete.
            for (int i = 0; i < exShadowIdeaIds.ToList().Count; i++)
            {
                long extraideaId;
                if (!long.TryParse(exShadowIdeaIds[i], out extraideaId))
                {
                    continue;
                }
                extraideaSql.Append("update Extraidea set ShadowPicStatus=NULL");
                extraideaSql.Append(", ShadowSubchainStatus=NULL ");
                extraideaSql.Append(" where ExtraideaId=");
                extraideaSql.Append(extraideaId);
                extraideaSql.Append(";");
            }

            Setting.iExtraidea.ExecuteNonQuery(key,extraideaSql.ToString());
        }
        public static void DeleteByCpcPlanuuid(DBKey key, string[] planuuids, AsyncCallback DeleteAsyncCallbackEvnet) {
            // Plan uuids are quoted text, so single quotes are doubled. A null entry joins as an
            // empty string, giving ''.
            StringBuilder whereSql = new StringBuilder(" where Planuuid in ('").Append(String.Join("','", EscapeQuotes(planuuids)))
                    .Append("')");
            Setting.iExtraShadowIdea.Delete(key, whereSql.ToString(), DeleteAsyncCallbackEvnet);
        }
        public static void DeleteByGroupuuids(DBKey key, string[] cpcGroupuuids, AsyncCallback DeleteAsyncCallbackEvnet)
        {
            // Group uuids are filtered as numbers here, so any uuid that is not numeric is
            // silently dropped.
            StringBuilder whereSql = new StringBuilder(" where Groupuuid in (").Append(JoinNumericIds(cpcGroupuuids))
                    .Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereSql.ToString(), DeleteAsyncCallbackEvnet);
        }

        public static void DeleteByCpcPlanId(DBKey key, string[] cpcPlanIds,AsyncCallback DeleteAsyncCallbackEvnet) {
            StringBuilder whereSql = new StringBuilder(" where CpcPlanId in (").Append(JoinNumericIds(cpcPlanIds))
                    .Append(")");
            Setting.iExtraShadowIdea.Delete(key, whereSql.ToString(), DeleteAsyncCallbackEvnet);
        }

        /// <summary>
        /// Keeps only the entries that parse as long and writes them back in canonical form, e.g.
        /// {"007","x","12"} gives "7,12". The result is empty when nothing parses.
        /// </summary>
        private static string JoinNumericIds(string[] ids)
        {
            List<string> numericIds = new List<string>();
            foreach (string id in ids)
            {
                long value;
                if (long.TryParse(id, out value))
                {
                    numericIds.Add(value.ToString());
                }
            }
            return String.Join(",", numericIds);
        }

        /// <summary>
        /// Doubles single quotes for SQL string literals, e.g. O'Neil becomes O''Neil, and passes
        /// null through unchanged.
        /// </summary>
        private static string[] EscapeQuotes(string[] values)
        {
            return values.Select(v => v == null ? null : v.Replace("'", "''")).ToArray();
        }
    }
}
