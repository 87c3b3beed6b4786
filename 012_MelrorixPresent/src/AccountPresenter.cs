/*
 * Builds account views for the caller. The constructor creates a BAccount instance. Each
 * ShowAccount call wraps either the given user list or a new empty list in a fresh AccountView.
 */
using System.Collections.Generic;
using RENNOTIA.Model;
using RENNOTIA.Bll;


namespace Melrorix.Present
{
    public class AccountPresenter
    {
        BAccount account;

        //提取对象
        public AccountPresenter()
        {
            if (account == null)
            {
                account = new BAccount();
            }
        }
        /// <summary>
        /// 读取登录数据
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        public global::Melrorix.Present.AccountView ShowAccount(List<MUser> users)
        {
            var view = new AccountView(users);
            return view;
        }

        /// <summary>
        /// 显示任意账户
        /// </summary>
        /// <returns></returns>
        public AccountView ShowAccount()
        {
            // The view gets a new empty list, not null, when no users are given.
            AccountView view = new AccountView(new List<MUser>());
            return view;
        }
    }
}
