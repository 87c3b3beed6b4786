/*
 * Builds the ordered query for the keyword list and passes it to BKeyWord.GetBindingDataIndex, and
 * checks single keywords before they are stored. Both operations use the DBKey given with either a
 * list view or an update view. GetKeywordValidate sets the keyword's Tag and LocalState. Its
 * return value comes only from the Tag step, while rule and duplicate errors appear in LocalState.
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
    public class KeywordPresenter
    {
        private DBKey _key;
        private IKeywordListView _keywordListView;
        private IKeywordUpdateView _keywordUpdateView;

        /// <summary>
        /// 分离列表视图
        /// </summary>
        /// <param name="view">数据库视图</param>
        /// <param name="key">数据库Key</param>
        public KeywordPresenter(IKeywordListView view, DBKey key)
        {
            this._keywordListView = view;
            this._key = key;
        }

        /// <summary>
        /// 分离编辑视图
        /// </summary>
        /// <param name="view">数据编辑视图</param>
        /// <param name="key">数据库Key</param>
        public KeywordPresenter(IKeywordUpdateView view, DBKey key)
        {
            this._keywordUpdateView = view;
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

            if (_sorts != null && _sorts.Count > 0)
            {
                _strSql.Append(" order by ");
                for (int i = 0; i < _sorts.Count; i++)
                {
                    SqlSort item = _sorts[i];

                    if (item.ColumnName.Equals(EKeyWord.RImpression.ToString()))
                    {
                        // The RImpression CASE term keeps zero rows after nonzero ones whatever
                        // the direction.
                        _strSql.Append("CASE WHEN RImpression != 0 THEN 0 WHEN RImpression = 0 THEN 1 END, ");
                    }
                    // Columns are qualified with k., except CpcLength, which sorts on the
                    // CpcLength function applied to k.cpc; each term starts with a space.
                    _strSql.Append(item.ColumnName == "CpcLength" ? " CpcLength(k.cpc)" : " k." + item.ColumnName);
                    _strSql.Append(" ");
                    _strSql.Append(item.Order.ToString());
                    if (i < _sorts.Count - 1)
                    {
                        _strSql.Append(",");
                    }
                }
            }
            BKeyWord.GetBindingDataIndex(this._key, _strSql.ToString(), parameters);
        }

        public bool GetKeywordValidate(MKeyWord aModelKeyword)
        {
            bool result = true;
            //验证有效性
            if (aModelKeyword == null || aModelKeyword.Tag == MelrorixEnum.OnlineType.OnlineSuccess) return result;
            // Any keyword not marked InOnlineError is reset to InLocal and makes the method return
            // false. One marked InOnlineError keeps its tag and returns true.
            if (aModelKeyword.Tag != MelrorixEnum.OnlineType.InOnlineError)
            {
                aModelKeyword.Tag = MelrorixEnum.OnlineType.InLocal;//检查错误，将结果置为未上线。
                result = false;
            }
            // Domain rules come from BAccount.CurrentAccount, so a current account must be set
            // before this is called.
            MelrorixEnum.ErrorCode errorcode = ModelService.KeywordValue.Validate(aModelKeyword, BAccount.CurrentAccount.domains);
            if (errorcode != MelrorixEnum.ErrorCode.NoError)
            {
                aModelKeyword.LocalState = errorcode;
                return result;//数据验证不成功跳过
            }


            //检查一个单元下关键词是否重名
            if (BKeyWord.IsHaveSameKeyInOneGroup(_key, aModelKeyword.Cpc, aModelKeyword.Groupuuid))
            {
                aModelKeyword.LocalState = MelrorixEnum.ErrorCode.DuplicatedKeyword;
                return result;//一个单元下数据重复时跳过
            }

            aModelKeyword.LocalState = MelrorixEnum.ErrorCode.NoError;
            return result;
        }
    }
}
