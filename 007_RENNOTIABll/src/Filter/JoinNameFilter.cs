/*
 * Runs a two-stage search. A NameFilter over the source table collects matching ids. Those ids
 * become the value of a single condition on another table's join column, and that table's query
 * returns the final id set. All settings live in one JoinPara, built by the long constructor or
 * passed in whole.
 */
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;

using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Filter
{
    public class JoinNameFilter : BaseFilter, ICondition
    {
        private JoinPara jpara = new JoinPara();
        public override List<string> ScValues
        {
            get { return jpara.ScValues; }
        }

        public JoinNameFilter(
            EMAdvanceSearchType scTab,
            string scColuName,
            SearchSign scSearch,
            List<string> scValues,
            string joinName,
            EMAdvanceSearchType joinTab,
            SearchSign joinSearch)
        {
            jpara.JoinName = joinName;
            jpara.JoinTab = joinTab;
            jpara.JoinSearch = joinSearch;

            jpara.ScTab = scTab;
            jpara.ScColuName = scColuName;
            jpara.ScSearch = scSearch;
            jpara.ScValues = scValues;
        }

        /// <summary>
        /// Stores the given JoinPara by reference, so later changes the caller makes to it change
        /// what Exceute searches.
        /// </summary>
        public JoinNameFilter(JoinPara jpara)
        {
            this.jpara = jpara;
        }

        public override string FilterShowText { get; set; }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            NameFilter nf = new NameFilter(jpara.ScColuName, jpara.ScSearch, jpara.ScValues, jpara.ScTab);
            HashSet<string> strings = nf.Exceute(aDbkey);

            // All first-stage ids go into this one condition; they are not split into groups of 50
            // as NameFilter does with its own values.
            SqlWhere sqlWhere = new SqlWhere();
            sqlWhere.ColumnName = jpara.JoinName;
            sqlWhere.Search = jpara.JoinSearch;
            sqlWhere.Value = strings.ToArray();
            return GetQuery(jpara.JoinTab).Exceute(aDbkey, new List<SqlWhere>() { sqlWhere });
        }

        public SearchSign ScCondition
        {
            get
            {
                SearchSign searchSign =jpara.ScSearch;
                return searchSign;
            }
         
        }
    }
}
