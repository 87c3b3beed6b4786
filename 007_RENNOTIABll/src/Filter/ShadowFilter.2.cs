/*
 * Selects items by the status of their shadow records. The values are split into the "NULL" marker
 * and real status values. The marker selects items that have no shadow row at all, and the status
 * values select items whose shadow row has one of those statuses. Both parts are looked up through
 * the shadow query for the search type, mapped back to main items through that query's Column, and
 * unioned.
 */
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Bll.Filter.Query;

namespace RENNOTIA.Bll.Filter
{
    /// <summary>
    /// 影子
    /// </summary>
    public class ShadowFilter : BaseFilter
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

        /// <summary>
        /// 搜索值
        /// </summary>
        List<string> values = new List<string>();

        string statusName = string.Empty;

        EMAdvanceSearchType searchType;
        /// <summary>
        /// 初始化
        /// </summary>
        public ShadowFilter(string statusName, List<string> values, EMAdvanceSearchType searchType)
            : base()
        {
            this.values = values;
            this.searchType = searchType;
            this.statusName = statusName;
        }

        /// <summary>
        /// 开始过滤方法
        /// </summary>
        /// <param name="aDbkey">数据文件信息</param>
        /// <returns>过滤结果</returns>
        public override HashSet<string> Exceute(DBKey aDbkey)
        {
            bool isNull = false;
            List<string> vs = new List<string>();
            foreach (var item in values)
            {
                if (item != "NULL")
                {
                    vs.Add(item);
                }
                else
                {
                    isNull = true;
                }
            }
            HashSet<string> ids = new HashSet<string>();

            #region Ignore

            // This branch assigns ids instead of adding to it, so it has to run before the status
            // branch; if it ran afterwards, it would throw away the status matches.
            if (isNull)
            {
                //避免状态为空导致数据没有的情况。如果是意象：扩展创意没有东西。
                BaseQuery bq = GetShadowQuery(searchType);
                HashSet<string> dpicIds = bq.Exceute(aDbkey);
                // If any shadows exist, the main items whose key is not among the shadow keys are
                // kept; if there are none, every item of the search type qualifies.
                if (dpicIds.Count > 0)
                {
                    SqlWhere ww = new SqlWhere()
                    {
                        ColumnName = bq.Column,
                        Search = SearchSign.NotContains,
                        Value = dpicIds.ToArray()
                    };
                    ids = this.GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere> { ww });
                }
                else
                {
                    ids = GetQuery(searchType).Exceute(aDbkey);
                }
            }

            #endregion

            if (vs.Count > 0)
            {

                BaseQuery bq = GetShadowQuery(searchType);
                SqlWhere ws = new SqlWhere()
                {
                    ColumnName = "Status",
                    Search = SearchSign.Equal,
                    Value = vs.ToArray()
                };
                // Shadow rows are filtered on their Status column only, and their keys then select
                // the main items. For example, status "2" matching shadow keys {k1,k2} yields the
                // main items whose key is k1 or k2.
                HashSet<string> pdpicIds = bq.Exceute(aDbkey, new List<SqlWhere> { ws });
                if (pdpicIds.Count > 0)
                {
                    SqlWhere wss = new SqlWhere()
                    {
                        ColumnName = bq.Column,
                        Search = SearchSign.Equal,
                        Value = pdpicIds.ToArray()
                    };
                    ids.UnionWith(this.GetQuery(searchType).Exceute(aDbkey, new List<SqlWhere> { wss }));
                }
            }


            return ids;
        }

        /// <summary>
        /// 过滤显示文本
        /// </summary>
        public override string FilterShowText { get; set; }
    }
}
