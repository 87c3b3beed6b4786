/*
 * Builds the ordered query for the Extraidea list and hands it, with its parameters, to
 * BExtraidea.GetBindingDataIndex. Each instance is made with either a list view or an update view
 * plus a DBKey; only the matching view field is set, and the key is passed on to the data call.
 * Sort columns whose names fit the Subchain pattern do two things: they add a rank filter to the
 * base query and they sort on an sc. column. All other columns sort on an ei. column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using System.Text.RegularExpressions;
using RENNOTIA.Model.Common;

namespace Melrorix.Present
{
    public class ExtraideaPresenter
    {
        private DBKey _key;
        private IExtraideaListView _ideaListView;
        private IExtraideaUpdateView _ideaUpdateView;

        public event EventHandler<MyExtraideaEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 分离创意列表视图
        /// </summary>
        /// <param name="view">数据库视图</param>
        /// <param name="key">数据库Key</param>
        public ExtraideaPresenter(IExtraideaListView view, DBKey key)
        {
            this._ideaListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离创意编辑视图
        /// </summary>
        /// <param name="view">数据编辑视图</param>
        /// <param name="key">数据库Key</param>
        public ExtraideaPresenter(IExtraideaUpdateView view, DBKey key)
        {
            this._ideaUpdateView = view;
            this._key = key;
        }


        /// <summary>
        /// 绑定管理列表数据
        /// </summary>
        /// <param name="_sql"></param>
        /// <param name="_sorts"></param>
        public void BindingDataIndex(string _sql, List<SqlSort> _sorts, System.Data.SQLite.SQLiteParameter[] parameters = null)
        {

            StringBuilder _strSql = new StringBuilder(_sql);
            StringBuilder _strTempSql = new StringBuilder();

            // With no sorts the base query is sent unchanged. The order clause is kept in a second
            // builder so that rank filters can still be appended to the base query, ahead of the
            // order clause.
            if (_sorts != null && _sorts.Count > 0)
            {
                _strTempSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    //处理副页面排序
                    var item = _sorts[i];
                    // Example: a column named Subchain2Title adds " and sc.Rank=2" to the base
                    // query and sorts on sc.Title. The base query must therefore already end in a
                    // condition that an "and" can extend.
                    if (Regex.IsMatch(item.ColumnName, @"Subchain(\d)(\w+)"))
                    {
                        Regex regex = new Regex(@"Subchain(\d)(\w+)");
                        var colNames = regex.Matches(item.ColumnName);
                        //构建附加搜索条件
                        _strSql.Append(" and sc.Rank=");
                        _strSql.Append(colNames[0].Groups[1]);
                        _strTempSql.Append("sc.");
                        _strTempSql.Append(colNames[0].Groups[2]);
                    }
                    else
                    {
                        _strTempSql.Append("ei.");
                        _strTempSql.Append(item.ColumnName);
                    }
                    _strTempSql.Append(" ");
                    _strTempSql.Append(item.Order.ToString());
                    if (i < _sorts.Count - 1)
                    {
                        _strTempSql.Append(",");
                    }
                }
            }
            BExtraidea.GetBindingDataIndex(this._key, _strSql.Append(_strTempSql.ToString()).ToString(), parameters);
        }
    }
}
