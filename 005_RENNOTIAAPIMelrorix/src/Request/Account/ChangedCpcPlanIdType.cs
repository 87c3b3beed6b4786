/*
 * Serializable record of one changed plan: an operator code and the plan id.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class ChangedCpcPlanIdType
    {
        public Int32 @operator{ set; get; }
        public long cpcPlanId{ set; get; }
        
    }
}
