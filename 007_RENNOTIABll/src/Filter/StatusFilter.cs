/*
 * Selects ids of a table by status column values. The list splits into three kinds, each handled
 * by a separate query, and the results are unioned. Code 0 selects rows with Tag equal to 1, the
 * marker NULL selects rows whose status column is NULL, and the remaining values go into one IN
 * condition.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Bll.Filter
{
    public class StatusFilter : BaseFilter
    {
        public override List<string> ScValues
        {
            get { return values; }
        }

        private List<string> values = new List<string>();
        private EMAdvanceSearchType searchType;
        private string colName = string.Empty;
        public StatusFilter(string colName, List<string> values, EMAdvanceSearchType searchType)
        {
            this.values = values;
            this.searchType = searchType;
            this.colName = colName;
        }
        public override HashSet<string> Exceute(RENNOTIA.Model.DBKey aDbkey)
        {
            bool filterSubmit = false; //已删除
            bool filterNull = false; //是否筛选NULL
            List<string> tmpSta = new List<string>();
            // Repeated 0 or NULL values only set the same flag again; other values are passed on
            // as given, duplicates included.
            foreach (string str in values)
            {
                if (str == "0")
                {
                    filterSubmit = true;
                }
                else if (str == "NULL")
                {
                    filterNull = true;
                }
                else
                {
                    tmpSta.Add(str);
                }
            }

            HashSet<string> selectUuids = new HashSet<string>();

            //提交
            if (filterSubmit)
            {
                SqlWhere sw= new SqlWhere()
                    {
                        ColumnName = "Tag",
                        Search = SearchSign.IsEqual,
                        Value = (1).ToString()
                    };

                // The Tag test ignores colName and applies whichever status column the filter
                // targets.
                selectUuids.UnionWith(GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>(){sw}));
            }
            //筛选NULL
            if (filterNull)
            {
                // The NULL case is raw where text with colName inserted unchanged, not a SqlWhere.
                string wh = string.Format(" where {0} is NULL ",colName);
                selectUuids.UnionWith(GetQuery(searchType).Exceute(aDbkey, wh));
            }

            if (tmpSta.Count > 0)
            {
                SqlWhere sw = new SqlWhere()
                {
                    ColumnName = colName,
                    Search = SearchSign.IN,
                    Value = tmpSta.ToArray()
                };

                selectUuids.UnionWith(GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere>() { sw }));

            }

            // An empty values list runs no query and returns an empty set.
            return selectUuids;
        }

        public override string FilterShowText { get; set; }
    }
}
