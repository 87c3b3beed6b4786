/*
 * Tag entry pairing an integer tagType and tagValue, each with its own description string.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.ColorTag
{
[Serializable]
    public class ColorTagType
    {
        public Int32 tagType{ set; get; }
        public string tagTypeDesc{ set; get; }
        public Int32 tagValue{ set; get; }
        public string tagValueDesc{ set; get; }
        
    }
}
