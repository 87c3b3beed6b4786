using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MGroupQuality
    {
        public string CpcGrpIds { get; set; }
        public bool PauseList { get; set; }
        public string StatusList { get; set; }

    }
}
