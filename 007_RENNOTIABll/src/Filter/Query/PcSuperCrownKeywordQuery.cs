/*
 * Super-crown keyword query whose SQL filters DeviceType on the PC value.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter.Query
{
    public class PcSuperCrownKeywordQuery : SuperCrownKeywordQuery
    {
        public override DeviceType DevType
        {
            get { return DeviceType.PC; }
        }
    }
}
