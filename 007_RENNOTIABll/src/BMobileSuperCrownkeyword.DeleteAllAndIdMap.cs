/*
 * Deletes every super-crown keyword row for a database key, and copies status fields from parallel
 * lists onto keyword objects matched by id. A helper joins escaped strings with a
 * quote-comma-quote separator for SQL text.
 */
using RENNOTIA.Model;
using RENNOTIA.Common;
using System.Data;

namespace RENNOTIA.Bll
{
    using Bll.Filter;
    using DalSqlite.Common;
    using Log;
    using Model.ColumnName;
    using Model.MelrorixEnum;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;

    public partial class BMobileSuperCrownkeyword
    {
        #region 快速搜索

        #endregion 快速搜索


        private static string JoinSql(IEnumerable<string> values)
        {
            // Only the separators carry quotes, so the caller supplies the outer ones; values a
            // and b, if EscapeSql leaves them as they are, give a','b.
            return string.Join("','", values.Select(v => EscapeSql(v)).ToArray());
        }
        #region Update

        #endregion
        #region 判断其他状态是否出错

        #endregion
        #region 删除

        #endregion

        /// <summary>
        /// 删除该设备类型的全部关键词
        /// </summary>
        /// <param name="key"></param>
        public static void DeleteAll(DBKey key)
        {
            // Rows are matched by the integer value of DeviceType.SuperCrown, so keywords of other
            // device types are kept.
            StringBuilder sbWhere = new StringBuilder(" where ").Append("DeviceType=").Append((int)DeviceType.SuperCrown);
            Setting.iSuperCrownkeyword.Delete(key, sbWhere.ToString(), null);
        }
        #region 刷新关键词状态


        private static void SetkeywordIDDic(List<string> cpcSupercrownideaIdList, List<int> statusList, List<int> pauseList, List<long> qualities, List<string> auditfailedReasons, List<string> notshowReasons, List<int> isShows, Dictionary<string, MSuperCrownkeyword> keywordIDDic, int ctAuditfailedReasons, int ctNotshowReasons)
        {
            // Every list is read at index i, so each unguarded list must be at least as long as
            // the id list or indexing throws; ids not in the dictionary are skipped.
            for (int i = 0; i < cpcSupercrownideaIdList.Count; i++)
            {
                string cpcSupercrownideaid = cpcSupercrownideaIdList[i];
                if (keywordIDDic.ContainsKey(cpcSupercrownideaid))
                {
                    keywordIDDic[cpcSupercrownideaid].Pause = pauseList[i] == 1;
                    keywordIDDic[cpcSupercrownideaid].Status = (StatusAll)statusList[i];
                    keywordIDDic[cpcSupercrownideaid].CpcQuality = qualities[i];
                    // With three ids and a count of 2, the third keyword keeps its old reason.
                    if (ctAuditfailedReasons > i) keywordIDDic[cpcSupercrownideaid].AuditFailedReason = auditfailedReasons[i];
                    if (ctNotshowReasons > i) keywordIDDic[cpcSupercrownideaid].NotShowReason = notshowReasons[i];
                    keywordIDDic[cpcSupercrownideaid].IsShow = (long)isShows[i];
                }
            }
        }
        #endregion

        #region 更新制定元素

        #endregion

    }
}
