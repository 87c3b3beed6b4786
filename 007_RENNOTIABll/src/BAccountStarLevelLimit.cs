/*
 * Thin static front for account star level limits: both methods pass their DBKey and arguments
 * straight to Setting.iAccountStarLevelLimit and add no logic of their own.
 */
using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.Bll
{
    public class BAccountStarLevelLimit
    {
        public static void ClearAndUpdateAllLimits(DBKey key, List<MAccountStarLevelLimit> list)
        {
            Setting.iAccountStarLevelLimit.ClearAndUpdateAllLimits(key, list);
        }

        public static List<MAccountStarLevelLimit> GetAllLimits(DBKey key)
        {
            return Setting.iAccountStarLevelLimit.GetAllLimits(key);
        }
    }
}
