/*
 * Extra idea record tied to a group through cpcGrpId, with a pause flag, an integer device type,
 * subchain and picture parts, and optional extras.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.CpcExtraIdea
{
[Serializable]
    public class CpcExIdeaType
    {
        public long cpcExtraIdeaId{ set; get; }
        public long cpcGrpId{ set; get; }
        public bool pause{ set; get; }
        public Int32 cpcExtraIdeaDeviceType{ set; get; }
        public ExIdeaSubChainType[] exIdeaSubChains{ set; get; }
        public ExIdeaPicType exIdeaPic{ set; get; }
        /// <summary>
        /// Four integer check status fields follow, one for each of the picture, the subchains and
        /// their two modified forms.
        /// </summary>
        public Int32 picCheckStatus{ set; get; }
        public Int32 subChainCheckStatus{ set; get; }
        public Int32 picModiCheckStatus{ set; get; }
        public Int32 subChainModiCheckStatus{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
