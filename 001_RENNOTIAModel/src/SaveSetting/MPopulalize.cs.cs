/*
 * Holds a preview choice between PC and other devices, and a region and subregion index.
 */
using System;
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
            // The index is the position of "北京" in the dictionary's key order. IndexOf returns -1
            // if that key is absent.
            RegionIndex = RegionService.GetProvinceStrCityStrDic()
                .Keys.ToList().IndexOf("北京");
            SubRegionIndex = 0;
        }
    }
}
