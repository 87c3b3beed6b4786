/*
 * Groups an array of CpcExIdeaType records under one cpcGrpId.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea
{
[Serializable]
    public class CpcGrpExIdeaType
    {
        public long cpcGrpId{ set; get; }
        public CpcExIdeaType[] cpcExIdeaTypes{ set; get; }
        
    }
}
