/*
 * Filters one table by values found in another. A NameFilter on the source tab and column yields a
 * set of values, and those values become the value list of a single condition on the join column
 * of the join tab. The parameters live in a JoinPara, either built by the long constructor or
 * taken as given.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter
{
    public class JoinNameFilter
        : BaseFilter, ICondition
    {
        public override List<string> ScValues
        {
            get
            {
                return jpara.ScValues;
            }
        }

        /// <summary>
        /// The JoinPara constructor replaces this with the caller's object itself, so later changes
        /// to that object change this filter too.
        /// </summary>
        private  JoinPara jpara = new JoinPara();
        public JoinNameFilter(EMAdvanceSearchType scTab, 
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

        public JoinNameFilter(JoinPara jpara)
        {
            this.jpara = jpara;
        }

        public override string FilterShowText { get; set; }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            // First step: the source search runs through NameFilter with the source tab's query,
            // including NameFilter's batching and its handling of negative signs.
            var hash = new NameFilter(jpara.ScColuName, jpara.ScSearch, jpara.ScValues, jpara.ScTab).Exceute(aDbkey);
            // Second step: the found values, in set order, become this condition's values under
            // JoinSearch. An empty first result still produces a condition, with an empty array.
            var where = new SqlWhere() { ColumnName = jpara.JoinName, Search = jpara.JoinSearch, Value = hash.ToArray() };
            return GetQuery(jpara.JoinTab).Exceute(aDbkey, new List<SqlWhere>() { where });
        }

        /// <summary>
        /// Reports the source-side sign, not JoinSearch.
        /// </summary>
        public SearchSign ScCondition
        {
            get { return jpara.ScSearch; }
        }
    }

    public class JoinPara
    {
        public EMAdvanceSearchType ScTab { get; set; }

        public string ScColuName { get; set; }

        public SearchSign ScSearch { get; set; }

        public List<string> ScValues { get; set; }

        public string JoinName { get; set; }

        public EMAdvanceSearchType JoinTab { get; set; }

        public SearchSign JoinSearch { get; set; }
    }
}
