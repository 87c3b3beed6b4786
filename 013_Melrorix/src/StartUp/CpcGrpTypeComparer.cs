/*
 * Sorts CpcGrpType items by cpcGrpId using a new CaseInsensitiveComparer on each call. String ids
 * compare ignoring case, and a null id sorts before any non-null one.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melrorix.StartUp
{
    public class CpcGrpTypeComparer : IComparer<RENNOTIA.API.Melrorix.CpcGrpService.CpcGrpType>
    {
        #region IComparer<CpcGrpType> Members
        int IComparer<RENNOTIA.API.Melrorix.CpcGrpService.CpcGrpType>.Compare(RENNOTIA.API.Melrorix.CpcGrpService.CpcGrpType cpcSource, RENNOTIA.API.Melrorix.CpcGrpService.CpcGrpType cpcTarget)
        {
            return new CaseInsensitiveComparer().Compare(cpcSource.cpcGrpId, cpcTarget.cpcGrpId);
        }
        #endregion
    }
}
