using System;
using System.Collections;
using System.Linq;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Set tests for query predicates: inside a Where they become SQL IN / NOT IN; called
    /// directly they test the values in memory. A single value stands for a list of one.
    /// </summary>
    public static class Operator
    {
        public static bool In<T>(this T value, IEnumerable values)
        {
            return values != null && values.Cast<object>().Any(v => Equals(v, value));
        }

        public static bool In<T>(this T value, params T[] values)
        {
            return In(value, (IEnumerable)values);
        }

        public static bool In<T>(this T value, SubQuery values)
        {
            throw new NotSupportedException("A SubQuery is tested only inside a query.");
        }

        public static bool NotIn<T>(this T value, IEnumerable values)
        {
            return !In(value, values);
        }

        public static bool NotIn<T>(this T value, params T[] values)
        {
            return !In(value, (IEnumerable)values);
        }

        public static bool NotIn<T>(this T value, SubQuery values)
        {
            throw new NotSupportedException("A SubQuery is tested only inside a query.");
        }
    }
}
