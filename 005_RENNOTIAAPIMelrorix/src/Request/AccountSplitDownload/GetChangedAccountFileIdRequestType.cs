/*
 * Has the same fields as SplitAccountFileType plus a startTime, which is typed here as a string
 * rather than the DateTime used by the Account change queries.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetChangedAccountFileIdRequestType
    {
        public string startTime{ set; get; }
        public long[] cpcPlanIds{ set; get; }
        public bool includeTemp{ set; get; }
        public bool includeQuality{ set; get; }
        public Int32 format{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
