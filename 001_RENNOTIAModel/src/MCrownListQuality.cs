using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MCrownListQuality
    {
        public string AuditFailedReasons { get; set; }
        public string CpcExtraideaIds { get; set; }
        public bool PauseList { get; set; }
        public string StatusList { get; set; }

    }
}
