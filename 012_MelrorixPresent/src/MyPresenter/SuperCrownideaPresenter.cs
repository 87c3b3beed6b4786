/*
 * Builds a query by appending sort terms to caller-supplied SQL, then passes it with the stored
 * DBKey and any SQLite parameters to BSuperCrownidea.GetBindingDataIndex. Each constructor stores
 * one view together with the key and leaves the other view field null. A sort column named like
 * Subchain followed by a digit and a name sorts on the sc alias and also adds a rank filter; other
 * columns sort on ei.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENNOTIA.Model;
using Melrorix.Present.ViewInterface;
using System.Windows.Forms;
using Melrorix.MyControl;
using RENNOTIA.Model.Common;
using RENNOTIA.Bll;
using System.Text.RegularExpressions;

namespace Melrorix.Present.MyPresenter
{
    public class SuperCrownideaPresenter
    {
        DBKey _key = null;

        ISuperCrownideaListView _ideaListView = null;

        ISuperCrownideaUpdateView _ideaUpdateView = null;

        public event EventHandler<MySuperCrownideaEditProgressArgs> OnUpdateProgressChanged;
        
        #region 构造函数
        public SuperCrownideaPresenter(ISuperCrownideaListView view, DBKey key)
        {
            _ideaListView = view;           
            _key = key;
        }

        public SuperCrownideaPresenter(ISuperCrownideaUpdateView view, DBKey key)
        {
            _ideaUpdateView = view;            
            _key = key;
        }
        #endregion

        #region Binding Data 
        public void BindingDataIndex(string sql, List<SqlSort> sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {
            StringBuilder sqlBuilder = new StringBuilder(sql);
            StringBuilder orderBuilder = new StringBuilder();
            if (sorts != null && sorts.Count > 0)
            {
                orderBuilder.Append(" order by ");
                for (int i = 0; i < sorts.Count; i++)
                {
                    SqlSort ss = sorts[i];
                    // For a column such as "Subchain2Title", group 1 is "2" and group 2 is
                    // "Title". This adds " and sc.Rank=2" to the query body and "sc.Title" to the
                    // ORDER BY, so the incoming SQL has to end inside a WHERE clause.
                    if (Regex.IsMatch(ss.ColumnName ?? string.Empty, @"Subchain(\d)(\w+)"))
                    {
                        Regex regex = new Regex(@"Subchain(\d)(\w+)");
                        MatchCollection mc = regex.Matches(ss.ColumnName);
                        sqlBuilder.Append(" and sc.Rank=");
                        sqlBuilder.Append(mc[0].Groups[1]);
                        orderBuilder.Append("sc.");
                        orderBuilder.Append(mc[0].Groups[2]);
                    }
                    else
                    {
                        orderBuilder.Append("ei.");
                        // Non-word characters are stripped from other column names; for example,
                        // "Max-Price" becomes "ei.MaxPrice".
                        orderBuilder.Append(Regex.Replace(ss.ColumnName ?? string.Empty, @"\W", string.Empty));
                    }

                    orderBuilder.Append(" ");
                    orderBuilder.Append(ss.Order);
                    // Terms are joined with commas; for example, two sorts with Order values asc
                    // and desc give " order by ei.Title asc,sc.Price desc".
                    if (i < sorts.Count - 1)
                    {
                        orderBuilder.Append(",");
                    }
                }
            }
            // Rank filters are already in the query body, and the ORDER BY text is added last;
            // with a null or empty sort list the SQL passes through unchanged.
            sql = sqlBuilder.Append(orderBuilder.ToString()).ToString();
            BSuperCrownidea.GetBindingDataIndex(_key, sql, parameters);
        }
        #endregion Binding Data 
    }
}
