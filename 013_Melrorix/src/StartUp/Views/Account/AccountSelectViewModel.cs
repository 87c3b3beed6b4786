using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Windows;
using System;
using System.Collections.Generic;

namespace Melrorix.StartUp.Views.Account
{
    /// <summary>
    /// Dialog that lists accounts matching the search text and switches to the chosen one on
    /// confirm.
    /// </summary>
    public class AccountSelectViewModel : BaseViewModel
    {

        /// <summary>
        /// 查询帐户的文本
        /// </summary>
        private string searchText;
        /// <summary>
        /// 确定按钮的可用状态
        /// </summary>
        private bool btnConfimIsEnabled;
        /// <summary>
        /// 当前选择的帐户
        /// </summary>
        private MUser selectedUser;



        /// <summary>
        /// 搜索帐户的文本
        /// </summary>
        public string SearchText
        {
            get { return searchText; }
            set
            {
                searchText = value;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        /// <summary>
        /// 确定按钮的可用状态
        /// </summary>
        public bool BtnConfimIsEnabled
        {
            get { return btnConfimIsEnabled; }
            set
            {
                btnConfimIsEnabled = value;
                NotifyOfPropertyChange(() => BtnConfimIsEnabled);
            }
        }

        public MUser SelectedUser
        {
            get { return selectedUser; }
            set
            {
                selectedUser = value;
                // The confirm button is enabled exactly when an account is selected; SelectedUser
                // raises no change notice of its own.
                BtnConfimIsEnabled = selectedUser != null;
            }
        }

        public BindableCollection<MUser> Users { get; private set; }

        #region 构造函数

        /// <summary>
        /// 应用程序启动使用的构造函数
        /// </summary>
        public AccountSelectViewModel()
        {
            Users = new BindableCollection<MUser>();
        }
        #endregion

        /// <summary>
        /// The list is reloaded on every activation, so reopening the dialog shows current accounts
        /// and clears the previous selection.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            SelectTable();
        }

        public void BtnSearchClick()
        {
            SelectTable();
        }

        public void TbSearched()
        {
            SelectTable();
        }

        public void BtnConfirmClick()
        {
            // Confirm can be raised while nothing is selected; leave the dialog open in that case.
            if (SelectedUser == null)
            {
                return;
            }
            var selUser = SelectedUser;
            var account = new MAccount
            {
                AccountID = selUser.AccountID,
                AccountName = selUser.Name,
                Company = selUser.Company,
                Accountuuid = selUser.Useruuid
            };
            // An account ID of 0 is not stored in the account table, but the switch below still
            // runs.
            if (account.AccountID != 0)
            {
                if (BUser.CurrentUser != null)
                {
                    // The current user's AccountID is only updated when the chosen account belongs
                    // to that same user.
                    if (BUser.CurrentUser.Useruuid == account.Accountuuid)
                    {
                        BUser.CurrentUser.AccountID = account.AccountID;
                    }
                }
                BAccount.Insert(BAccount.GetDBKey(selUser.AccountID), account, null);
            }
            if (selUser != null)
            {
                // Stamping the login time before the switch lets the switch see the new time.
                selUser.LoginTime = DateTime.Now;
            }
            // Always switches with the default ad type, even when the account is unchanged, so the
            // database is reselected.
            SwitchAccount(selUser, default(MelrorixAdTypes));//为了确保切换数据库
            this.TryClose(true);
        }

        public void BtnCancelClick()
        {
            TryClose(false);
        }

        public void BtnCloseClick()
        {
            TryClose(false);
        }

        /// <summary>
        /// Replaces the whole list with the filtered result and drops the selection, which also
        /// disables confirm.
        /// </summary>
        private void SelectTable()
        {
            //获取查询条件
            string filter = SearchText;
            //获取业务数据
            List<MUser> list = BUser.GetList(filter, null);
            //绘制表格
            Users.Clear();
            Users.AddRange(list);
            //重置选择
            SelectedUser = null;
        }
        /// <summary>
        /// Order matters: the ad tab is set before the account switch, then the edit tab is reset.
        /// </summary>
        private void SwitchAccount(MUser user, MelrorixAdTypes adType)
        {
            //切换物料主框
            IoC.Get<Melrorix.StartUp.Interfaces.IMainView>().SwitchAdTab(adType);
            //切换帐户
            MyApplication.C_SearchPromotion.SwitchAccount(user);
            //隐藏文件操作
            IoC.Get<Melrorix.StartUp.Interfaces.IEditTabBar>().SwitchEditTab(EditTabItem.金融首页信息流);
        }
    }
}
