/*
 * Holds an endTime plus two arrays, one of ChangedCpcIdType entries and one of
 * ChangedCpcIdeaIdType entries.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcMaterialIdResponse
    {
        public DateTime endTime{ set; get; }
        public ChangedCpcIdType[] changedCpcIds{ set; get; }
        public ChangedCpcIdeaIdType[] changedCpcIdeaIds{ set; get; }
        
    }
}
