using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Which materials a download takes.
    /// </summary>
    public class DataDownLoadType
    {
        public string DownloadString { get; set; }
        public bool IsCrownCommonKeyDown { get; set; }
        public bool IsCrownListDown { get; set; }
        public bool IsExtraideaDown { get; set; }
        public bool IsIdeaDown { get; set; }
        public bool IsInputStyleDown { get; set; }
        public bool IsKwdDown { get; set; }
        public bool IsSuperCrownDown { get; set; }
        public string isCrownCommonKeyDown { get; set; }
        public string isCrownListDown { get; set; }

    }
}
