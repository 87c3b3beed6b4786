using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Column of a multi-select filter: the shown column, its database field and the value map.
    /// </summary>
    public class FilterMultiSelectType
    {
        public string ColName { get; set; }
        public string ColNameText { get; set; }
        public string DBField { get; set; }
        public Dictionary<string, string> FieldMappings { get; set; }
        public bool IsOnlyLike { get; set; }

    }
}
