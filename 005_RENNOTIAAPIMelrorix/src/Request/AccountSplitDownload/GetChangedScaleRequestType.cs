/*
 * Body with a string startTime, plan ids and four boolean query flags. The flags are named for the
 * plan, group, cpc and idea scale arrays in GetChangedScaleResponse.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class GetChangedScaleRequestType
    {
        public string startTime{ set; get; }
        public long[] cpcPlanIds{ set; get; }
        public bool queryPlanChangedScale{ set; get; }
        public bool queryGroupChangedScale{ set; get; }
        public bool queryCpcChangedScale{ set; get; }
        public bool queryIdeaChangedScale{ set; get; }
        
    }
}
