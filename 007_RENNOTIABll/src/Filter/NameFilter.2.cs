/*
 * Builds where text for a column and a value list, then runs it through the search type's query.
 * Long lists are split into batches of at most 50 values, and the batch results are united. A
 * negative sign is handled by searching for the positive match and subtracting it from the result
 * of the query run without a condition. The query is resolved once, in the constructor, so every
 * call uses the same instance; JoinNameFilter uses this class for its first step.
 */
using System.Collections.Generic;
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.Bll.Filter
{
    public class NameFilter : BaseFilter, ICondition
    {
        private SearchSign nameSearch;
        private BaseQuery query;
        /// <summary>
        /// Largest number of values placed in one where clause.
        /// </summary>
        private const int MaxOneValueCount = 50;

        public override List<string> ScValues
        {
            get
            {
                return values;
            }
        }

        private string columName = string.Empty;
        private List<string> values = new List<string>();

        public NameFilter(string coluName, SearchSign nameSearch, List<string> values, EMAdvanceSearchType searchType)
        {
            columName = coluName;
            this.nameSearch = nameSearch;
            this.values = values;
            // Resolved here, so a search type that GetQuery does not map leaves query null, and
            // GeneralteSql then throws when it reads TableName.
            this.query = GetQuery(searchType);
        }

        /// <summary>
        /// 生成分批删减sqlwhere
        /// </summary>
        public List<string> GeneralteSql(ref bool isNegSearch)
        {
            // Replace removes every occurrence of "C_", so "C_Title" becomes "Title".
            string colName = columName.Replace("C_", "");
            List<SqlWhere> sqlWhereList = new List<SqlWhere>();
            List<string> sqls = new List<string>();
            isNegSearch = false;
            // The sign used for nameSearch values that SetSearchAndIsNegSearch leaves untouched,
            // such as Between or LessThan.
            SearchSign search = SearchSign.In;
            SetSearchAndIsNegSearch(ref isNegSearch, ref search);

            var count = values.Count;

            // Up to 50 values fit in one condition. An empty list also takes this path and yields
            // one condition with no values.
            if (count <= MaxOneValueCount)
            {

                // Trim strips brackets at both ends, so "[Keyword]" becomes "Keyword".
                var sqlWhere = new SqlWhere()
                {
                    ColumnName = colName,
                    Search = search,
                    TableName = query.TableName.Trim('[').Trim(']'),
                    Value = values.ToArray(),
                };
                sqlWhereList.Add(sqlWhere);
            }
            else
            {
                // This is the ceiling of count / 50. The first batch takes the remainder and each
                // later batch takes 50. For 120 values, partCount is 3 and the ranges are 0–19,
                // 20–69 and 70–119. For 100 values, the remainder is 0, so the ranges are 0–49 and
                // 50–99.
                int partCount = (count % MaxOneValueCount == 0) ? (count / MaxOneValueCount) : (count / MaxOneValueCount + 1);
                int start = 0;
                int end = (count % MaxOneValueCount == 0) ? MaxOneValueCount : (count % MaxOneValueCount);
                for (int i = 0; i < partCount; i++)
                {
                    var sqlWhere = new SqlWhere()
                    {
                        ColumnName = colName,
                        Search = search,
                        TableName = query.TableName.Trim('[').Trim(']'),
                        Value = new List<string>(values.GetRange(start, end - start)).ToArray(),
                        Connection = ConnectionSign.Join
                    };
                    sqlWhereList.Add(sqlWhere);

                    start = end;
                    end += MaxOneValueCount;
                }
            }

            foreach (SqlWhere sqlWhere in sqlWhereList)
            {
                string where = DbTools.GetWhere(sqlWhere);
                // Conditions that render as empty text are left out of the list.
                if (!string.IsNullOrEmpty(where))
                {
                    sqls.Add(where);
                }
            }
            return sqls;
        }

        private void SetSearchAndIsNegSearch(ref bool isNegSearch, ref SearchSign search)
        {
            // Each negative sign becomes its positive form with isNegSearch set: NotIn becomes In,
            // NotIn2 becomes Equals, and NotLike becomes Like. The Zhitou signs pass through as
            // they are, with no inversion.
            switch (nameSearch)
            { //=   等于sql中的in   <>  不等于sql中 not in   包含like  
                //不包含not like  开始为  2个等于1个<>   包含任意有空格分隔的内容分批查询数据库做union去重  
                case SearchSign.In:
                    search = SearchSign.In;
                    break;

                case SearchSign.Equals:
                    search = SearchSign.Equals;
                    break;

                case SearchSign.NotIn:
                    isNegSearch = true;
                    search = SearchSign.In;
                    break;

                case SearchSign.NotIn2:
                    isNegSearch = true;
                    search = SearchSign.Equals;
                    break;

                case SearchSign.Like:
                    search = SearchSign.Like;
                    break;

                case SearchSign.NotLike:
                    isNegSearch = true;
                    search = SearchSign.Like;
                    break;

                case SearchSign.NotLikeForZhitou:
                    search = SearchSign.NotLikeForZhitou;
                    break;

                case SearchSign.LikeForZhitou:
                    search = SearchSign.LikeForZhitou;
                    break;

                // These cases leave search at the value the caller passed in, which GeneralteSql
                // sets to In.
                case SearchSign.EqualsLen:
                case SearchSign.LessThan:
                case SearchSign.MoreThan:
                case SearchSign.LessThanLen:
                case SearchSign.Between:
                    break;
            }
        }

        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> result = new HashSet<string>();
            bool isNegSearch = false;
            List<string> whereList = GeneralteSql(ref isNegSearch);
            if (whereList.Count > 0)
            {
                // Each batch runs as a separate query, and UnionWith merges the sets, dropping
                // values found by more than one batch.
                foreach (string where in whereList)
                {
                    result.UnionWith(query.Exceute(aDbkey, where));
                }
            }

            // Inversion takes the query's result with no condition and removes the matches. If
            // there is no usable where text and the sign is negative, the whole unconditioned
            // result comes back.
            if (isNegSearch)
            {
                HashSet<string> allData = query.Exceute(aDbkey);
                allData.ExceptWith(result);
                result = allData;
            }
            return result;
        }

        public override string FilterShowText { get; set; }


        public SearchSign ScCondition
        {
            get { return nameSearch; }
        }
    }
}
