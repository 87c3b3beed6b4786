/*
 * Holds the criteria of one KR query: words to include and exclude, filter types, two flags and a
 * device type stored as an integer.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model.Common
{
    public class MyKRQueryModel
    {
        public List<string> IncludeKeywords { get; set; }

        public List<string> ExcludeKeywords { get; set; }

        public List<MelrorixEnum.KRFilterType> KRFilterTypes { get; set; }

        public bool IsRegionWord { get; set; }

        public bool IsKeyRecommendHasKeys { get; set; }

        public int DeviceType { get; set; }
    }
}
