using System;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Maps an entity property to a table column. Name is the column name (null: the property
    /// name); IsColumn = false keeps the property out of every statement; Key marks the column
    /// that Update and Delete of an entity match on.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ColumnAttribute : Attribute
    {
        public ColumnAttribute()
        {
            IsColumn = true;
        }

        public ColumnAttribute(string name, ColumnKey key = ColumnKey.None, bool isIdentity = false, bool isNullable = true)
            : this()
        {
            Name = name;
            Key = key;
        }

        public string Name { get; set; }

        public ColumnKey Key { get; set; }

        public bool IsColumn { get; set; }
    }
}
