using RENNOTIA.Model;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 提供关键词比较功能
    /// </summary>    
    public class KeyWordComparer : IEqualityComparer<MKeyWord>
    {
        public bool Equals(MKeyWord x, MKeyWord y)
        {
            // Same reference, including both null, counts as equal before any member is read.
            if (Object.ReferenceEquals(x, y))
            {
                return true;
            }
            if (x == null || y == null)
            {
                return false;
            }
            // Two keywords are equal only by KeyWorduuid; other fields such as the text are
            // ignored, so Distinct keeps one entry per uuid.
            return x.KeyWorduuid == y.KeyWorduuid;
        }

        public int GetHashCode(MKeyWord obj)
        {
            // Null hashes to 0, matching Equals treating two nulls as equal.
            if (obj == null)
            {
                return 0;
            }
            // A null KeyWorduuid hashes to 0 too, since Equals treats two null uuids as equal.
            return obj.KeyWorduuid == null ? 0 : obj.KeyWorduuid.GetHashCode();
        }
    }
}
