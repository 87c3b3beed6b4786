using System.Collections.Generic;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// One recommended word as the keyword research screen lists it (from the KR service's result).
    /// </summary>
    public class KRResultType
    {
        public string Word { get; set; }
        public int BroadPV { get; set; }
        public int Competition { get; set; }
        public string CpcPlanName { get; set; }
        public string CpcGrpName { get; set; }
        public string SeedWord { get; set; }
        public List<KRFilterType> Flag { get; set; }
    }
}
