/*
 * Sorts CpcIdeaType items by cpcIdeaId. CaseInsensitiveComparer compares two strings ignoring case
 * under the current culture, and other values by their default ordering.
 */
using System.Collections;
using System.Collections.Generic;

namespace Melrorix.StartUp
{
    public class CpcIdeaTypeComparer : IComparer<RENNOTIA.API.Melrorix.CpcIdeaService.CpcIdeaType>
    {
        #region IComparer<CpcIdeaType> Members
        int IComparer<RENNOTIA.API.Melrorix.CpcIdeaService.CpcIdeaType>.Compare(RENNOTIA.API.Melrorix.CpcIdeaService.CpcIdeaType cpcSource, RENNOTIA.API.Melrorix.CpcIdeaService.CpcIdeaType cpcTarget)
        {
            return new CaseInsensitiveComparer().
                Compare(cpcSource.cpcIdeaId, cpcTarget.cpcIdeaId);
        } 
        #endregion
    }
}
