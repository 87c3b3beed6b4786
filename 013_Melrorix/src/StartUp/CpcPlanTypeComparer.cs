/*
 * Sorts CpcPlanType items by cpcPlanId, with string ids compared case-insensitively. Compare is
 * implemented explicitly, so pass an instance wherever an IComparer<CpcPlanType> is expected, such
 * as List.Sort.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melrorix.StartUp
{
    public class CpcPlanTypeComparer : IComparer<RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType>
    {
        #region IComparer<CpcPlanType> Members
        int IComparer<RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType>.Compare(RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType cpcSource, RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType cpcTarget)
        {
            return new CaseInsensitiveComparer().Compare(cpcSource.cpcPlanId,cpcTarget.cpcPlanId);
        }
        #endregion
    }
}
