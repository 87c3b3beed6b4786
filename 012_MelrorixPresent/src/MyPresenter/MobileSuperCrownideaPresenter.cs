/*
 * Builds a sorted SQL query for mobile crown ideas and passes it, with a DBKey, to
 * BMobileSuperCrownidea.GetBindingDataIndex. Each constructor stores one view (list or update) and
 * leaves the other null. BindingDataIndex turns each sort into an ORDER BY term on the sc or ei
 * alias. Sorts on Subchain columns also add a rank condition to the caller's SQL.
 */
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Bll;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Common;
using System.Text.RegularExpressions;
namespace Melrorix.Present.MyPresenter
{
    /// <summary>
    /// 移动皇冠创意的表现器
    /// </summary>
    public class MobileSuperCrownideaPresenter
    {
        private DBKey _key;
        /// <summary>
        /// Only one of these two views is set by a constructor; the other stays null.
        /// </summary>
        private IMobileSuperCrownideaListView _ideaListView;
        private IMobileSuperCrownideaUpdateView _ideaUpdateView;
        public event EventHandler<MySuperCrownideaEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 创意列表的Presenter
        /// </summary>
        public MobileSuperCrownideaPresenter(IMobileSuperCrownideaListView view, DBKey key) 
        {
            _ideaListView = view;
            _key = key;
        }

        /// <summary>
        /// 创意更新的Presenter
        /// </summary>
        public MobileSuperCrownideaPresenter(IMobileSuperCrownideaUpdateView view, DBKey key)
        {
            _ideaUpdateView = view;
            _key = key;
        }

        /// <summary>
        /// 绑定数据索引
        /// </summary>
        public void BindingDataIndex(string sql, List<SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            StringBuilder sqlBuilder = new StringBuilder(sql);
            StringBuilder orderBy = new StringBuilder();
            if (sorts != null && sorts.Count > 0)
            {
                orderBy.Append(" order by ");
                for (int i = 0; i < sorts.Count; i++)
                {
                    SqlSort sqlSort = sorts[i];
                    // The match is unanchored and only the first match is used. For example,
                    // "Subchain2Price" has group 1 "2" and group 2 "Price".
                    if (Regex.IsMatch(sqlSort.ColumnName, @"Subchain(\d)(\w+)"))
                    {
                        Regex reg = new Regex(@"Subchain(\d)(\w+)");
                        MatchCollection matches = reg.Matches(sqlSort.ColumnName);
                        // This adds a condition such as " and sc.Rank=2" to the end of the
                        // caller's SQL, so that SQL must end in a clause that can take a further
                        // "and" condition.
                        sqlBuilder.Append(" and sc.Rank=" );
                        sqlBuilder.Append(matches[0].Groups[1]);
                        orderBy.Append("sc.");
                        orderBy.Append(matches[0].Groups[2]);
                    }
                    else
                    {
                        orderBy.Append("ei.");
                        // Non-word characters are stripped before the ei prefix, so "Click-Rate"
                        // becomes "ei.ClickRate".
                        orderBy.Append(Regex.Replace(sqlSort.ColumnName, @"[^\w]", string.Empty));
                    }
                    orderBy.Append(" ");
                    orderBy.Append(sqlSort.Order.ToString());
                    // A comma goes between terms but not after the last one.
                    if (i < sorts.Count - 1)
                    {
                        orderBy.Append(",");
                    }
                }
            }
            // When sorts is null or empty, orderBy stays empty and the SQL is passed on unchanged.
            BMobileSuperCrownidea.GetBindingDataIndex(_key, sqlBuilder.Append(orderBy.ToString()).ToString(), parameters);
        }
    }
}
