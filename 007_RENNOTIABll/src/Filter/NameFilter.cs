/*
 * Matches a column against a list of values on one table and returns the matching ids.
 * GeneralteSql maps the sign to a positive form, splits long value lists into groups of at most
 * 50, and turns each group into a where string through MyTools.GetWhere. Exceute runs each string
 * and unions the results. For negative signs it subtracts that union from every id the table's
 * query returns, so negation is a set difference, not SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;

namespace RENNOTIA.Bll.Filter
{
    public class NameFilter : BaseFilter, ICondition
    {
        private const int maxOneValueCount = 50;
        private string columName = string.Empty;
        private List<string> values = new List<string>();
        private SearchSign nameSearch;
        private BaseQuery query;

        public override List<string> ScValues
        {
            get { return values; }
        }

        public NameFilter(string coluName, SearchSign nameSearch, List<string> values, EMAdvanceSearchType searchType)
        {
            this.columName = coluName;
            this.nameSearch = nameSearch;
            this.values = values;
            // The query is chosen once here. It supplies both the table name for the conditions
            // and the full id set used for negation.
            this.query = GetQuery(searchType);
        }

        public List<string> GeneralteSql(ref bool isNegSearch)
        {
            // Replace removes every occurrence of C_, not only a leading one.
            string colu = columName.Replace("C_", "");
            List<SqlWhere> sqlWheres = new List<SqlWhere>();
            List<string> sqls = new List<string>();
            // The ref flag is always overwritten here, so the caller's incoming value is ignored.
            isNegSearch = false;
            // Negative signs map to their positive form here; the negation is applied later in
            // Exceute. Contains/EQ/Unlike/NotEQ (the name filter popups' signs) are Like/IsEqual/NotLike/NotEqual.
            // Other signs fall back to IN.
            SearchSign tmpSign = SearchSign.IN;
            switch (nameSearch)
            {
                case SearchSign.IN: tmpSign = SearchSign.IN; break;
                case SearchSign.EQ:
                case SearchSign.IsEqual: tmpSign = SearchSign.IsEqual; break;

                case SearchSign.NotIn: isNegSearch = true; tmpSign = SearchSign.IN; break;
                case SearchSign.NotEQ:
                case SearchSign.NotEqual: isNegSearch = true; tmpSign = SearchSign.IsEqual; break;

                case SearchSign.Contains:
                case SearchSign.Like: tmpSign = SearchSign.Like; break;
                case SearchSign.Unlike:
                case SearchSign.NotLike: isNegSearch = true; tmpSign = SearchSign.Like; break;
            }
            int valueCount = values.Count;

            if (valueCount <= maxOneValueCount)
            {
                SqlWhere sqlWhere = new SqlWhere()
                    {
                        ColumnName = colu,
                        Search = tmpSign,
                        TableName = query.TableName.Trim('['),
                        Value = values.ToArray(),
                    };
                // Square brackets are trimmed from both ends of the table name; the initializer
                // above only removes the opening one.
                sqlWhere.TableName = query.TableName.Trim('[');
                sqlWhere.TableName = sqlWhere.TableName.Trim(']');
                sqlWheres.Add(sqlWhere);
            }
            else
            {
                // iCount is the ceiling of valueCount / 50, and the first group takes the
                // remainder. For 120 values, iCount = 3 and idex2 starts at 20, giving the ranges
                // 0–20, 20–70 and 70–120. For 100 values the remainder is 0, so idex2 starts at 50
                // and two full groups are made.
                int iCount = valueCount % maxOneValueCount == 0 ? valueCount / maxOneValueCount : valueCount / maxOneValueCount + 1;
                int idex1 = 0;
                int idex2 = valueCount % maxOneValueCount == 0 ? maxOneValueCount : valueCount % maxOneValueCount;
                for (int ix = 0; ix < iCount; ix++)
                {
                    SqlWhere sqlWhere = new SqlWhere()
                    {
                        ColumnName = colu,
                        Search = tmpSign,
                        TableName = query.TableName.Trim('['),
                    };
                    sqlWhere.TableName = sqlWhere.TableName.Trim(']');
                    List<string> tmp = new List<string>();

                    tmp.AddRange(values.GetRange(idex1, idex2 - idex1));
                    sqlWhere.Value = tmp.ToArray();
                    // Exceute runs each group as its own query and unions the results, so a value
                    // in any group counts as a match.
                    sqlWhere.Connection = ConnectionSign.AND;
                    sqlWheres.Add(sqlWhere);
                    idex1 = idex2;
                    idex2 = idex2 + maxOneValueCount;
                }
            }

            foreach (SqlWhere sw in sqlWheres)
            {
                var w = MyTools.GetWhere(sw);
                // Groups whose where string comes back null or empty are dropped and not queried.
                if (!string.IsNullOrEmpty(w))
                {
                    sqls.Add(w);
                }
            }

            return sqls;
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> uuids = new HashSet<string>();
            bool isNegSearch = false;
            List<string> queryStrings = GeneralteSql(ref isNegSearch);
            if (queryStrings.Count > 0)
            {
                foreach (string queryString in queryStrings)
                {
                    uuids.UnionWith(query.Exceute(aDbkey, queryString));
                }
            }
            if (isNegSearch)
            {
                // For negation this takes all ids of the table minus those matched by any group;
                // with no positive matches the result is every id.
                HashSet<string> allUseful = query.Exceute(aDbkey);
                allUseful.ExceptWith(uuids);
                uuids = allUseful;
            }
            return uuids;
        }

        public override string FilterShowText { get; set; }


        public SearchSign ScCondition
        {
            get { return nameSearch; }
        }
    }
}
