/*
 * Stores a saved region choice: a PC flag plus region and sub-region indexes.
 */
using System.Linq;

namespace RENNOTIA.Model.SaveSetting
{
    public class MPopulalize
    {
        public bool IsPc { get; set; }

        public int RegionIndex { get; set; }

        public int SubRegionIndex { get; set; }

        public MPopulalize()
        {
            IsPc = true;
            // Position of the 北京 key in the dictionary's key order; IndexOf gives -1 if it is
            // absent.
            RegionIndex = RegionService.GetProvinceStrCityStrDic().Keys.ToList().IndexOf("北京");
            SubRegionIndex = 0;
        }
    }
}
