/*
 * Builds the ordered query for the MobileSupercrownkeyword list and passes it, with its
 * parameters, to BMobileSuperCrownkeyword.GetBindingDataIndex using the stored DBKey. An instance
 * is made with either a list view or an update view plus the key; only the matching view field is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.Model.Common;

namespace Melrorix.Present.MyPresenter
{
    public class MobileSupercrownkeywordPresenter
    {
        private DBKey _key;
        private IMobileSuperCrownkeywordListView _keywordListView;
        private IMobileSuperCrownkeywordUpdateView _keywordUpdateView;

        public event EventHandler<MySuperCrownideaEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 分离关键字列表视图
        /// </summary>
        /// <param name="view">移动皇冠关键词列表视图</param>
        /// <param name="key">数据库Key</param>
        public MobileSupercrownkeywordPresenter(IMobileSuperCrownkeywordListView view, DBKey key)
        {
            this._keywordListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离关键字更新视图
        /// </summary>
        /// <param name="view">移动皇冠关键词列表视图</param>
        /// <param name="key">数据库Key</param>
        public MobileSupercrownkeywordPresenter(IMobileSuperCrownkeywordUpdateView view, DBKey key)
        {
            this._keywordUpdateView = view;
            this._key = key;
        }


        /// <summary>
        /// 绑定皇冠关键词列表
        /// </summary>
        /// <param name="_sql"></param>
        /// <param name="_sorts"></param>
        public void BindingDataIndex(string _sql, List<SqlSort> _sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {

            StringBuilder _strSql = new StringBuilder(_sql);
            StringBuilder _strTempSql = new StringBuilder();
            // Without sorts the base query is sent unchanged. Otherwise the order clause is built
            // separately and appended once at the end.
            if (_sorts != null && _sorts.Count > 0)
            {
                _strTempSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    SqlSort item = _sorts[i];
                    // Columns are qualified with k. rather than c., so they must belong to the
                    // table the base query aliases as k. Example: sorts on A then B give " order
                    // by k.A x,k.B y", where x and y are the Order texts.
                    _strTempSql.Append("k.");
                    _strTempSql.Append(item.ColumnName);
                    _strTempSql.Append(" ");
                    _strTempSql.Append(item.Order.ToString());
                    if (i < _sorts.Count - 1)
                    {
                        _strTempSql.Append(",");
                    }
                }
            }
            BMobileSuperCrownkeyword.GetBindingDataIndex(this._key, _strSql.Append(_strTempSql.ToString()).ToString(), parameters);
        }

    }
}
