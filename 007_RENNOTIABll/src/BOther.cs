/*
 * A static front for counting, upload bookkeeping and color-tag calls: almost every method
 * forwards to Setting.iOther, while the two count-refresh methods call DOther directly. It keeps
 * no state, and every method passes the caller's DBKey through unchanged. Its only logic of its
 * own is three guards that return -1 or null before any store call when the input is missing.
 */
using System.Collections.Generic;
using SG.Dal;
using RENNOTIA.DalSqlite;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Log;

namespace RENNOTIA.Bll
{
    public class BOther
    {
        #region 获取符合条件创意的数量
        /// <summary>
        /// 获取符合条件计划的数量和分组的数量
        /// </summary>
        public static Dictionary<string, int> GetAllOnlineTypePlan(DBKey key)
        {
            return Setting.iOther.GetAllOnlineTypePlan(key);
        }
        /// <summary>
        /// 获取分组值
        /// </summary>
        public static Dictionary<string, int> GetAllOnlineTypeGroup(DBKey key, string planuuid)
        {
            return Setting.iOther.GetAllOnlineTypeGroup(key, planuuid);
        }
        /// <summary>
        /// 获取符合条件计划的数量和分组的数量
        /// </summary>
        public static Dictionary<string, int> GetAllErrorCodePlan(DBKey key)
        {
            return Setting.iOther.GetAllErrorCodePlan(key);
        }
        /// <summary>
        /// 获取分组值
        /// </summary>
        public static Dictionary<string, int> GetAllErrorCodeGroup(DBKey key, string planuuid)
        {
            return Setting.iOther.GetAllErrorCodeGroup(key, planuuid);
        }
        /// <summary>
        /// 更新状态计数
        /// </summary>
        public static void UpdateLocalStateCount(DBKey key,List<string> grpuuids)
        {
            // Unlike the reads above, the count refreshes call DOther directly instead of going
            // through Setting.iOther.
            DOther.UpdateLocalStateCount(key, grpuuids);
        }
        /// <summary>
        /// 更新标记计数
        /// </summary>
        public static void UpdateTagCount(DBKey key, List<string> grpuuids)
        {
            DOther.UpdateTagCount(key, grpuuids);
        }
        #endregion

        #region 获得上载状态的计数
        public static List<UploadInfoModel> GetUploadCount(DBKey key, List<string> planUUids)
        {
            return Setting.iOther.GetUploadCount(key, planUUids);
        }
        /// <summary>
        /// Uplaod计划的Planid
        /// </summary>
        public static int UpdatePlanID(DBKey key, MPlan plan)
        {
            // A null plan yields -1 without reaching the store, so -1 means no update was
            // attempted.
            if (plan == null)
            {
                return -1;
            }
            return Setting.iOther.UploadPlanUUids(key, plan);
        }
        /// <summary>
        /// 更新所有分组的RealGroupId
        /// </summary>
        public static int UpdateGroupid(DBKey key, List<MGroup> list)
        {
            // Null and empty lists both return -1 before the store is called; an empty MGroup list
            // never issues an update.
            if (list == null || list.Count == 0)
            {
                return -1;
            }

            return Setting.iOther.UploadGroupIDs(key, list);
        }
        public static string[] GetPlanNameAndGroupName(DBKey key, string cpctype, string uuid)
        {
            // Both the type and the uuid are required. If either is null or empty the method
            // returns null instead of an array, so callers must null-check the result.
            if (string.IsNullOrEmpty(cpctype) || string.IsNullOrEmpty(uuid))
                return null;
            return Setting.iOther.GetPlanNameAndGroupName(key, cpctype, uuid);
        }

        /// <summary>
        /// Takes a single plan uuid and returns the store's to-upload count for it unchanged.
        /// </summary>
        public static int get2uploadcountByPlanuuids(DBKey key, string planuuid)
        {
            return Setting.iOther.GetTouploadCountByPlanuuid(key, planuuid);
        }

        public static int get2uploadcountBygroupuuids(DBKey key, string groupuuid)
        {
            return Setting.iOther.GetTouploadCountByGroupuuid(key, groupuuid);
        }
        #endregion

        #region 彩色标记

        public static int SaveColorTag(DBKey key, List<MColorTag> list)
        {
            return Setting.iOther.SaveColorTag(key, list);
        }

        public static List<MColorTag> GetColorTags(DBKey key)
        {
            return Setting.iOther.GetColorTags(key);
        }

        #endregion
    }
}
