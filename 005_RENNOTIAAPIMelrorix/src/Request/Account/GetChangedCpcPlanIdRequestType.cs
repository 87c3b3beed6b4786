/*
 * Body with a startTime and three boolean flags named for the plan, group and material levels; it
 * has no plan id list.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcPlanIdRequestType
    {
        public DateTime startTime{ set; get; }
        public bool cpcPlanLevel{ set; get; }
        public bool cpcGrpLevel{ set; get; }
        public bool cpcMaterialLevel{ set; get; }
        
    }
}
