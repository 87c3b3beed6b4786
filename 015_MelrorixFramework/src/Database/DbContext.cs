using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading;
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

        /// <summary>
        /// The connection is shared by every thread working on its database, and a transaction is
        /// the connection's: the transaction holds the connection's monitor until Commit or
        /// Rollback (Close), so that one thread's transaction runs at a time and no thread ends
        /// another's. The monitor is re-entrant, so a transaction nested on the same thread goes on.
        /// </summary>
        public void BeginTransaction()
        {
            Monitor.Enter(Connection);
            try
            {
                transaction = Connection.BeginTransaction();
            }
            catch
            {
                Monitor.Exit(Connection);
                throw;
            }
        }

        /// <summary>
        /// A failed commit keeps the transaction and the monitor for the caller's Rollback or Close.
        /// </summary>
        public void Commit()
        {
            if (transaction == null)
                return;
            transaction.Commit();
            transaction.Dispose();
            transaction = null;
            Monitor.Exit(Connection);
        }

        public void Rollback()
        {
            if (transaction == null)
                return;
            try
            {
                transaction.Rollback();
                transaction.Dispose();
            }
            finally
            {
                transaction = null;
                Monitor.Exit(Connection);
            }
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
