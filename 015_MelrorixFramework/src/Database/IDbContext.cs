using System.Collections.Generic;
using System.Data;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// One unit of work on a database connection: typed queries through From, plain SQL through
    /// Execute and Query, and an optional transaction that every statement of the context joins.
    /// </summary>
    public interface IDbContext
    {
        IQuery<TEntity> From<TEntity>() where TEntity : class;

        void BeginTransaction();

        void Commit();

        void Rollback();

        void Close();

        /// <summary>
        /// Runs SQL with Dapper parameters; a list param runs it once per item. transaction
        /// defaults to the context's own.
        /// </summary>
        int Execute(string sql, object param = null, IDbTransaction transaction = null, CommandType? commandType = null);

        IEnumerable<dynamic> Query(string sql, object param = null);

        IEnumerable<T> Query<T>(string sql, object param = null, bool buffered = true);
    }
}
