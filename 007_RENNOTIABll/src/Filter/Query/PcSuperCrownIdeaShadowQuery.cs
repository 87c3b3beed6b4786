/*
 * Shadow super-crown idea query whose SQL filters DeviceType on the PC value.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter.Query
{
    public class PcSuperCrownIdeaShadowQuery : SuperCrownIdeaShadowQuery
    {
        public override DeviceType DevType
        {
            get { return DeviceType.PC; }
        }
    }
}
