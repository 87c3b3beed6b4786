using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MExtraideaQuality
    {
        public string CpcExtraideaIds { get; set; }
        public bool PauseList { get; set; }
        public string PicAuditFailedReasons { get; set; }
        public string PicStatusList { get; set; }
        public string SubchainAuditFailedReasons { get; set; }
        public string SubchainStatusList { get; set; }
        public string Validities { get; set; }

    }
}
