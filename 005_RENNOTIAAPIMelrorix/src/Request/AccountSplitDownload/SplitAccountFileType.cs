/*
 * Body for GetAccountFileIdRequest, holding plan ids, includeTemp and includeQuality flags, an
 * integer format code and optional extras in opt.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class SplitAccountFileType
    {
        public long[] cpcPlanIds{ set; get; }
        public bool includeTemp{ set; get; }
        public bool includeQuality{ set; get; }
        public Int32 format{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
