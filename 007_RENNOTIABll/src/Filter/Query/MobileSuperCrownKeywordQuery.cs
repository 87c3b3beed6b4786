/*
 * Super-crown keyword query whose SQL filters DeviceType on the mobile value.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter.Query
{
    public class MobileSuperCrownKeywordQuery : SuperCrownKeywordQuery
    {
        public override DeviceType DevType
        {
            get { return DeviceType.Mobile; }
        }
    }
}
