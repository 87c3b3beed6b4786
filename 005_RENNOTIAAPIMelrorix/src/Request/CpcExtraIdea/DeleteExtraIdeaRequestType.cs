/*
 * Body listing the extra idea ids to delete, as a long array.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea
{
[Serializable]
    public class DeleteExtraIdeaRequestType
    {
        public long[] exIdeaIds{ set; get; }
        
    }
}
