/*
 * Holds one endTime and four change arrays, for plans, groups, items and ideas. It reuses the same
 * Changed*Type record classes that the narrower change responses use.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedIdResponse
    {
        public DateTime endTime{ set; get; }
        public ChangedCpcPlanIdType[] changedCpcPlanIds{ set; get; }
        public ChangedCpcGrpIdType[] changedCpcGrpIds{ set; get; }
        public ChangedCpcIdType[] changedCpcIds{ set; get; }
        public ChangedCpcIdeaIdType[] changedCpcIdeaIds{ set; get; }
        
    }
}
