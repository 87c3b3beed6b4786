using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// One material that failed the check before upload.
    /// </summary>
    public class MCheckFailedModel
    {
        public int Failcode { get; set; }
        public string FailedReseaon { get; set; }
        public string GroupName { get; set; }
        public string name { get; set; }
        public string planname { get; set; }
        public string type { get; set; }

    }
}
