using Melrorix.StartUp;
using RENNOTIA.API.Melrorix.CpcService;
using System.Collections;
using System.Collections.Generic;

namespace Melrorix.StartUp
{
    /// <summary>
    /// To compare the Cpc Types with CpcId
    /// </summary>
    public class CpcTypeComparer : IComparer<CpcType>
    {
        /// <summary>
        /// Orders CpcType by cpcId. CaseInsensitiveComparer compares strings without case and other
        /// IComparable values by their own ordering.
        /// </summary>
        int System.Collections.Generic.IComparer<CpcType>.Compare(CpcType cpcSource, CpcType cpcTarget)
        {
            // Create a case-insensitive CaseInsensitiveComparer.
            CaseInsensitiveComparer caseiComparer;
            caseiComparer = new CaseInsensitiveComparer();

            // A null cpcId sorts before any non-null id.
            return caseiComparer.Compare(cpcSource.cpcId, cpcTarget.cpcId);
        }
    }
}
