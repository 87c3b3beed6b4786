using System;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Names the table of an entity class; without it the class name is the table name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public TableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
