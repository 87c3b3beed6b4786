/*
 * Matches one column against a list of selected values and returns the ids that the table's query
 * yields.
 */
using RENNOTIA.Model;

using System.Collections.Generic;

namespace RENNOTIA.Bll.Filter
{
    public class MutiSelectFilter : BaseFilter, ICondition
    {
        private string columName = string.Empty;
        private List<string> values = new List<string>();
        private SearchSign search;
        private EMAdvanceSearchType searchType;

        public override List<string> ScValues
        {
            get { return values; }
        }

        public MutiSelectFilter(string coluName, SearchSign search, List<string> values, EMAdvanceSearchType searchType)
        {
            columName = coluName;
            this.search = search;
            this.values = values;
            this.searchType = searchType;
        }

        /// <summary>
        /// The stored sign only chooses between IN and NotIn. NotEqual and NotIn become NotIn, and
        /// every other sign, Like included, runs as IN. The whole list goes into one condition with
        /// no split into groups.
        /// </summary>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            SqlWhere sqlWhere = new SqlWhere();
            sqlWhere.ColumnName = columName;
            sqlWhere.Search = SearchSign.IN;
            sqlWhere.Value = values.ToArray();

            if ((search == SearchSign.NotEqual) || (search == SearchSign.NotIn))
            {
                sqlWhere.Search = SearchSign.NotIn;
            }

            return GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { sqlWhere });
        }

        public override string FilterShowText { get; set; }


        /// <summary>
        /// Returns the sign as given, not the IN or NotIn actually used in Exceute.
        /// </summary>
        public SearchSign ScCondition
        {
            get { return search; }
        }
    }
}
