using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using Dapper;
using Melrorix.Framework.Database.Columns;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// IQuery on one table of a DbContext. Rows are read with the columns aliased to the property
    /// names, so Dapper maps them onto TEntity; only columns the table really has take part.
    /// </summary>
    internal class Query<TEntity> : IQuery<TEntity> where TEntity : class
    {
        private readonly DbContext context;
        private readonly TableMap map = TableMap.Of(typeof(TEntity));
        private readonly DynamicParameters parameters = new DynamicParameters();
        private readonly SqlTranslator translator;
        private readonly List<string> wheres = new List<string>();
        private readonly List<string> orders = new List<string>();
        private readonly List<string> sets = new List<string>();
        private string limit = string.Empty;
        private bool distinct;
        private List<ColumnMap> columns;

        public Query(DbContext context)
        {
            this.context = context;
            translator = new SqlTranslator(parameters);
        }

        private string Table
        {
            get { return "[" + map.TableName + "]"; }
        }

        /// <summary>
        /// The mapped columns that the table has.
        /// </summary>
        private List<ColumnMap> Columns
        {
            get
            {
                if (columns == null)
                {
                    var existing = context.TableColumns(map.TableName);
                    columns = map.Columns.Where(c => existing.Count == 0 || existing.Contains(c.Name)).ToList();
                }
                return columns;
            }
        }

        private string WhereSql
        {
            get { return wheres.Count == 0 ? string.Empty : " WHERE " + string.Join(" AND ", wheres); }
        }

        private string SelectSql(string selectColumns)
        {
            return "SELECT " + (distinct ? "DISTINCT " : string.Empty) + selectColumns + " FROM " + Table + WhereSql
                + (orders.Count == 0 ? string.Empty : " ORDER BY " + string.Join(", ", orders)) + limit;
        }

        public IQuery<TEntity> Where(Expression<Func<TEntity, bool?>> predicate, bool condition = true)
        {
            if (predicate != null && condition)
                wheres.Add(translator.Predicate(predicate));
            return this;
        }

        public IQuery<TEntity> Where(string whereSql, bool condition = true)
        {
            if (!string.IsNullOrEmpty(whereSql) && condition)
                wheres.Add("(" + whereSql + ")");
            return this;
        }

        public IQuery<TEntity> OrderBy(Expression<Func<TEntity, object>> field, bool condition = true)
        {
            if (field != null && condition)
                orders.AddRange(SqlTranslator.Members(field).Select(m => "[" + map.ColumnName(m.Name) + "]"));
            return this;
        }

        public IQuery<TEntity> OrderBy(string orderSql, bool condition = true)
        {
            if (!string.IsNullOrEmpty(orderSql) && condition)
                orders.Add(orderSql);
            return this;
        }

        public IQuery<TEntity> Skip(int startIndex, int pageSize, bool condition = true)
        {
            if (condition)
                limit = " LIMIT " + (pageSize > 0 ? pageSize : -1) + " OFFSET " + Math.Max(startIndex, 0);
            return this;
        }

        public IQuery<TEntity> Distinct(bool distinct = true)
        {
            this.distinct = distinct;
            return this;
        }

        public IQuery<TEntity> Set<TValue>(Expression<Func<TEntity, TValue>> column, Expression<Func<TEntity, TValue>> value)
        {
            sets.Add("[" + map.ColumnName(SqlTranslator.Members(column)[0].Name) + "] = " + translator.Value(value));
            return this;
        }

        public IEnumerable<TEntity> Select()
        {
            return context.Connection.Query<TEntity>(SelectSql(string.Join(", ", Columns.Select(c => c.SelectText))), parameters, context.Transaction);
        }

        public IEnumerable<TEntity> Select(string selectColumns)
        {
            var names = selectColumns.Split(',').Select(c => c.Trim().Trim('[', ']')).Where(c => c.Length > 0);
            var text = names.Select(name =>
            {
                var column = map.Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(c.Property.Name, name, StringComparison.OrdinalIgnoreCase));
                return column != null ? column.SelectText : "[" + name + "]";
            });
            return context.Connection.Query<TEntity>(SelectSql(string.Join(", ", text)), parameters, context.Transaction);
        }

        public IEnumerable<TResult> Select<TResult>(Expression<Func<TEntity, TResult>> selector, bool buffered = true)
        {
            var members = SqlTranslator.Members(selector);
            var text = members.Count == 1
                ? "[" + map.ColumnName(members[0].Name) + "]"
                : string.Join(", ", members.Select(m => "[" + map.ColumnName(m.Name) + "] AS [" + m.Name + "]"));
            return context.Connection.Query<TResult>(SelectSql(text), parameters, context.Transaction, buffered);
        }

        public TEntity Single()
        {
            limit = " LIMIT 1";
            return Select().FirstOrDefault();
        }

        public long Count()
        {
            return context.Connection.ExecuteScalar<long>("SELECT COUNT(1) FROM " + Table + WhereSql, parameters, context.Transaction);
        }

        public bool Exists()
        {
            return context.Connection.ExecuteScalar<long>("SELECT EXISTS(SELECT 1 FROM " + Table + WhereSql + ")", parameters, context.Transaction) != 0;
        }

        public IDataReader GetDataReader()
        {
            return context.Connection.ExecuteReader(SelectSql(string.Join(", ", Columns.Select(c => c.SelectText))), parameters, context.Transaction);
        }

        public int Insert(TEntity entity)
        {
            return Insert(new[] { entity });
        }

        public int Insert(IEnumerable<TEntity> entities)
        {
            var sql = "INSERT INTO " + Table + " (" + string.Join(", ", Columns.Select(c => "[" + c.Name + "]"))
                + ") VALUES (" + string.Join(", ", Columns.Select(c => "@" + c.Property.Name)) + ")";
            return context.Execute(sql, entities.ToList());
        }

        public int InsertList(IEnumerable<TEntity> entities, bool force = false)
        {
            return Insert(entities);
        }

        public int Update(TEntity entity)
        {
            return Update(new[] { entity });
        }

        public int Update(IEnumerable<TEntity> entities, bool force)
        {
            return Update(entities, null, force);
        }

        public int Update(IEnumerable<TEntity> entities, Expression<Func<TEntity, object>> updateColumns = null, bool force = false)
        {
            if (map.Key == null)
                throw new InvalidOperationException("No key column on " + typeof(TEntity).Name);
            var names = updateColumns == null ? null : SqlTranslator.Members(updateColumns).Select(m => m.Name).ToList();
            var written = Columns.Where(c => c != map.Key && (names == null || names.Contains(c.Property.Name)));
            var sql = "UPDATE " + Table + " SET " + string.Join(", ", written.Select(c => "[" + c.Name + "] = @" + c.Property.Name))
                + " WHERE [" + map.Key.Name + "] = @" + map.Key.Property.Name;
            return context.Execute(sql, entities.ToList());
        }

        public int Update()
        {
            return context.Execute("UPDATE " + Table + " SET " + string.Join(", ", sets) + WhereSql, parameters);
        }

        public int Delete(bool forceDelete = false)
        {
            return context.Execute("DELETE FROM " + Table + WhereSql, parameters);
        }
    }
}
