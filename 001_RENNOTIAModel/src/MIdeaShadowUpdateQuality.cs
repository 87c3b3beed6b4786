using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    public class MIdeaShadowUpdateQuality
    {
        public bool PauseList { get; set; }
        public string Removes { get; set; }
        public string StatusList { get; set; }
        public string Updates { get; set; }

    }
}
