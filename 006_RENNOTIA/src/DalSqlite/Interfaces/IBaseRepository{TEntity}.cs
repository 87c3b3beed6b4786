/*
 * Declares generic data access for BaseEntity-derived types. Each operation takes a DBKey that
 * picks the database. Filters, ordering and column choices are passed as expression trees, not
 * delegates.
 */
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using RENNOTIA.Model;
using Entity = RENNOTIA.Model.Entity.BaseEntity;

namespace RENNOTIA.DalSqlite.Interfaces
{
    public interface IBaseRepository<TEntity> where TEntity : Entity
    {
        int Delete(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null);

        /// <summary>
        /// field orders the results and columns limits which columns are read; both are optional.
        /// </summary>
        IEnumerable<TEntity> GetList(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null, Expression<Func<TEntity, object>> field = null, Expression<Func<TEntity, object>> columns = null);

        TEntity GetSingle(DBKey dbKey, Expression<Func<TEntity, bool?>> predicate = null);

        long Insert(DBKey dbKey, List<TEntity> list);

        int Insert(DBKey dbKey, TEntity entity);

        int Update(DBKey dbKey, IEnumerable<TEntity> entities);

        int Update(DBKey dbKey, TEntity entity);
    }
}
