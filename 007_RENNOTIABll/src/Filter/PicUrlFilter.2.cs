/*
 * Filters items by the URL values of their pictures, and can negate the match. The constructor
 * stores the URL values, the requested sign and the search type, and picks a picture query for
 * that type. Exceute asks GeneralteUrlSqlWhere for one or more PicUrl clauses, runs each clause on
 * its own and unions the ids they return. A negative sign is turned into its positive form plus a
 * flag. When the flag is set, the result is every id of the search type minus the matched ids.
 */
using System.Collections.Generic;

using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;
namespace RENNOTIA.Bll.Filter
{
    
    /// <summary>
    /// Pic链接搜索过滤类
    /// </summary>
    public class PicUrlFilter : BaseFilter
    {
        /// <summary>
        /// 图片链接集合
        /// </summary>
        public override List<string> ScValues
        {
            get
            {
                // Returns the same list that was passed to the constructor, not a copy, so changes
                // made through this property change the values that the next Exceute searches for.
                return urlValues;
            }
        }

        /// <summary>
        /// 图片链接值集合
        /// </summary>
        private List<string> urlValues = new List<string>();

        /// <summary>
        /// 图片类型集合
        /// </summary>
        private List<string> picTypeValues = new List<string>();

        /// <summary>
        /// 搜索标识
        /// </summary>
        private SearchSign urlSearch = SearchSign.Equal;

        /// <summary>
        /// 搜索分类
        /// </summary>
        private EMAdvanceSearchType searchType;

        /// <summary>
        /// 每次搜索的值的数量
        /// </summary>
        private const int MaxOneValueCount = 50;

        /// <summary>
        /// 创意图片查询类
        /// </summary>
        private BaseQuery query;

        /// <summary>
        /// 初始化
        /// </summary>
        public PicUrlFilter(List<string> urlValues, SearchSign urlSearch, List<string> picTypeValues,EMAdvanceSearchType searchType)
            : base()
        {
            this.urlSearch = urlSearch;
            this.urlValues = urlValues;
            this.picTypeValues = picTypeValues;
            this.searchType = searchType;
            // The query is chosen once, here, and supplies TableName for every clause built later,
            // so searchType has to be assigned on the line above first.
            this.query = GetPicQuery(this.searchType);
        }
        
        /// <summary>
        /// 生成链接SQL对象
        /// </summary>
        /// <param name="isNegSearch">是否为排除</param>
        /// <returns></returns>
        public List<SqlWhere> GeneralteUrlSqlWhere(ref bool isNegSearch)
        {
            //是否为排除
            isNegSearch = false;

            //搜索标识初始化
            SearchSign search = SearchSign.Equal;
            //设置是否为排除和与搜索标识
            SetSearchSign(ref isNegSearch, ref search);

            //得到搜索SQL对象
            List<SqlWhere> urlSqlWheres = new List<SqlWhere>();
            //搜索值数量
            int valueCount = urlValues.Count;
            //如果搜索值小于数量最大值，则只生成一条搜索SQL对象
            if (valueCount <= MaxOneValueCount)
            {
                // Up to 50 values share one clause whose Value holds all of them; with zero values
                // the clause is still built and holds an empty array.
                SqlWhere urlSqlWhere = new SqlWhere()
                {
                    ColumnName = "PicUrl",
                    Search = search,
                    TableName = this.query.TableName,
                    Value = urlValues.ToArray()
                };

                urlSqlWheres.Add(urlSqlWhere);
            }
            else//如果搜索值超过数量最大值，则生成多条搜索SQL对象
            {
                //最大搜索值对象数量
                int count = valueCount % MaxOneValueCount == 0 ? valueCount / MaxOneValueCount : valueCount / MaxOneValueCount + 1;
                //开始标引
                int start = 0;
                //结束标引
                int end = valueCount % MaxOneValueCount == 0 ? MaxOneValueCount : valueCount % MaxOneValueCount;
                // The first chunk takes the remainder and each later chunk exactly 50. For 120
                // values, count is 3 and end starts at 20, giving ranges [0,20), [20,70) and
                // [70,120). For 100 values, end starts at 50 and both chunks hold 50. start and
                // end move forward together, so the last end equals valueCount.
                for (int i = 0; i < count; i++)
                {
                    SqlWhere urlSqlWhere = new SqlWhere()
                    {
                        ColumnName = "PicUrl",
                        Search = search,
                        TableName = this.query.TableName
                    };

                    List<string> urlList = new List<string>();
                    urlList.AddRange(urlValues.GetRange(start, end - start));
                    urlSqlWhere.Value = urlList.ToArray();

                    // Connection is set to And on each chunk, but Exceute runs every clause by
                    // itself and unions the results, so the chunks together act as one match over
                    // all values.
                    urlSqlWhere.Connection = ConnectionSign.And;

                    urlSqlWheres.Add(urlSqlWhere);

                    start = end;
                    end += MaxOneValueCount;
                }
            }
            
            return urlSqlWheres;
        }

        /// <summary>
        /// 设置是否为排除和搜索标识方法
        /// </summary>
        /// <param name="isNegSearch">是否为排除</param>
        /// <param name="search">搜索标识</param>
        private void SetSearchSign(ref bool isNegSearch, ref SearchSign search)
        {
            // Maps the stored sign to the positive sign sent to SQL plus a negation flag.
            // NotContains becomes Equal, NotContainsNot becomes EqualNot and
            // NotContainsNotContains becomes Contains, each with isNegSearch set to true. Equal,
            // EqualNot and Contains pass through without negation. Any other sign leaves both ref
            // values as the caller set them.
            switch (urlSearch)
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
            //过滤结果集合
            HashSet<string> outIdSet = new HashSet<string>();

            bool isXorSearch = false;
            // isXorSearch receives the negation flag worked out from urlSearch; the clauses
            // themselves always hold the positive form of the sign.
            List<SqlWhere> pUrlSqlWheres = GeneralteUrlSqlWhere(ref isXorSearch);
            foreach (SqlWhere w in pUrlSqlWheres)
            {
                DbTools.GetWhere(w);
                // A picture query for the search type is built for each clause and run with only
                // that clause, so a match in any chunk adds its ids to the result.
                outIdSet.UnionWith(this.GetPicQuery(this.searchType).Exceute(aDbkey, new List<SqlWhere> { w }));
            }
            //系统采用的是排除搜索，所有的开头有not的搜索方式均无法进入正常的搜索方式（如notequal，notcontains），需要这样变支持
            if (isXorSearch)
            {
                // For a negated sign, the matched ids are removed from all ids of the search type;
                // with all ids {a,b,c} and matches {b}, the result is {a,c}.
                HashSet<string> allcrownListIdSet = GetQuery(this.searchType).Exceute(aDbkey);
                allcrownListIdSet.ExceptWith(outIdSet);
                outIdSet = allcrownListIdSet;
            }

            return outIdSet;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }
    }
}
