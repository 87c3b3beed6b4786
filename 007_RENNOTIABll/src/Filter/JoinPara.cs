/*
 * Holds the settings of a JoinNameFilter. The Sc properties describe the first, name-based match,
 * and the Join properties describe the condition applied to the second table with the ids found.
 */
using RENNOTIA.Model;

using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter
{
    public class JoinPara
    {
        /// <summary>
        /// 当前筛选条件对应的表名
        /// </summary>
        public EMAdvanceSearchType ScTab { get; set; }

        /// <summary>
        /// This is the column matched in the first stage; NameFilter removes any C_ text from it
        /// before building conditions.
        /// </summary>
        public string ScColuName { get; set; }

        public SearchSign ScSearch { get; set; }

        public List<string> ScValues { get; set; }

        /// <summary>
        /// 关联附加条件的字段名称
        /// </summary>
        public string JoinName { get; set; }

        /// <summary>
        /// 要附加过滤的表名
        /// </summary>
        public EMAdvanceSearchType JoinTab { get; set; }

        /// <summary>
        /// 附加的查询条件
        /// </summary>
        public SearchSign JoinSearch { get; set; }
    }
}
