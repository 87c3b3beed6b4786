/*
 * Selects ids of a table by the status of their shadow rows. The marker value NULL stands for ids
 * with no shadow row at all, and every other value is a status. Both parts are computed from the
 * shadow query and the table's main query, then unioned.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Common;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    public class ShadowFilter : BaseFilter
    {
        public override List<string> ScValues
        {
            get { return values; }
        }

        private List<string> values = new List<string>();

        private EMAdvanceSearchType searchType;
        private string statusName = string.Empty;
        public ShadowFilter(string statusName, List<string> values, EMAdvanceSearchType searchType)
        {
            this.values = values;
            this.searchType = searchType;
            this.statusName = statusName;
        }

        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            bool filterNull = false; //是否筛选NULL
            List<string> tmpSta = new List<string>();
            foreach (string str in values)
            {
                if (str != "NULL")
                {
                    tmpSta.Add(str);
                }
                else
                {
                    filterNull = true;
                }
            }
            HashSet<string> selectUuids = new HashSet<string>();

            if (filterNull)
            {
                // For ids with no shadow row, this collects the shadow query's id column and asks
                // the main table for ids NOT IN that list. When no shadow rows exist, every id of
                // the main table is taken.
                BaseQuery query = GetShadowQuery(searchType);
                HashSet<string> result = query.Exceute(aDbkey);
                if (result.Count > 0)
                {
                    SqlWhere sw = new SqlWhere();
                    // The column name comes from the shadow query but is used in a condition on
                    // the main table's query.
                    sw.ColumnName = query.Column;
                    sw.Search = SearchSign.NotIn;
                    sw.Value = result.ToArray();
                    selectUuids = GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { sw });
                }
                else
                {
                    selectUuids = GetQuery(searchType).Exceute(aDbkey);
                }
            }

            // For status values, this finds shadow rows whose Status is IN the list, then
            // main-table ids IN their id column. These are added to any NULL-marker result.
            if (tmpSta.Count > 0)
            {
                BaseQuery query = GetShadowQuery(searchType);

                SqlWhere sw = new SqlWhere();
                sw.ColumnName = "Status";
                sw.Search = SearchSign.IN;
                sw.Value = tmpSta.ToArray();

                HashSet<string> result = query.Exceute(aDbkey, new List<SqlWhere>() { sw });

                // If no shadow rows match, no ids are added for the statuses.
                if (result.Count > 0)
                {
                    SqlWhere sw2 = new SqlWhere();
                    sw2.ColumnName = query.Column;
                    sw2.Search = SearchSign.IN;
                    sw2.Value = result.ToArray();
                    selectUuids.UnionWith(GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { sw2 }));
                }
            }

            return selectUuids;
        }

        public override string FilterShowText { get; set; }
    }
}
