/*
 * Applies a caller-built list of conditions to one table in a single query call and returns the
 * ids it yields; NegativeWordsFilter uses it for its paired conditions.
 */
using RENNOTIA.Model;

using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter
{
    public class MultiFieldsFilter : BaseFilter
    {
        private List<SqlWhere> wheres = new List<SqlWhere>();

        private EMAdvanceSearchType searchType;

        public MultiFieldsFilter(List<SqlWhere> wheres, EMAdvanceSearchType searchType)
        {
            this.wheres = wheres;
            this.searchType = searchType;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            return GetQuery(searchType).Exceute(aDbkey, wheres);
        }

        public override string FilterShowText { get; set; }


        /// <summary>
        /// Returns a new empty list on every read, so this filter offers no display values.
        /// </summary>
        public override List<string> ScValues
        {
            get { return new List<string>(); }
        }
    }
}
