/*
 * Holds an isSupport flag, a lastChangeTime and four long arrays.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetChangedScaleResponse
    {
        public bool isSupport{ set; get; }
        public DateTime lastChangeTime{ set; get; }
        /// <summary>
        /// The four arrays are named for the plan, group, cpc and idea levels, matching the four
        /// query flags in the request.
        /// </summary>
        public long[] planChangedScale{ set; get; }
        public long[] groupChangedScale{ set; get; }
        public long[] cpcChangedScale{ set; get; }
        public long[] ideaChangedScale{ set; get; }
        
    }
}
