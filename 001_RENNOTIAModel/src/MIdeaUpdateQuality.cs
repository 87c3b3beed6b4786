using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Status, pause, audit-failure and quality results of creatives, in parallel lists that start empty.
    /// </summary>
    public class MIdeaUpdateQuality
    {
        private List<string> cpcIdeas = new List<string>();
        private List<int> statusList = new List<int>();
        private List<int> pauseList = new List<int>();
        private List<string> auditFailedReasons = new List<string>();
        private List<long> qualities = new List<long>();

        public List<string> CpcIdeas
        {
            get { return cpcIdeas; }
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

        public List<long> Qualities
        {
            get { return qualities; }
        }
    }
}
