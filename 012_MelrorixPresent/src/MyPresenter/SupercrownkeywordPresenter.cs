/*
 * Appends ORDER BY terms to caller-supplied SQL and passes the result, with the stored DBKey and
 * any SQLite parameters, to BSuperCrownkeyword.GetBindingDataIndex. Each constructor keeps one
 * view together with the key and leaves the other view field null.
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
    public class SupercrownkeywordPresenter
    {
        DBKey _key = null;

        ISuperCrownkeywordListView _keywordListView = null;

        ISuperCrownkeywordUpdateView _keywordUpdateView = null;

        public event EventHandler<MySuperCrownideaEditProgressArgs> OnUpdateProgressChanged;
        
        #region 构造函数
        public SupercrownkeywordPresenter(ISuperCrownkeywordListView view, DBKey key)
        {
            _keywordListView = view;
            _key = key;
        }

        public SupercrownkeywordPresenter(ISuperCrownkeywordUpdateView view, DBKey key)
        {
            _keywordUpdateView = view;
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
                    // Every sort column is read from the k alias after non-word characters are
                    // removed. For example, with Order values asc and desc, sorts on "Keyword" and
                    // "Max-Price" give " order by k.Keyword asc,k.MaxPrice desc".
                    orderBuilder.Append("k.");
                    orderBuilder.Append(Regex.Replace(ss.ColumnName ?? string.Empty, @"\W", string.Empty));

                    orderBuilder.Append(" ");
                    orderBuilder.Append(ss.Order);
                    if (i < sorts.Count - 1)
                    {
                        orderBuilder.Append(",");
                    }
                }
            }
            // With a null or empty sort list the SQL passes through unchanged.
            sql = sqlBuilder.Append(orderBuilder.ToString()).ToString();
            BSuperCrownkeyword.GetBindingDataIndex(_key, sql, parameters);
        }
        #endregion Binding Data 
    }
}
