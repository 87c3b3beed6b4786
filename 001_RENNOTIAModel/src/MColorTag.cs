using System;
using System.Collections.Generic;

namespace RENNOTIA.Model
{
    /// <summary>
    /// Color tag row of the ColorTag table.
    /// </summary>
    public class MColorTag
    {
        public int ColorType { get; set; }
        public int tagValue { get; set; }
        public string tagValueDesc { get; set; }

    }
}
