using System;
using System.Collections.Generic;
using System.Linq;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Set tests for query predicates: inside a Where they become SQL IN / NOT IN; called
    /// directly they test the list in memory.
    /// </summary>
    public static class Operator
    {
        public static bool In<T, TItem>(this T value, IEnumerable<TItem> values)
        {
            return values != null && values.Any(v => Equals(v, value));
        }

        public static bool NotIn<T, TItem>(this T value, IEnumerable<TItem> values)
        {
            return !In(value, values);
        }

        public static bool In<T>(this T value, SubQuery values)
        {
            throw new NotSupportedException("A SubQuery is tested only inside a query.");
        }

        public static bool NotIn<T>(this T value, SubQuery values)
        {
            throw new NotSupportedException("A SubQuery is tested only inside a query.");
        }
    }
}
