/*
 * Non-shadow super-crown idea query whose SQL filters DeviceType on the PC value.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter.Query
{
    public class PcSuperCrownIdeaQuery : SuperCrownIdeaQuery
    {
        public override DeviceType DevType
        {
            get { return DeviceType.PC; }
        }
    }
}
