/*
 * Builds the keyword set matched by a subchain name or URL condition combined with a rank
 * condition. Exceute asks GeneralteNameOrUrlSqlWhere for one or more column conditions. It runs
 * each of them together with a Rank condition through the query from GetSubchainQuery, unions the
 * hits, and limits them to the set returned by GetQuery for the same search type. Negated signs
 * are searched in their positive form and then inverted against that set. SubchainNameFilter and
 * SubchainUrlFilter only fix which column, Name or Url, is searched.
 */
using RENNOTIA.Bll.Filter.Query;
using RENNOTIA.Model;
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 子链名称和url公用的筛选
    /// </summary>
    public class SubchainFilter : BaseFilter,ICondition
    {
        /// <summary>
        /// OR一次最多使用的字符数量
        /// </summary>
        const int maxOneValueCount = 50;
        /// <summary>
        /// Values compared against the Name or Url column; the constructor replaces this list with
        /// the caller's list, and ScValues returns that same list.
        /// </summary>
        List<string> nameValues = new List<string>();
        /// <summary>
        /// Values for the Rank condition; Exceute always compares them with SearchSign.Equal.
        /// </summary>
        List<string> rankValues = new List<string>();
        SearchSign rankSearch = SearchSign.Equal;
        SearchSign nameSearch = SearchSign.Equal;
        /// <summary>
        /// 是否是名称(false表示是url)
        /// </summary>
        bool isName = true;
        /// <summary>
        /// 高级搜索类型
        /// </summary>
        EMAdvanceSearchType searchType;

        /// <summary>
        /// isName selects the column: true searches Name, false searches Url.
        /// </summary>
        public SubchainFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, SearchSign rankSearch, EMAdvanceSearchType searchType,bool isName)
        {
            this.nameSearch = nameSearch;
            this.rankSearch = rankSearch;
            this.nameValues = nameValues;
            this.rankValues = rankValues;
            this.searchType = searchType;
            this.isName = isName;
        }
        /// <summary>
        /// 组合，子链URl和名称有相同的处理
        /// </summary>
        /// <param name="isNegSearch">返回true表示需要将值加入到不满足条件的组中</param>
        /// <returns></returns>
        private List<SqlWhere> GeneralteNameOrUrlSqlWhere(ref bool isNegSearch)
        {
            List<SqlWhere> list = new List<SqlWhere>();
            isNegSearch = false;
            SearchSign normalSearch = SearchSign.Equal;
            #region 添加where

            // Splits nameSearch into a positive sign and a negation flag, e.g. NotLike becomes
            // Like with isNegSearch true; a sign not listed here leaves Equal and false.
            switch (nameSearch)
            {
                case SearchSign.Equal:
                    isNegSearch = false;
                    normalSearch = SearchSign.Equal;
                    break;
                case SearchSign.EqualLeft:
                    isNegSearch = false;
                    normalSearch = SearchSign.EqualLeft;
                    break;
                case SearchSign.NotEqual:
                    isNegSearch = true;
                    normalSearch = SearchSign.Equal;
                    break;
                case SearchSign.NotEqualLeft:
                    isNegSearch = true;
                    normalSearch = SearchSign.EqualLeft;
                    break;
                case SearchSign.Like:
                    isNegSearch = false;
                    normalSearch = SearchSign.Like;
                    break;
                case SearchSign.NotLike:
                    isNegSearch = true;
                    normalSearch = SearchSign.Like;
                    break;
            }
            // Up to 50 values go into a single condition; more are split so that no condition
            // carries more than maxOneValueCount values. An empty list still yields one condition
            // with an empty value array.
            int count = this.nameValues.Count;
            if (count <= maxOneValueCount)
            {          
                SqlWhere where = new SqlWhere() { ColumnName = isName?"Name":"Url", Search = normalSearch, Value = this.nameValues.ToArray() };
                list.Add(where);
            }
            else
            {
                // Example with 120 values: queryCount is 3 and the first chunk ends at 20, so the
                // ranges are [0,20), [20,70) and [70,120); the remainder goes into the first chunk
                // and every later chunk holds exactly 50.
                int queryCount = (count % maxOneValueCount == 0) ? count / maxOneValueCount : count / maxOneValueCount + 1;
                int startCount = 0;
                int endCount = (count % maxOneValueCount == 0) ? maxOneValueCount : count % maxOneValueCount;
                for (int i = 0; i < queryCount; i++)
                {
                    SqlWhere where = new SqlWhere() { ColumnName = isName ? "Name" : "Url", Search = normalSearch };
                    List<string> values = new List<string>();
                    values.AddRange(this.nameValues.GetRange(startCount, endCount - startCount));
                    where.Value = values.ToArray();
                    where.Connection = ConnectionSign.AND;
                    list.Add(where);
                    // The next chunk starts where this one ended and extends by maxOneValueCount,
                    // so the ranges never overlap or leave gaps.
                    startCount = endCount;
                    endCount = endCount + maxOneValueCount;
                }
            }
            #endregion
            return list;
        }
        /// <summary>
        /// Each chunk is queried separately with the rank condition and the hits are unioned, so a
        /// keyword that matches any chunk counts as a match.
        /// </summary>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> set = new HashSet<string>();
            bool isNegSearch = false;
            List<SqlWhere> list = GeneralteNameOrUrlSqlWhere(ref isNegSearch);
            if (list.Count > 0)
            {
                BaseQuery query = GetSubchainQuery(this.searchType,false);
                SqlWhere where = new SqlWhere() { Connection = ConnectionSign.AND, ColumnName = "Rank", Search = SearchSign.Equal, Value = this.rankValues.ToArray() };
                foreach (SqlWhere w in list)
                {
                    set.UnionWith(query.Exceute(aDbkey, new List<SqlWhere>() { w, where }));
                }
                // Limits the matches to the keywords returned by GetQuery for this search type.
                set.IntersectWith(GetQuery(this.searchType).Exceute(aDbkey));
            }

            #region NOT LIKE的含义：如果不是not，则不包含符合条件的关键词。如果是not，则不包含不符合条件的keys外的关键词
            // For a negated sign the result is the complement, e.g. with base keys {a,b,c} and
            // positive matches {a}, a NotEqual search returns {b,c}.
            if (isNegSearch)
            {
                var lastSet = GetQuery(this.searchType).Exceute(aDbkey);
                lastSet.ExceptWith(set);
                set = lastSet;
            }
            #endregion
            return set;
        }

        public override string FilterShowText
        {
            get;
            set;
        }

        public override List<string> ScValues
        {
            // Returns the stored list itself, so changes made by the caller affect later
            // executions.
            get { return nameValues; }
        }

        /// <summary>
        /// Exposes the sign as passed in (e.g. NotLike), not the positive form used for querying.
        /// </summary>
        public SearchSign ScCondition
        {
            get { return this.nameSearch; }
        }
    }

    /// <summary>
    /// Searches the Name column.
    /// </summary>
    public class SubchainNameFilter : SubchainFilter
    { 
        public SubchainNameFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, SearchSign rankSearch, EMAdvanceSearchType searchType)
            : base(nameValues, nameSearch, rankValues, rankSearch, searchType,true)
        { }
    }

    /// <summary>
    /// Searches the Url column.
    /// </summary>
    public class SubchainUrlFilter : SubchainFilter
    { 
        public SubchainUrlFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, SearchSign rankSearch, EMAdvanceSearchType searchType)
            : base(nameValues, nameSearch, rankValues, rankSearch, searchType,false)
        { }
    }
}
