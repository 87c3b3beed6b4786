/*
 * Builds the ordered query for the idea list and passes it, with its parameters, to
 * BIdea.GetBindingDataIndex using the stored DBKey. An instance is made with either a list view or
 * an update view; only the matching field is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using Melrorix.Present.ViewInterface;
using RENNOTIA.Model.Common;


namespace Melrorix.Present
{
    public class IdeaPresenter
    {
        private DBKey _key;
        private IIdeaListView _ideaListView;
        private IIdeaUpdateView _ideaUpdateView;

        public event EventHandler<MyIdeaEditProgressArgs> OnUpdateProgressChanged;

        /// <summary>
        /// 分离创意列表视图
        /// </summary>
        /// <param name="view">数据库视图</param>
        /// <param name="key">数据库Key</param>
        public IdeaPresenter(IIdeaListView view,DBKey key)
        {
            this._ideaListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离创意编辑视图
        /// </summary>
        /// <param name="view">数据编辑视图</param>
        /// <param name="key">数据库Key</param>
        public IdeaPresenter(IIdeaUpdateView view, DBKey key)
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

            // Sort terms are appended directly to the base query with a comma between them, so two
            // sorts give " order by A x,B y", where x and y are the Order texts.
            if (_sorts != null && _sorts.Count > 0)
            {
                _strSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    SqlSort item = _sorts[i];

                    // For RImpression a CASE term first ranks nonzero rows ahead of zero rows in
                    // ascending order. The column then sorts in the chosen direction, so zeros
                    // stay last either way.
                    if (item.ColumnName.Equals(EIdea.RImpression.ToString()))
                    {
                        _strSql.Append("CASE WHEN RImpression != 0 THEN 0 WHEN RImpression = 0 THEN 1 END, ");
                    }
                    _strSql.Append(item.ColumnName);
                    _strSql.Append(" ");
                    _strSql.Append(item.Order.ToString());
                    if (i < _sorts.Count - 1)
                    {
                        _strSql.Append(",");
                    }
                }
            }

            BIdea.GetBindingDataIndex(this._key, _strSql.ToString(), parameters);
        }
    }
}
