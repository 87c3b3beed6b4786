/*
 * Contract for Group records on the material, base and upload contracts. It covers upload counts
 * and lists by plan and group uuids, and deletes by plan uuids, group uuids or long ids. It also
 * provides lookups by plan, uuid or name, an id-to-uuid map, a groupid update, and batch insert
 * and update.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IGroupBusiness : IMaterialBusiness, IBaseBusiness, IUploadBusiness
    {
        /// <summary>
        /// Returns a long count for the given plan uuids.
        /// </summary>
        long CountPlansUploadCount(DBKey key, IEnumerable<string> planuuids);
        IEnumerable<Group> GetUploadGroups(DBKey key, IEnumerable<string> planuuids,
            IEnumerable<string> groupuuids);

        /// <summary>
        /// 删除计划下的所有推广组
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        int DeleteByCpcPlanuuid(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// 删除推广组，顺带删掉其所属示意图和创意
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="groupuuids"></param>
        /// <returns></returns>
        int DeleteByUUIDs(DBKey dbKey, IEnumerable<string> groupuuids);

        #region Models

        IEnumerable<Group> GetListByPlanUUIDs(DBKey dbKey, IEnumerable<string> planuuids);

        IEnumerable<long> GetIdsByPlanIds(DBKey dbKey, IEnumerable<long> planidList);

        long InsertList(DBKey dbKey, IEnumerable<Group> list);
        /// <summary>
        /// Declared with new, so it hides any same-signature InsertIncrementList inherited from the
        /// base contracts, and calls made through IGroupBusiness bind to this member.
        /// </summary>
        new long InsertIncrementList(DBKey dbKey, IEnumerable<Group> list);

        IEnumerable<Group> GetGroupByUuids(DBKey key, IEnumerable<string> groupuuids);

        /// <summary>
        /// Both name lookups take an array of names and a single plan uuid string.
        /// </summary>
        IEnumerable<Group> GetGroupsByName(DBKey dbKey, string[] names, string planuuids);
        IEnumerable<Group> GetGroupNamesByName(DBKey dbKey, string[] names, string planuuid);

        /// <summary>
        /// Maps long ids to string uuids for the given database.
        /// </summary>
        Dictionary<long, string> GetDicIdUUID(DBKey dbKey);

        int UpdateGroupid(DBKey dbKey, IEnumerable<Group> groups);

        int UpdateList(DBKey dbKey, IEnumerable<Group> groups, Expression<Func<Group, object>> updateColumns = null,
            bool ifCountStatus = true);

        #endregion

        /// <summary>
        /// Takes long ids, while DeleteByUUIDs takes string uuids.
        /// </summary>
        int DeleteWithOthersByIds(DBKey dbKey, IEnumerable<long> ids);
    }
}
