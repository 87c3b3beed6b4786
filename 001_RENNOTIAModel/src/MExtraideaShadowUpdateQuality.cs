using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MExtraideaShadowUpdateQuality
    {
        public bool PauseList { get; set; }
        public string PicStatusList { get; set; }
        public string Removes { get; set; }
        public string SubchainStatusList { get; set; }
        public string Updates { get; set; }

    }
}
