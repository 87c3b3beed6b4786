using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 推广组
    /// </summary>
    public interface IGroupRepository : IMaterialBaseRepository
    {
        /// <summary>
        /// 获取错误日志读取失败列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="planuuids"></param>
        /// <returns></returns>
        IEnumerable<MCheckFailedModel> GetFailedList(DBKey dbKey, IEnumerable<string> planuuids);

        /// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="groups"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<Group> groups, Expression<Func<Group, object>> updateColumns = null, bool ifCountStatus = true);

        /// <summary>
        /// Input is plan primary keys and output is group primary keys. It does not work with
        /// uuids.
        /// </summary>
        IEnumerable<long> GetIdsByPlanIds(DBKey dbKey, IEnumerable<long> planidList);

        /// <summary>
        /// Takes no ifCountStatus flag, unlike InsertList in most material repositories.
        /// </summary>
        long InsertList(DBKey dbKey, IEnumerable<Group> list);

        /// <summary>
        /// 增量插入：只插入库中还没有的推广组
        /// </summary>
        long InsertIncrementList(DBKey dbKey, IEnumerable<Group> list);
    }
}
