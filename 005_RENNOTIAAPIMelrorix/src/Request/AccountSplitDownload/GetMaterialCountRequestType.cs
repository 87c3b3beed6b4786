/*
 * Body with plan ids and a downloadType given as a string.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetMaterialCountRequestType
    {
        public long[] cpcPlanIds{ set; get; }
        public string downloadType{ set; get; }
        
    }
}
