/*
 * Serializable record of one changed item, giving its own id plus its group and plan ids.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class ChangedCpcIdType
    {
        public Int32 @operator{ set; get; }
        public long cpcId{ set; get; }
        public long cpcGrpId{ set; get; }
        public long cpcPlanId{ set; get; }
        
    }
}
