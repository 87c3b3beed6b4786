/*
 * Compares two objects by the value of one named property, for sorting in either direction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melrorix.Windows.MyClass
{
    public class ObjectPropertyCompare<T> : IComparer<T>
    {
        private PropertyDescriptor property;

        private ListSortDirection direction;

        public ObjectPropertyCompare(PropertyDescriptor property, ListSortDirection direction)
        {
            this.property = property;
            this.direction = direction;
        }

        #region IComparer<T> Members

        public int Compare(T x, T y)
        {
            // Only the descriptor's Name is used; the value is read by reflection from each
            // object's own runtime type.
            object firstValue = x.GetType().GetProperty(property.Name).GetValue(x, null);

            object secondValue = y.GetType().GetProperty(property.Name).GetValue(y, null);

            int result;

            if (firstValue == null || secondValue == null)
            {
                // A null sorts before a value: null against 5 gives 0 - 1 = -1, and two nulls give
                // 0.
                result = (firstValue == null ? 0 : 1) - (secondValue == null ? 0 : 1);
            }
            else if (firstValue is IComparable)
            {
                result = ((IComparable)firstValue).CompareTo(secondValue);
            }
            else if (firstValue.Equals(secondValue))
            {
                result = 0;
            }
            else
            {
                // Values that are neither IComparable nor equal fall back to comparing their
                // string forms.
                result = firstValue.ToString().CompareTo(secondValue.ToString());
            }

            if (this.direction == ListSortDirection.Ascending)
            {
                return result;
            }
            else
            {
                // Descending order simply negates the ascending result.
                return result * -1;
            }
        }

        #endregion
    }
}
