/*
 * Declares data access for MaterialStyleGrp entities: single and list queries, predicate delete,
 * and batch insert and update. It also returns binding counts per MaterialType, either across
 * several types or for one type over given target uuids minus excluded style uuids. It inherits no
 * base repository, so none of the shared base or material methods belong to this contract.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 推荐样式组
    /// </summary>
    public interface IMaterialStyleGrpRepository
    {
        /// <summary>
        /// Returns one entity rather than a sequence, and the predicate is optional with a default
        /// of null.
        /// </summary>
        MaterialStyleGrp GetSingle(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null);
        /// <summary>
        /// Ordering and partial columns are expression selectors, and all three expression
        /// arguments default to null.
        /// </summary>
        IEnumerable<MaterialStyleGrp> GetList(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null,
                                                     Expression<Func<MaterialStyleGrp, object>> orderField = null, Expression<Func<MaterialStyleGrp, object>> partialColumns = null);

        int Delete(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null);
        /// <summary>
        /// A two-argument Delete call resolves to the overload above because it needs no defaults,
        /// so pass ifCountStatus explicitly to reach this one.
        /// </summary>
        int Delete(DBKey dbKey, Expression<Func<MaterialStyleGrp, bool?>> predicate = null, bool ifCountStatus = true);

        long InsertList(DBKey dbKey, IEnumerable<MaterialStyleGrp> list, bool ifCountStatus = true);

        /// <summary>
        /// 更新推荐样式组
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="MaterialStyles"></param>
        /// <param name="updateColumns"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<MaterialStyleGrp> MaterialStyles, Expression<Func<MaterialStyleGrp, object>> updateColumns, bool ifCountStatus = true);

        /// <summary>
        /// 获取各类型物料绑定计数
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="materialTypes"></param>
        /// <returns></returns>
        IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType[] materialTypes);

        /// <summary>
        /// 给定计划/推广组绑定的某类样式物料数，不计notIncludeMaterialStyleUUIDs中的样式
        /// </summary>
        IEnumerable<MaterialStyleBindCount> GetBindCount(DBKey dbKey, MelrorixEnum.MaterialType materialType, IEnumerable<string> targetUUIDs, IEnumerable<string> notIncludeMaterialStyleUUIDs);

    }
}
