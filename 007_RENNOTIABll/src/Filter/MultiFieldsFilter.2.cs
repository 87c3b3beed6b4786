/*
 * Runs a caller-built list of SqlWhere conditions, passed through unchanged, with the query for
 * its search type. NegativeWordsFilter builds such lists with two conditions each.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    public class MultiFieldsFilter : BaseFilter
    {
        private EMAdvanceSearchType searchType;
        /// <summary>
        /// The constructor always replaces this initial list with the caller's list, which it keeps
        /// by reference.
        /// </summary>
        private List<SqlWhere> wheres = new List<SqlWhere>();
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
        public override List<string> ScValues
        {
            get
            {
                return new List<string>();
            }
        }
    }
}
