/*
 * Gathers idea ids, status values, pause values and audit failure reasons in lists created along
 * with the object. Callers read and fill these lists through getter-only properties.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MSupercrownideaQuality
    {
        /// <summary>
        /// No property can replace these lists, so each reference stays non-null for the object's
        /// whole life.
        /// </summary>
        private List<string> cpcSupercrownideaIdList = new List<string>();

        public List<string> CpcSupercrownideaIds
        {
            get { return cpcSupercrownideaIdList; }
        }

        private List<string> cpcSupercrownShadowideaIdList = new List<string>();

        private List<int> statusList = new List<int>();
        /// <summary>
        /// 创意状态列表<ProductStatus>，当列表中的值为NoQualityInfo时，Quality的信息没有更新
        /// </summary>
        public List<int> StatusList
        {
            get { return statusList; }
        }

        private List<int> pauseList = new List<int>();

        public List<int> PauseList
        {
            get { return pauseList; }
        }

        /// <summary>
        /// Audit failure reasons are kept as strings, unlike the integer status and pause lists.
        /// </summary>
        private List<string> auditFailedReasonList = new List<string>();

        public List<string> AuditFailedReasons
        {
            get { return auditFailedReasonList; }
        }
    }
}
