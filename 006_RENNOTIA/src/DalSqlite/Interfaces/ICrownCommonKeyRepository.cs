using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// Repository for CrownCommonKey entities. It combines the material and base contracts and adds
    /// typed overloads.
    /// </summary>
    public interface ICrownCommonKeyRepository : IMaterialBaseRepository, IBaseRepository
    {
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        int Delete(DBKey dbKey, Expression<Func<CrownCommonKey, Nullable<bool>>> predicate = null);
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="predicate"></param>
        /// <param name="orderField"></param>
        /// <param name="partialColumns"></param>
        /// <returns></returns>
        IEnumerable<CrownCommonKey> GetList(DBKey dbKey, Expression<Func<CrownCommonKey, Nullable<bool>>> predicate = null,
            Expression<Func<CrownCommonKey, object>> orderField = null,
            Expression<Func<CrownCommonKey, object>> partialColumns = null);

        /// <summary>
        /// 批量插入
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="models"></param>
        /// <returns></returns>
        long InsertList(DBKey dbKey, IEnumerable<CrownCommonKey> models, bool ifCountStatus = true);

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="dbKey"></param>
        /// <param name="entities"></param>
        /// <param name="updateColumns"></param>
        /// <param name="ifCountStatus"></param>
        /// <returns></returns>
        int UpdateList(DBKey dbKey, IEnumerable<CrownCommonKey> entities, Expression<Func<CrownCommonKey, object>> updateColumns = null, bool ifCountStatus = true);
    }
}
