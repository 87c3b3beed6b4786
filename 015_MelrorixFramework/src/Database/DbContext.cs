using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Dapper;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// IDbContext on a connection that its owner opens and caches: Close ends the context (an
    /// open transaction is rolled back) and leaves the connection open for the next context.
    /// </summary>
    public class DbContext : IDbContext
    {
        private DbTransaction transaction;

        public DbContext(DbConnection connection, DatasourceType type)
        {
            Connection = connection;
            Type = type;
        }

        public DbConnection Connection { get; private set; }

        public DatasourceType Type { get; private set; }

        internal IDbTransaction Transaction
        {
            get { return transaction; }
        }

        public IQuery<TEntity> From<TEntity>() where TEntity : class
        {
            return new Query<TEntity>(this);
        }

        public void BeginTransaction()
        {
            transaction = Connection.BeginTransaction();
        }

        public void Commit()
        {
            if (transaction == null)
                return;
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
        }

        public void Rollback()
        {
            if (transaction == null)
                return;
            transaction.Rollback();
            transaction.Dispose();
            transaction = null;
        }

        public void Close()
        {
            Rollback();
        }

        public int Execute(string sql, object param = null, IDbTransaction transaction = null, CommandType? commandType = null)
        {
            return Connection.Execute(sql, param, transaction ?? this.transaction, null, commandType);
        }

        public IEnumerable<dynamic> Query(string sql, object param = null)
        {
            return Connection.Query(sql, param, transaction);
        }

        public IEnumerable<T> Query<T>(string sql, object param = null, bool buffered = true)
        {
            return Connection.Query<T>(sql, param, transaction, buffered);
        }

        /// <summary>
        /// The column names the table has in the database (empty when the table is unknown), so
        /// that entity properties without a column stay out of the statements.
        /// </summary>
        internal HashSet<string> TableColumns(string table)
        {
            return new HashSet<string>(Connection.Query("PRAGMA table_info([" + table + "])", null, transaction)
                .Select(row => (string)((IDictionary<string, object>)row)["name"]), StringComparer.OrdinalIgnoreCase);
        }
    }
}
