/*
 * Super-crown idea query whose device type is fixed to the Movile value; everything else comes
 * from its base.
 */
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter.Query
{
    public class MobileSuperCrownIdeaQuery : SuperCrownIdeaQuery
    {
        public override MelrorixEnum.DeviceType DevType
        {
            get
            {
                return MelrorixEnum.DeviceType.Movile;
            }
        }
    }
}
