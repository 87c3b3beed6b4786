/*
 * Treats two MPlan values as equal when their Planuuid strings match, so hashed sets collapse
 * duplicate plans.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model.Common
{
    public class MPlanEqualityComparer : IEqualityComparer<MPlan>
    {
        public bool Equals(MPlan x, MPlan y)
        {
            return x.Planuuid == y.Planuuid;
        }

        public int GetHashCode(MPlan obj)
        {
            return obj.Planuuid.GetHashCode();
        }
    }
}
