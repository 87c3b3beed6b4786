using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 单个账户可控的计划与组
    /// </summary>
    public class TreeViewModel
    {
        /// <summary>
        /// 关联的客户标识
        /// </summary>
        public string AccUUID { get; set; }
        /// <summary>
        /// 账户ID
        /// </summary>
        public long AccountID { get; set; }
        /// <summary>
        /// 账户下所有计划ID
        /// </summary>
        public List<string> Planuuids { get; set; }

        /// <summary>
        /// Numeric counterparts of Planuuids, kept as a separate list with no enforced pairing.
        /// </summary>
        public List<long> PlanIds { get; set; }
        /// <summary>
        /// 每个计划下的所有组ID
        /// </summary>
        public Dictionary<string, List<string>> Groupuuids { get; set; }

        /// <summary>
        /// Group details; Groupuuids holds only the ids per plan uuid.
        /// </summary>
        public List<MGroup> GroupModels { get; set; }

    }
}
