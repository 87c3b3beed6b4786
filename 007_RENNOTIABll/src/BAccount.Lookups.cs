/*
 * Static helpers for the current account. They build database keys and API auth headers from the
 * shared static state BUser.CurrentUser and CurrentAdType, and they fetch accounts by parsing the
 * key's Key text back into an account ID. They can also list every account with an optional sort,
 * and link a user record to an account. Methods that read CurrentUser need a logged-in user to be
 * set before they are called.
 */
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
using MyTools = RENNOTIA.Common.MyTools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using RENNOTIA.API.Melrorix;
using RENNOTIA.DalSqlite.Common;
using System.Data.SQLite;
using RENNOTIA.Model;
using RENNOTIA.Log;
using RENNOTIA.Model.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Bll.Filter;
namespace RENNOTIA.Bll
{
    
    public partial class BAccount
    {
        #region 如果登录过2小时之内不需要再参数授权检验

        #endregion
        #region 单个账户的标记颜色

        #endregion
        #region 常用方法

        public static bool IsSmallAccountOrFullAccount(string type, MelrorixAdTypes adType)
        {
            // With no logged-in user the answer is false; otherwise the account check and the
            // ad-type match must both hold.
            if (BUser.CurrentUser == null)
            {
                return false;
            }
            return IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, type) && CurrentAdType == adType;
        }
        #endregion

        #region 数据库操作


        private static void SetMUserValue(MAccount model, MUser user, MUser u)
        {
            // A user that is already tied to an account but has no usage set is marked as Have.
            if (u.AccountID != 0
                && u.Use == MelrorixEnum.UseType.None)
            {
                u.Use = MelrorixEnum.UseType.Have;
            }
            //和小号绑定说明：
            //当账户有uuid，但是没有accountid时，可以通过account和password对
            //打通小号和user表的联系。
            if (u.AccountID == 0
                && model.AccountID > 0)
            {
                // This branch runs only when u has no account yet and the model has a positive ID.
                // It takes the uuid from user, the account ID from model, and marks u as Have. The
                // first check runs before this one, so u.AccountID is still zero here.
                u.Useruuid = user.Useruuid;
                u.AccountID = model.AccountID;
                u.Use = MelrorixEnum.UseType.Have;
            }
        }
        /// <summary>
        /// 禁止使用这个方法获取数据登录账户名
        /// </summary>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public static MAccount GetAccountByAccountId(DBKey dbKey)
        {
            // long.Parse throws on non-numeric text. Keys made by GetDBKey hold an account ID as
            // text, so "42" parses back to 42.
            long accountId = long.Parse(dbKey.Key);
            return GetAccountByAccountId(dbKey, accountId);
        }

        public static string[] GetAccountDomains(DBKey dbKey)
        {
            var mAccount = GetAccountByAccountId(dbKey);
            // The account is resolved from the same key, so this carries the same parsing rule.
            return mAccount.domains;
        }
        /// <summary>
        /// 没有任何条件，返回所有账户
        /// </summary>
        /// <returns></returns>
        public static List<MAccount> GetListTree(DBKey key, MyTools.SortMode sortMode, MyTools.SortAscending sortAscending)
        {
            List<SqlSort> sortlist = new List<SqlSort>();
            // ByDate sorts on UpdateTime and ByName on AccountName. SortAscending.Yes gives
            // ascending order and any other value gives descending. Any other sort mode leaves the
            // list empty, so no sort column is passed.
            switch (sortMode)
            {
                case MyTools.SortMode.ByDate:
                    sortlist.Add(new SqlSort()
                    {
                        ColumnName = EAccount.UpdateTime.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Yes
                        ? Order.Asc
                        : Order.Desc
                    });
                    break;
                case MyTools.SortMode.ByName:
                    sortlist.Add(new SqlSort()
                    {
                        ColumnName = EAccount.AccountName.ToString(),
                        Order = sortAscending == MyTools.SortAscending.Yes
                        ? Order.Asc
                        : Order.Desc
                    });
                    break;
                default:
                    break;
            }
            // Null is passed for every other argument, which matches the summary's "no conditions"
            // listing.
            return Setting.iAccount.GetList(key, null, sortlist, null, null);
        }

        public static void UpdateChart(DBKey key, MAccount acc)
        {
            // This delegates to Update with a null third argument.
            Update(key, acc, null);
        }
        #endregion
        #region 小号筛选范围转换

        #endregion
        #region 筛选框模板

        #endregion

        #region 方面载体

        public static RENNOTIA.Model.MAccountState GetAccountState()
        {
            // It pairs the current account's ID with the current ad type.
            return new RENNOTIA.Model.MAccountState(CurrentAccount.AccountID, CurrentAdType);
        }
        #endregion

        #region 数据库连接
        public static DBKey GetDBKey()
        {
            // This reads CurrentUser.AccountID without a null check, so a user must be logged in.
            // Account 42 gives Key "42".
            return new DBKey() { Type = DBType.Account, AdType = RENNOTIA.Bll.BAccount.CurrentAdType, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public static DBKey GetDBKey(long accountId)
        {
            return new DBKey() { Type = DBType.Account, AdType = RENNOTIA.Bll.BAccount.CurrentAdType, Key = accountId.ToString() };
        }
        #endregion

        #region api

        public static MyAuthHeader GetAuthHeader()
        {
            // The header combines the current user's login dictionary with the current ad type.
            return new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser), RENNOTIA.Bll.BAccount.CurrentAdType);
        }
        public static MyAuthHeader GetAuthHeader(MUser user)
        {
            return new MyAuthHeader(BUser.LoginUserDicsGet(user), RENNOTIA.Bll.BAccount.CurrentAdType);
        }
        #endregion
    }
}
