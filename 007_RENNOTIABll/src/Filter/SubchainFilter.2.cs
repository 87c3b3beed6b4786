/*
 * Selects items of the search type by the name or URL of their subchains, together with subchain
 * rank. Name values are split into clauses of at most 50, and each clause is paired with a rank
 * clause and run against the subchain query. The matches are unioned and then kept only if they
 * are among all items of the search type. The requested sign is mapped to a positive SQL sign plus
 * a negation flag; when negated, the result becomes all items minus the matches.
 */
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 子链过滤类
    /// </summary>
    public class SubchainFilter : BaseFilter, ICondition
    {
        /// <summary>
        /// 过滤结果
        /// </summary>
        public override List<string> ScValues
        {
            get
            {
                return nameValues;
            }
        }

        // 过滤子链名称值集合
        List<string> nameValues = new List<string>();
        // 过滤子链位置值集合
        List<string> rankValues = new List<string>();
        
        // 子链位置搜索类型
        SearchSign rankSearch = SearchSign.Equal;
        // 子链名称搜索类型
        SearchSign nameSearch = SearchSign.Equal;

        // 是否搜索名称
        bool isName = true;

        EMAdvanceSearchType searchType;

        // 每次搜索的值的数量
        private const int MaxOneValueCount = 50;

        /// <summary>
        /// 初始化
        /// </summary>
        public SubchainFilter(List<string> nameValues, SearchSign nameSearch, List<string> rankValues, 
            SearchSign rankSearch, EMAdvanceSearchType searchType, bool isName)
            : base()
        {
            this.nameSearch = nameSearch;
            this.rankSearch = rankSearch;
            this.nameValues = nameValues;
            this.rankValues = rankValues;
            this.searchType = searchType;
            // isName picks the column every clause tests, Name when true and Url when false; the
            // same value lists are used either way.
            this.isName = isName;
        }
        /// <summary>
        /// 生成子链对象
        /// </summary>
        /// <param name="isNegSearch">是否为排除搜索</param>
        /// <returns></returns>
        private List<SqlWhere> GeneralteNameOrUrlSqlWhere(ref bool isNegSearch)
        {
            List<SqlWhere> nameSqlWheres = new List<SqlWhere>();

            //是否排除搜索
            isNegSearch = false;
            //搜索标识
            SearchSign search = SearchSign.Equal;
            //设置是否排除搜索
            SetIsNegSearchAndSearch(ref isNegSearch, ref search);
            //搜索值的数量
            int valueCount = nameValues.Count;
            //如果搜索值小于最大值，生成一条搜索SQL对象
            if (valueCount <= MaxOneValueCount)
            {
                // Up to 50 values share one clause; with no values the clause is still built and
                // holds an empty array.
                SqlWhere nameSqlWhere = new SqlWhere()
                {
                    ColumnName = isName?"Name":"Url",
                    Search = search,
                    Value = nameValues.ToArray()
                };
                nameSqlWheres.Add(nameSqlWhere);
            }
            else//如果搜索值超过最大值，生成多条搜索SQL对象
            {
                //最大搜索值对象数量
                int count = valueCount % MaxOneValueCount == 0 ? valueCount / MaxOneValueCount : valueCount / MaxOneValueCount + 1;
                //开始标引
                int start = 0;
                //结束标引
                int end = valueCount % MaxOneValueCount == 0 ? MaxOneValueCount : valueCount % MaxOneValueCount;
                // The first chunk takes the remainder and each later chunk 50. 130 values give
                // count 3 and end 30, so the ranges are [0,30), [30,80) and [80,130); 150 values
                // give three chunks of 50.
                for (int i = 0; i < count; i++)
                {
                    SqlWhere nameSqlWhere = new SqlWhere()
                    {
                        ColumnName = isName ? "Name" : "Url",
                        Search = search
                    };

                    List<string> nameList = new List<string>();
                    nameList.AddRange(nameValues.GetRange(start, end - start));
                    nameSqlWhere.Value = nameList.ToArray();

                    // Chunks are never sent together: Exceute runs each one with only the rank
                    // clause and unions their results.
                    nameSqlWhere.Connection = ConnectionSign.And;

                    nameSqlWheres.Add(nameSqlWhere);

                    start = end;
                    end += MaxOneValueCount;
                }
            }

            return nameSqlWheres;
        }

        private void SetIsNegSearchAndSearch(ref bool isNegSearch, ref SearchSign search)
        {
            // NotContains maps to Equal, NotContainsNot to EqualNot and NotContainsNotContains to
            // Contains, each negated. Equal, EqualNot and Contains pass through unchanged. Any
            // other sign keeps the Equal and false that the caller set.
            switch (nameSearch)
            {
                case SearchSign.Equal:
                    isNegSearch = false;
                    search = SearchSign.Equal;
                    break;
                case SearchSign.EqualNot:
                    isNegSearch = false;
                    search = SearchSign.EqualNot;
                    break;
                case SearchSign.NotContains:
                    isNegSearch = true;
                    search = SearchSign.Equal;
                    break;
                case SearchSign.NotContainsNot:
                    isNegSearch = true;
                    search = SearchSign.EqualNot;
                    break;
                case SearchSign.Contains:
                    isNegSearch = false;
                    search = SearchSign.Contains;
                    break;
                case SearchSign.NotContainsNotContains:
                    isNegSearch = true;
                    search = SearchSign.Contains;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 开始过滤方法
        /// </summary>
        /// <param name="aDbkey">数据文件信息</param>
        /// <returns>过滤结果</returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            HashSet<string> crownListIdSet = new HashSet<string>();

            bool isXorSearch = false;
            List<SqlWhere> nameSqlWheres = GeneralteNameOrUrlSqlWhere(ref isXorSearch);
            if (nameSqlWheres.Count > 0)
            {
                // The rank clause, joined with And, is sent with every name clause, so an item has
                // to match both a name chunk and one of the rank values.
                BaseQuery query = GetSubchainQuery(searchType,false);
                SqlWhere rankSqlWhere = new SqlWhere()
                {
                    Connection = ConnectionSign.And,
                    ColumnName = "Rank",
                    Search = SearchSign.Equal,
                    Value = rankValues.ToArray()

                };
                foreach (SqlWhere nameWhere in nameSqlWheres)
                {
                    crownListIdSet.UnionWith(query.Exceute(aDbkey, new List<SqlWhere>() { nameWhere, rankSqlWhere }));
                }
                // Subchain matches are limited to ids that the main query for the search type
                // returns.
                crownListIdSet.IntersectWith(GetQuery(searchType).Exceute(aDbkey));
            }
            //系统采用的是排除搜索，所有的开头有not的搜索方式均无法进入正常的搜索方式（如notequal，notcontains），需要这样变支持
            if (isXorSearch)
            {
                // The complement is taken after the intersection above; all items {a,b,c,d} and
                // matches {a,d} give {b,c}.
                HashSet<string> allcrownListIdSet = GetQuery(searchType).Exceute(aDbkey);
                allcrownListIdSet.ExceptWith(crownListIdSet);
                crownListIdSet = allcrownListIdSet;
            }

            return crownListIdSet;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }

        /// <summary>
        /// 搜索标识属性
        /// </summary>
        public SearchSign ScCondition
        {
            // Reports the sign as it was passed in, before it is mapped to a positive form and a
            // negation flag.
            get { return nameSearch; }

        }
    }
}
