using System;
using System.Collections.Generic;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Settings of the duplicate-keyword search: match kind, range, and whether deleted or paused keywords are left out.
    /// </summary>
    public class MAdvanceSearch
    {
        public bool Delete { get; set; }
        public bool Pause { get; set; }
        public SearchMatching Matching { get; set; }
        public SearchRepeat Repeat { get; set; }
        public List<string> Sqlwhere { get; set; }
    }
}
