using System;
using System.Linq.Expressions;
using Melrorix.Framework.Database.Columns;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// A SELECT of one column that Operator.In / NotIn nest into another statement.
    /// </summary>
    public abstract class SubQuery
    {
        internal abstract string ToSql(SqlTranslator translator);
    }

    public class SubQuery<TEntity> : SubQuery
        where TEntity : class
    {
        private Expression<Func<TEntity, bool?>> predicate;
        private LambdaExpression column;

        /// <summary>
        /// Filters the rows; a null predicate keeps them all.
        /// </summary>
        public SubQuery<TEntity> Where(Expression<Func<TEntity, bool?>> predicate)
        {
            this.predicate = predicate;
            return this;
        }

        public SubQuery<TEntity> Select<TResult>(Expression<Func<TEntity, TResult>> column)
        {
            this.column = column;
            return this;
        }

        internal override string ToSql(SqlTranslator translator)
        {
            var map = TableMap.Of(typeof(TEntity));
            var sql = "SELECT [" + map.ColumnName(SqlTranslator.Members(column)[0].Name) + "] FROM [" + map.TableName + "]";
            if (predicate != null)
                sql += " WHERE " + translator.Predicate(predicate);
            return sql;
        }
    }
}
