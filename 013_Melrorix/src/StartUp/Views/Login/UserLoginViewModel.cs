/*
 * Backs a login dialog for a saved user. The constructor builds the label, checkbox and button
 * models and fills their localized text. When the view attaches, OnViewAttached fills the account
 * labels by role and restores any stored password. On confirm, UserLogin checks the password and,
 * for agent-managed roles, checks through the admin API that the account is still listed under its
 * agent. It then fetches account info, saves the usage record, publishes the user globally and
 * closes the dialog with true. CurrentUser must be set before the view attaches and before
 * UserLogin runs, and the password is read from the live view.
 */
using System.Collections.Generic;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix.Interfaces;

namespace Melrorix.StartUp.Views.Login
{

    /// <summary>
    /// 用户登录
    /// </summary>
    public class UserLoginViewModel
        : BaseViewModel
    {
        /// <summary>
        /// Injected by the constructor; _log records failed logins and _adminAPI supplies the
        /// agent's user list in UserLogin.
        /// </summary>
        IEventAggregator _eventAggregator;
        Melrorix.Framework.ILogService _log;
        IAdminAPI _adminAPI;
        /// <summary>
        /// 当前用户
        /// </summary>
        public RENNOTIA.Model.MUser CurrentUser { get; set; }

        //页面
        private string _titleText = "选择下载账户并登陆";
        /// <summary>
        /// 设标题
        /// </summary>
        public string TitleText
        {
            get { return _titleText; }
            set
            {
                _titleText = value;
                NotifyOfPropertyChange(() => TitleText);
            }
        }

        /// <summary>
        /// 密码登陆框
        /// </summary>
        public string PasswordText
        {
            // Reads and writes the PasswordBox named PbPassword in the attached view, since WPF's
            // PasswordBox.Password is not a dependency property and cannot be bound; it only works
            // once the view exists.
            get { return this.FindElement<System.Windows.Controls.PasswordBox>("PbPassword").Password; }
            set { this.FindElement<System.Windows.Controls.PasswordBox>("PbPassword").Password = value; }
        }

        /// <summary>
        /// 账户标签
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmAccount { get; set; }

        /// <summary>
        /// 代理商
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmAgent { get; set; }

        /// <summary>
        /// 客户账户标签
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmClientAccount { get; set; }

        /// <summary>
        /// 服务账户标签
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmServiceAccount { get; set; }

        /// <summary>
        /// 密码标签
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmServicePwd { get; set; }

        /// <summary>
        /// 错误标签
        /// </summary>
        public Melrorix.StartUp.Models.LabelModel LbmError { get; set; }

        /// <summary>
        /// 是否记住密码
        /// </summary>
        public Melrorix.StartUp.Models.CheckBoxModel CbmRemberPassword { get; set; }

        /// <summary>
        /// 确认按钮
        /// </summary>
        public Melrorix.StartUp.Models.Button BtnAdminAdd { get; set; }

        /// <summary>
        /// 取消按钮
        /// </summary>
        public Melrorix.StartUp.Models.Button BtnAdminCancel { get; set; }


        /// <summary>
        /// Dependencies arrive by injection. Every label model starts empty until LanguageUpdate
        /// and OnViewAttached fill it.
        /// </summary>
        public UserLoginViewModel(IEventAggregator eventAggregator, Melrorix.Framework.ILogService log, IAdminAPI adminAPI)
        {
            _eventAggregator = eventAggregator;
            _log = log;
            _adminAPI = adminAPI;
            LbmAccount = new Models.LabelModel("");
            LbmAgent = new Models.LabelModel("");
            LbmClientAccount = new Models.LabelModel("");
            LbmServiceAccount = new Models.LabelModel("");
            LbmServicePwd = new Models.LabelModel("");
            LbmError = new Models.LabelModel("");
            CbmRemberPassword = new Models.CheckBoxModel("", false, true);
            BtnAdminAdd = new Models.Button("BtnAdminAdd", null);
            BtnAdminCancel = new Models.Button("BtnAdminAdd", null);
            // Fixed texts are set once here; the service-account label text set here is later
            // overwritten per role in OnViewAttached.
            LanguageUpdate();
        }


        #region 方法

        /// <summary>
        /// 更新语言
        /// </summary>
        private void LanguageUpdate()
        {
            // Loads the title, field labels and button captions from the language resources;
            // account-specific labels are left for OnViewAttached.
            TitleText = Melrorix.Language.AppLanguage.MyUserLogin_Head;
            LbmClientAccount.Content = Melrorix.Language.AppLanguage.MyUserLogin_Label_ClientAccount;
            LbmServiceAccount.Content = Melrorix.Language.AppLanguage.MyUserLogin_Label_ServiceAccount;
            LbmServicePwd.Content = Melrorix.Language.AppLanguage.MyUserLogin_Label_ServicePwd;
            BtnAdminAdd.Content = Melrorix.Language.AppLanguage.System_Button_Ok;
            BtnAdminCancel.Content = Melrorix.Language.AppLanguage.System_Button_Cancel;
        }
        #endregion

        #region 重载父类方法

        /// <summary>
        /// UI加载之后执行的方法
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            // The base call runs first so the view is attached before PasswordText touches the
            // PasswordBox below.
            base.OnViewAttached(view, context);

            if (CurrentUser == null) { return; }
            // Roles not listed here match no case, so their labels keep whatever content and
            // visibility they already had.
            switch (CurrentUser.Role)
            {
                case RENNOTIA.Model.MelrorixEnum.MyRole.Platform:
                case RENNOTIA.Model.MelrorixEnum.MyRole.Professional:
                case RENNOTIA.Model.MelrorixEnum.MyRole.Advanced:
                    LbmAccount.Content = CurrentUser.Name;
                    LbmAgent.Content = CurrentUser.AgentName;
                    // Desktop agent roles show the agent name and a service-account label,
                    // replacing the localized text from LanguageUpdate.
                    LbmServiceAccount.Content = "客服账号：";
                    LbmServiceAccount.Visibility = System.Windows.Visibility.Visible;
                    LbmAgent.Visibility = System.Windows.Visibility.Visible;
                    break;
                case RENNOTIA.Model.MelrorixEnum.MyRole.Mobile_Platform:
                case RENNOTIA.Model.MelrorixEnum.MyRole.Mobile_Professional:
                    LbmAccount.Content = CurrentUser.Name;
                    LbmAgent.Content = CurrentUser.AgentName;
                    LbmServiceAccount.Content = "账户管家账号：";
                    LbmServiceAccount.Visibility = System.Windows.Visibility.Visible;
                    LbmAgent.Visibility = System.Windows.Visibility.Visible;
                    break;
                // Person accounts show only the account name; the agent and service labels are
                // collapsed.
                case RENNOTIA.Model.MelrorixEnum.MyRole.Person:
                    LbmAccount.Content = CurrentUser.Name;
                    LbmServiceAccount.Visibility = System.Windows.Visibility.Collapsed;
                    LbmAgent.Visibility = System.Windows.Visibility.Collapsed;
                    break;
            }

            // If a stored login record exists for this user, its password and remember-password
            // flag prefill the form.
            var user = RENNOTIA.Bll.BUser.LoginUserDicsGet(CurrentUser);
            if (user != null)
            {
                PasswordText = user.Password;
                CbmRemberPassword.IsChecked = user.RememberPassword;
            }
        }
        #endregion

        #region 页面事件

        /// <summary>
        /// 确认
        /// </summary>
        public void BtnAdminAddClick()
        {
            UserLogin();
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void BtnAdminCancelClick()
        {
            TryClose(false);
        }

        /// <summary>
        /// 用户登陆
        /// </summary>
        public void UserLogin()
        {
            // Read once so the same value goes into the auth header and into the saved usage
            // record.
            string pwd = PasswordText;

            var authHeader = RENNOTIA.Bll.BAccount.GetAuthHeader(CurrentUser);

            if (!string.IsNullOrEmpty(pwd))
            {
                authHeader.Password = pwd;
            }
            else
            {
                // An empty password only reveals the error label; no request is sent.
                LbmError.Visibility = System.Windows.Visibility.Visible;
                return;
            }

            RENNOTIA.API.Melrorix.Servers.ServiceAdmin sercice = new RENNOTIA.API.Melrorix.Servers.ServiceAdmin();

            List<RENNOTIA.Model.Entity.User> listResponseUser = new List<RENNOTIA.Model.Entity.User>();
            var service = new RENNOTIA.API.Melrorix.Servers.ServiceAccount();
            RENNOTIA.Model.MAccount account = new RENNOTIA.Model.MAccount();
            // The account name is the key used both to find the user in the agent's list and to
            // request account info.
            account.AccountName = CurrentUser.Name;

            //如果不是客户端账号则匹配是否在代理商账户下管理
            if (authHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.Advanced || authHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.Platform || authHeader.MyRole == RENNOTIA.Model.MelrorixEnum.MyRole.Professional)
            {
                List<RENNOTIA.Model.MUser> sgUserList = new List<RENNOTIA.Model.MUser>();
                // A fresh header copies the agent fields and password and adds the current ad
                // type; the matching users come back through the ref list.
                var myRes = _adminAPI.GetUserInfo(new RENNOTIA.API.Melrorix.MyAuthHeader()
                {
                    AgentName = authHeader.AgentName,
                    MyRole = authHeader.MyRole,
                    RememberPassword = authHeader.RememberPassword,
                    Password = authHeader.Password,
                    AdType = RENNOTIA.Bll.BAccount.CurrentAdType
                },
                    ref listResponseUser);

                // On a business failure, the message comes from the first failure code, or from
                // the result's ToString when there are none.
                if (myRes.IsBizFailure)
                {
                    string errorMessage = myRes.ToString();
                    if (myRes.failures != null && myRes.failures.Count > 0)
                    {
                        errorMessage = Melrorix.Windows.MyClass.MyExceptionErrorCode.GetErrorMessage(myRes.failures[0].code);
                    }
                    Melrorix.Windows.MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner,
                        Melrorix.Language.AppErrors.System_Title_Pompt,
                        errorMessage,
                        Melrorix.Windows.DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }
                // A null or empty list skips the membership check, so login continues without
                // setting account.Company.
                if (listResponseUser != null && listResponseUser.Count > 0)
                {
                    // Exact, case-sensitive name match; no match means the account is no longer
                    // managed by this agent, and login stops.
                    var user = listResponseUser.Find(x => x.Name.Equals(account.AccountName));
                    if (user == null)
                    {
                        Melrorix.Windows.MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner,
                            Melrorix.Language.AppErrors.System_Title_Pompt, "此账户已不在该代理商账户下代管",
                            Melrorix.Windows.DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }
                    // The company from the agent's record is carried into the account before it is
                    // sent to GetAccountInfo.
                    account.Company = user.Company;
                }
            }

            // The account goes by ref, so the service can fill or replace it, including AccountID.
            var getAccountRes = service.GetAccountInfo(
                authHeader,
                ref account);

            if (getAccountRes.IsFail)
            {
                // Default text reports an invalid user or password; the first failure code, if
                // any, gives a more specific message.
                string errorMessage = Melrorix.Language.AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (getAccountRes.failures != null && getAccountRes.failures.Count > 0)
                {
                    errorMessage = Melrorix.Windows.MyClass.MyExceptionErrorCode.GetErrorMessage(getAccountRes.failures[0].code);
                }
                _log.Error("用户登录失败：" + errorMessage);
                Melrorix.Windows.MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner,
                    Melrorix.Language.AppErrors.System_Title_Pompt,
                    errorMessage,
                    Melrorix.Windows.DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            // Guards against the ref call leaving the account null.
            if (account == null) { return; }

            //数据库关联主键
            var key = RENNOTIA.Bll.BAccount.GetDBKey(account.AccountID);

            // An AccountID already stored on the user is kept; only a zero ID takes the one
            // returned by the service.
            if (CurrentUser.AccountID == 0)
            {
                CurrentUser.AccountID = account.AccountID;
            }

            //保存账户使用记录
            CurrentUser = RENNOTIA.Bll.BAccount.Insert(key, account, CurrentUser.Role, CurrentUser.AgentName, CbmRemberPassword.IsChecked, pwd, null);

            // The global user is replaced only when none is set or its uuid differs, so a matching
            // uuid keeps the earlier global object.
            if (RENNOTIA.Bll.BUser.CurrentUser == null || RENNOTIA.Bll.BUser.CurrentUser.Useruuid != CurrentUser.Useruuid)
            {
                RENNOTIA.Bll.BUser.CurrentUser = CurrentUser;
            }


            // Closing with true reports success to the caller; the cancel button closes with
            // false.
            TryClose(true);
        }
        #endregion
    }
}
