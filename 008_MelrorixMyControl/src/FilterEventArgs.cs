using System;
using System.Collections.Generic;
using RENNOTIA.Bll.Filter;

namespace Melrorix.MyControl
{
    /// <summary>
    /// The filters a popup confirmed, by column name.
    /// </summary>
    public class FilterEventArgs : EventArgs
    {
        public FilterEventArgs(Dictionary<string, BaseFilter> excuteFilter)
        {
            ExcuteFilter = excuteFilter;
        }

        public Dictionary<string, BaseFilter> ExcuteFilter { get; private set; }
    }
}
