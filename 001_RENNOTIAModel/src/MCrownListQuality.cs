using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Status, pause and audit-failure results of crown lists, in parallel lists that start empty.
    /// </summary>
    public class MCrownListQuality
    {
        private List<string> cpcExtraideaIds = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();
        private List<string> auditFailedReasons = new List<string>();

        public List<string> CpcExtraideaIds
        {
            get { return cpcExtraideaIds; }
        }

        public List<int> StatusList
        {
            get { return statusList; }
        }

        public List<int> PauseList
        {
            get { return pauseList; }
        }

        public List<string> AuditFailedReasons
        {
            get { return auditFailedReasons; }
        }
    }
}
