/*
 * A filter that stands for no filtering. FilterTemplate.AddFilter discards it, its ScValues is a
 * new empty list on each read, and Exceute throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.BizConstants;
using RENNOTIA.Common.Helper;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Filter
{
    public class NoneFilter : BaseFilter
    {
        public override string FilterShowText { get; set; }

        public override List<string> ScValues
        {
            get
            {
                return new List<string>();
            }
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            throw new NotSupportedException();
        }
    }
}
