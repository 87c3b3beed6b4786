using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Subchain of a shadow extra idea (ExtraShadowIdeaSubchain table).
    /// </summary>
    public class MExtraShadowIdeaSubchain
    {
        public string Extraideauuid { get; set; }
        public string Name { get; set; }
        public int Rank { get; set; }
        public MExtraShadowIdea ShadowExtraidea { get; set; }
        public long SubchainId { get; set; }
        public string Subchainuuid { get; set; }
        public string Url { get; set; }

    }
}
