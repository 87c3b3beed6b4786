/*
 * Drives the main window of a WPF shell built on Caliburn.Micro. Construction resolves the child
 * view models, creates security tokens, checks the disk and environment, and registers an account
 * passed on the command line. It also starts two timers that poll for server notices and unread
 * feedback every 30 minutes. Once the view loads, it publishes the shell's components into
 * MyApplication's static slots and, on a BackgroundWorker, shows the startup dialogs and cancels a
 * recorded split-download task. Tab switches go through SwitchAdTab, which publishes
 * AdTypeChangedMessage. Closing hides or closes according to the saved close setting, and
 * CheckUpdate and the exit path set SystemExit to bypass that choice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Web;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autofac;
using Caliburn.Micro;
using System.Windows.Threading;
using Melrorix.Framework;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Views;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using System.Timers;
using Melrorix.StartUp.Models;
using DWORD = System.UInt32;
using BOOL = System.Boolean;
using WORD = System.UInt16;
using System.Threading.Tasks;
using System.Net;
using Melrorix.StartUp.Views.Feedback;
using Melrorix.StartUp.Views.Account;
using Melrorix.StartUp.Views.Search;
using System.Windows.Controls;
using Melrorix.StartUp.Views.Main;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.API.Melrorix.Request.AccountSplitDownload;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Common;
using TraceFramework;
using System.ComponentModel;
using Melrorix.StartUp.Core.Transfer;
using Melrorix.Language;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.StartUp
{
    /// <summary>
    /// Handlers for the four message types receive messages only after OnViewAttached subscribes
    /// this instance to the event aggregator.
    /// </summary>
    public class MainViewModel : BaseViewModel, ISingleInstance,
        IHandle<CheckUpdateMessage>,
        IHandle<AdTypeChangedMessage>,
        IHandle<AccountChangedMessage>,
        IHandle<SmallAccountRefreshMessage>, IMainView
    {
        #region Field

        private ILogService _log;
        private MelrorixContext _context;
        private IEventAggregator _eventAggregator;

        private ISearchPromotion _searchPromotion;
        private IPlanTree _planTree;
        /// <summary>
        /// Start replaces this with the container's EditTabBarViewModel, so the injected value is
        /// held only until then.
        /// </summary>
        private IEditTabBar _editTabBar;
        private IAccountInfo _accountInfo;

        /// <summary>
        /// Both timers first fire 15,000 ms (15 s) after Start and then every 1,800,000 ms (30
        /// minutes).
        /// </summary>
        private const int NOTIFY_INIT = 15 * 1000;
        private const int NOTIFY_INTERVAL = 1800 * 1000;
        /// <summary>
        /// System.Threading timers run their callbacks on thread-pool threads, not the UI thread.
        /// StopTimer disables them without disposing them.
        /// </summary>
        private System.Threading.Timer _notifyTimer;
        private System.Threading.Timer _notifyFeedbackTimer;

        private string _title;
        private WindowState _windowState;
        private bool _accountManageChecked;
        private bool _webPromotionChecked;
        private bool _inputPromotionChecked;
        private Visibility _inputPromotionVisibility;
        /// <summary>
        /// Counts consecutive failed notice polls; at 3, CheckNotify disables _notifyTimer. Only a
        /// successful poll that returns a message resets it.
        /// </summary>
        private int notifyFailedCount = 0;
        /// <summary>
        /// Set while a CheckNotify call is in progress, so an overlapping tick returns at once.
        /// </summary>
        private bool alreadyNotify = false;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the screen shown in the main area, switched between the account-management and
        /// search-promotion view models.
        /// </summary>
        private Caliburn.Micro.Screen _contentViewModel;
        private AccountManageViewModel _accountManageViewModel;
        private SearchPromotionViewModel _searchPromotionViewModel;

        /// <summary>
        /// 是否退出程序
        /// </summary>
        public bool SystemExit = false;

        /// <summary>
        /// Must be assigned before the container creates this view model, because the constructor's
        /// call to Start reads Args[0] for an account to register.
        /// </summary>
        public static string[] Args { get; set; }
        /// <summary>
        /// The folder of the running executable, as reported by Windows Forms.
        /// </summary>
        public string INSTALL_DIRECTORY
        {
            get
            {
                return System.Windows.Forms.Application.StartupPath;
            }
        }

        public WindowState WindowState
        {
            get { return _windowState; }
            set
            {
                _windowState = value;
                NotifyOfPropertyChange(() => WindowState);
            }
        }
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                NotifyOfPropertyChange(() => Title);
            }
        }
        public bool AccountManageChecked
        {
            get { return _accountManageChecked; }
            set
            {
                _accountManageChecked = value;
                NotifyOfPropertyChange(() => AccountManageChecked);
            }
        }
        public bool WebPromotionChecked
        {
            get { return _webPromotionChecked; }
            set
            {
                _webPromotionChecked = value;
                NotifyOfPropertyChange(() => WebPromotionChecked);
            }
        }
        public bool InputPromotionChecked
        {
            get { return _inputPromotionChecked; }
            set
            {
                _inputPromotionChecked = value;
                NotifyOfPropertyChange(() => InputPromotionChecked);
            }
        }
        public Visibility InputPromotionVisibility
        {
            get { return _inputPromotionVisibility; }
            set
            {
                _inputPromotionVisibility = value;
                NotifyOfPropertyChange(() => InputPromotionVisibility);
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification; OnViewLoaded sets it to true.
        /// </summary>
        public bool MotifyIconPzoomVisible
        {
            get;
            set;
        }
        public Caliburn.Micro.Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        #endregion

        /// <summary>
        /// C_Tab_Account is set with an as-cast, so it is null unless the injected IAccountInfo is
        /// a MyTabAccount. Start then runs the startup checks and starts the timers before the
        /// Material-style slots below are filled.
        /// </summary>
        public MainViewModel(MelrorixContext context, IEventAggregator eventAggregator,
            ILogService log,
            ISearchPromotion searchPromotion,
            IPlanTree planTree,
            IEditTabBar editTabBar,
            IAccountInfo accountInfo)
        {
            _context = context;
            _eventAggregator = eventAggregator;
            _log = log;
            _searchPromotion = searchPromotion;
            _planTree = planTree;
            _editTabBar = editTabBar;
            _accountInfo = accountInfo;
            MyApplication.C_Tab_Account = _accountInfo as MyTabAccount;
            Start();

            // Material风格 需要预先初始化对象
            // 计划
            MyApplication.C_Group = new MyGroup();
            // 关键词
            MyApplication.C_KeyWord = new MyKeyWord();
            // 创意
            MyApplication.C_Idea = new MyIdea();
            // 附加创意
            MyApplication.C_Extraidea = new MyExtraidea();
            // 通用关键词组
            MyApplication.C_CommonKey = new MyMobileCrownCommonKeyword();
            // 列表组件
            MyApplication.C_ListComponent = new Melrorix.StartUp.Views.MaterialStyle.ListComponent.ListComponentWindow();
        }

        /// <summary>
        /// Subscribing here rather than in the constructor means messages published before the view
        /// attaches never reach the Handle methods.
        /// </summary>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            _eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Runs on the UI thread once the view exists. TransferFloatVisibility can be set here
        /// because its setter looks up a named element in the view.
        /// </summary>
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            MotifyIconPzoomVisible = true;
            LanguageUpdate();
           // When the framework check fails, a usage notice is shown modally and loading then
           // continues regardless.
           if (!MyEnvironment.CheckFramework())
           {
                var OForm = new UsageNotice();
                OForm.ShowDialog();
           }
            SetMyApplication();
            //加载数据
            BackgroundWorker backWorker = new BackgroundWorker();
            backWorker.DoWork += new DoWorkEventHandler(backWorker_DoWork);
            // DoWork runs off the UI thread and marshals each of its dialogs back through
            // Execute.OnUIThread.
            backWorker.RunWorkerAsync();

            TransferFloatVisibility = Visibility.Collapsed;
            // Registers RefreshShowCount with the TransferManager singleton, so transfer progress
            // updates TransferFloatData.
            TransferManager.Instance.RefreshShowCountCallback += RefreshShowCount;
        }

        /// <summary>
        /// Shows the account-management screen and hides the floating transfer button.
        /// </summary>
        public void SwitchToAccountManage()
        {
            ContentViewModel = _accountManageViewModel;
            AccountManageChecked = true;
            TransferFloatVisibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Switches to the web tab through SwitchAdTab, then calls the search promotion's
        /// AfterSwitchAccount, the tab bar's SwitchEditTab and ShowFormIfHasTransfers.
        /// SwitchToInputPromotion runs the same sequence for the input ad type.
        /// </summary>
        public void SwitchToWebPromotion()
        {
            this.SwitchAdTab(MelrorixAdTypes.web);
            _searchPromotion.AfterSwitchAccount(true);
            _editTabBar.SwitchEditTab();
            _searchPromotion.ShowFormIfHasTransfers();
        }
        public void SwitchToInputPromotion()
        {
            this.SwitchAdTab(MelrorixAdTypes.input);
            _searchPromotion.AfterSwitchAccount(true);
            _editTabBar.SwitchEditTab();
            _searchPromotion.ShowFormIfHasTransfers();
        }
        public void Close()
        {
            this.TryClose();
        }
        /// <summary>
        /// Change(-1, -1) sets both due time and period to Timeout.Infinite, which stops further
        /// callbacks; a callback already running still completes.
        /// </summary>
        void StopTimer()
        {
            if (_notifyTimer != null)
            {
                _notifyTimer.Change(-1, -1);
            }
            if (_notifyFeedbackTimer != null)
            {
                _notifyFeedbackTimer.Change(-1, -1);
            }
        }
        /// <summary>
        /// Decides whether a window close goes ahead, and SystemExit true skips all prompts.
        /// Otherwise the saved CloseType decides: radio_Min hides the window and cancels,
        /// radio_Close lets it close, and radio_Show asks through MyCloseForm. Any other value
        /// leaves e.Cancel as it arrived.
        /// </summary>
        public void Closing(System.ComponentModel.CancelEventArgs e)
        {

            if (SystemExit)
            {
                e.Cancel = false;
            }
            else
            {
                RENNOTIA.Common.Config config = RENNOTIA.Common.Setting.ReadConfig();
                if (config.SystemSetting.CloseType == RENNOTIA.Common.Setting.radio_Min)
                {
                    this.MainWindow.Hide();
                    e.Cancel = true;
                }
                else if (config.SystemSetting.CloseType == RENNOTIA.Common.Setting.radio_Close)
                {
                    e.Cancel = false;
                }
                else if (config.SystemSetting.CloseType == RENNOTIA.Common.Setting.radio_Show)
                {
                    MyCloseForm form = new MyCloseForm();
                    // Dismissing MyCloseForm without OK keeps the window open and saves nothing.
                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)//执行确认退出事件
                    {
                        // With ExitAsk set, the choice becomes the new CloseType so later closes
                        // skip the dialog. The config is written on every OK either way.
                        if (form.ExitAsk)
                        {
                            if (form.ExitSystem) //退出系统
                            {
                                config.SystemSetting.CloseType = RENNOTIA.Common.Setting.radio_Close;
                            }
                            else
                            {
                                config.SystemSetting.CloseType = RENNOTIA.Common.Setting.radio_Min;
                            }
                        }

                        RENNOTIA.Common.Setting.WriteConfig(config);
                        //处理关闭事件
                        if (!form.ExitSystem)
                        {
                            e.Cancel = true;
                        }
                        else
                        {
                            e.Cancel = false;
                        }
                        // The window is hidden in both cases, whether the close then proceeds or
                        // is cancelled.
                        this.MainWindow.Hide();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            // Timers and ClientStateMonitor stop only when the close is allowed, so a window that
            // is merely hidden keeps polling.
            if (e.Cancel == false)
            {
                StopTimer();
                ClientStateMonitor.Stop();
            }
        }
        #region 启动

        /// <summary>
        /// Called from the constructor, so an exception from LoadAccountEditorUsers or timer
        /// creation leaves the constructor. RunRalveDorDoctor catches its own errors.
        /// </summary>
        void Start()
        {
            _accountManageViewModel = IoC.Get<AccountManageViewModel>();
            _searchPromotionViewModel = IoC.Get<SearchPromotionViewModel>();
            _editTabBar = IoC.Get<EditTabBarViewModel>();

            GenerateTokens();
            RunRalveDorDoctor();
            LoadAccountEditorUsers(Args);

            // The timers start last, after any account from Args has been inserted.
            _notifyTimer = new System.Threading.Timer(CheckNotify, null, NOTIFY_INIT, NOTIFY_INTERVAL);
            _notifyFeedbackTimer = new System.Threading.Timer(CheckNotifyFeedback, null, NOTIFY_INIT, NOTIFY_INTERVAL);
            _searchPromotion.MenuButtonEnable();
        }

        /// <summary>
        /// Publishes the shell's owner window and components in MyApplication's static slots.
        /// C_Account, C_Search and C_TabBar use as-casts, so each one is null when its component is
        /// not of that concrete type.
        /// </summary>
        void SetMyApplication()
        {
            MyApplication.C_MainFormOwner = MainWindowOwner;

            // C_MainForm is the Windows Forms main form; this shell is reached as IMainView through IoC.
            MyApplication.C_SearchPromotion = _searchPromotion;
            MyApplication.C_PlanTree = _planTree;
            MyApplication.C_Account = _planTree as MyAccount;
            // C_AccountBottom is the Windows Forms MyAccountBottom; FilterTemplateViewModel is a single instance of the container.
            MyApplication.C_Search = _searchPromotion as MySearch;
            MyApplication.C_TabBar = _editTabBar as Melrorix.MyControl.MyControl.TabControlBar;

            MyApplication.C_TabBar = _editTabBar as Melrorix.MyControl.MyControl.TabControlBar;
        }

        /// <summary>
        /// Fills each static token slot in MelrorixEnum.MyToken, one per listed TokenType, plus
        /// MyKeys.Popualize, all from MySecurity.
        /// </summary>
        void GenerateTokens()
        {
            MelrorixEnum.MyToken.Agent = MySecurity.GenerateTokens((int)MelrorixEnum.MyToken.TokenType.Agent);
            MelrorixEnum.MyToken.AgentCS = MySecurity.GenerateTokens((int)MelrorixEnum.MyToken.TokenType.AgentCS);
            MelrorixEnum.MyToken.User = MySecurity.GenerateTokens((int)MelrorixEnum.MyToken.TokenType.User);
            MelrorixEnum.MyToken.AdminCS = MySecurity.GenerateTokens((int)MelrorixEnum.MyToken.TokenType.AdminCS);
            MelrorixEnum.MyToken.AccountManager = MySecurity.GenerateTokens((int)MelrorixEnum.MyToken.TokenType.AccountManager);
            MelrorixEnum.MyKeys.Popualize = MySecurity.GeneratePopulizeKey();
        }

        /// <summary>
        /// A failure in the disk or environment checks is logged and startup continues.
        /// </summary>
        void RunRalveDorDoctor()
        {
            try
            {
                //检查磁盘是否已经满了
                CheckDiskFull();
                MyEnvironment.CheckEnviroment();
            }
            catch (Exception ex)
            {
                _log.Error("RunRalveDorDoctor Error:", ex);
            }
        }

        /// <summary>
        /// The dialog only informs the user; after OK, Start carries on.
        /// </summary>
        void CheckDiskFull()
        {
            //检查磁盘是否已经满了
            if (MyEnvironment.IfDiskFull())
            {
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "C盘空间不足，管家无法启动，请清理磁盘空间！", DialogType.MESSAGE, MessageBoxButtons.OK);
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Registers an account passed as the first command-line argument: a URL-encoded link whose
        /// part after the first colon is a query string.
        /// </summary>
        void LoadAccountEditorUsers(string[] args)
        {
            if (args != null && args.Length > 0)
            {
                _log.Info(args[0].ToString());
                _log.Info(HttpUtility.UrlDecode(args[0]));
                // Drops the text up to and including the first colon, leaving the key=value pairs.
                var startupUri = HttpUtility.UrlDecode(args[0]).Substring(args[0].IndexOf(":") + 1);
               
                // Each pattern finds its key at the start, after ?, or after &, and the lazy value
                // group still runs up to the next & or the end. AccountId and Role accept digits
                // only, so AccountId=12a does not match.
                var userRegex = new System.Text.RegularExpressions.Regex(
                    @"(^|\?|&)AccountId=(?<id>\d+?)(&|$)");
                var userMatch = userRegex.Match(startupUri);

                var roleRegex = new System.Text.RegularExpressions.Regex(
                   @"(^|\?|&)Role=(?<role>\d+?)(&|$)");
                var roleMatch = roleRegex.Match(startupUri);

                var agentRegex = new System.Text.RegularExpressions.Regex(
                   @"(^|\?|&)AgentName=(?<agent>.*?)(&|$)");
                var agentMatch = agentRegex.Match(startupUri);

                var userNameRegex = new System.Text.RegularExpressions.Regex(
                    @"(^|\?|&)AccountName=(?<account>.*?)(&|$)");
                var userNameMatch = userNameRegex.Match(startupUri);

                var companyRegex = new System.Text.RegularExpressions.Regex(
                    @"(^|\?|&)Company=(?<company>.*?)(&|$)");
                var companyMatch = companyRegex.Match(startupUri);
                

                // All five keys must be present, or nothing is inserted and no message is shown.
                // Example: x:AccountId=12&Role=1&AgentName=a&AccountName=b&Company=c gives id 12,
                // the Agent role, agent a, account b and company c.
                if (userMatch.Success && roleMatch.Success && agentMatch.Success && userNameMatch.Success && companyMatch.Success)
                {
                    // The pattern limits only the characters, not the length, so long.Parse throws
                    // for an id beyond the range of long.
                    var userID = long.Parse(userMatch.Groups["id"].ToString());
                    var accountName = userNameMatch.Groups["account"].ToString();
                    var company = companyMatch.Groups["company"].ToString();
                    var agent = agentMatch.Groups["agent"].ToString();
                    // Role 1 maps to Agent; any other number, including 0, maps to Adv.
                    var accountType = int.Parse(roleMatch.Groups["role"].ToString()) == 1 ? MelrorixEnum.MyRole.Agent : MelrorixEnum.MyRole.Adv;
                    
                    // The database key for the id is looked up first, and the insert then uses it
                    // together with the role and agent name.
                    var dbKey = BAccount.GetDBKey(userID);
                    var account = new MAccount()
                    {
                        AccountID = userID,
                        AccountName = accountName,
                        Type = (int)accountType,
                        Company = company
                    };
                    BAccount.Insert(dbKey, account, accountType, agent, false, string.Empty, null);  
                }
            }
        }

        #endregion

        #region BackgroundWorker

        /// <summary>
        /// Runs on the BackgroundWorker thread. Execute.OnUIThread waits for its action to finish.
        /// So the startup configuration dialog closes before the progress dialog opens, and both
        /// the progress dialog and any main popup are done before the cancel task starts.
        /// </summary>
        void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (RENNOTIA.Common.Setting.ConfigInfo.SystemSetting.ConfigShow)
            {
                Melrorix.Windows.MyControl.StartConfig.StartConfig configDlg = new Melrorix.Windows.MyControl.StartConfig.StartConfig(); 
                Execute.OnUIThread(() => configDlg.ShowDialog());
            }
            //加载数据，显示等待框
            ShowStateProgress showprogress =
                new ShowStateProgress("加载数据...", () =>
               {
                   // Loading steps passed to ShowStateProgress as its action. The web tab opens
                   // only after the account nodes, small-account data, city codes and account
                   // limits have been loaded.
                   _planTree.NodesAccountLoading();
                   Melrorix.Windows.MyClass.UpdateConfig.LoadingSmallAccount();
                   Melrorix.Windows.MyClass.UpdateConfig.LoadingCityCode();
                   Melrorix.Windows.MyClass.UpdateConfig.GetAccountStarLevelAndLimits();
                   SwitchToWebPromotion();
                   ReportSummary.Instance.GetTabReportDate();
               });
            Execute.OnUIThread(() =>
            {
                showprogress.ShowDialog();

                // The main popup is shown only when Core.Common reports one, and only after the
                // progress dialog has closed.
                if (Core.Common.CheckHasPopup())
                {
                    this.ShowDialog(IoC.Get<MainPopupViewModel>());
                }
            });
            #region 取消任务
            // Cancels the split-download task whose id is recorded in fid.txt under
            // LocalApplicationData\RalveDor\temp, then deletes that folder.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    string TmpDirPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalveDor", "temp");
                    // No temp folder means there is nothing to cancel and nothing to delete.
                    if (!Directory.Exists(TmpDirPath))
                    {
                        return;
                    }
                    // Allows up to three attempts. A failure reply or an exception moves on to the
                    // next attempt. A missing current user, a missing fid.txt or a delivered
                    // cancel ends the loop.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            if (null == BUser.CurrentUser)//正在拆分同一组账户时，可能会在锁定的同时出现退出操作
                            {
                                break;
                            }
                            bool isCanceled = false;
                            string taskIdPath = Path.Combine(TmpDirPath, "fid.txt");
                            if (!File.Exists(taskIdPath))
                            {
                                //没有TaskId，提交任务出现异常，直接终止
                                break;
                            }
                            string taskId = File.ReadAllText(taskIdPath).Trim();
                            MyAuthHeader myAuthHeader = BAccount.GetAuthHeader();
                            Response<CancelTaskResponse> cancelTaskRes = Caliburn.Micro.IoC.Get<IAccountSplitDownloadAPI>().CancelTask(myAuthHeader, taskId);
                            // CheckCancelTaskRes returns true for a failed reply, so this branch
                            // retries. Any other reply counts as delivered, and its isCanceled
                            // flag is logged.
                            if (CheckCancelTaskRes(cancelTaskRes))
                            {
                                //失败
                                _log.Error(cancelTaskRes.desc);
                                continue;
                            }
                            isCanceled = cancelTaskRes.data.isCanceled;
                            _log.Error("取消任务已发送,结果" + isCanceled.ToString());
                            break;
                        }
                        catch (WebException ee)
                        {
                            _log.Error(ee.ToString());
                        }
                        catch (Exception eeee)
                        {
                            _log.Error(eeee.ToString());
                        }
                    }

                    // The folder and fid.txt are removed after the loop whether or not the cancel
                    // got through, so a later start finds no folder and skips this work.
                    Directory.Delete(TmpDirPath, true);
                }
                catch (Exception eee)
                {
                    _log.Error(eee.ToString());
                }
            });
            #endregion
        }

        /// <summary>
        /// 解析取消任务结果
        /// </summary>
        /// <param name="cancelTaskRes"></param>
        /// <returns></returns>
        private static bool CheckCancelTaskRes(Response<CancelTaskResponse> cancelTaskRes)
        {
            // True only when the response is flagged as a system failure and its status is 100.
            // For example, status 100 with IsSystemFailure false counts as success, and
            // data.isCanceled is then read.
            return cancelTaskRes.IsSystemFailure && cancelTaskRes.status == 100;
        }
        #endregion

        /// <summary>
        /// Appends " V{major}.{minor}.{patch}" from VersionCode when it has three parts and its
        /// first two parts are non-empty. For example, "3.2.1" gives " V3.2.1".
        /// </summary>
        private void LanguageUpdate()
        {
            string[] MyVersionInfo = RENNOTIA.Common.Setting.ConfigInfo.VersionCode.Split('.');

            // Title is reset before the version is appended, so repeated calls do not stack
            // suffixes.
            this.Title = AppLanguage.MyMain_Text;
            if (MyVersionInfo.Length > 2 && !string.IsNullOrEmpty(MyVersionInfo[0]) && !string.IsNullOrEmpty(MyVersionInfo[1]))
            {
                this.Title += string.Format(" V{0}.{1}.{2}", MyVersionInfo[0], MyVersionInfo[1], MyVersionInfo[2]);
            }
        }

        #region 检测推送消息
        /// <summary>
        /// Budget for the notice text after its prefix, measured in Default-encoding bytes by
        /// lbl_NotifyMessage_TextChanged.
        /// </summary>
        private int msgTitleLength = 30;

        private string _notifyMessage;
        /// <summary>
        /// 通知信息
        /// </summary>
        public string NotifyMessage
        {
            get { return _notifyMessage; }
            set
            {
                _notifyMessage = value;
                NotifyOfPropertyChange(() => NotifyMessage);
            }
        }

        private string _notifyMessageToolTip;
        /// <summary>
        /// 通知提示信息
        /// </summary>
        public string NotifyMessageToolTip
        {
            get { return _notifyMessageToolTip; }
            set
            {
                _notifyMessageToolTip = value;
                NotifyOfPropertyChange(() => NotifyMessageToolTip);
            }
        }

        private bool showFeedbackNotify;
        public bool ShowFeedbackNotify
        {
            get { return showFeedbackNotify; }
            set
            {
                showFeedbackNotify = value;
                NotifyOfPropertyChange(() => ShowFeedbackNotify);
            }
        }
        /// <summary>
        /// Opens feedback through the same handler as the settings menu item, including its check
        /// for a current user.
        /// </summary>
        public void NotifyFeedbackClick()
        {
            MyMenu_HelpSuggestionsAndFeedBackEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// 检查未读反馈
        /// </summary>
        /// <param name="stateInfo"></param>
        void CheckNotifyFeedback(object stateInfo)
        {
            // Timer callback that forwards to the public overload on a thread-pool thread, so
            // ShowFeedbackNotify changes are raised from that thread.
            CheckNotifyFeedback();
        }
        /// <summary>
        /// Without a current user, the flag is left as it was. A null or failed reply hides the
        /// notice; a successful one shows it when the unread count is above zero.
        /// </summary>
        public void CheckNotifyFeedback()
        {
            MUser user = BUser.CurrentUser;
            if (null == user)
            {
                return;
            }
            var result = new ServiceFeedback().QueryUnreadCount(user.Name);
            if (null != result && result.success)
            { 
                var unreadCount = result.data;
                ShowFeedbackNotify = unreadCount > 0;
            }
            else
            {
                ShowFeedbackNotify = false;
            }
        }
        /// <summary>
        /// The last server notice. CheckNotify sets it, and NotifyMessageClick replaces it with
        /// whatever FormNotify holds afterwards; it is null until a notice arrives.
        /// </summary>
        RENNOTIA.API.Melrorix.NotifyMessage msg;
        /// <summary>
        /// 查看服务器通知（选择否的时候不做任何操作）
        /// </summary>
        public void NotifyMessageClick()
        {

            // Nothing happens until CheckNotify has stored a notice.
            if (null == msg)
            {
                return;
            }
            FormNotify formNotify = new FormNotify();
            formNotify.msg = msg;
            formNotify.ShowDialog();
            // The form may hand back a different message, and the label, tooltip and confirmation
            // all use the returned one.
            msg = formNotify.msg;
            string tmpText = "【通知】" + msg.msgTitle.Trim();
            NotifyMessageToolTip = tmpText;
            tmpText = this.lbl_NotifyMessage_TextChanged(tmpText);
            NotifyMessage = tmpText;
            ConfirmMsg();

        }


        /// <summary>
        /// Timer callback on a thread-pool thread. After three failed polls in a row, the timer is
        /// disabled for the rest of the session. A successful poll with no message leaves the count
        /// unchanged; one with a message resets it to zero.
        /// </summary>
        void CheckNotify(object stateInfo)
        {
            try
            {
                // Each exit after the flag is set clears it again, except the return after
                // disabling the timer, since no further ticks follow that.
                if (alreadyNotify)
                {
                    return;
                }
                alreadyNotify = true;
                if (notifyFailedCount >= 3)
                {
                    _notifyTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

                    return;
                }
                // The poll passes doEventId 0; ConfirmMsg later makes the same call with the
                // received msgId.
                int doEventId = 0;
                ServiceNotify serviceNotify = new ServiceNotify();
                string deviceId = TraceUtil.GetDeviceId();
                var result = serviceNotify.GetLastestMessage(deviceId, deviceId, doEventId);
                if (!result.success)
                {
                    notifyFailedCount++;
                    alreadyNotify = false;
                    return;
                }

                if (null != result.data)
                {
                    string tmpText = "【通知】" + result.data.msgTitle.Trim();
                    NotifyMessageToolTip = tmpText;
                    tmpText = this.lbl_NotifyMessage_TextChanged(tmpText);
                    NotifyMessage = tmpText;
                    msg = result.data;
                    ConfirmMsg();
                    notifyFailedCount = 0;
                }
                alreadyNotify = false;
            }
            catch (Exception ex)
            {
                _log.Error("获取最新推送消息失败，错误:", ex);
                notifyFailedCount++;
                alreadyNotify = false;
            }
        }
        string lbl_NotifyMessage_TextChanged(string tmpText)
        {

            // Traditional characters are converted to simplified before measuring. The prefix's
            // byte length is subtracted, so only the title counts against msgTitleLength.
            tmpText = MyConvert.ConvertCHTToCHS(tmpText);
            int noticeLen = System.Text.Encoding.Default.GetBytes("【通知】").Length;
            int allTextLen = MyValidata.StrLength(tmpText) - noticeLen;
            if (allTextLen > msgTitleLength)
            {
                // Walks back from the last character, subtracting each one's byte count, until the
                // remainder fits. Remove then drops that character and everything after it.
                // Example, assuming two bytes per character and StrLength counting the same bytes:
                // a 20-character title is 40 bytes, five steps bring it to 30, and 15 characters
                // remain.
                int showTextIndex = tmpText.Length - 1;
                for (int i = tmpText.Length - 1; i >= 0; i--)
                {
                    byte[] byteChar = System.Text.Encoding.Default.GetBytes(tmpText.Substring(i, 1));
                    allTextLen = allTextLen - byteChar.Length;
                    if (allTextLen <= msgTitleLength)
                    {
                        showTextIndex = i;
                        break;
                    }
                }
                tmpText = tmpText.Remove(showTextIndex);
            }

            return tmpText;
        }
        /// <summary>
        /// Reports msg back by repeating the poll with its msgId as doEventId. The reply is
        /// discarded, and errors are only logged.
        /// </summary>
        void ConfirmMsg()
        {
            try
            {
                int doEventId = msg.msgId;
                ServiceNotify serviceNotify = new ServiceNotify();
                var tmpsvc = serviceNotify.GetLastestMessage(TraceUtil.GetDeviceId(), TraceUtil.GetDeviceId(), doEventId);
            }
            catch (Exception ex)
            {
                _log.Error("确认收到消息失败，错误:{0}", ex);
            }
        }
        #endregion

        #region 传输监控
        /// <summary>
        /// The field starts as Collapsed without touching the view. The setter needs a loaded view
        /// because it looks up btnTransferFloatButton and sets its Visibility directly, as well as
        /// raising the notification.
        /// </summary>
        private Visibility transferFloatVisibility = Visibility.Collapsed;
        public Visibility TransferFloatVisibility
        {
            get { return transferFloatVisibility; }
            set
            {
                var btnTransferFloatButton = FindElement<TransferFloatButton>("btnTransferFloatButton");
                btnTransferFloatButton.Visibility = value;
                transferFloatVisibility = value;
                this.NotifyOfPropertyChange(() => TransferFloatVisibility);
            }
        }

        private string transferFloatData;
        public string TransferFloatData
        {
            get { return transferFloatData; }
            set
            {
                transferFloatData = value;
                this.NotifyOfPropertyChange(() => TransferFloatData);
            }
        }

        /// <summary>
        /// Packs four counters into one comma-separated string; for example, 3 of 10 uploads and 0
        /// of 2 downloads give 3,10,0,2.
        /// </summary>
        private void RefreshShowCount(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount)
        {
            this.TransferFloatData = string.Join(",", finishedUpCount, allUpCount, finishedDownCount, allDownCount);
        }

        /// <summary>
        /// Delegates the click to the search promotion component.
        /// </summary>
        public void BtnTransferFloat_Click()
        {
            _searchPromotion.BtnTransferFloat_Click();
        }
        #endregion

        #region 整理账户、设置、帮助菜单
        /// <summary>
        /// 设置弹出菜单
        /// </summary>
        System.Windows.Forms.ToolStripDropDown systemSettingPopup = null;
        /// <summary>
        /// The popup of the last click, closed: the next Set disposes it with its hosted control,
        /// when none of its handlers (a help item's dialog among them) is still running.
        /// </summary>
        System.Windows.Forms.ToolStripDropDown closedSettingPopup = null;
        /// <summary>
        /// 帮助、设置菜单
        /// </summary>
        public void Set()
        {
            if (closedSettingPopup != null)
            {
                closedSettingPopup.Dispose();
            }
            // Each click builds a new MySetting control and popup. The control's OnClosed and the
            // popup's Closed both route to the same handler.
            MySetting menu_Help_Set = new MySetting();
            systemSettingPopup = new System.Windows.Forms.ToolStripDropDown();
            menu_Help_Set.OnClosed += systemSettingPopupClosing;
            systemSettingPopup.Closed += systemSettingPopupClosing;
            menu_Help_Set.OnHelpNewsClicked += MyMenu_HelpCheckNewsEvent;
            menu_Help_Set.OnHelpSuggestionsClicked += MyMenu_HelpSuggestionsAndFeedBackEvent;
            menu_Help_Set.OnHelpAboutClicked += TSMI_About_Click;
            menu_Help_Set.OnHelpUpdateClicked += MyMenu_HelpCheckUpdateEvent;
            menu_Help_Set.OnHelpAgreementClicked += TSMI_Noticeofuse_Click;

            //把这个用户控件添加到弹出菜单中
            var menu_HelpControlHost = new System.Windows.Forms.ToolStripControlHost(menu_Help_Set);
            menu_HelpControlHost.Padding = System.Windows.Forms.Padding.Empty;
            menu_HelpControlHost.Margin = System.Windows.Forms.Padding.Empty;
            menu_HelpControlHost.AutoSize = false;
            systemSettingPopup.Padding = System.Windows.Forms.Padding.Empty;
            systemSettingPopup.Items.Add(menu_HelpControlHost);
            // The X passed is the screen X of the button's bottom-right corner minus the control
            // width. This lines up the popup's right edge with the button's right edge and its top
            // with the button's bottom.
            var btnSet = FindElement("btnSet");
            var pPoint = btnSet.PointToScreen(new System.Windows.Point(btnSet.ActualWidth, btnSet.ActualHeight));
            systemSettingPopup.Show((int)pPoint.X - menu_Help_Set.Width, (int)pPoint.Y);
        }

        /// <summary>
        /// Runs its body once per popup even though two events reach it. The first call moves the
        /// popup to closedSettingPopup and clears systemSettingPopup, so any Closed event raised by
        /// Close finds null.
        /// </summary>
        void systemSettingPopupClosing(object sender, EventArgs e)
        {
            if (systemSettingPopup != null)
            {
                closedSettingPopup = systemSettingPopup;
                systemSettingPopup = null;
                closedSettingPopup.Close();
            }
        }

        /// <summary>
        /// 版本新闻
        /// </summary>
        private void MyMenu_HelpCheckNewsEvent(object sender, EventArgs e)
        {
            MyUpdateMainForm frm = new MyUpdateMainForm();
            frm.ShowDialog();
        }
        /// <summary>
        /// 建议反馈
        /// </summary>
        private void MyMenu_HelpSuggestionsAndFeedBackEvent(object sender, EventArgs e)
        {
            // Feedback needs a current user; without one, a message asks the user to add an
            // account first.
            if (BUser.CurrentUser == null)
            {
                //提示先添加用户
                MyMessageDialog dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, "请先添加一个账户，然后再试！", DialogType.MESSAGE, System.Windows.Forms.MessageBoxButtons.OK);
                dialog.ShowDialog();
                return;
            }
            var FeedbackViewModel = IoC.Get<FeedbackViewModel>();
            this.ShowDialog(FeedbackViewModel);
        }
        /// <summary>
        /// 关于
        /// </summary>
        private void TSMI_About_Click(object sender, EventArgs e)
        {
            Frm_AboutMelrorix frmAboutMelrorix = new Frm_AboutMelrorix();
            frmAboutMelrorix.ShowDialog();
        }
        /// <summary>
        /// 检查更新
        /// </summary>
        private void MyMenu_HelpCheckUpdateEvent(object sender, EventArgs e)
        {
            CheckUpdate();
        }
        /// <summary>
        /// 使用协议
        /// </summary>
        private void TSMI_Noticeofuse_Click(object sender, EventArgs e)
        {
            ShowNoticeOfUse extForm = new ShowNoticeOfUse();
            extForm.ShowDialog();
        }

        /// <summary>
        /// 退出应用
        /// </summary>
        private void ToolStripMenuItem_Exit_Click(object sender, EventArgs e)
        {
            // RunUpdate false marks this as a plain exit, unlike the update path in CheckUpdate.
            // SystemExit true makes Closing allow the close without asking.
            _context.RunUpdate = false;
            SystemExit = true;
            this.Close();
        }
        #endregion

        #region 执行更新
        /// <summary>
        /// The shared context and BAccount.CurrentAdType are updated before AdTypeChangedMessage is
        /// published, and PublishOnCurrentThread runs subscribers synchronously. Only the chosen
        /// tab's flag is set to true; an ad type other than web or input sets neither flag.
        /// </summary>
        public void SwitchAdTab(MelrorixAdTypes adType)
        {
            _context.ChangeCurrent(adType);
            BAccount.CurrentAdType = adType;
            ContentViewModel = _searchPromotionViewModel;
            if (adType == MelrorixAdTypes.web)
            {
                WebPromotionChecked = true;
            }
            else if (adType == MelrorixAdTypes.input)
            {
                InputPromotionChecked = true;
            }
            _eventAggregator.PublishOnCurrentThread(new AdTypeChangedMessage());
        }

        /// <summary>
        /// A missing local config or no remote answer is reported as already up to date. A forced
        /// update offers only OK, while an optional one asks with OK and Cancel.
        /// </summary>
        public void CheckUpdate()
        {
            Melrorix.Update.LocalConfig localVerInfo = Melrorix.Update.LocalSetting.ReadConfig();
            Melrorix.Update.VersionInfo remoteVerInfo = null;
            if (localVerInfo != null)
            {
                remoteVerInfo = Melrorix.Update.RemoteSetting.CheckUpdate(localVerInfo.VersionCode);
            }
            bool runUpdate = false;

            if (localVerInfo != null && remoteVerInfo != null)
            {
                if (remoteVerInfo.NeedUpdate)
                {
                    if (remoteVerInfo.IfForceUpdate())
                    {
                        if (System.Windows.Forms.MessageBox.Show("软件发现新的版本，请更新", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                        {
                            runUpdate = true;
                        }
                    }
                    else
                    {
                        var dialog = new MyMessageDialog("提示", "软件发现新的版本，是否更新", DialogType.MESSAGE, MessageBoxButtons.OKCancel);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            runUpdate = true;
                        }
                    }
                }
                else
                {
                    var dialog = new MyMessageDialog("提示", "软件已是最新版本。", DialogType.MESSAGE, MessageBoxButtons.OK);
                    dialog.ShowDialog();
                }
            }
            else
            {
                var dialog = new MyMessageDialog("提示", "软件已是最新版本。", DialogType.MESSAGE, MessageBoxButtons.OK);
                dialog.ShowDialog();
            }

            // The update goes ahead only when Update.exe is in the base directory; otherwise an
            // accepted update does nothing further. RunUpdate and SystemExit are set before
            // TryClose so that Closing lets the window close.
            if (runUpdate && new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.exe")).Exists)
            {
                _context.RunUpdate = true;
                SystemExit = true;
                this.TryClose();
            }
        }
        #endregion

        /// <summary>
        /// When TransferManager has a transfer for the account, returns true with the download
        /// label for Down and the upload label for any other type. Otherwise returns false with an
        /// empty string.
        /// </summary>
        public bool CheckHasTransfer(string accountName, out string transferType)
        {
            transferType = string.Empty;
            var transfer = TransferManager.Instance.GetTransfer(accountName);
            if (transfer != null)
            {
                transferType = transfer.TransferType == MelrorixEnum.TransferType.Down ? "下载" : "上传";
                return true;
            }
            return false;
        }

        #region 接收推送消息
        public void Handle(CheckUpdateMessage message)
        {
            CheckUpdate();
        }

        /// <summary>
        /// These two handlers do nothing, so the AdTypeChangedMessage that SwitchAdTab publishes
        /// reaches this one with no effect.
        /// </summary>
        public void Handle(AdTypeChangedMessage message)
        {
        }

        public void Handle(AccountChangedMessage message)
        {
        }

        /// <summary>
        /// Shows the input tab only when BAccount reports true for input_search_sample, and hides
        /// it otherwise while keeping its space. If the input tab was checked when it hides, the
        /// view falls back to the web tab.
        /// </summary>
        public void Handle(SmallAccountRefreshMessage message)
        {
            var newVisibility = BAccount.IsSmallAccountOrFullAccount("input_search_sample") ? Visibility.Visible : Visibility.Hidden;
            this.InputPromotionVisibility = newVisibility;
            if (this.InputPromotionChecked && newVisibility == Visibility.Hidden)
            {
                SwitchAdTab(MelrorixAdTypes.web);
            }
        }
        #endregion
    }
}
