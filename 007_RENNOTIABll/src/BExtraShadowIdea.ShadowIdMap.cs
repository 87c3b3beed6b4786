/*
 * Builds lookup and SQL helper values for shadow ideas. It copies pause, picture and subchain
 * status from parallel lists onto map entries, and it prepares id lists and quoted strings for use
 * in SQL text.
 */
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
    public partial class BExtraShadowIdea
    {
        /// <summary>
        /// The four lists are read in parallel by index. Each status list must have at least as
        /// many entries as cpcExtraideaIdList. Ids with no entry in the dictionary are skipped, and
        /// entries not named in the list are left unchanged. A pause value of 1 sets Pause to true,
        /// and any other value sets it to false.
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
        /// Drops every id that does not parse as a long and writes the rest back in canonical form.
        /// For example, "12", "x", "007" gives "12,7". Empty input, or input with no numeric ids,
        /// gives an empty string.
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
        /// Doubles each single quote, so a'b becomes a''b, and null entries stay null.
        /// </summary>
        private static string[] EscapeQuotes(string[] values)
        {
            return values.Select(v => v == null ? null : v.Replace("'", "''")).ToArray();
        }
    }
}
