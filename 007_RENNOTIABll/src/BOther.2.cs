/*
 * Static business-layer entry points for plan, group, upload-count and color-tag data. Apart from
 * a few input guards they do no work of their own. Most calls forward to the data-access object
 * held in Setting.iOther, while the local-state and tag count updates go straight to DOther. The
 * DBKey argument is passed through unchanged to pick the database.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Model.ColumnName;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.DalSqlite;

namespace RENNOTIA.Bll
{
    public class BOther
    {
        public static Dictionary<string, int> GetAllOnlineTypePlan(DBKey key) {
            return Setting.iOther.GetAllOnlineTypePlan(key);
        }

        public static Dictionary<string, int> GetAllOnlineTypeGroup(DBKey key, string planuuid) {
            return Setting.iOther.GetAllOnlineTypeGroup(key, planuuid);
        }

        public static Dictionary<string,int> GetAllErrorCodePlan(DBKey key)
        {
            return Setting.iOther.GetAllErrorCodePlan(key);
        }

        public static Dictionary<string, int> GetAllErrorCodeGroup(DBKey key, string planuuid)
        {
            return Setting.iOther.GetAllErrorCodeGroup(key, planuuid);
        }

        /// <summary>
        /// Goes to DOther directly rather than through Setting.iOther, as do both UpdateTagCount
        /// overloads below.
        /// </summary>
        public static void UpdateLocalStateCount(DBKey key,List<string> grpuuids) {
            DOther.UpdateLocalStateCount(key, grpuuids);
        }

        public static void UpdateTagCount(DBKey key, List<string> grpuuids) {
            DOther.UpdateTagCount(key, grpuuids);
        }

        /// <summary>
        /// This overload takes counts already keyed by group uuid instead of a bare list of group
        /// uuids.
        /// </summary>
        public static void UpdateTagCount(DBKey key, Dictionary<string, int> groupTagCount) {
            DOther.UpdateTagCount(key, groupTagCount);
        }

        public static List<UploadInfoModel> GetUploadCount(DBKey key, List<string> planUUids) {
            return Setting.iOther.GetUploadCount(key, planUUids);
        }

        /// <summary>
        /// A null plan returns -1 without touching the database; otherwise the result of
        /// UploadPlanUUids is returned as it is.
        /// </summary>
        public static int UpdatePlanID(DBKey key, MPlan plan) {
            if (plan == null) {
                return -1;
            }
            return Setting.iOther.UploadPlanUUids(key, plan);
        }

        /// <summary>
        /// A null or empty list returns -1 before any database call; otherwise the result of
        /// UploadGroupIDs is passed back.
        /// </summary>
        public static int UpdateGroupid(DBKey key, List<MGroup> list) {
            if (list == null || list.Count == 0) {
                return -1;
            }
            return Setting.iOther.UploadGroupIDs(key, list);
        }

        
        /// <summary>
        /// 检索推广计划名称和推广组名称
        /// </summary>
        /// <param name="key">数据库连接</param>
        /// <param name="cpctype">当前的对象类型</param>
        /// <param name="uuid">当前对象的uuid</param>
        /// <returns>(0)推广计划名称 
        ///          (1)推广组名称</returns>
        public static string[] GetPlanNameAndGroupName(DBKey key, string cpctype, string uuid) {
            // If either input is null or empty the method returns null rather than an array, so
            // callers must check before reading index 0 or 1.
            if (string.IsNullOrEmpty(cpctype) || string.IsNullOrEmpty(uuid)) {
                return null;
            }
            return Setting.iOther.GetPlanNameAndGroupName(key, cpctype, uuid);
        }

        public static int get2uploadcountByPlanuuids(DBKey key,string planuuid) {
            return Setting.iOther.GetTouploadCountByPlanuuid(key, planuuid);
        }

        public static int get2uploadcountBygroupuuids(DBKey key, string groupuuid) {
            return Setting.iOther.GetTouploadCountByGroupuuid(key, groupuuid);
        }

        /// <summary>
        /// 新增/修改颜色标记
        /// </summary>
        /// <param name="list"/>
        /// <returns>保存成功的条数(大于等于0则成功)</returns>
        public static int SaveColorTag(DBKey key, List<MColorTag> list) {
            // The count comes straight from SaveColorTag; per the summary, zero or more means
            // success, so a negative value marks a failed save.
            return Setting.iOther.SaveColorTag(key, list);
        }

        public static List<MColorTag> GetColorTags(DBKey key) {
            return Setting.iOther.GetColorTags(key);
        }
    }
}
