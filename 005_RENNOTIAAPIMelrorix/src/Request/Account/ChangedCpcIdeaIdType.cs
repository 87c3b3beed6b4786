/*
 * Serializable record of one changed idea, giving its id plus its group and plan ids.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class ChangedCpcIdeaIdType
    {
        public Int32 @operator{ set; get; }
        public long cpcIdeaId{ set; get; }
        public long cpcGrpId{ set; get; }
        public long cpcPlanId{ set; get; }
        
    }
}
