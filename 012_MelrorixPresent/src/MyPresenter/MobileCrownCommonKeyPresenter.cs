/*
 * Builds the ordered query for the MobileCrownCommonKey list and passes it, with its parameters,
 * to BMobileCrownCommonKey.GetBindingDataIndex using the stored DBKey. An instance is made with
 * either a list view or an update view plus the key; only the matching view field is set.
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
    public class MobileCrownCommonKeyPresenter
    {
        private DBKey _key;
        private IMobileCrownCommonKeyListView _crownCommonKeyListView;
        private IMobileCrownCommonKeyUpdateView _crownCommonKeyUpdateView;

        public event EventHandler<MyCrownCommonKeyEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 分离关键字列表视图
        /// </summary>
        /// <param name="view">移动关键词列表视图</param>
        /// <param name="key">数据库Key</param>
        public MobileCrownCommonKeyPresenter(IMobileCrownCommonKeyListView view, DBKey key)
        {
            this._crownCommonKeyListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离关键字更新视图
        /// </summary>
        /// <param name="view">移动皇冠关键词列表视图</param>
        /// <param name="key">数据库Key</param>
        public MobileCrownCommonKeyPresenter(IMobileCrownCommonKeyUpdateView view, DBKey key)
        {
            this._crownCommonKeyUpdateView = view;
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
            // Without sorts the base query is sent as is. Otherwise the order clause is built
            // separately and appended once at the end.
            if (_sorts != null && _sorts.Count > 0)
            {
                _strTempSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    SqlSort item = _sorts[i];
                    // Every sort column is qualified with c., so names must be columns of the
                    // table the base query aliases as c. Example: sorts on A then B give " order
                    // by c.A x,c.B y", where x and y are the Order texts.
                    _strTempSql.Append("c.");
                    _strTempSql.Append(item.ColumnName);
                    _strTempSql.Append(" ");
                    _strTempSql.Append(item.Order.ToString());
                    if (i < _sorts.Count - 1)
                    {
                        _strTempSql.Append(",");
                    }
                }
            }
            BMobileCrownCommonKey.GetBindingDataIndex(this._key, _strSql.Append(_strTempSql.ToString()).ToString(), parameters);
        }

    }
}
