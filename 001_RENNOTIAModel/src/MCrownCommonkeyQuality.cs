/*
 * Collects idea IDs, status and pause codes and audit-failure reasons from a quality update, in
 * four lists created with the object. The getter-only properties return those same lists, so
 * callers fill them in place and never find them null.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 更新创意质量度的结果
    /// </summary>
    public class MCrownCommonkeyQuality
    {
        private List<string> cpcExIdeaIdList = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();
        private List<string> auditFailedReasonList = new List<string>();

        public List<string> CpcExtraideaIds { get { return cpcExIdeaIdList; } }

        public List<int> StatusList { get { return statusList; } }

        public List<int> PauseList { get { return pauseList; } }
        public List<string> AuditFailedReasons { get { return auditFailedReasonList; } }

    }
}
