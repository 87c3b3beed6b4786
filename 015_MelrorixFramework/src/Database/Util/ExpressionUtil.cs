using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Melrorix.Framework.Database.Columns;

namespace Melrorix.Framework.Database.Util
{
    /// <summary>
    /// Column lists for IQuery.Select(string) from a selector or from property names.
    /// </summary>
    public static class ExpressionUtil
    {
        /// <summary>
        /// Property name to column name of each member the selector names.
        /// </summary>
        public static Dictionary<string, string> BuildColumns<TEntity>(Expression<Func<TEntity, object>> selector)
        {
            var map = TableMap.Of(typeof(TEntity));
            return SqlTranslator.Members(selector).ToDictionary(m => m.Name, m => map.ColumnName(m.Name));
        }

        public static string BuildSelectColumns<TEntity>(Expression<Func<TEntity, object>> selector)
        {
            return string.Join(",", BuildColumns(selector).Values);
        }

        public static string BuildSelectColumns(Type type, string[] propertyNames)
        {
            var map = TableMap.Of(type);
            return string.Join(",", propertyNames.Select(map.ColumnName));
        }
    }
}
