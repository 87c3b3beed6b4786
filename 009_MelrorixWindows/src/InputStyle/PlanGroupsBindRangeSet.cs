/*
 * Plain holder of two counts and two uuid string lists; nothing ties each count to its list's
 * length.
 */
using System.Collections.Generic;

namespace Melrorix.Windows.InputStyle
{
    public class PlanGroupsBindRangeSet
    {
        public int PlanCount { get; set; }

        public int groupCount { get; set; }

        public List<string> Planuuids { get; set; }

        public List<string> Groupuuids { get; set; }
    }
}
