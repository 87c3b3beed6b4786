/*
 * Bag of optional extras for the color tag types, made of five arrays of string-keyed pairs:
 * string, int, long, float and double.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.ColorTag
{
[Serializable]
    public class OptType
    {
        public StringMapItemType[] optString{ set; get; }
        public IntMapItemType[] optInt{ set; get; }
        public LongMapItemType[] optLong{ set; get; }
        public FloatMapItemType[] optFloat{ set; get; }
        public DoubleMapItemType[] optDouble{ set; get; }
        
    }
}
