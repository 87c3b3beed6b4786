/*
 * Declares refreshes of per-group local-state and tag counts, either recomputed from a set of
 * uuids or written from a ready string-to-count map.
 */
using RENNOTIA.Model;
using System.Collections.Generic;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IOtherBusiness
    {
        void UpdateLocalStateCount(DBKey dbKey, IEnumerable<string> grpuuids);
        void UpdateLocalStateCount(DBKey dbKey, Dictionary<string, int> groupLocalStateCount);

        void UpdateTagCount(DBKey dbKey, IEnumerable<string> grpuuids);

        void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount);

    }
}
