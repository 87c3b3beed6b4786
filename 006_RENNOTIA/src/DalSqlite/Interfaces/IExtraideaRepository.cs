/*
 * Declares bulk data access for Extraidea entities: predicate delete and query, batch insert and
 * batch update, plus a separate UpdateShadowStatus batch call that takes a sequence of entities.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    ///  物料-扩展创意
    /// </summary>
    public interface IExtraideaRepository : IMaterialBaseRepository
    {
        int Delete(DBKey dbKey, Expression<Func<Extraidea, bool?>> predicate = null);
        IEnumerable<Extraidea> GetList(DBKey dbKey, Expression<Func<Extraidea, bool?>> predicate = null, Expression<Func<Extraidea, object>> orderField = null, Expression<Func<Extraidea, object>> partialColumns = null);
        long InsertList(DBKey dbKey, IEnumerable<Extraidea> models, bool ifCountStatus = true);
        /// <summary>
        /// updateColumns has no default here, so callers must pass it, even if only as null, before
        /// they can reach the optional ifCountStatus.
        /// </summary>
        int UpdateList(DBKey dbKey, IEnumerable<Extraidea> extraideas, Expression<Func<Extraidea, object>> updateColumns, bool ifCountStatus = true);
        long UpdateShadowStatus(DBKey dbKey, IEnumerable<Extraidea> extraidea);
    }
}
