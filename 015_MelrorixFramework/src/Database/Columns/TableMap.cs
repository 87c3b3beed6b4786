using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melrorix.Framework.Database.Columns
{
    /// <summary>
    /// How an entity class maps to its table: the table name ([Table] or the class name) and one
    /// ColumnMap per readable and writable property of a storable type, unless it is marked
    /// [Column(IsColumn = false)].
    /// </summary>
    public class TableMap
    {
        private static readonly ConcurrentDictionary<Type, TableMap> maps = new ConcurrentDictionary<Type, TableMap>();

        private TableMap(Type type)
        {
            var table = type.GetCustomAttributes(typeof(TableAttribute), true).OfType<TableAttribute>().FirstOrDefault();
            TableName = table != null && !string.IsNullOrEmpty(table.Name) ? table.Name : type.Name;
            Columns = new List<ColumnMap>();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0 || !IsStorable(property.PropertyType))
                    continue;
                var column = property.GetCustomAttributes(typeof(ColumnAttribute), true).OfType<ColumnAttribute>().FirstOrDefault();
                if (column != null && !column.IsColumn)
                    continue;
                // A property redeclared with "new" shows up once per declaring class; the most derived wins.
                if (Columns.Any(c => c.Property.Name == property.Name))
                    continue;
                Columns.Add(new ColumnMap(property, column != null && !string.IsNullOrEmpty(column.Name) ? column.Name : property.Name, column != null ? column.Key : ColumnKey.None));
            }
            Key = Columns.FirstOrDefault(c => c.Key == ColumnKey.Primary)
                ?? Columns.FirstOrDefault(c => c.Key == ColumnKey.Unique)
                ?? Columns.FirstOrDefault(c => c.Property.Name == "UUID");
        }

        public static TableMap Of(Type type)
        {
            return maps.GetOrAdd(type, t => new TableMap(t));
        }

        public string TableName { get; private set; }

        public List<ColumnMap> Columns { get; private set; }

        /// <summary>
        /// The column that Update(entity) matches on: the Primary one, else the Unique one, else UUID.
        /// </summary>
        public ColumnMap Key { get; private set; }

        /// <summary>
        /// The column name of a property, or the name itself when it is no mapped property.
        /// </summary>
        public string ColumnName(string propertyName)
        {
            var column = Columns.FirstOrDefault(c => c.Property.Name == propertyName);
            return column != null ? column.Name : propertyName;
        }

        private static bool IsStorable(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(Guid) || type == typeof(byte[]);
        }
    }

    /// <summary>
    /// One mapped property and its column.
    /// </summary>
    public class ColumnMap
    {
        public ColumnMap(PropertyInfo property, string name, ColumnKey key)
        {
            Property = property;
            Name = name;
            Key = key;
        }

        public PropertyInfo Property { get; private set; }

        public string Name { get; private set; }

        public ColumnKey Key { get; private set; }

        /// <summary>
        /// "[Column] AS [Property]" when the names differ, so that rows map back onto the entity.
        /// </summary>
        public string SelectText
        {
            get { return Name == Property.Name ? "[" + Name + "]" : "[" + Name + "] AS [" + Property.Name + "]"; }
        }
    }
}
