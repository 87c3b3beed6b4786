/*
 * Holds an endTime and an array of ChangedCpcPlanIdType entries.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcPlanIdResponse
    {
        public DateTime endTime{ set; get; }
        public ChangedCpcPlanIdType[] changedCpcPlanIds{ set; get; }
        
    }
}
