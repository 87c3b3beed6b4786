/*
 * Body with a startTime, the plan ids to query, and two boolean flags named for the group and
 * material levels.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcGrpIdRequestType
    {
        public DateTime startTime{ set; get; }
        public long[] cpcPlanIds{ set; get; }
        public bool cpcGrpLevel{ set; get; }
        public bool cpcMaterialLevel{ set; get; }
        
    }
}
