using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Picture of a shadow extra idea (ExtraShadowIdeaPic table).
    /// </summary>
    public class MExtraShadowIdeaPic
    {
        public string Extraideauuid { get; set; }
        public string Pic { get; set; }
        public string PicCdnUrl { get; set; }
        public long PicId { get; set; }
        public string PicUrl { get; set; }
        public string Picuuid { get; set; }
        public MExtraShadowIdea ShadowExtraidea { get; set; }

    }
}
