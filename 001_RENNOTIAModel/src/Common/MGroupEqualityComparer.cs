/*
 * Treats two MGroup values as equal when their Groupuuid strings match, so hashed sets collapse
 * duplicate groups.
 */
using System.Collections.Generic;

namespace RENNOTIA.Model.Common
{
    public class MGroupEqualityComparer : IEqualityComparer<MGroup>
    {
        public bool Equals(MGroup x, MGroup y)
        {
            return x.Groupuuid == y.Groupuuid;
        }

        public int GetHashCode(MGroup obj)
        {
            return obj.Groupuuid.GetHashCode();
        }
    }
}
