/*
 * Sorts CpcExIdeaType items by cpcExtraIdeaId through CaseInsensitiveComparer, so string ids
 * compare without regard to case. Because Compare is implemented explicitly, it can only be called
 * through an IComparer reference.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melrorix.StartUp
{
    public class CpcExIdeaTypeComparer : IComparer<RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType>
    {
        #region IComparer<CpcExIdeaType> Members
        int IComparer<RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType>.Compare(RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType cpcSource, RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType cpcTarget)
        {
            return new CaseInsensitiveComparer().
                Compare(cpcSource.cpcExtraIdeaId, cpcTarget.cpcExtraIdeaId);
        } 
        #endregion
    }
}
