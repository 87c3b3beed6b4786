using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MIdeaUpdateQuality
    {
        public string AuditFailedReasons { get; set; }
        public string CpcIdeas { get; set; }
        public bool PauseList { get; set; }
        public string Qualities { get; set; }
        public string StatusList { get; set; }

    }
}
