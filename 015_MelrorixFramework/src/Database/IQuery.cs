using System;
using System.Collections.Generic;
using System.Data;
using System.Linq.Expressions;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// A statement on the table of TEntity, built up by chained calls. Each Where, OrderBy and Skip
    /// that takes a condition is applied only when the condition is true.
    /// </summary>
    public interface IQuery<TEntity> where TEntity : class
    {
        IQuery<TEntity> Where(Expression<Func<TEntity, bool?>> predicate, bool condition = true);

        IQuery<TEntity> Where(string whereSql, bool condition = true);

        IQuery<TEntity> OrderBy(Expression<Func<TEntity, object>> field, bool condition = true);

        IQuery<TEntity> OrderBy(string orderSql, bool condition = true);

        IQuery<TEntity> Skip(int startIndex, int pageSize, bool condition = true);

        IQuery<TEntity> Distinct(bool distinct = true);

        IQuery<TEntity> Set<TValue>(Expression<Func<TEntity, TValue>> column, Expression<Func<TEntity, TValue>> value);

        IEnumerable<TEntity> Select();

        /// <summary>
        /// Reads only the given columns, a comma separated list of column names.
        /// </summary>
        IEnumerable<TEntity> Select(string columns);

        IEnumerable<TResult> Select<TResult>(Expression<Func<TEntity, TResult>> selector, bool buffered = true);

        TEntity Single();

        long Count();

        bool Exists();

        IDataReader GetDataReader();

        int Insert(TEntity entity);

        int Insert(IEnumerable<TEntity> entities);

        /// <summary>
        /// The same as Insert(entities); force is taken for the callers that pass it.
        /// </summary>
        int InsertList(IEnumerable<TEntity> entities, bool force = false);

        int Update(TEntity entity);

        int Update(IEnumerable<TEntity> entities, bool force);

        /// <summary>
        /// Writes each entity's row, matched on the key column; columns, when given, limits the
        /// written columns to the members it names.
        /// </summary>
        int Update(IEnumerable<TEntity> entities, Expression<Func<TEntity, object>> columns = null, bool force = false);

        /// <summary>
        /// Writes the Set columns of the rows the Where clauses pick.
        /// </summary>
        int Update();

        /// <summary>
        /// Deletes the rows the Where clauses pick (all rows when there is none).
        /// </summary>
        int Delete(bool forceDelete = false);
    }
}
