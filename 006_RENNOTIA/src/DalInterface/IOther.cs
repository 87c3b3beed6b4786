using System.Collections.Generic;
using RENNOTIA.Model;

namespace RENNOTIA.DalInterface
{
    /// <summary>
    /// Queries that span several tables: error and changed-item lookups, upload counts and colour
    /// tags.
    /// </summary>
    public interface IOther
    {
        /// <summary>
        /// 账户数据查询界面，查询出错的planuuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        HashSet<string> GetErrorGroups(DBKey key);


        /// <summary>
        /// 账户数据查询界面，查询“发生修改”的planuuid
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        HashSet<string> GetUpdateGroups(DBKey key);

        /// <summary>
        /// 获取所有的错误提示
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Dictionary<string, int> GetAllErrorCodePlan(DBKey key);

        /// <summary>
        /// 获取某个计划下的所有错误提示
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        Dictionary<string, int> GetAllErrorCodeGroup(DBKey key, string planuuid);
        /// <summary>
        /// 获取所有的在下线类型
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        Dictionary<string, int> GetAllOnlineTypePlan(DBKey key);

        /// <summary>
        /// 获取某个儿计划下所有在下线类型
        /// </summary>
        /// <param name="key"></param>
        /// <param name="planuuid"></param>
        /// <returns></returns>
        Dictionary<string, int> GetAllOnlineTypeGroup(DBKey key, string planuuid);


        /// <summary>
        /// Upload counts are returned only for the campaigns listed in planuuids.
        /// </summary>
        List<UploadInfoModel> GetUploadCount(DBKey key, List<string> planuuids);

        /// <summary>
        /// Counts items still waiting to upload under one campaign.
        /// </summary>
        int GetTouploadCountByPlanuuid(DBKey key, string planuuid);
        /// <summary>
        /// The parameter is named planuuid, but the method name says it counts by ad group uuid.
        /// </summary>
        int GetTouploadCountByGroupuuid(DBKey key, string planuuid);

        /// <summary>
        /// Writes values back to the campaign after upload and returns the number of rows affected.
        /// </summary>
        int UploadPlanUUids(DBKey key, MPlan plan);
        /// <summary>
        /// Writes values back to each listed ad group after upload and returns the number of rows
        /// affected.
        /// </summary>
        int UploadGroupIDs(DBKey key, List<MGroup> list);

        /// <summary>
        /// cpctype selects which kind of record uuid refers to; the result holds the campaign name
        /// and group name.
        /// </summary>
        string[] GetPlanNameAndGroupName(DBKey key, string cpctype, string uuid);

        /// <summary>
        /// Returns the number of colour tag rows saved.
        /// </summary>
        int SaveColorTag(DBKey key, List<MColorTag> list);

        /// <summary>
        /// Returns only the colour tags whose type is tagType.
        /// </summary>
        List<MColorTag> GetColorTag(DBKey key, int tagType);

        /// <summary>
        /// Returns colour tags of every type.
        /// </summary>
        List<MColorTag> GetColorTags(DBKey key);
    }
}
