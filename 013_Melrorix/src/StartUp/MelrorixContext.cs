/*
 * Holds the app's current selection state: ad type, account, edit tab, search settings and the
 * update flag. The change methods set properties and then publish one message type per kind of
 * change on the UI thread through the event aggregator. Several members mirror static state in
 * BUser and BAccount: the user list and the current account are written to those classes too, and
 * the current user is read from BUser. ChangeCurrent does not update BAccount.CurrentAccount,
 * while ChangeAccount does.
 */
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.AccountService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using Melrorix.Controls;
using System.Collections.Generic;
using Melrorix.StartUp.Messages;
using RENNOTIA.Common;
using System.Windows;
using Melrorix.Windows;
using RENNOTIA.Bll;
using Melrorix.Windows.MyClass;

namespace Melrorix.StartUp
{ 
    public class MelrorixContext : PropertyChangedBase
    {
        private IEventAggregator _eventAggregator;
        private List<MUser> _currentUsers;

        public MelrorixContext(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Recomputed from BUser.CurrentUser through TransExp on every read; nothing is stored in
        /// this class.
        /// </summary>
        public User CurrentUser
        {
            get 
            {
                return TransExp<MUser, User>.Trans(BUser.CurrentUser);
            }
        }

        //当前账号
        public MAccount CurrentAccount
        {
            get;
            private set;
        }

        //当前账户类型
        public MelrorixAdTypes CurrentAdType
        {
            get;
            private set;
        }

        public MPlan CurrentPlan
        {
            get;
            private set;
        }

        public MGroup CurrentGroup
        {
            get;
            private set;
        }

        //当前操作模块的类型
        public EditTabItem CurrentEditType
        {
            get;
            private set;
        }

        public string SearchText { get; set; }

        public string SearchIncrementState { get; set; }

        public string SearchCondition { get; set; }

        public RENNOTIA.Model.MelrorixEnum.SearchConType SearchConType { get; set; }

        public bool RunUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the list last passed to SetCurrentUsers, or null before the first call.
        /// </summary>
        public List<RENNOTIA.Model.MUser> GetCurrentUsers()
        {
            return _currentUsers;
        }

        public void SetCurrentUsers(List<MUser> _users)
        {
            // The list is stored both here and in BUser.CurrentUsers before publishing, so
            // UsersChangedMessage handlers see it in both places.
            _currentUsers = _users;
            BUser.CurrentUsers = _users;
            _eventAggregator.PublishOnUIThread(new UsersChangedMessage());
        }

        public void ChangeCurrent(MelrorixAdTypes adType, MAccount account = null, EditTabItem? tabItem = null)
        {
            // An unchanged ad type returns at once, so the account and tab arguments are ignored
            // and no message is sent. For example, ChangeCurrent(sameType, newAccount) leaves
            // CurrentAccount as it was.
            if (adType == this.CurrentAdType) return;
            this.CurrentAdType = adType;

            if (account != null && this.CurrentAccount != account)
            {
                this.CurrentAccount = account;
            }

            if (tabItem != null && this.CurrentEditType!=tabItem)
            {
                this.CurrentEditType = (EditTabItem)tabItem;
            }

            _eventAggregator.PublishOnUIThread(new AdTypeChangedMessage());
        }

        public void ChangeAccount(MAccount account, EditTabItem? tabItem = null)
        {
            // A null account is ignored. Otherwise the account goes to both this context and
            // BAccount.CurrentAccount, and AccountChangedMessage is published even when the
            // account did not change.
            if (account == null) return;
            if (account != null && this.CurrentAccount != account)
            {
                this.CurrentAccount = account;
            }

            if (tabItem != null && this.CurrentEditType != tabItem)
            {
                this.CurrentEditType = (EditTabItem)tabItem;
            }

            BAccount.CurrentAccount = account;
            _eventAggregator.PublishOnUIThread(new AccountChangedMessage());
        }

        public void ChangeUser(MUser user)
        {

        }

        public void ChangeEditTab(EditTabItem tabItem)
        {
            if (this.CurrentEditType != tabItem)
            {
                this.CurrentEditType = tabItem;
            }
            // Published even when the tab was already current.
            _eventAggregator.PublishOnUIThread(new EditTabChangedMessage());
        }

        public List<RENNOTIA.Model.MUser> LoadingUsers(object owner)
        {
            // If no user is current yet, the first loaded user becomes current.
            var users = RENNOTIA.Bll.BUser.LoadingUsers();
            if (users != null && RENNOTIA.Bll.BUser.CurrentUser == null && users.Count > 0)
            {
                RENNOTIA.Bll.BUser.CurrentUser = users[0];
            }

            // With a current user whose AccountID is non-zero, the account is looked up by the
            // database key. When CheckIfDbMalformed returns true, or the lookup returns null, the
            // user's account is updated and the lookup repeated. A missing user or AccountID 0
            // clears the current account instead. Returns the loaded list, which may be null.
            if (RENNOTIA.Bll.BUser.CurrentUser != null && RENNOTIA.Bll.BUser.CurrentUser.AccountID != 0)
            {
                var dbKey = BAccount.GetDBKey();
                if (Common.CheckIfDbMalformed(owner, dbKey))
                {
                    RENNOTIA.Bll.BUser.UpdateAccountByUser(RENNOTIA.Bll.BUser.CurrentUser);
                }
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(dbKey, RENNOTIA.Bll.BUser.CurrentUser.AccountID);

                if (BAccount.CurrentAccount == null)
                {
                    RENNOTIA.Bll.BUser.UpdateAccountByUser(RENNOTIA.Bll.BUser.CurrentUser);
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(dbKey, RENNOTIA.Bll.BUser.CurrentUser.AccountID);
                }
            }
            else
            {
                BAccount.CurrentAccount = null;
            }
            return users;
        }

        //获取当前用户鉴权信息
        public MyAuthHeader GetAuthHeader(User user)
        {
            // Converts back to MUser to fetch its login dictionary, and pairs it with BAccount's
            // current ad type rather than this context's CurrentAdType.
            var myUser = TransExp<User, MUser>.Trans(user);
            MyAuthHeader result = null;
            var _userDic = BUser.LoginUserDicsGet(myUser);
            result = new MyAuthHeader(_userDic, RENNOTIA.Bll.BAccount.CurrentAdType);
            return result;
        }

        //刷新小左侧账户信息
        public void RefreshSmallAccountUI()
        {
            // Nothing is published when no user is current.
            if (BUser.CurrentUser == null) return;
            _eventAggregator.PublishOnUIThread(new SmallAccountRefreshMessage());
        }
    }
}
