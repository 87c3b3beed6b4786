/*
 * Matches a column against a list of selected values using one SqlWhere, run through the search
 * type's query in a single call rather than in NameFilter's batches.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter
{
    public class MutiSelectFilter : BaseFilter, ICondition
    {
        private EMAdvanceSearchType searchType;
        private SearchSign search;

        public override List<string> ScValues
        {
            get
            {
                return values;
            }
        }

        private string columName = string.Empty;
        private List<string> values = new List<string>();

        public MutiSelectFilter(string coluName, SearchSign search, List<string> values, EMAdvanceSearchType searchType)
        {
            columName = coluName;
            this.search = search;
            this.values = values;
            this.searchType = searchType;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // The sign starts as In, and only NotIn and NotIn2 switch it to NotIn, so any other
            // sign, such as Like or Equals, still runs as In. For example, NotIn2 with values a
            // and b gives one NotIn condition over both values.
            var where = new SqlWhere()
            {
                ColumnName = columName,
                Search = SearchSign.In,
                Value = values.ToArray()
            };

            if (search == SearchSign.NotIn || search == SearchSign.NotIn2)
                where.Search = SearchSign.NotIn;

            return GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { where });
        }


        public override string FilterShowText { get; set; }


        /// <summary>
        /// Returns the sign given to the constructor, which can differ from the sign actually
        /// executed.
        /// </summary>
        public SearchSign ScCondition
        {
            get { return search; }
        }
    }
}
