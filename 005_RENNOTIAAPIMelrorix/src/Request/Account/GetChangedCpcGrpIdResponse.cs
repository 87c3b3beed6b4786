/*
 * Holds an endTime and an array of ChangedCpcGrpIdType entries.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcGrpIdResponse
    {
        public DateTime endTime{ set; get; }
        public ChangedCpcGrpIdType[] changedCpcGrpIds{ set; get; }
        
    }
}
