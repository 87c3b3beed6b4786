/*
 * Selects ids of the search type by status values, running one query for each kind of value and
 * unioning the results. The value "0" is matched through the Tag column instead of colName, "NULL"
 * matches rows where colName is NULL, and all other values go into one equality clause on colName.
 */
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 状态
    /// </summary>
    public class StatusFilter : BaseFilter
    {
        /// <summary>
        /// 状态
        /// </summary>
        public override List<string> ScValues
        {
            get
            {
                return values;
            }
        }
        
        // 搜索值
        List<string> values = new List<string>();

        string colName = string.Empty;

        EMAdvanceSearchType searchType;

        /// <summary>
        /// 初始化
        /// </summary>
        public StatusFilter(string colName, List<string> values, EMAdvanceSearchType searchType)
            : base()
        {
            this.values = values;
            this.searchType = searchType;
            this.colName = colName;
        }

        /// <summary>
        /// 开始过滤方法
        /// </summary>
        /// <param name="aDbkey">数据文件信息</param>
        /// <returns>过滤结果</returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            bool flag = false;
            bool isNull = false;
            List<string> vs = new List<string>();
            // Values are sorted into three groups in one pass. For example, ["0","NULL","3","5"]
            // sets both flags and leaves vs as ["3","5"], so three queries run. A repeated "0" or
            // "NULL" only sets its flag again.
            foreach (var item in values)
            {
                if (item == "0")
                {
                    flag = true;
                }
                else if (item == "NULL")
                {
                    isNull = true;
                }
                else
                {
                    vs.Add(item);
                }
            }

            HashSet<string> crownListIdSet = new HashSet<string>();

            if (flag)
            {
                // The "0" case selects rows whose Tag is not 1, a test that does not look at
                // colName.
                SqlWhere whereStatus=new SqlWhere()
                {
                    ColumnName="Tag",
                        Search=SearchSign.EqualNot,
                    Value=1.ToString()
                };
                crownListIdSet.UnionWith(GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere> { whereStatus }));
            }

            if (isNull)
            {
                // colName is placed into the raw where text exactly as given, so it has to be a
                // valid column name of the query's table.
                string strWhere=string.Format(" where {0} is NULL ",colName);
                crownListIdSet.UnionWith(GetQuery(searchType).Exceute(aDbkey, strWhere));
            }

            if (vs.Count > 0)
            {
                SqlWhere whereStatus = new SqlWhere()
                {
                    ColumnName = colName,
                    Search =SearchSign.Equal,
                    Value = vs.ToArray()
                };

                // When vs is empty this query is skipped, so no equality test with an empty list
                // is sent.
                crownListIdSet.UnionWith(GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere> { whereStatus }));

            }
            
            return crownListIdSet;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }
    }
}
