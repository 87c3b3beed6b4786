/*
 * Shadow super-crown idea query whose SQL filters DeviceType on the mobile value.
 */
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter.Query
{
    public class MobileSuperCrownIdeaShadowQuery : SuperCrownIdeaShadowQuery
    {
        public override DeviceType DevType
        {
            get { return DeviceType.Mobile; }
        }
    }
}
