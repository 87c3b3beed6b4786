/*
 * Loads the rows of iSuperCrownidea whose DeviceType is 2. It keeps those whose Style, cast to int
 * and written as text, is in the styles list, and returns their Extraideauuid values.
 */
using RENNOTIA.Common;
using RENNOTIA.Model;

using System;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Filter
{
    public class StyleFilter : BaseFilter
    {
        public override List<string> ScValues
        {
            get { return styles; }
        }

        private List<string> styles = new List<string>();

        public StyleFilter(List<string> styles)
        {
            this.styles = styles;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> re = new HashSet<string>();
            string st = string.Format(" Where DeviceType ={0} ", 2);
            List<MSuperCrownidea> ls = Setting.iSuperCrownidea.GetList(aDbkey, st, null, null, null);
            // A null list from the store yields an empty set, and duplicate ids collapse in the
            // set.
            if (ls != null)
            {
                re.UnionWith(
                    ls.Where(r => styles.Contains(((int)r.Style).ToString())).Select(r => r.Extraideauuid));
            }
            return re;

        }

        public override string FilterShowText { get; set; }
    }
}
