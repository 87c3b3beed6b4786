/*
 * Drives the search-promotion screen. It connects a left-hand plan tree, a filter-template
 * selector and a right-hand edit tab bar, all resolved from the IoC container, and sends their
 * events into one search path. A filter change runs through
 * comboBox_Condition_SelectedIndexChanged into C_Search_OnSearchIndexChanged. That method copies
 * the condition caption onto the active tab, may jump to the tab the condition belongs to, and
 * asks for a reload. The lists then call Sqlwhere or ShadowSqlwhere, which build SQL text from the
 * current plan and group, the search text, the exact-search flag, the merge-state filter and the
 * selected filter node. Account switching, upload, full and incremental download, backup import
 * and export, and report export also live here. They share static state on BUser, BAccount, BPlan,
 * BGroup and MyApplication and react to ad-type and account-changed messages.
 */
using System;
using DownLoadInfoEventArgs = Melrorix.StartUp.Core.Transfer.Models.DownLoadInfoEventArgs;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Common;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Transfer;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.StartUp.Core.Transfer.DownIncrement;
using Melrorix.StartUp.Core.Transfer.Models;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.Transfer.Download;
using Melrorix.StartUp.Views.Transfer.Export;
using Melrorix.StartUp.Views.Transfer.Import;
using Melrorix.StartUp.Views.Transfer.Transfer;
using Melrorix.StartUp.Views.Transfer.Upload;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.BatchLogic;
using Button = Melrorix.StartUp.Models.Button;
using Caliburn.Micro;
using Melrorix.Controls;
using Melrorix.Language;
using Melrorix.Windows.MyClass.TransferLogic.Implements;
using Application = System.Windows.Forms.Application;
using IWin32Window = System.Windows.Forms.IWin32Window;
using MessageBox = Melrorix.StartUp.Controls.MessageDialog;
using Screen = Caliburn.Micro.Screen;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using DialogResult = System.Windows.Forms.DialogResult;
using System.IO;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Views.IncrementStatus;
using Melrorix.StartUp.Views.Main;
using Melrorix.StartUp.Views.UpdateQuality;
using TraceFramework;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;
namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// Search plan, group, keyword, idea
    /// </summary>
    public class SearchPromotionViewModel : BaseViewModel, ISingleInstance, ISearchPromotion,
                                            IHandle<AdTypeChangedMessage>, IHandle<AccountChangedMessage>
    {
        /// <summary>
        /// The aggregator has two uses: the constructor subscribes this instance so the two Handle
        /// methods receive messages, and AfterSwitchAccount publishes AccountChangedMessage through
        /// it after every switch. The log is written only by AddAppRiskRemind, when the page-guide
        /// lookup throws.
        /// </summary>
        private IEventAggregator _eventAggregator;
        private ILogService _log;

        /// <summary>
        /// combox维护器
        /// </summary>
        private IFilterTemplate _filterTemplate;

        /// <summary>
        /// 左边的账户和账户underUI的维护者
        /// </summary>
        private IPlanTree _planTree;

        /// <summary>
        /// 右边标签页
        /// </summary>
        private IEditTabBar _editTabBar;

        /// <summary>
        /// The three child view models come from the IoC-backed properties and are cast to their
        /// interfaces before their events are hooked. The event handlers reach the displayed views
        /// only if the container returns the same instances the view binds to. _filterTemplate must
        /// be assigned before SetFilterBySearchType, because that call reads its current node and
        /// runs a full search pass with SearchConType.All. Subscribing to the aggregator is the
        /// last step, so messages are handled only after every field and button exists.
        /// </summary>
        public SearchPromotionViewModel(IEventAggregator eventAggregator, ILogService log)
        {
            _eventAggregator = eventAggregator;
            _log = log;
            _filterTemplate = FilterTemplateViewModel as IFilterTemplate;
            _filterTemplate.OnFilterTemplateChanged += OnFilterTemplateChanged;
            _planTree = PlanTreeViewModel as IPlanTree;
            _planTree.OnSelectNode += C_Account_OnSelectNode;
            _planTree.OnNodeDoubleClicked += C_Account_OnNodeDoubleClicked;
            _planTree.SetSelectChange += SetSelectChange;
            _editTabBar = EditTabBarViewModel as IEditTabBar;
            // This first search pass runs inside the constructor. It resets the filter to All and
            // copies the All node's caption into SearchCondition and the shared context before the
            // view is attached.
            SetFilterBySearchType(SearchConType.All);
            BtnmImport = new Button("BtnmImport", null);
            BtnExportAccount = new Button("BtnExportAccount", null);
            BtnExportReport = new Button("BtnExportReport", null);
            BtnExportSummary = new Button("BtnExportSummary", null);
            BtnAdvancedFilter = new Button("BtnAdvancedFilter", null);
            // Only one of the two download buttons is visible at a time. The full download button
            // starts visible and the incremental one collapsed; Handle(AccountChangedMessage)
            // swaps them when the account passes the increment check.
            BtnDownload = new Button("BtnDownload", "下载") { Visibility = Visibility.Visible };
            BtnDownloadIncrement = new Button("BtnDownloadIncrement", "下载") { Visibility = Visibility.Collapsed };
            PathNav = new PathNavModel();
            _eventAggregator.Subscribe(this);
        }

        protected override void OnViewAttached(object view, object context)
        {
            // The user list is copied into a new BindableCollection before the base call, so the
            // attached view sees the current users. Later edits to BUser.CurrentUsers show up only
            // when SetAccountInfo rebuilds this collection.
            CurrentUsers = new BindableCollection<MUser>(BUser.CurrentUsers);
            base.OnViewAttached(view, context);
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // Buttons and panels are enabled or disabled only after the view has loaded, from
            // whatever account is current then. A null account disables all six flags.
            SetAccountInfo(BAccount.CurrentAccount);
        }

        #region ExtraidsSeleced
        /// <summary>
        /// Default tab for the extra-idea area. This property and the one below are plain fields
        /// behind a property and raise no change notification when set.
        /// </summary>
        RENNOTIA.Model.EditTabItem extraideaSelectedIndex = EditTabItem.ExtraideaGrid;
        public RENNOTIA.Model.EditTabItem ExtraideaSelectedIndex
        {
            get
            {
                return extraideaSelectedIndex;
            }
            set
            {
                extraideaSelectedIndex = value;
            }
        }

        RENNOTIA.Model.EditTabItem superCrownSelectedIndex = EditTabItem.SuperCrownKeyword;
        public RENNOTIA.Model.EditTabItem SuperCrownSelectedIndex
        {
            get
            {
                return superCrownSelectedIndex;
            }
            set
            {
                superCrownSelectedIndex = value;
            }
        }
        #endregion

        #region plantree, filtertemplateCallerInfo tabbar layout

        /// <summary>
        /// plantree
        /// </summary>
        public Screen PlanTreeViewModel
        {
            // Each read resolves the view model from the container again. The constructor hooks
            // events on the instance returned at that moment, so those hooks reach the displayed
            // tree only if the container hands out the same instance each time.
            get
            {
                //设置左侧区域的账户和物料树
                return IoC.Get<PlanTreeViewModel>();
            }
        }
        /// <summary>
        /// filtertemplate
        /// </summary>
        public Screen FilterTemplateViewModel
        {
            get
            {
                //设置左侧区域的过滤器模版
                return IoC.Get<FilterTemplateViewModel>();
            }
        }
        /// <summary>
        /// tabbar
        /// </summary>
        public Screen EditTabBarViewModel
        {
            get
            {
                //设置右侧编辑区域的标签栏
                return IoC.Get<EditTabBarViewModel>();
            }
        }

        private Screen _contentViewModel;
        /// <summary>
        /// 编辑区域
        /// </summary>
        public Screen ContentViewModel
        {
            // Holds the screen shown in the edit area. The setter notifies so that a bound content
            // control swaps to the new view.
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }
        #endregion

        #region Buttons
        /// <summary>
        /// The six enable flags below each raise a change notification. SetAccountInfo sets all of
        /// them together: true when an account is loaded, false when the account is null.
        /// </summary>
        private bool btnUploadIsEnable = true;
        public bool BtnUploadIsEnable
        {
            get
            {
                return btnUploadIsEnable;
            }
            set
            {
                btnUploadIsEnable = value;
                NotifyOfPropertyChange(() => BtnUploadIsEnable);
            }
        }
        private bool btnDownloadIsEnable = true;
        public bool BtnDownloadIsEnable
        {
            get
            {
                return btnDownloadIsEnable;
            }
            set
            {
                btnDownloadIsEnable = value;
                NotifyOfPropertyChange(() => BtnDownloadIsEnable);
            }
        }
        private bool btnImportIsEnable = true;
        public bool BtnImportIsEnable
        {
            get
            {
                return btnImportIsEnable;
            }
            set
            {
                btnImportIsEnable = value;
                NotifyOfPropertyChange(() => BtnImportIsEnable);
            }
        }
        private bool btnExportIsEnable = true;
        public bool BtnExportIsEnable
        {
            get
            {
                return btnExportIsEnable;
            }
            set
            {
                btnExportIsEnable = value;
                NotifyOfPropertyChange(() => BtnExportIsEnable);
            }
        }
        private bool editTabBarIsEnabled = true;
        public bool EditTabBarIsEnabled
        {
            get
            {
                return editTabBarIsEnabled;
            }
            set
            {
                editTabBarIsEnabled = value;
                NotifyOfPropertyChange(() => EditTabBarIsEnabled);
            }
        }
        private bool filterTemplateIsEnabled = true;
        public bool FilterTemplateIsEnabled
        {
            get
            {
                return filterTemplateIsEnabled;
            }
            set
            {
                filterTemplateIsEnabled = value;
                NotifyOfPropertyChange(() => FilterTemplateIsEnabled);
            }
        }
        /// <summary>
        /// Toolbar button models. Handle(AdTypeChangedMessage) shows the import button and the
        /// three export buttons only for ad type First. BtnAdvancedFilter is created in the
        /// constructor but not changed anywhere else in this class.
        /// </summary>
        public Button BtnmImport { get; set; }
        public Button BtnExportAccount { get; set; }
        public Button BtnExportReport { get; set; }
        public Button BtnExportSummary { get; set; }
        public Button BtnAdvancedFilter { get; set; }
        public Button BtnDownload { get; set; }

        public Button BtnDownloadIncrement { get; set; }

        #endregion


        #region 一些字段属性
        /// <summary>
        /// When true, every query builder compares the search text with = against the quoted text.
        /// When false, it uses LIKE '%text%' after passing the text through MyTools.SqlFilter.
        /// </summary>
        private bool _isExactSearch = false;
        public bool IsExactSearch
        {
            get { return _isExactSearch; }
            set
            {
                _isExactSearch = value;
                NotifyOfPropertyChange(() => IsExactSearch);
            }
        }


        /// <summary>
        /// Set by C_Search_OnSearchIndexChanged to the tab the last condition should be shown on.
        /// It starts as the tab that was active and moves only for the condition types listed in
        /// that method's switch.
        /// </summary>
        public EditTabItem OriSelectedTab { get; private set; }
        /// <summary>
        /// Caption of the active filter condition. The setter writes the value into the shared
        /// context first and then into the field; it does not notify the view.
        /// </summary>
        private string searchCondition = "全部物料";
        /// <summary>
        /// 
        /// </summary>
        public string SearchCondition
        {
            get { return searchCondition; }
            set
            {
                this.MelrorixContext.SearchCondition = value;
                searchCondition = value;
            }
        }

        private string searchText = string.Empty;
        public PathNavModel PathNav { get; set; }
        /// <summary>
        /// Every query builder reads this value trimmed, so the setter also pushes it into the
        /// shared context and notifies the bound search box. ResetSearchText sets it to empty, and
        /// the builders then drop the text condition.
        /// </summary>
        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                searchText = value;
                this.MelrorixContext.SearchText = searchText;
                NotifyOfPropertyChange(() => SearchText);
            }
        }

        string searchMergeState = String.Empty;

        /// <summary>
        /// The setter mirrors the value into the context's SearchIncrementState. The query builders
        /// do not read this property; SetIMergeState asks IncrementStatusViewModel for the merge
        /// status directly.
        /// </summary>
        public string SearchMergeState
        {
            get
            {
                return searchMergeState;
            }
            set
            {
                this.MelrorixContext.SearchIncrementState = value;
                searchMergeState = value;
            }
        }

        /// <summary>
        /// Placeholder text of the search box. Every builder treats a search text equal to it like
        /// an empty one, so the placeholder itself is never turned into a SQL condition.
        /// </summary>
        private string prompt = "请输入搜索内容";


        /// <summary>
        /// 当前账户
        /// </summary>
        private MUser _currUser;
        /// <summary>
        /// Bound to the account drop-down. DisplayItemChanged passes the selected value to
        /// SwitchAccount, and SetAccountInfo writes BUser.CurrentUser back into it on every
        /// refresh.
        /// </summary>
        public MUser CurrentUser
        {
            get { return _currUser; }
            set
            {
                _currUser = value;
                NotifyOfPropertyChange(() => CurrentUser);
            }
        }
        /// <summary>
        /// The collection is replaced as a whole, never edited in place. OnViewAttached and
        /// SetAccountInfo each build a fresh one from BUser.CurrentUsers and assign it here.
        /// </summary>
        private BindableCollection<MUser> _currentUsers;
        /// <summary>
        /// 该帐户下已开户的帐户列表
        /// </summary>
        public BindableCollection<MUser> CurrentUsers
        {
            get { return _currentUsers; }
            set
            {
                _currentUsers = value;
                NotifyOfPropertyChange(() => CurrentUsers);
            }
        }

        #endregion

        /// <summary>
        /// 搜索点击
        /// </summary>
        private bool isOnlyResetText = false;
        /// <summary>
        /// One-shot switch read by comboBox_Condition_SelectedIndexChanged. When it is true, the
        /// next condition change skips the search pass and clears the flag, so exactly one
        /// selection change is absorbed without a reload.
        /// </summary>
        public bool IsOnlyResetText
        {
            get { return isOnlyResetText; }
            set { isOnlyResetText = value; }
        }

        /// <summary>
        /// 导航栏计划点击
        /// </summary>
        public void PathNavPlanClick()
        {
            // Going back to the plan level keeps BPlan.CurrentPlan but drops the group and any
            // selected keyword, idea or extra idea. The plan-scoped builders then stop filtering
            // by group.
            BGroup.CurrentGroup = null;
            MyApplication.KeyWord = null;
            MyApplication.Idea = null;
            MyApplication.Extraidea = null;
            MyApplication.Loading(false);
            _planTree.SelectNode();
            // The plan node is expanded only when a plan is still selected; with no plan only the
            // tree selection is reset. SetSelectChange runs last, after every selection is
            // cleared, so the breadcrumb shows the plan name with an empty group part.
            if (BPlan.CurrentPlan != null)
                _planTree.ExpandPlan(BAccount.CurrentAccount.Accountuuid, BPlan.CurrentPlan.Planuuid, "");
            SetSelectChange();
        }

        /// <summary>
        /// 导航栏组点击
        /// </summary>
        public void PathNavGroupClick()
        {
            // Group-level navigation keeps both the plan and the group and clears only the
            // item-level selections beneath them. The group-scoped query builders therefore still
            // filter by BGroup.CurrentGroup.
            MyApplication.KeyWord = null;
            MyApplication.Idea = null;
            MyApplication.Extraidea = null;
            MyApplication.Loading(false);
            _planTree.SelectNode();
            // Passing the Group level here keeps the tab availability in line with the selected
            // group.
            C_Account_OnSelectNode(PlanTreeNode.MelrorixType.Group);
            SetSelectChange();
        }

        /// <summary>
        /// 导航栏路径改变
        /// </summary>
        private void SetSelectChange()
        {
            // Breadcrumb names follow the static current group and plan, and a null selection
            // shows as an empty string. For example, after DisplayButtonClick clears both, the bar
            // shows neither name.
            if (BGroup.CurrentGroup != null)
                PathNav.GroupName = BGroup.CurrentGroup.GroupName;
            else
                PathNav.GroupName = string.Empty;
            if (BPlan.CurrentPlan != null)
                PathNav.PlanName = BPlan.CurrentPlan.CpcPlanName;
            else
                PathNav.PlanName = string.Empty;
        }

        /// <summary>
        /// Called by AfterSwitchAccount before the new account is loaded, so plan and group names
        /// from the previous account do not stay in the bar.
        /// </summary>
        public void ClearNavigate()
        {
            PathNav.GroupName = string.Empty;
            PathNav.PlanName = string.Empty;
        }

        public bool IfRepeatKeyword()
        {
            // With no selected filter node there is no condition, so the answer is false.
            // Otherwise the answer is true only for the account-wide KeywordRepeat type, not for
            // the plan or group repeat types.
            if (_filterTemplate.CurrentFilterTemplateNode == null)
            {
                return false;
            }
            return _filterTemplate.CurrentFilterTemplateNode.SearchConType == MelrorixEnum.SearchConType.KeywordRepeat;
        }

        /// <summary>
        /// 精确搜索
        /// </summary>
        public void ExactSearch()
        {
            // Only the condition number is set and Str stays null. C_Search_OnSearchIndexChanged
            // therefore leaves every tab's caption unchanged and reapplies the current filter; the
            // true argument forces the reload even when the condition number repeats.
            MyApplication.Loading(false);
            var m_CommonArgs = new MyCommonArgs();
            m_CommonArgs.Num = (int)_filterTemplate.CurrentFilterTemplateNode.SearchConType;
            C_Search_OnSearchIndexChanged(this, m_CommonArgs, true);
        }


        #region search operate
        /// <summary>
        /// 这个方法在很多地方被调用。点进导航栏相关的添加的过滤搜索条件。
        /// </summary>
        /// <param name="aSearchConType"></param>
        public void SetFilterBySearchType(MelrorixEnum.SearchConType aSearchConType)
        {
            // After the template selects the node for aSearchConType, the selection handler is
            // called directly, so this call itself starts a search pass. If isOnlyResetText is set
            // at that moment, the pass is skipped and the flag is cleared instead.
            _filterTemplate.SetFilterTemplateByConType(aSearchConType);
            comboBox_Condition_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 点击过滤模版树中结点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFilterTemplateChanged(object sender, EventArgs e)
        {
            // Clicks in the template tree go through the same handler as selection from code. Both
            // therefore respect the isOnlyResetText one-shot switch and both use the node's
            // trimmed name as the caption.
            comboBox_Condition_SelectedIndexChanged(this, EventArgs.Empty);
        }

        #endregion

        #region account operate

        #region account dropdown

        /// <summary>
        /// 切换帐户事件
        /// </summary>
        public void DisplayItemChanged()
        {
            // The steps run in order: the account is switched and reloaded, the tab bar is reset
            // with a null tab, and only then is the transfer window opened if the newly selected
            // user has pending transfers.
            SwitchAccount(CurrentUser);
            _editTabBar.SwitchEditTab(null);
            ShowFormIfHasTransfers();
        }

        #endregion

        #region top menu
        /// <summary>
        /// 账户按钮点击
        /// </summary>
        public void DisplayButtonClick()
        {
            // Without a loaded account there is nothing to reset. Otherwise every selection below
            // the account is cleared, and the tree, tabs and breadcrumb return to the account
            // level.
            if (BAccount.CurrentAccount == null) return;
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            MyApplication.KeyWord = null;
            MyApplication.Idea = null;
            MyApplication.Extraidea = null;
            MyApplication.Loading(false);
            // The tree is reselected through the static MyApplication.C_PlanTree reference rather
            // than _planTree. Passing the Account level afterwards re-enables the account, plan
            // and group tabs that a plan or group selection had disabled.
            MyApplication.C_PlanTree.SelectNode();
            C_Account_OnSelectNode(PlanTreeNode.MelrorixType.Account);
            SetSelectChange();
        }

        /// <summary>
        /// 切换账户
        /// </summary>
        public void SwitchAccount(MUser user)
        {
            // BUser.CurrentUser is assigned before the error check. A user whose ErrorCode is
            // non-zero therefore stays current, even though the method returns after the warning
            // without calling AfterSwitchAccount.
            BUser.CurrentUser = user;
            if (BUser.CurrentUser!=null&&BUser.CurrentUser.ErrorCode != 0)
            {
                // The AppErrors text for an invalid user or password is the default message. Any
                // error code other than ExceptionError is replaced by whatever message
                // MyExceptionErrorCode.GetErrorMessage returns for that code.
                string tmpMessage = AppErrors.MyAccountAdd_UseOrPwdInvalid_Content;
                if (BUser.CurrentUser.ErrorCode != (int)MelrorixEnum.ErrorCode.ExceptionError)
                {
                    tmpMessage = MyExceptionErrorCode.GetErrorMessage(BUser.CurrentUser.ErrorCode);
                }
                MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner, "提示", "获取账户信息失败：" + tmpMessage, Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            // force is true here, so the account is reloaded even when the same account is picked
            // again, and the discarded filters are cleared after the account is assigned.
            AfterSwitchAccount(true);
        }

        /// <summary>
        /// Account id loaded by the last AfterSwitchAccount. A call with force false returns at
        /// once when the current user's AccountID equals it, which avoids reloading the account
        /// right after local edits were made.
        /// </summary>
        private long curAccountId = 0;
        public void AfterSwitchAccount(bool force)
        {
            //如果两次选择同一个账户不重载数据库，防止update数据后再次加载账户获取带update的数据
            if (!force && BUser.CurrentUser != null && curAccountId == BUser.CurrentUser.AccountID)
                return;
            // Plan and group selections belong to the previous account. They are cleared before
            // anything below reads them, because the tree reload and the query builders both look
            // at BPlan and BGroup.
            BPlan.CurrentPlan = null;
            BGroup.CurrentGroup = null;
            //去除搜索框超级链接的记忆
            BAccount.ForgetUserLogin();


            ClearNavigate();

            if (BUser.CurrentUser != null)
            {
                // One key serves the malformed-database check and both account lookups. When the
                // check reports a damaged database, the account row is first rebuilt from the user
                // record so the following read has data to return.
                DBKey key = BAccount.GetDBKey();
                if (Melrorix.Windows.MyClass.Common.CheckIfDbMalformed(this, key))
                {
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                }
                BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, BUser.CurrentUser.AccountID);
                // If the account is missing locally, it is rebuilt from the user and read a second
                // time. CurrentAccount can still be null after that read, and the steps below run
                // either way.
                if (BAccount.CurrentAccount == null)
                {
                    BUser.UpdateAccountByUser(BUser.CurrentUser);
                    BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, BUser.CurrentUser.AccountID);
                }
                // Recorded before the refresh calls below, so a later non-forced call for the same
                // account returns early even if one of those calls throws.
                curAccountId = BUser.CurrentUser.AccountID;                   //记录账户的Id


                BUser.UpdateSmallAccount(curAccountId);
                // These three updates use the freshly recorded id and run before the small-account
                // panel is refreshed, so the panel shows the new account's values.
                BUser.UpdateAccountStarLevel(curAccountId);                  //初始化账户的质量星级
                BUser.UpdateAccountStarLevelLimits(curAccountId);

                if (force)
                {
                    //清除“隔次生效”的废弃过滤条件，new有引用到AccountUrl.CurrentAdType。一定要加在BAccount.CurrentAccount 赋值之后。
                    BAccount.ClearAllFilters();
                }

                //刷新Account右上角
                this.MelrorixContext.RefreshSmallAccountUI();

                //刷新账户planTree
                _planTree.NodesAccountLoading();

                //跳回到最上层
                C_Account_OnSelectNode(PlanTreeNode.MelrorixType.Account);

                // The filter template tree is rebuilt after the tree and tabs have returned to the
                // account level, so its conditions start from the new account's state.
                _filterTemplate.RefreshFilterTemplateTree();

                //左右tabpage的红色提示都刷新掉
                UpdateTabErrorInfo();
                // Report dates for the tabs are refreshed once per loaded account. The trace calls
                // that follow report the current user and the number of cached users.
                ReportSummary.Instance.GetTabReportDate();
                //刷新UserActive
                TraceUtil.TraceDailyActivate(string.Empty, BUser.CurrentUser.AgentName, BUser.CurrentUser.AccountID.ToString(), BUser.CurrentUser.Name, (int)BUser.CurrentUser.Role);
                TraceFramework.ClientStateMonitor.SetAccountCount(BUser.CurrentUsers.Count);
            }
            else
            {
                // With no user, the account is cleared as well. SetAccountInfo below then disables
                // the toolbar, the tab bar and the filter template.
                BAccount.CurrentAccount = null;
            }
            // Published in both branches. Handle(AccountChangedMessage) in this class reacts by
            // choosing between the full and incremental download buttons for the new account.
            EventAggregatorExtensions.PublishOnUIThread(_eventAggregator, new AccountChangedMessage());

            // 刷新账户左侧信息
            SetAccountInfo(BAccount.CurrentAccount);
        }

        public void SetAccountInfo(MAccount account)
        {
            // CurrentUser and the drop-down list are refreshed from BUser on every call, whether
            // or not an account is passed. The account argument decides only the six enable flags.
            CurrentUser = BUser.CurrentUser;
            CurrentUsers = new BindableCollection<MUser>(BUser.CurrentUsers);
            if (account != null)
            {
                BtnUploadIsEnable = true;
                BtnDownloadIsEnable = true;
                BtnImportIsEnable = true;
                BtnExportIsEnable = true;
                EditTabBarIsEnabled = true;
                FilterTemplateIsEnabled = true;
            }
            else
            {
                BtnUploadIsEnable = false;
                BtnDownloadIsEnable = false;
                BtnImportIsEnable = false;
                BtnExportIsEnable = false;
                EditTabBarIsEnabled = false;
                FilterTemplateIsEnabled = false;
            }

        }

        #endregion

        #region operate

        #region 上传

        /// <summary>
        /// 上传
        /// </summary>
        public void UploadAccount()
        {
            // When TransferManager reports 10 or more unfinished uploads, a new upload is refused
            // before login is even checked. With 9 unfinished, the flow continues to the login
            // check.
            if (TransferManager.Instance.GetNotFinishedTransferCount(TransferType.Upload) >= 10)
            {
                var d = new MyMessageDialog(AppErrors.System_Title_Pompt, "当前上传任务数量达到上限，等其他账户上传任务完成再进行上传！", Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                d.ShowDialog();
                return;
            }

            // 如果没有登录，弹出登录对话框
            if (!Core.Common.LoginIfNeed()) return;
            // The risk reminder appears before the upload dialog. Any failure in it is logged
            // inside AddAppRiskRemind and does not stop the upload.
            AddAppRiskRemind();
            var openWindow = IoC.Get<UploadViewModel>();
            var dr = ShowDialog(openWindow);
            // A transfer is queued only when the dialog returned true while on the UploadStep.上传
            // step. Closing it in any other state ends the method without queuing anything.
            if (dr == true && openWindow.CurrentStep == UploadStep.上传)
            {
                var eventArgs = openWindow.UploadInfoEventArgs;
                // The account state is taken once and handed to AddTransfer together with the
                // dialog's upload arguments.
                var state = BAccount.GetAccountState();

                // When AddTransfer returns false, nothing was queued and no progress window opens.
                if (TransferManager.Instance.AddTransfer(state, TransferType.Upload, eventArgs))
                {
                    var viewModel = IoC.Get<TransferViewModel>();
                    // Completion and result callbacks are hooked before the window is shown. When
                    // the transfer view model raises them, DownOrUploadComplete reloads users and
                    // tabs, and ShowUploadResult reopens the upload dialog at its result step.
                    viewModel.DownOrUploadComplete += DownOrUploadComplete;
                    viewModel.ShowUploadResult += ShowUploadResult;
                    TransferManager.Instance.RefreshShowCountCallback +=
                        viewModel.RefreshShowCount;
                    // Only when the progress window closes with true does the left tree expand its
                    // plans.
                    var eDr = ShowDialog(viewModel);
                    if (eDr == true)
                    {
                        _planTree.ExpendLeftPlan();
                    }
                }
            }
        }

        #endregion

        #region 下载

        /// <summary>
        /// 下载。
        /// </summary>
        public void DownloadAccount()
        {
            if (!Core.Common.LoginIfNeed()) return;

            // Collects users whose download found no plans; at most the dialog's single current
            // user is ever added.
            var emptylist = new List<MUser>();
            var openWindow = IoC.Get<DownloadViewModel>();
            // The dialog is prepared for a manual download of the current user, with automatic
            // download off, before it opens.
            openWindow.CurrentUser = BUser.CurrentUser;
            openWindow.DownType = DataDown.Download;
            openWindow.SelectType = SelectType.DOWN;
            openWindow.AutoDown = false;

            var dr = ShowDialog(openWindow);
            // DownloadType 2 takes the transfer path. Any other value treats a confirmed dialog as
            // a quality update for the plans chosen in it.
            if (openWindow.DownloadType == 2)
            {
                if (dr == true)
                {
                    var eventArgs = openWindow.DownLoadEventArgs;
                    var state = BAccount.GetAccountState();

                    // The transfer window opens non-modally with a null settings argument, hooked
                    // to the same callbacks as in UploadAccount.
                    if (TransferManager.Instance.AddTransfer(state, TransferType.Download, eventArgs))
                    {
                        var viewModel = IoC.Get<TransferViewModel>();
                        viewModel.DownOrUploadComplete += DownOrUploadComplete;
                        viewModel.ShowUploadResult += ShowUploadResult;
                        TransferManager.Instance.RefreshShowCountCallback +=
                            viewModel.RefreshShowCount;
                        ShowDialog(viewModel, null);

                    }
                    // The incremental-download button is enabled only when DownIncrementChecker
                    // finds plans for the account state. This check runs on every confirmed
                    // download, whether or not AddTransfer queued it.
                    this.BtnDownloadIncrement.IsEnabled = new DownIncrementChecker(state).CheckHasPlans();
                }
                else if (openWindow.PlanIsNull)
                {
                    // A cancelled dialog whose plan list came back empty marks the user for
                    // ShowDownLoadMessageEmpty below.
                    emptylist.Add(openWindow.CurrentUser);
                }
                if (emptylist != null && emptylist.Count > 0)
                    ShowDownLoadMessageEmpty(emptylist);
            }
            else
            {
                if (dr == true)
                {
                    // On confirmation, the quality update is started for
                    // openWindow.SelectedPlanIds before its window is shown.
                    var viewModel = IoC.Get<UpdateQualityViewModel>();
                    viewModel.DoUpdateQuality(openWindow.SelectedPlanIds);
                    ShowDialog(viewModel);
                }
            }
        }

        public void DownloadIncrement()
        {
            // Login comes first, then a confirmation dialog. Declining ends the method before any
            // local data is checked or changed.
            if (!Core.Common.LoginIfNeed()) return;
            bool confirmResult=this.ShowConfirmDialog(
                "下载更新（较快）",
                "下载更新将后台变更的物料同步到本地，该操作仅针对账户、计划、组、关键词和创意物料生效，管家本地已有的组件样式类物料将被清空；确定执行下载更新");
            if (!confirmResult) return;
            var state = BAccount.GetAccountState();
            // One checker is used for validation, for the plan id list and for the download type,
            // so the queued download matches what was validated.
            var checkIncre =new DownIncrementChecker(state);
            string errorTip;
            // CheckLocalIncrement returns false and fills errorTip when local data cannot take an
            // increment. The text is shown as a warning and nothing is queued.
            if (!checkIncre.CheckLocalIncrement(out errorTip))
            {
                this.ShowMessageDialog("提示", errorTip, MessageBox.DialogType.WARNING);
                return;
            }
       
            var eventArgs = new DownLoadInfoEventArgs(state.AdType, BUser.CurrentUser,
               checkIncre.GetPlanIdList(), DataDown.OnLine, false,checkIncre.GetDataDownLoadType());
            // The account state is read again here rather than reusing state from above.
            if (TransferManager.Instance.AddTransfer(BAccount.GetAccountState(), TransferType.Download, eventArgs))
            {
                var viewModel = IoC.Get<TransferViewModel>();
                viewModel.DownOrUploadComplete += DownOrUploadComplete;
                viewModel.ShowUploadResult += ShowUploadResult;
                TransferManager.Instance.RefreshShowCountCallback +=
                    viewModel.RefreshShowCount;
                ShowDialog(viewModel, null);
                // After the progress window opens, the view model behind the selected tab is told
                // to update its increment display. Tabs other than plan list, group, keyword and
                // idea are left unchanged.
                switch (_editTabBar.SelectedIndex)
                {
                    case EditTabItem.PlanList:
                        IoC.Get<Plan.ListViewModel>().VisibilityIncrement();
                        break;
                    case EditTabItem.Group:
                        IoC.Get<Views.Group.GroupViewModel>().VisibilityIncrement();
                        break;
                    case EditTabItem.Keyword:
                        IoC.Get<Views.Keyword.KeywordViewModel>().VisibilityIncrement();
                        break;
                    case EditTabItem.Idea:
                        IoC.Get<Views.Idea.IdeaViewModel>().VisibilityIncrement();
                        break;
                }
            }
        }

        /// <summary>
        /// 账户下账户已经的物料为0
        /// </summary>
        /// <param name="list"></param>
        private void ShowDownLoadMessageEmpty(List<MUser> list)
        {
            // Every non-null user gets its own warning dialog, so two empty users mean two
            // dialogs. Null entries are skipped.
            foreach (var user in list)
            {
                if (user != null)
                {
                    string str = "对不起，此账户下无下载数据:" + user.Name;
                    MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner, AppErrors.System_Title_Pompt, str, Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                    //本地缓存也要删除此账户，修复 管家客户端的开户弹窗问题
                    MUser aMUser = BUser.CurrentUsers.Find(delegate(MUser M) { return M.AccountID == user.AccountID; });
                    if (aMUser != null)
                    {
                        BUser.CurrentUsers.Remove(aMUser);
                    }

                    user.Use = MelrorixEnum.UseType.Unused;
                    //此删除账户的使用状态设置为标记删除
                    MUser aUser = BUser.GetModelByUseruuid(user.Useruuid);
                    aUser.Use = MelrorixEnum.UseType.Unused;
                    BUser.Update(aUser);
                    BUser.DownUserDicsRemove(user);
                    // The reinserted user comes first in the list. MenuButtonEnable then
                    // recomputes enablement from the list's count, which still includes this user.
                    BUser.CurrentUsers.Insert(0, user);
                    MenuButtonEnable();
                    // The PC ad type returns to the account tab, while other ad types go to the keyword
                    // tab.
                    EditTabItem selectedIndex = BAccount.CurrentAdType == MelrorixAdTypes.PC ? EditTabItem.Account : EditTabItem.Keyword;
                    _editTabBar.SelectedIndex = selectedIndex;
                }
            }
        }

        private void DownOrUploadComplete()
        {
            // 重新加载账户数据
            BUser.CurrentUsers = Melrorix.Windows.MyClass.Common.LoadingUsers(this);
            MenuButtonEnable();

            ///刷新账户左侧信息
            if (BPlan.CurrentPlan != null) BPlan.CurrentPlan = null;
            if (BGroup.CurrentGroup != null) BGroup.CurrentGroup = null;
            // SetAccountInfo runs before the small-account panel and the report summary are
            // refreshed. The tree reload and the tab error markers come last, after the plan and
            // group selections are cleared.
            SetAccountInfo(BAccount.CurrentAccount);

            this.MelrorixContext.RefreshSmallAccountUI();
            ReportSummary.Instance.GetTabReportDate();

            MyApplication.Loading(false);
            _planTree.NodesAccountLoading();

            UpdateTabErrorInfo();
        }

        /// <summary>
        /// 刷新账户下的五个标签项的ErrorInfo
        /// </summary>
        public void UpdateTabErrorInfo()
        {
            // Each tab control is refreshed only if it has been created. The subchain list view
            // model is fetched from the container and refreshed without a null check.
            if (MyApplication.C_PlanList != null) MyApplication.C_PlanList.UpdateTabErrorInfo();
            if (MyApplication.C_Group != null) MyApplication.C_Group.UpdateTabErrorInfo();
            if (MyApplication.C_KeyWord != null) MyApplication.C_KeyWord.UpdateTabErrorInfo();
            if (MyApplication.C_Idea != null) MyApplication.C_Idea.UpdateTabErrorInfo();
            if (MyApplication.C_Extraidea != null) MyApplication.C_Extraidea.UpdateTabErrorInfo();
            if (MyApplication.C_PCSuperCrownidea != null) MyApplication.C_PCSuperCrownidea.UpdateTabErrorInfo();
            if (MyApplication.C_MobileSuperCrownidea != null) MyApplication.C_MobileSuperCrownidea.UpdateTabErrorInfo();
            if (MyApplication.C_PCSuperCrownkeyword != null) MyApplication.C_PCSuperCrownkeyword.UpdateTabErrorInfo();
            if (MyApplication.C_MobileSuperCrownkeyword != null) MyApplication.C_MobileSuperCrownkeyword.UpdateTabErrorInfo();
            if (MyApplication.C_InputStyle != null) MyApplication.C_InputStyle.UpdateTabErrorInfo();
            if (MyApplication.C_SubchainView != null) MyApplication.C_SubchainView.UpdateTabErrorInfo();
            if (MyApplication.C_CommonKey != null) MyApplication.C_CommonKey.UpdateTabErrorInfo();
            if (MyApplication.C_ListComponent != null) MyApplication.C_ListComponent.UpdateTabErrorInfo();
            if (MyApplication.C_SingleImageView != null) MyApplication.C_SingleImageView.UpdateTabErrorInfo();
            IoC.Get<Subchain.ListViewModel>().UpdateTabErrorInfo();
        }

        /// <summary>
        /// 显示传输详情
        /// </summary>
        public void BtnTransferFloat_Click()
        {
            // Opens the same transfer window as uploads and downloads, hooking the same three
            // callbacks before it is shown modally.
            var viewModel = IoC.Get<TransferViewModel>();
            viewModel.DownOrUploadComplete += DownOrUploadComplete;
            viewModel.ShowUploadResult += ShowUploadResult;
            TransferManager.Instance.RefreshShowCountCallback +=
                viewModel.RefreshShowCount;
            ShowDialog(viewModel);

        }
        /// <summary>
        /// The transfer is cast to UploadTransferImpl, and the upload dialog reopens directly at
        /// the UploadStep.成功 step showing that transfer.
        /// </summary>
        void ShowUploadResult(ITransfer transfer)
        {
            var viewModel = IoC.Get<UploadViewModel>();
            viewModel.CurrentStep = UploadStep.成功;
            viewModel.Transfer = (UploadTransferImpl)transfer;
            ShowDialog(viewModel);
        }

        public void ShowFormIfHasTransfers()
        {
            // Show the TransferFloat
            if (TransferManager.Instance.HasAnyTransfer())
            {
                // The floating indicator is only ever made visible here, whenever any transfer
                // exists; this method never hides it.
                IoC.Get<MainViewModel>().TransferFloatVisibility = Visibility.Visible;
            }

            //if currentuser is null continue,
            if (BUser.CurrentUser == null) return;

            //If has transfer with current account, show the transfer form.
            if (TransferManager.Instance.HasTransfer(BUser.CurrentUser.Name))
            {
                // The modal transfer window opens only when a transfer is registered under the
                // current user's name. With no current user, only the floating indicator is
                // handled.
                var viewModel = IoC.Get<TransferViewModel>();
                viewModel.DownOrUploadComplete += DownOrUploadComplete;
                viewModel.ShowUploadResult += ShowUploadResult;
                TransferManager.Instance.RefreshShowCountCallback +=
                    viewModel.RefreshShowCount;
                ShowDialog(viewModel);
            }
        }

        #endregion

        #region 导入

        public void Import()
        {
            // Import and ImportOther open the same import view model and differ only in the mode
            // string passed to InitModel.
            var viewModel = IoC.Get<ImportViewModel>();
            viewModel.InitModel("新增");
            ShowDialog(viewModel);
        }

        public void ImportOther()
        {
            var viewModel = IoC.Get<ImportViewModel>();
            viewModel.InitModel("其他");
            ShowDialog(viewModel);
        }

        public void ImportBackup()
        {
            // A backup is loaded into the current user's account, so with no user nothing happens.
            if (BUser.CurrentUser == null) return;
           
            var ofd = new OpenFileDialog();
            ofd.Filter = "zip file|*.zip";
            ofd.Title = "导入账户备份";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // A file whose name contains the given marker is refused unless the current ad
                // type is Second, and the dialog ends there.
                if (ofd.SafeFileName.Contains("生态推广") && BAccount.CurrentAdType != MelrorixAdTypes.Second)
                {
                    var dialog = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                "请选择有效的备份数据，暂不支持导入输入与搜索生态推广的物料", Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                    dialog.ShowDialog();
                    return;
                }
                // isSuccess is captured by the delegate. It is set to false only when extraction
                // yields no files, when no database file is found, or when an exception is caught.
                bool isSuccess = true;
                var accId = BUser.CurrentUser.AccountID;

                var key = BAccount.GetDBKey();
                // The code after wsp.ShowDialog reads isSuccess, so it expects the delegate to
                // have finished by the time the progress dialog returns.
                var wsp = new ShowValueProgress("导入备份中...", delegate()
                {
                    try
                    {
                        TraceUtil.TracePerformanceStart("ImportBackup");
                        // The key names a separate database for the same account and ad type with
                        // the bak suffix. The backup file is copied there and merged into the live
                        // database from that copy, instead of replacing the live file.
                        DBKey bakKey = new DBKey
                        {
                            Type = DBType.Account,
                            Key = accId.ToString(),
                            AdType = BAccount.CurrentAdType,
                            Suffix = "bak"
                        };
                        var bakSqPath = bakKey.GetDataBasePath();

                        // The unzip folder is the public path with the account id appended, for
                        // example <pubPath>123 for id 123. An existing folder of that name is
                        // deleted first, so leftover files are not mistaken for this backup.
                        var fileDic =ComData._pubPath+accId.ToString();
                        if (Directory.Exists(fileDic))
                        {
                            MyPicUtils.DeleteFolder(fileDic);
                        }
                        Directory.CreateDirectory(fileDic);
                        string s = ofd.FileName;
                        MyFileCompress.UnMakeZipFile(s, fileDic, "");

                        // If the folder is missing after extraction, the delegate returns while
                        // isSuccess is still true; an empty folder counts as a failure.
                        if(!Directory.Exists(fileDic)) return;
                        var files = Directory.GetFiles(fileDic);
                        if (files.Length ==0)
                        {
                            isSuccess = false;
                            return;
                        }
                        string sqPath = string.Empty;
                        // The first extracted file whose path contains .dll is taken as the
                        // database file. The loop stops at that first match, and no match counts
                        // as a failure.
                        foreach (var file in files)
                        {
                            if (file.LastIndexOf(".dll") != -1)
                            {
                                sqPath = file;
                                break;
                            }
                        }
                        if (string.IsNullOrEmpty(sqPath))
                        {
                            isSuccess = false;
                            return;
                        }


                        // The inner finally closes the bak connection and deletes the copied file
                        // even when copying or merging throws. The outer catch then turns that
                        // exception into a failure.
                        try
                        {
                            MyTools.CopyFile(sqPath, bakSqPath, true);
                            // CopyDb moves the backup data into the live database and returns plan
                            // nodes. These are appended to the tree under the current account's
                            // uuid.
                            var nodesPlan = BCommon.CopyDb(bakKey, key);

                            _planTree.NodesPlanAppend(key, BAccount.CurrentAccount.Accountuuid, nodesPlan);
                        }
                        finally
                        {
                            BCommon.CloseConnection(bakKey);
                            MyTools.DeleteFile(bakSqPath);
                        }
                    }
                    catch (Exception)
                    {
                        isSuccess = false;
                    }
                    finally
                    {
                        TraceUtil.TracePerformanceOver("ImportBackup");
                    }
                   
                    // The tree is reloaded from the live database after the try block. This runs
                    // after success and after a caught failure, but not after either of the early
                    // returns above.
                    var aAccount = BAccount.GetAccountByAccountId(key, accId);
                    _planTree.LoadNodes(aAccount);
                    _planTree.Loading();
                    _planTree.SelectNode();
                });
                wsp.ShowDialog();

                // After the progress dialog closes, the message is chosen from isSuccess. Loading
                // and the tab error markers are then refreshed so the current tab shows the
                // imported data.
                var msg = string.Empty;
                if (isSuccess) msg = AppErrors.Import_Account_backup_ImportSuccess_Content;
                else msg="文件格式不一致，请检查后重新上传！";
                var d = new MyMessageDialog(AppErrors.System_Title_Pompt, msg, DialogType.SUCCESS, System.Windows.Forms.MessageBoxButtons.OK);
                d.ShowDialog();
                MyApplication.Loading(false);
                UpdateTabErrorInfo();
            }
        }
        #endregion

        #region 导出

        public void ExportLocal()
        {
            // The export and summary dialogs are shown through the window manager, and their
            // results are not read here.
            var viewModel = IoC.Get<ExportAccountViewModel>();
            var screenstart= IoC.Get<IWindowManager>();
            screenstart.ShowDialog(viewModel);
        }

        public void ExportSummary()
        {
            var viewModel = IoC.Get<ExportAccountSummaryViewModel>();
            var screenstart = IoC.Get<IWindowManager>();
            screenstart.ShowDialog(viewModel);
        }

        public void ExportReport()
        {
            // While MyApplication.ReportDown is set, a new report export is refused with a warning
            // and no dialog opens.
            if (MyApplication.ReportDown)
            {
                MyControlDelegate.MyMessageDialogShowDialog(MainWindowOwner, AppErrors.System_Title_Pompt,
                "报告正在下载中请稍后再试", Melrorix.Windows.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }
            var form = IoC.Get<ExportAccountReportViewModel>();

            var screenWin = IoC.Get<IWindowManager>();
            // Only a dialog result of true starts the report. The chosen operation, users, dates,
            // device type and plan ids all come from the closed dialog.
            var result=screenWin.ShowDialog(form);
            if (result == true)
            {
                var opt = ReportBack.Operate.ADay;
                // Summary export picks the account summary, or the summary by plan with its
                // properties. Without the summary box the report stays by day.
                if (form.ExportSummary.IsChecked)
                {
                    opt = form.MaterialProperty.IsChecked ? ReportBack.Operate.Group : ReportBack.Operate.GroupAll;
                }
                var f = new ReportBack(BUser.LoginUserDicsGet(form.aUserReport), opt, form.StartDatePicker,
                                               form.EndDatePicker,
                                               form.ReportDeviceType, form.Planuuids, null);
                f.ShowDialog();
            }
        }


        public void ExportBackup()
        {
            // Only the current user's account database is exported; with no user nothing happens.
            if (BUser.CurrentUser == null) return;
            var accId = BUser.CurrentUser.AccountID;
            //只能用一个key来得到数据库的位置得到
            var key = BAccount.GetDBKey();
            var sqPath = key.GetDataBasePath(); //注意，BAccount.GetDBKey和BAccount.CurrentAccount.GetDBKey()的.key不一样
            // When no database file exists for the key, a message is shown and no save dialog
            // opens.
            if (!File.Exists(sqPath))
            {
                var dialog = new MyMessageDialog(AppErrors.System_Title_Pompt,
                                AppErrors.Export_Account_backup_DirectoryNotExist_Content, DialogType.MESSAGE);
                dialog.ShowDialog();
                return;
            }

            var typeName = BAccount.CurrentAdType == MelrorixAdTypes.First ? "网页搜索推广" : "输入与搜索生态推广";
            var sfd = new SaveFileDialog();
            // The default name joins the user name, the backup label, the ad-type label and
            // today's date in yyyyMMdd form with underscores. Every dot is then replaced, so a
            // user name a.b gives a_b in the file name.
            sfd.FileName = string.Format("{0}_{1}_{2}_{3:yyyyMMdd}", BUser.CurrentUser.Name,
                                         AppErrors.Export_Account_backup_AccountBackUp, typeName, DateTime.Now);
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "zip file|*.zip";
            sfd.Title = "导出账户备份";
            sfd.AddExtension = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // The temporary folder and the zip sit in the public path and are named by account
                // id. For id 123 they are <pubPath>123 and <pubPath>123.zip. A leftover folder is
                // deleted before a fresh one is created.
                var tempDic = ComData._pubPath + accId.ToString();
                var zipFile = string.Format("{0}{1}.zip", ComData._pubPath, accId);
                if (Directory.Exists(tempDic))
                {
                    MyPicUtils.DeleteFolder(tempDic);
                }
                Directory.CreateDirectory(tempDic);

                // Inside the progress dialog the database is copied into the temp folder under its
                // own file name and zipped. The folder is then deleted, and the zip is copied to
                // the chosen path and removed.
                var wsp = new ShowValueProgress("账户备份保存中...", delegate()
                {
                    var sqFileName = key.GetDataBaseFilename();
                    MyTools.CopyFile(sqPath, string.Format("{0}{1}{2}", tempDic, Path.DirectorySeparatorChar, sqFileName), true);
                    MyFileCompress.CreateZip(tempDic, zipFile);
                    MyPicUtils.DeleteFolder(tempDic);
                    var saveFile = sfd.FileName;
                    MyTools.CopyFile(zipFile, saveFile, true);
                    MyTools.DeleteFile(zipFile);
                });
                wsp.ShowDialog();

                var d = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.Export_Account_backup_ExportSuccess_Content, DialogType.SUCCESS);
                d.ShowDialog();
            }
        }

        #endregion

        #region 搜索

        public void Search_Click()
        {
            // Runs the same pass as ExactSearch, minus the Loading call before it.
            SearchByText();
        }

        /// <summary>
        /// 增加回车触发搜索的功能
        /// </summary>
        public void SearchButton()
        {
            // The view's text box named tbSearch does the work. This method only finds it and
            // calls SearchExplicit, so the view must contain an element with that name.
            var searchText = this.FindElement<SearchTextBox>("tbSearch");
            searchText.SearchExplicit();
        }

        public void SearchByText()
        {
            // Uses the selected filter node's condition type with no caption. A refresh is forced
            // even when the condition number repeats.
            MyCommonArgs mCommonArgs = new MyCommonArgs();
            mCommonArgs.Num = (int)_filterTemplate.CurrentFilterTemplateNode.SearchConType;
            C_Search_OnSearchIndexChanged(this, mCommonArgs, true);
        }
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 这个方法在很多地方被调用。这才是搜索的主角
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_Condition_SelectedIndexChanged(object sender, EventArgs e)
        {
            //在使用“导航”的“层级条件”时，需要屏蔽此方法
            if (!isOnlyResetText)
            {
                // The node's condition type is passed as the number and its trimmed name as the
                // caption. The number decides any tab jump and the caption is copied onto the
                // active tab.
                MyCommonArgs m_CommonArgs = new MyCommonArgs();
                FilterTemplateNode aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
                var type = (int)aFilterNode.SearchConType;
                m_CommonArgs.Num = type;
                m_CommonArgs.Str = aFilterNode.Name.Trim();

                C_Search_OnSearchIndexChanged(sender, m_CommonArgs, true);
            }
            else
            {
                // The skipped pass uses up the flag, so each setting of IsOnlyResetText absorbs
                // one condition change only.
                isOnlyResetText = false;
            }
        }


        private void C_Search_AfterSearchTextChanged(object sender, MyCommonArgs e)
        {
            // The text goes to the search control of the active tab only; tabs without a case keep
            // their own text. SearchText here is updated for every non-null argument, whichever
            // tab is active.
            MyCommonArgs tmpSearchArgs = e;
            EditTabItem tabIndex = MyApplication.GetEditTabItem;
            if (tmpSearchArgs != null)
            {
                switch (tabIndex)
                {
                    case EditTabItem.Keyword:
                        MyApplication.C_KeyWord.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.Idea:
                        MyApplication.C_Idea.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.ExtraideaGrid:
                        MyApplication.C_Extraidea.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.SuperCrownKeyword:
                        MyApplication.C_PCSuperCrownkeyword.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.MobileSuperCrownKeyword:
                        MyApplication.C_MobileSuperCrownkeyword.SearchControl.SearchText =
                            tmpSearchArgs.Str;
                        break;
                    case EditTabItem.SuperCrownIdea:
                        MyApplication.C_PCSuperCrownidea.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.MobileSuperCrownIdea:
                        MyApplication.C_MobileSuperCrownidea.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.Group:
                        MyApplication.C_Group.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.PlanList:
                        MyApplication.C_PlanList.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.Style:
                        MyApplication.C_InputStyle.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.StyleBind:
                        MyApplication.C_SubchainView.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.ListComponent:
                        MyApplication.C_ListComponent.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                    case EditTabItem.CommonKey:
                        MyApplication.C_CommonKey.SearchControl.SearchText = tmpSearchArgs.Str;
                        break;
                }
                // Setting SearchText also writes the shared context, so the next query from any
                // builder uses this text.
                SearchText = tmpSearchArgs.Str;
            }
        }

        /// <summary>
        /// JudgeIndex keeps the condition number of the previous search pass and starts at 0.
        /// isSameIndex records whether the current pass repeats that number.
        /// </summary>
        private bool isSameIndex;
        private int JudgeIndex;

        /// <summary>
        /// 当搜索条件改变时,改变来获取查询结果,改变当前编辑的右侧的标签页面
        /// </summary>
        private void C_Search_OnSearchIndexChanged(object sender, MyCommonArgs args, params bool[] needRefresh)
        {
            //标签页面选中项的uuid
            var selectItem = MyApplication.GetEditTabItem;
            if (args != null)
            {
                //改变全局的搜索栏比较抬头显示的内容
                if (!(string.IsNullOrEmpty(args.Str)))
                {
                    //单独变更样式tab页中控件为搜索条件列表的文本值
                    switch (selectItem)
                    {
                        case EditTabItem.Idea:
                            MyApplication.C_Idea.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.Keyword:
                            MyApplication.C_KeyWord.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.Group:
                            MyApplication.C_Group.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.PlanList:
                            MyApplication.C_PlanList.SearchCondition = args.Str;
                            break;
                        case EditTabItem.ExtraideaGrid:
                            MyApplication.C_Extraidea.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.SuperCrownIdea:
                            MyApplication.C_PCSuperCrownidea.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.MobileSuperCrownIdea:
                            MyApplication.C_MobileSuperCrownidea.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.PCCrownCommonKey:
                            MyApplication.C_PCCrownCommonKey.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.PCCrownList:
                            MyApplication.C_PCCrownList.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.Style:
                            MyApplication.C_InputStyle.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.StyleBind:
                            // The style-bind tab has no static shortcut field and is reached
                            // through the container instead.
                            IoC.Get<Subchain.ListViewModel>().SearchCondition = args.Str;
                            break;
                        case EditTabItem.ListComponent:
                            MyApplication.C_ListComponent.SearchControl.SearchCondition = args.Str;
                            break;
                        case EditTabItem.CommonKey:
                            MyApplication.C_CommonKey.SearchControl.SearchCondition = args.Str;
                            break;
                    }
                    SearchCondition = args.Str;
                }
            }


            //判断搜索条件是否一样
            if (JudgeIndex == args.Num)
            {
                isSameIndex = true;
            }
            else
            {
                isSameIndex = false;
            }
            JudgeIndex = args.Num;



            #region 改变标签页

            // Level-specific conditions force their tab. Preview conditions move group, plan-list
            // or account to ideas; repeat and missing-landing keyword conditions go to keywords;
            // the three group composition conditions go to groups; AccountHaveIdeaNoKeyword goes
            // to the plan list; IdeaDes goes to ideas. Other types keep the tab.
            var conditionType = (SearchConType)args.Num;
            OriSelectedTab = selectItem;
            //若是预览，切换到创意
            switch (conditionType)
            {
                case SearchConType.PreView:
                case SearchConType.PreViewOnLine:
                    if (selectItem == EditTabItem.Group || selectItem == EditTabItem.PlanList ||
                        selectItem == EditTabItem.Account)
                    {
                        OriSelectedTab = EditTabItem.Idea;
                    }
                    break;
                case SearchConType.KeywordRepeat://
                case SearchConType.KeywordPlanRepeat:
                case SearchConType.KeywordGroupRepeat:
                case SearchConType.KeywordDontHaveLanding:
                    {
                        if (selectItem != EditTabItem.Keyword)
                        {
                            //从创意跳转到关键词
                            OriSelectedTab = EditTabItem.Keyword;
                        }
                        break;
                    }
                case SearchConType.GroupNoIdeaNoKeyword: //组中不存在创意和关键词
                case SearchConType.GroupHaveIdeaNoKeyword://组中没有关键字
                case SearchConType.GroupHaveKeywordNoIdea:
                    {
                        if (selectItem != EditTabItem.Group)
                        {
                            //从账户和创意跳转到组
                            OriSelectedTab = EditTabItem.Group;
                        }
                        break;
                    }
                case SearchConType.AccountHaveIdeaNoKeyword:
                    {
                        if (selectItem != EditTabItem.PlanList)
                        {
                            //从账户和创意跳转到组
                            OriSelectedTab = EditTabItem.PlanList;
                        }
                        break;
                    }
                case SearchConType.IdeaDes:
                    {
                        if (selectItem != EditTabItem.Idea)
                        {
                            //跳转到创意
                            OriSelectedTab = EditTabItem.Idea;
                        }
                        break;
                    }
            }

            // When the target tab differs from the active one, it is selected and Loading is not
            // called from this method. When they match, the reload depends on the condition and
            // refresh checks below.
            if (selectItem != OriSelectedTab)
            {
                _editTabBar.SelectedIndex = OriSelectedTab;
            }
            else
            {
                //如果不判断，会产生两次的结果。造成第一次全部显示。第二次显示了想要的过滤的结果
                if (!isSameIndex || (needRefresh != null && needRefresh.Length != 0))
                {
                    // Every caller in this class passes true for needRefresh. The array then has
                    // length 1, so on an unchanged tab the reload happens even when the condition
                    // number repeats.
                    MyApplication.Loading(false);
                }
            }
            #endregion
        }


        #region

        /// <summary>
        /// 一层一层的查询。每层下的where条件，如在plan层下的where类型，
        /// 依据效率的原则，在报错的SearchConType的内部类中内置此where条件（如如plan层下的where类型）。如果效率不低的话，在每个switch的方法内部加吧。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string Sqlwhere(EMAdvanceSearchType type, DBKey key)
        {
            // Each advanced-search type maps to one builder. Only the keyword builder uses the
            // database key, for its repeat lookups, and unknown types return an empty string.
            switch (type)
            {
                case EMAdvanceSearchType.Default:
                    return GetPlanWheres();
                case EMAdvanceSearchType.Group:
                    return GetGroupWheres();
                case EMAdvanceSearchType.Keyword:
                    return GetKeywordWheres(key);
                case EMAdvanceSearchType.Idea:
                    return GetIdeaWheres();
                case EMAdvanceSearchType.Extraidea:
                    return GetExtraideaWheres();
                case EMAdvanceSearchType.SuperCrownIdea:
                    return GetSuperCrownideaWheres();
                case EMAdvanceSearchType.SuperCrownMideaIdea:
                    return GetMobileSuperCrownideaWheres();
                case EMAdvanceSearchType.SuperCrownKeyword:
                    return GetSuperCrownkeywordWheres();
                case EMAdvanceSearchType.SuperCrownMidKeyword:
                    return GetMobileSuperCrownkeywordWheres();
                case EMAdvanceSearchType.PCCrownCommonKey:
                    return GetCrownCommonKeyWheres(DeviceType.PC);
                case EMAdvanceSearchType.MobileCrownCommonKey:
                    return GetCrownCommonKeyWheres(DeviceType.Mobile);
                case EMAdvanceSearchType.PCCrownList:
                    return GetCrownListWheres(DeviceType.PC);
                case EMAdvanceSearchType.MobileCrownList:
                    return GetCrownListWheres(DeviceType.Mobile);
                case EMAdvanceSearchType.StyleList:
                    return GetInputStyleListWheres();
                case EMAdvanceSearchType.StyleBindList:
                    return GetInputStyleBindListWheres();
                default:
                    return "";
            }

        }

        public string GetMergeState()
        {
            // Returns the description text held by the increment-status view model resolved from
            // the container; nothing here changes it.
            var mergeStateViewModel = IoC.Get<IncrementStatusViewModel>();
            return mergeStateViewModel.MergeStatusDesc;
        }

        private string GetInputStyleBindListWheres()
        {
            // Styles and binds are joined on Styleuuid. The select list exposes rowid, Binduuid
            // and the bind's Tag aliased as BindTag, which AppendSb then filters on.
            var sb = new StringBuilder("select b.rowid as rowid, Binduuid, b.Tag as BindTag from InputStyleBind As b Inner Join InputStyle As s where s.Styleuuid = b.Styleuuid");
            
            // Each builder starts with a base condition so every extra clause can begin with and.
            // Plan and group scoping are added only while a plan or group is selected.
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }


            // Text rule shared by every builder: the text is trimmed and skipped when empty or
            // equal to the prompt. Exact mode doubles single quotes and compares with =, so O'Neil
            // becomes ='O''Neil'. Otherwise the text passes through MyTools.SqlFilter into LIKE
            // '%text%'. Alternative columns are joined with or inside one parenthesis.
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and (MainTitle ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");


                sb.Append(" or SubTitle ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
                sb.Append(")");
            }

            AppendSb(sb);
            

            return sb.ToString();
        }

        /// <summary>
        /// StyleBind keeps rows whose BindTag is neither Work nor None. Add, Update and Delete each
        /// require one BindTag value. Uploading requires Pause equal to Convert.ToInt16(true),
        /// which is 1. Other condition types add nothing.
        /// </summary>
        private void AppendSb(StringBuilder sb)
        {
            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.StyleBind://
                    sb.Append(" and BindTag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.StyleBindAdd://
                    sb.Append(" and BindTag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.StyleBindUpdate://
                    sb.Append(" and BindTag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.StyleBindDelete://
                    sb.Append(" and BindTag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.StyleBindUploading:
                    sb.Append(" and Pause =" + Convert.ToInt16(true));
                    break;
            }
        }

        private string GetInputStyleListWheres()
        {
            // Shadow rows are excluded by IsShadow = 0, and input styles are not scoped by plan or
            // group.
            var sb = new StringBuilder("select Styleuuid from InputStyle where 1=1 and IsShadow = 0 ");
            
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and (MainTitle ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
                sb.Append(" or SubTitle ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
                sb.Append(")");
            }
            // Tag conditions follow the same pattern as AppendSb, and transferring means
            // LocalState is not Normal. The three upload states each pair a Status value with Tag
            // not NewAdd, so newly added styles never count as uploading, failed or uploaded.
            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.StyleInfo://
                    sb.Append(" and Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.StyleInfoAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.StyleInfoUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.StyleInfoDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.StyleInfoTransfering:
                    sb.Append(" and LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.StyleUploading:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status =" + ((int)StyleStatus.Uploading));
                    break;
                case SearchConType.StyleUploadFaild:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status =" + ((int)StyleStatus.AuditFail));
                    break;
                case SearchConType.StyleUploaded:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status =" + ((int)StyleStatus.Normal));
                    break;

            }

            return sb.ToString();
        }

        /// <summary>
        /// 此方法在列表中被调用
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string ShadowSqlwhere(EMAdvanceSearchType type, DBKey key)
        {
            // Only idea, extra-idea and PC super-crown idea queries are reachable through this
            // entry, using the same builders as Sqlwhere. Every other type returns an empty
            // string.
            switch (type)
            {
                case EMAdvanceSearchType.Idea:
                    return GetIdeaWheres();
                case EMAdvanceSearchType.Extraidea:
                    return GetExtraideaWheres();
                case EMAdvanceSearchType.SuperCrownIdea:
                    return GetSuperCrownideaWheres();
                default:
                    return "";
            }
        }

        #region plan
        /// <summary>
        ///  获取计划-满足搜索条件的sql where语句
        /// </summary>
        /// <returns></returns>
        private string GetPlanWheres()
        {
            // Only the current plan scopes this query, since no group sits above a plan, and the
            // text is matched on CpcPlanName only.
            var sb = new StringBuilder("select Planuuid from [plan] where 1=1 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and CpcPlanName ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
            }

            // The merge-state filter is added before the condition switch. It appends nothing
            // while the increment view is set to All.
            SetIMergeState(sb);

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                // The Work case keeps rows whose Tag is neither Work nor None. Add, Update and
                // Delete each pin Tag to a single value.
                case SearchConType.PlanWork://
                    sb.Append(" and Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.PlanWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PlanWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.PlanWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.PlanTransfering:
                    sb.Append(" and LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.PlanUploadSucess:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status=" + ((int)PlanStatus.Normal));
                    break;
                case SearchConType.PlanPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
                // PlanNoGroup and GroupNoKeyword both select plans whose uuid never appears in the
                // Group table.
                case SearchConType.PlanNoGroup:
                case SearchConType.GroupNoKeyword:
                    sb.Append(" and Planuuid not in (select [Group].Planuuid from [Group])");
                    break;
            }



            return sb.ToString();
        }
        #endregion

        #region group
        /// <summary>
        /// 获取单元组-满足搜索条件的sql where语句
        /// </summary>
        /// <returns></returns>
        private string GetGroupWheres()
        {
            // The group query is scoped by plan and group, matches the text on GroupName, and then
            // adds the merge state and the group condition in that order.
            var sb = new StringBuilder("select Groupuuid from [group] where 1=1 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and GroupName ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
            }

            SetIMergeState(sb);

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.GroupWork://
                    sb.Append(" and Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.GroupWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.GroupWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.GroupWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.GroupTransfering:
                    sb.Append(" and LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.GroupUploadSuccess:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status=" + ((int)GroupStatus.Normal));
                    break;
                case SearchConType.GroupPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;

                // The INTERSECT gives groups that have both an idea and a keyword, and excluding
                // those keeps groups missing at least one of the two. The next two cases exclude
                // groups with any keyword, or groups with any idea.
                case SearchConType.GroupNoIdeaNoKeyword:
                case SearchConType.GroupNoKeyword:
                    sb.Append(" and Groupuuid not in (select [Idea].Groupuuid from [Idea] INTERSECT select [Keyword].Groupuuid from [Keyword])");
                    break;
                case SearchConType.GroupHaveIdeaNoKeyword:
                    sb.Append(" and Groupuuid not in (select [Keyword].Groupuuid from [Keyword])");
                    break;
                case SearchConType.GroupHaveKeywordNoIdea:
                    sb.Append(" and Groupuuid not in (select [Idea].Groupuuid from [Idea])");
                    break;
            }
            return sb.ToString();
        }


        #endregion

        #region Keyword
        /// <summary>
        /// 获取关键词-满足搜索条件的sql where语句
        /// </summary>
        /// <returns></returns>
        private string GetKeywordWheres(DBKey key)
        {
            // The FROM and WHERE parts are built separately, so the repeat case, chosen after the
            // where clauses, can still add joins. They are joined at the end into select
            // Keyworduuid from keyword k [joins] where 1=1 and ....
            var f = new StringBuilder("select Keyworduuid from keyword k");
            var sb = new StringBuilder(" where 1=1 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and k.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and k.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                // Keyword text matches the cpc column or either visit URL, all inside one
                // parenthesis.
                sb.Append(" and (k.cpc ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append("or k.VisitUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append("or k.MobileVisitUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(")");
            }

            SetIMergeState(sb);

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.KeywordWork://
                    sb.Append(" and k.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.KeywordWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.KeywordWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.KeywordTransfering:
                    sb.Append(" and k.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                // Repeat search joins the plan and group tables so the search options can exclude
                // deleted or paused parents. Keywords are then restricted to the ids from the
                // repeat lookup for the chosen scope: same plan, same group, or the whole account
                // by default. Each lookup uses the chosen matching mode.
                case SearchConType.KeywordRepeat:
                    f.Append(" inner join [plan] p on k.planuuid=p.planuuid inner join [group] g on g.groupuuid=k.groupuuid ");
                    if (MyApplication.SearchModel.Delete)
                    {
                        sb.Append(" and p.Tag<>" + ((int)HandleState.Delete));
                        sb.Append(" and g.Tag<>" + ((int)HandleState.Delete));
                    }
                    if (MyApplication.SearchModel.Pause)
                    {
                        sb.Append(" and k.Pause<>" + MyTools.MyToInt32(true));
                        sb.Append(" and p.Pause<>" + MyTools.MyToInt32(true));
                        sb.Append(" and g.Pause<>" + MyTools.MyToInt32(true));
                    }
                    var cpcList = new List<int>();
                    switch (MyApplication.SearchModel.Repeat)
                    {
                        case SearchRepeat.SamePlan:
                            cpcList = BKeyWord.GetPlanRepeateKeywords(key, MyApplication.SearchModel.Matching);
                            break;
                        case SearchRepeat.SameGroup:
                            cpcList = BKeyWord.GetGroupRepeateKeywords(key, MyApplication.SearchModel.Matching);
                            break;
                        default:
                            cpcList = BKeyWord.GetAccountRepeateKeywords(key, MyApplication.SearchModel.Matching);
                            break;
                    }
                    // A null list adds no restriction. An empty list still adds the in clause,
                    // with no ids joined into it.
                    if (cpcList != null)
                    {
                        sb.Append(" and k.keyworduuid in ('" + string.Join("','", cpcList.ToArray()) + "')");
                    }
                    break;
                #region....
                case SearchConType.KeywordPlanRepeat:
                    sb.Append(" and Status=" + ((int)KeywordStatus.RepeatPlan));
                    sb.Append(" and Tag<>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
                case SearchConType.KeywordAuditFail:
                    sb.Append(" and Status=" + ((int)KeywordStatus.AuditFail));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordDontHaveLanding:
                    sb.Append(" and Status=" + ((int)KeywordStatus.DontHaveLanding));
                    sb.Append(" and Tag<>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordGroupRepeat:
                    sb.Append(" and Status=" + ((int)KeywordStatus.RepeatGroup));
                    sb.Append(" and Tag<>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordUploading:
                    sb.Append(" and Status=" + ((int)KeywordStatus.Uploading));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.KeywordUploaded:
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status=" + ((int)KeywordStatus.Normal));
                    break; 
                #endregion
                // All adds nothing beyond the scope, text and merge-state conditions.
                case SearchConType.All:
                   
                    break;
            }

            return f.Append(sb.ToString()).ToString();
        }


        #endregion

        #region  idea
        /// <summary>
        /// 获取创意-满足搜索条件的sql where语句
        /// </summary>
        /// <returns></returns>
        private string GetIdeaWheres()
        {
            // Idea text matches the title, both descriptions, and the visit and display URLs for
            // PC and mobile, all under the shared text rule.
            var sb = new StringBuilder("select Ideauuid from idea where 1=1 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }


            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and (Title ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");


                sb.Append(" or Description1 ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(" or Description2 ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(" or VisitUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(" or MobileVisitUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(" or ShowUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(" or MobileShowUrl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");

                sb.Append(")");
            }

            SetIMergeState(sb);

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.IdeaWork://
                    sb.Append(" and Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.IdeaWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.IdeaWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.IdeaWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.IdeaTransfering:
                    sb.Append(" and LocalState <>" + ((int)LocalStates.Normal));
                    break;
                // IdeaDes keeps ideas whose title and descriptions contain no '{' followed later
                // by '}'. For example, a title like Buy {shoes} now is excluded.
                case SearchConType.IdeaDes:
                    sb.Append(" and title not like '%{%}%' ");
                    sb.Append(" and Description1 not like '%{%}%' ");
                    sb.Append(" and Description2 not like '%{%}%' ");
                    break;
                case SearchConType.IdeaUpload://创意上传
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and Status=" + ((int)IdeaStatus.Normal));
                    break;
                case SearchConType.IdeaPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
                // The uploading and failed checks accept the state on either Status or
                // ShadowStatus, and still exclude newly added ideas.
                case SearchConType.IdeaUploading:
                    sb.Append(" and (Status=" + ((int)IdeaStatus.Uploading));
                    sb.Append(" or ShadowStatus=" + ((int)IdeaStatus.Uploading) + ")");
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.IdeaUploadFaild:
                    sb.Append(" and (Status=" + ((int)IdeaStatus.AuditFail));
                    sb.Append(" or ShadowStatus=" + ((int)IdeaStatus.AuditFail) + ")");
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
            }



            return sb.ToString();
        }
        #endregion

        #region Extraidea
        /// <summary>
        /// 获取创意-满足搜索条件的sql where语句
        /// </summary>
        /// <returns></returns>
        private string GetExtraideaWheres()
        {
            // Extra ideas have no text columns of their own. The text is matched against subchain
            // names, subchain URLs and picture URLs through IN subqueries, and DISTINCT removes
            // repeated ids.
            var sb = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [Extraidea] ei where 1=1 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and ei.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and ei.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(
                    " and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaSubchain where name ");
                // Each subquery's closing parenthesis is inside whichever branch is chosen, exact
                // or LIKE, so both produce balanced SQL. The final append closes the outer group
                // opened before the first subquery.
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaSubchain where url ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM ExtraideaPic where picurl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");
                sb.Append(")");
            }



            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.ExtraideaWork://
                    sb.Append(" and ei.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.ExtraideaWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.ExtraideaWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.ExtraideaWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;

                case SearchConType.ExtraideaTransfering:
                    sb.Append(" and ei.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                // Uploading and failed match the state on any of the picture or subchain status
                // columns, live or shadow. Uploaded needs the picture in Success and the subchain
                // in Normal.
                case SearchConType.ExtraideaUploading:
                    sb.Append(" and (PicStatus=" + ((int)ExtraPicStatus.Uploading));
                    sb.Append(" or SubchainStatus=" + ((int)ExtraSubchainStatus.Uploading));
                    sb.Append(" or ShadowPicStatus=" + ((int)ExtraPicStatus.Uploading));
                    sb.Append(" or ShadowSubchainStatus=" + ((int)ExtraSubchainStatus.Uploading) + ")");
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.ExtraidearFail:
                    sb.Append(" and (PicStatus=" + ((int)ExtraPicStatus.AuditFail));
                    sb.Append(" or SubchainStatus=" + ((int)ExtraSubchainStatus.AuditFail));
                    sb.Append(" or ShadowPicStatus=" + ((int)ExtraPicStatus.AuditFail));
                    sb.Append(" or ShadowSubchainStatus=" + ((int)ExtraSubchainStatus.AuditFail) + ")");
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.ExtraideaUpload://创意上传
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    sb.Append(" and PicStatus=" + ((int)ExtraPicStatus.Success));
                    sb.Append(" and SubchainStatus=" + ((int)ExtraSubchainStatus.Normal));
                    break;
                case SearchConType.ExtraideaPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
            }
            return sb.ToString();
        }
        #endregion

        #region SuperCrownidea
        private string GetSuperCrownideaWheres()
        {
            // Super-crown ideas are split by DeviceType, PC here and Mobile in the sibling
            // builder, and shadow rows are excluded before plan and group scoping.
            var sb = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [SuperCrownidea] ei where DeviceType=" + (int)MelrorixEnum.DeviceType.PC);
            sb.Append(" and  IsShadow = 0 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and ei.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and ei.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(
                    " and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where name ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where url ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaPic where picurl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");
                sb.Append(")");
            }

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.SuperCrownIdeaWork://
                    sb.Append(" and ei.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.SuperCrownIdeaWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownIdeaWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.SuperCrownIdeaWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.SuperCrownIdeaTransfer:
                    sb.Append(" and ei.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.SuperCrownIdeaUploading:
                    sb.Append(" and (Status=" + ((int)SuperCrownIdeaStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownIdeaUploadSucess:
                    sb.Append(" and (Status=" + ((int)SuperCrownIdeaStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownIdeaPause:
                    sb.Append(" and Status=" + ((int)SuperCrownIdeaStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownIdeaPauseSucess:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;

            }
            return sb.ToString();
        }

        /// <summary>
        /// Same as the PC super-crown idea builder, but for DeviceType Mobile and the Mobile-named
        /// condition types.
        /// </summary>
        private string GetMobileSuperCrownideaWheres()
        {
            var sb = new StringBuilder("SELECT distinct ei.Extraideauuid FROM [SuperCrownidea] ei where DeviceType=" + (int)MelrorixEnum.DeviceType.Mobile);
            sb.Append(" and  IsShadow = 0 ");
            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and ei.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and ei.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(
                    " and (ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where name ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaSubchain where url ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or ei.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM SuperCrownideaPic where picurl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");
                sb.Append(")");
            }

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.MobileSuperCrownIdeaWork://
                    sb.Append(" and ei.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.MobileSuperCrownIdeaWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownIdeaWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.MobileSuperCrownIdeaWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.MobileSuperCrownIdeaTransfer:
                    sb.Append(" and ei.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.MobileSuperCrownIdeaUploading:
                    sb.Append(" and (Status=" + ((int)SuperCrownIdeaStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownIdeaUploadSucess:
                    sb.Append(" and (Status=" + ((int)SuperCrownIdeaStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownIdeaPause:
                    sb.Append(" and Status=" + ((int)SuperCrownIdeaStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownIdeaPauseSucess:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
            }
            return sb.ToString();
        }
        #endregion

        #region SuperCrownKeyword
        private string GetSuperCrownkeywordWheres()
        {
            // Super-crown keywords match the text on cpc only. Unlike super-crown ideas, no shadow
            // filter is added.
            var sb = new StringBuilder("SELECT distinct k.Keyworduuid FROM [SuperCrownKeyword] k where DeviceType=" +
                                       (int)MelrorixEnum.DeviceType.PC);

            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and k.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and k.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }

            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and (k.cpc ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
                sb.Append(")");
            }

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.SuperCrownKeywordWork://
                    sb.Append(" and k.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.SuperCrownKeywordWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownKeywordWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.SuperCrownKeywordWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.SuperCrownKeywordTransfer:
                    sb.Append(" and k.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.SuperCrownKeywordUploading:
                    sb.Append(" and (Status=" + ((int)SuperCrownKeywordStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownKeywordUploadSucess:
                    sb.Append(" and (Status=" + ((int)SuperCrownKeywordStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownKeywordPauseSucess:
                    sb.Append(" and Status=" + ((int)SuperCrownKeywordStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.SuperCrownKeywordPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;


            }
            return sb.ToString();
        }


        /// <summary>
        /// Same as the PC keyword builder, but for DeviceType Mobile and the Mobile-named condition
        /// types.
        /// </summary>
        private string GetMobileSuperCrownkeywordWheres()
        {
            var sb = new StringBuilder("SELECT distinct k.Keyworduuid FROM [SuperCrownKeyword] k where DeviceType=" +
                                       (int)MelrorixEnum.DeviceType.Mobile);

            if (BPlan.CurrentPlan != null)
            {
                sb.Append(" and k.Planuuid='" + BPlan.CurrentPlan.Planuuid + "' ");
            }
            if (BGroup.CurrentGroup != null)
            {
                sb.Append(" and k.Groupuuid='" + BGroup.CurrentGroup.Groupuuid + "' ");
            }
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(" and (k.cpc ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' "
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%' ");
                sb.Append(")");
            }

            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.MobileSuperCrownKeywordWork://
                    sb.Append(" and k.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.MobileSuperCrownKeywordWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownKeywordWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.MobileSuperCrownKeywordWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.MobileSuperCrownKeywordTransfer:
                    sb.Append(" and k.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.MobileSuperCrownKeywordUploading:
                    sb.Append(" and (Status=" + ((int)SuperCrownKeywordStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownKeywordUploadSucess:
                    sb.Append(" and (Status=" + ((int)SuperCrownKeywordStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownKeywordPause:
                    sb.Append(" and Status=" + ((int)SuperCrownKeywordStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.MobileSuperCrownKeywordPauseSucess:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;


            }
            return sb.ToString();
        }
        #endregion

        private string GetCrownCommonKeyWheres(MelrorixEnum.DeviceType deviceType)
        {
            // Crown common keys are filtered only by the given device and the shadow flag; the
            // current plan and group are not applied. The text is matched through the subchain and
            // picture tables.
            var sb = new StringBuilder("SELECT distinct c.Extraideauuid FROM [CrownCommonKey] c where DeviceType=" + (int)deviceType);
            sb.Append(" and  IsShadow = 0 ");
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(
                    " and (c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeySubchain where name ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeySubchain where url ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownCommonKeyPic where picurl ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");
                sb.Append(")");
            }
            AppendStringBuilder(sb);
            return sb.ToString();
        }

        /// <summary>
        /// Adds the crown common key condition. Tag cases follow the other builders, transferring
        /// means LocalState is not Normal, and the upload states pair Status with Tag not NewAdd.
        /// </summary>
        private void AppendStringBuilder(StringBuilder sb)
        {
            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.PCCrownCommonKeyWork://
                    sb.Append(" and c.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.PCCrownCommonKeyWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownCommonKeyWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.PCCrownCommonKeyWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.PCCrownCommonKeyTransfering:
                    sb.Append(" and c.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.PCCrownCommonKeyUploading:
                    sb.Append(" and (Status=" + ((int)CrownCommonKeyStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownCommonKeyFails:
                    sb.Append(" and (Status=" + ((int)CrownCommonKeyStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownCommonKeyUploaded:
                    sb.Append(" and Status=" + ((int)CrownCommonKeyStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownCommonKeyPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
            }
        }

        private string GetCrownListWheres(MelrorixEnum.DeviceType deviceType)
        {
            // Crown lists match the text on subchain name and URL only, with no picture subquery,
            // and are not scoped by plan or group.
            var sb = new StringBuilder("SELECT distinct c.Extraideauuid FROM [CrownList] c where DeviceType=" + (int)deviceType);
            sb.Append(" and  IsShadow = 0 ");
            string m_sSearchText = SearchText.Trim();
            if ((!string.IsNullOrEmpty(m_sSearchText)) && m_sSearchText != prompt)
            {
                sb.Append(
                    " and (c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownListSubchain where name ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                sb.Append(" or c.Extraideauuid in (SELECT DISTINCT Extraideauuid FROM CrownListSubchain where url ");
                sb.Append(IsExactSearch
                       ? "='" + m_sSearchText.Replace("'", "''") + "' )"
                       : " like '%" + MyTools.SqlFilter(m_sSearchText) + "%') ");

                
                sb.Append(")");
            }
            AppendCrownListWheresSb(sb);
            return sb.ToString();
        }

        private void AppendCrownListWheresSb(StringBuilder sb)
        {
            // Adds the crown list condition with the same case pattern as AppendStringBuilder.
            var aFilterNode = _filterTemplate.CurrentFilterTemplateNode;
            switch (aFilterNode.SearchConType)
            {
                case SearchConType.PCCrownListWork://
                    sb.Append(" and c.Tag not in (");
                    sb.Append(((int)HandleState.Work) + ",");
                    sb.Append(((int)HandleState.None) + ") ");
                    break;
                case SearchConType.PCCrownListWorkAdd://
                    sb.Append(" and Tag =" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownListWorkUpdate://
                    sb.Append(" and Tag =" + ((int)HandleState.Modify));
                    break;
                case SearchConType.PCCrownListWorkDelete://
                    sb.Append(" and Tag =" + ((int)HandleState.Delete));
                    break;
                case SearchConType.PCCrownListTransfering:
                    sb.Append(" and c.LocalState <>" + ((int)LocalStates.Normal));
                    break;
                case SearchConType.PCCrownListUploading:
                    sb.Append(" and (Status=" + ((int)CrownCommonKeyStatus.Uploading));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownListFails:
                    sb.Append(" and (Status=" + ((int)CrownCommonKeyStatus.AuditFail));
                    sb.Append(") and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownListUploaded:
                    sb.Append(" and Status=" + ((int)CrownCommonKeyStatus.Normal));
                    sb.Append(" and Tag <>" + ((int)HandleState.NewAdd));
                    break;
                case SearchConType.PCCrownListPause:
                    sb.Append(" and Pause=" + Convert.ToInt16(true));
                    break;
            }
        }
        #endregion

        #region 其他功能

        /// <summary>
        /// 禁用导入,上传,下载等基本操作
        /// </summary>
        public void MenuButtonEnable()
        {
            // One flag covers everything: controls are enabled when at least one user remains in
            // BUser.CurrentUsers. With an empty list, the account info panel and every tab control
            // already created are disabled.
            bool isEnabled = BUser.CurrentUsers.Count > 0;
            IoC.Get<AccountInfo.AccountInfoViewModel>().SetEnabled(isEnabled);
            if (MyApplication.C_PlanList != null) MyApplication.C_PlanList.EditIsEnabled = isEnabled;
            if (MyApplication.C_Group != null) MyApplication.C_Group.Enabled = isEnabled;
            if (MyApplication.C_KeyWord != null) MyApplication.C_KeyWord.Enabled = isEnabled;
            if (MyApplication.C_Idea != null) MyApplication.C_Idea.Enabled = isEnabled;
            if (MyApplication.C_Extraidea != null) MyApplication.C_Extraidea.Enabled = isEnabled;
            if (MyApplication.C_PCCrownCommonKey != null) MyApplication.C_PCCrownCommonKey.Enabled = isEnabled;
            if (MyApplication.C_PCSuperCrownidea != null) MyApplication.C_PCSuperCrownidea.Enabled = isEnabled;
            if (MyApplication.C_MobileSuperCrownidea != null) MyApplication.C_MobileSuperCrownidea.Enabled = isEnabled;
            if (MyApplication.C_PCSuperCrownkeyword != null) MyApplication.C_PCSuperCrownkeyword.Enabled = isEnabled;
            if (MyApplication.C_MobileSuperCrownkeyword != null) MyApplication.C_MobileSuperCrownkeyword.Enabled = isEnabled;
            if (MyApplication.C_InputStyle != null) MyApplication.C_InputStyle.Enabled = isEnabled;
        }

        /// <summary>
        /// 全部物料的选择
        /// </summary>
        public void SetCommboBoxSelected(MelrorixEnum.SearchConType aSearchConType)
        {
            // The node is looked up by condition type on the container's filter view model and
            // made current on the template. The search pass is then run directly, subject to
            // isOnlyResetText.
            FilterTemplateNode m_TemplateNode = IoC.Get<FilterTemplateViewModel>().GetTreeNodeByConType(aSearchConType);
            _filterTemplate.CurrentFilterTemplateNode = m_TemplateNode;
            comboBox_Condition_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 重置搜索框状态
        /// </summary>
        public void ResetSearchText(object sender, EventArgs e)
        {
            // Clearing the text makes every builder skip its text condition on the next query; no
            // search is started here.
            SearchText = "";
        }
        /// <summary>
        /// 重置搜索框状态
        /// </summary>
        public void ResetSearchIncrementState(object sender, EventArgs e)
        {
            // All is the status for which SetIMergeState appends nothing, so this removes the
            // merge-state filter from later queries.
            var incrementStatusViewModel = IoC.Get<IncrementStatusViewModel>();
            incrementStatusViewModel.MergeStatus = IncrementMergeStatus.All;
        }

        /// <summary>
        /// 帐户，计划，单元组切换时候，修改对应的Combobox项
        /// </summary>
        private void C_Account_OnSelectNode(PlanTreeNode.MelrorixType MelrorixType)
        {
            // Plan level moves an active account tab to the plan list and disables the account
            // tab. Group level moves an active account or plan-list tab to groups and disables
            // both of those. Account level enables all three tabs.
            switch (MelrorixType)
            {
                case PlanTreeNode.MelrorixType.Account:
                    _editTabBar.TabAccount.IsEnabled = true;
                    _editTabBar.TabPlan.IsEnabled = true;
                    _editTabBar.TabGroup.IsEnabled = true;
                    break;
                case PlanTreeNode.MelrorixType.Plan:
                    if (_editTabBar.SelectedIndex.Equals(EditTabItem.Account))
                    {
                        _editTabBar.SelectedIndex = EditTabItem.PlanList;
                    }
                    _editTabBar.TabAccount.IsEnabled = false;
                    _editTabBar.TabPlan.IsEnabled = true;
                    _editTabBar.TabGroup.IsEnabled = true;
                    break;
                case PlanTreeNode.MelrorixType.Group:
                    if (_editTabBar.SelectedIndex.Equals(EditTabItem.Account) ||
                        _editTabBar.SelectedIndex.Equals(EditTabItem.PlanList))
                    {
                        _editTabBar.SelectedIndex = EditTabItem.Group;
                    }

                    _editTabBar.TabAccount.IsEnabled = false;
                    _editTabBar.TabPlan.IsEnabled = false;
                    _editTabBar.TabGroup.IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// 双击跳转
        /// </summary>
        private void C_Account_OnNodeDoubleClicked(PlanTreeNode.MelrorixType sType)
        {
            // Double-click always selects the clicked level's tab. A single selection, by
            // contrast, only moves away from tabs that become disabled.
            switch (sType)
            {
                case PlanTreeNode.MelrorixType.Account:
                    _editTabBar.SelectedIndex = EditTabItem.Account;
                    break;

                case PlanTreeNode.MelrorixType.Plan:
                    _editTabBar.SelectedIndex = EditTabItem.PlanList;
                    break;

                case PlanTreeNode.MelrorixType.Group:
                    _editTabBar.SelectedIndex = EditTabItem.Group;
                    break;
            }
        }

        #endregion


        private void AddAppRiskRemind()
        {
            try
            {
                // Only users with the OperatingAgent role trigger the page-guide query; everything
                // else returns without a dialog.
                if (BUser.CurrentUser.Role == MelrorixEnum.MyRole.OperatingAgent)
                {
                    var api = IoC.Get<IPageGuideAPI>();
                    var auth = BAccount.GetAuthHeader();
                    // The guide is queried for the home page with the account's auth header.
                    var response = api.GetQueryPageGuide(auth, "home");
                    if (response.data!=null && response.data.Length>0)
                    {
                        // The dialog appears only when the returned guide list has an entry named
                        // appMaterialRiskRemind.
                        if (response.data.Any(m=>m.name=="appMaterialRiskRemind"))
                        {
                            var model = IoC.Get<PageGuideViewModel>();
                            var screenstart = IoC.Get<IWindowManager>();
                            screenstart.ShowDialog(model);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                // Exceptions are logged with their message and swallowed, so UploadAccount always
                // continues to its upload dialog.
                this._log.Error(string.Format("APP应用下载页内容合规协议弹窗异常 : {0}", er.Message),er);
            }
        }

        private void SetIMergeState(StringBuilder sb)
        {
            var mergeStateViewModel = IoC.Get<IncrementStatusViewModel>();
            var mergeState = mergeStateViewModel.MergeStatus;
            // Merged, NoMerged and Handing each map to an IsMerged value paired with a test
            // against the Work tag. Any other status, such as the All set by
            // ResetSearchIncrementState, leaves the query unchanged.
            if (mergeState == IncrementMergeStatus.Merged)
            {
                sb.Append(" and IsMerged = true and Tag = "+(int)HandleState.Work);
            }
            else if (mergeState == IncrementMergeStatus.NoMerged)
            {
                sb.Append(" and IsMerged = false and Tag != " + (int)HandleState.Work);
            }
            else if (mergeState == IncrementMergeStatus.Handing)
            {
                sb.Append(" and IsMerged = true and Tag != " + (int)HandleState.Work);
            }
        }

        public void Handle(AdTypeChangedMessage message)
        {
            // Import and export buttons show only for ad type First and collapse for any other ad
            // type; the download buttons are not touched here.
            var visibilityStatus = (BAccount.CurrentAdType == MelrorixAdTypes.First)
                                       ? Visibility.Visible
                                       : Visibility.Collapsed;
            BtnmImport.Visibility = visibilityStatus;
            BtnExportAccount.Visibility = visibilityStatus;
            BtnExportReport.Visibility = visibilityStatus;
            BtnExportSummary.Visibility = visibilityStatus;
        }

        public void Handle(AccountChangedMessage message)
        {
            // When the account passes the increment_download_sample check, the incremental button
            // replaces the full one and is enabled only if the checker finds plans. Otherwise the
            // full download button comes back and the incremental one is hidden.
            if (BAccount.IsSmallAccountOrFullAccount("increment_download_sample"))
            {
                BtnDownloadIncrement.Visibility = Visibility.Visible;
                BtnDownloadIncrement.Content = "下载";
                BtnDownload.Visibility = Visibility.Collapsed;
                var accountState = BAccount.GetAccountState();
                BtnDownloadIncrement.IsEnabled = new DownIncrementChecker(accountState).CheckHasPlans();
            }
            else
            {
                BtnDownloadIncrement.Visibility = Visibility.Collapsed;
                BtnDownload.Visibility = Visibility.Visible;
                BtnDownload.Content = "下载";
            }
        }
    }
}
