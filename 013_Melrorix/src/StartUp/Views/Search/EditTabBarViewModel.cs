/*
 * Drives the edit panel's tab strip. It keeps one EditTabButton per top-level tab and maps each
 * EditTabItem to a button and to the child screen shown through ContentViewModel. Selection goes
 * through SelectedIndex or SwitchToTab into SetTabContent, which records the item in
 * MyApplication.GetEditTabItem and swaps the content. In InputAd mode, GetInPutAdTypeSelectedIndex
 * redirects a fixed set of items to the keyword tab. On view attach and on each
 * SmallAccountRefreshMessage, Handle recomputes tab and sub-tab visibility from account feature
 * keys and moves the selection to keywords if the current tab was hidden. Per-sub-item error flags
 * let a shared button stay in error while any of its members reports one.
 */
using System;
using System.Windows;
using Caliburn.Micro;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Present;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.StartUp.Models;
using Melrorix.StartUp.Views.SuperCrown;
using Melrorix.StartUp.Views.AccountInfo;
using Melrorix.StartUp.Views.Plan;
using Melrorix.StartUp.Views.Keyword;
using Melrorix.StartUp.Views.Group;
using Melrorix.StartUp.Views.Idea;
using Melrorix.StartUp.Views.ExtraStyle;
using Melrorix.StartUp.Views.InputStyle;
using Melrorix.Windows;
using Melrorix.Language;
using System.Windows.Forms;
using DialogType = Melrorix.Windows.DialogType;
using Screen = Caliburn.Micro.Screen;

namespace Melrorix.StartUp.Views.Search
{
    /// <summary>
    /// 编辑面板的Tab切换视图模型类
    /// </summary>
    public class EditTabBarViewModel : BaseViewModel,ISingleInstance,IEditTabBar,IHandle<SmallAccountRefreshMessage>
    {
        /// <summary>
        /// EditTab列表
        /// </summary>
        public List<EditTabButton> EditTabs { get; set; }

        /// <summary>
        /// 账户的tab按钮
        /// </summary>
        private EditTabButton _tabAccount;

        /// <summary>
        /// Each tab property raises a change notification on set so bindings pick up a replaced
        /// button; within this class only the constructor assigns them.
        /// </summary>
        public EditTabButton TabAccount
        {
            get { return _tabAccount; }
            set
            {
                _tabAccount = value;
                NotifyOfPropertyChange(() => TabAccount);
            }
        }

        /// <summary>
        /// 推广计划的tab按钮
        /// </summary>
        private EditTabButton _tabPlan;

        public EditTabButton TabPlan
        {
            get { return _tabPlan; }
            set
            {
                _tabPlan = value;
                NotifyOfPropertyChange(() => TabPlan);
            }
        }

        /// <summary>
        /// 推广组的tab按钮
        /// </summary>
        private EditTabButton _tabGroup;

        public EditTabButton TabGroup
        {
            get { return _tabGroup; }
            set
            {
                _tabGroup = value;
                NotifyOfPropertyChange(() => TabGroup);
            }
        }

        /// <summary>
        /// 创意的tab按钮
        /// </summary>
        private EditTabButton _tabIdea;

        public EditTabButton TabIdea
        {
            get { return _tabIdea; }
            set
            {
                _tabIdea = value;
                NotifyOfPropertyChange(() => TabIdea);
            }
        }

        /// <summary>
        /// 创意组件的tab按钮
        /// </summary>
        private EditTabButton _tabIdeaAssembly;

        public EditTabButton TabIdeaAssembly
        {
            get { return _tabIdeaAssembly; }
            set
            {
                _tabIdeaAssembly = value;
                NotifyOfPropertyChange(() => TabIdeaAssembly);
            }
        }

        /// <summary>
        /// PC高级属性的tab按钮
        /// </summary>
        private EditTabButton _tabInputStyle;

        public EditTabButton TabInputStyle
        {
            get { return _tabInputStyle; }
            set
            {
                _tabInputStyle = value;
                NotifyOfPropertyChange(() => TabInputStyle);
            }
        }

        /// <summary>
        /// 关键词的tab按钮
        /// </summary>
        private EditTabButton _tabKeyword;

        public EditTabButton TabKeyword
        {
            get { return _tabKeyword; }
            set
            {
                _tabKeyword = value;
                NotifyOfPropertyChange(() => TabKeyword);
            }
        }

        /// <summary>
        /// 附加创意的tab按钮
        /// </summary>
        private EditTabButton _tabExtraidea;
        /// <summary>
        /// GetEditButton returns this button for the plain extra idea item and both super crown
        /// extra idea items. UpdateTabError sets its error state from the plain and PC variants.
        /// </summary>
        public EditTabButton TabExtraidea
        {
            get { return _tabExtraidea; }
            set
            {
                _tabExtraidea = value;
                NotifyOfPropertyChange(() => TabExtraidea);
            }
        }

        /// <summary>
        /// 超级皇冠关键词
        /// </summary>
        private EditTabButton _tabPcSuperCrownkeyword;

        /// <summary>
        /// Although built with the PC keyword item, this one button stands for all four super crown
        /// idea and keyword items in both GetEditButton and UpdateTabError.
        /// </summary>
        public EditTabButton TabPcSuperCrownkeyword
        {
            get { return _tabPcSuperCrownkeyword; }
            set
            {
                _tabPcSuperCrownkeyword = value;
                NotifyOfPropertyChange(() => TabPcSuperCrownkeyword);
            }
        }

        /// <summary>
        /// 内容的ViewModel
        /// </summary>
        private Screen _contentViewModel;

        /// <summary>
        /// Assigned only by SetTabContent; binding to it swaps the screen shown for the selected
        /// tab.
        /// </summary>
        public Screen ContentViewModel
        {
            get { return _contentViewModel; }
            set
            {
                _contentViewModel = value;
                NotifyOfPropertyChange(() => ContentViewModel);
            }
        }

        /// <summary>
        /// Holds the items that InputAd mode redirects to the keyword tab; only the keys matter,
        /// since every value is true. Because it is static, it is built once by the first instance
        /// that needs it and then shared by all instances.
        /// </summary>
        private static Dictionary<EditTabItem, bool> s_editTabItemDic;
        #region 子页面ViewModel变量
        private AccountInfoViewModel _accountInfoViewModel;

        /// <summary>
        /// This and the following child screen properties resolve from IoC on first read and keep
        /// the instance in a field. Every later switch to that tab therefore shows the same screen
        /// object.
        /// </summary>
        public AccountInfoViewModel AccountInfoViewModel
        {
            get
            {
                if (_accountInfoViewModel == null)
                {
                    _accountInfoViewModel = IoC.Get<AccountInfoViewModel>();
                }

                return _accountInfoViewModel;
            }
        }

        private Plan.ListViewModel _planViewModel;

        public Plan.ListViewModel PlanViewModel
        {
            get
            {
                if (_planViewModel == null)
                {
                    _planViewModel = IoC.Get<Plan.ListViewModel>();
                }
                return _planViewModel;
            }
        }

        private GroupViewModel _groupViewModel;

        public GroupViewModel GroupViewModel
        {
            get
            {
                if (_groupViewModel == null)
                {
                    _groupViewModel = IoC.Get<GroupViewModel>();
                }

                return _groupViewModel;
            }
        }

        private KeywordViewModel _keywordViewModel;

        public KeywordViewModel KeywordViewModel
        {
            get
            {
                if (_keywordViewModel == null)
                {
                    _keywordViewModel = IoC.Get<KeywordViewModel>();
                }

                return _keywordViewModel;
            }
        }

        private IdeaViewModel _ideaViewModel;

        public IdeaViewModel IdeaViewModel
        {
            get
            {
                if (_ideaViewModel == null)
                {
                    _ideaViewModel = IoC.Get<IdeaViewModel>();
                }

                return _ideaViewModel;
            }
        }

        private SubTabIdeaAssemblyViewModel _subTabIdeaAssemblyViewModel;

        public SubTabIdeaAssemblyViewModel SubTabIdeaAssemblyViewModel
        {
            get
            {
                if (_subTabIdeaAssemblyViewModel == null)
                {
                    _subTabIdeaAssemblyViewModel = IoC.Get<SubTabIdeaAssemblyViewModel>();
                }

                return _subTabIdeaAssemblyViewModel;
            }
        }

        private ExtraStyleViewModel _extraStyleViewModel;
        public ExtraStyleViewModel ExtraStyleViewModel 
        {
            get
            {
                if (_extraStyleViewModel == null)
                {
                    _extraStyleViewModel = IoC.Get<ExtraStyleViewModel>();


                }

                return _extraStyleViewModel;
            }
        }

        private SuperCrownViewModel _superCrownViewModel;

        public SuperCrownViewModel SuperCrownViewModel
        {
            get
            {
                if (_superCrownViewModel == null)
               {
                    _superCrownViewModel = IoC.Get<SuperCrownViewModel>();
                }

                return _superCrownViewModel;
            }
        }

        /// <summary>
        /// Unlike the other child screens, this one is not cached. Each read asks IoC again, so
        /// SetTabContent gets whatever the container returns at that moment.
        /// </summary>
        public InputStyleViewModel InputStyleViewModel 
        {
            get 
            {
                return IoC.Get<InputStyleViewModel>();
            }
        }

        /// <summary>
        /// These are error flags for the sub-items grouped under a shared button. The helpers below
        /// set one flag per call and OR the whole group, so a button stays in error while any
        /// member is still on.
        /// </summary>
        bool isCrownStyleError = false;
        bool isPcCrownCommonKeywordError = false, isPcSupercrownideaError=false, isMbSupercrownideaError=false, isPcSupercrownkeywordError=false, isMbSupercrownkeywordError=false;
        bool isSubchainError = false, isListComponent = false,isCommonKey = false,isSingleImage = false, isPicText = false, isPicSet = false, isBigImage = false;
        #endregion
        #region 构造方法
        /// <summary>
        /// Builds the nine buttons, passing true only for the account tab, which matches the
        /// default _selectIndex. It then lists the buttons in EditTabs and subscribes to the
        /// aggregator so Handle receives SmallAccountRefreshMessage.
        /// </summary>
        public EditTabBarViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            TabAccount = new EditTabButton(EditTabItem.账户, "账 户", true);
            TabPlan = new EditTabButton(EditTabItem.推广计划, "推广计划");
            TabGroup = new EditTabButton(EditTabItem.推广组, "推广组");
            TabKeyword = new EditTabButton(EditTabItem.关键词, "关键词");
            TabIdea = new EditTabButton(EditTabItem.普通创意, "普通创意");
            TabIdeaAssembly = new EditTabButton(EditTabItem.创意组件, "创意组件");
            TabInputStyle = new EditTabButton(EditTabItem.PC高级属性, "高级样式");
            TabExtraidea = new EditTabButton(EditTabItem.附加创意, "附加创意");
            TabPcSuperCrownkeyword = new EditTabButton(EditTabItem.超级皇冠PC关键词, "超级皇冠");

            // SwitchToTab finds buttons by Name in this list, so a button left out here cannot be
            // reached by name.
            EditTabs = new List<EditTabButton>
                           {
                               TabAccount,
                               TabPlan,
                               TabGroup,
                               TabKeyword,
                               TabIdea,
                               TabIdeaAssembly,
                               TabInputStyle,TabExtraidea,TabPcSuperCrownkeyword
                               
                           };
            // Subscription happens after every tab field is assigned, so a message handled from
            // here on finds all buttons present.
            _eventAggregator.Subscribe(this);
        }
        #endregion
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Runs the visibility pass once with an empty message as soon as a view attaches.
            // Handle ignores the message contents, so the tabs match the current account before
            // any refresh message is published.
            Handle(new SmallAccountRefreshMessage());
        }
        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
        }

        #region 切换到Tab
        /// <summary>
        /// 切换到Tab
        /// </summary>
        /// <param name="tabName">Tab名称</param>
        public void SwitchToTab(string tabName)
        {
            // First throws InvalidOperationException when no button's Name equals tabName.
            var firstTab = EditTabs.First(m => m.Name == tabName);

            // Returns false only when the account tab is requested in InputAd mode and the user
            // cancels the dialog.
            if (PreTabSelected(firstTab.TabItem) == false)
            {
                // On refusal, the previous tab's button is checked again. It is found by comparing
                // Name with the string form of the current selection, and this throws if no button
                // matches.
                EditTabs.First(m => m.Name == _selectIndex.ToString()).IsChecked = true;
                return;
            }
            // Writes the field directly instead of going through SelectedIndex. This skips the
            // setter's second PreTabSelected call and its button check; true is passed so
            // SetTabContent forwards it to MyApplication.Loading.
            _selectIndex = firstTab.TabItem;
            SetTabContent(_selectIndex,true);
            return;
            
        }
        #endregion 切换到Tab

        /// <summary>
        /// 切换编辑Tab
        /// </summary>
        /// <param name="tabItem">编辑框TAB</param>
        public void SwitchEditTab(EditTabItem? tabItem = null)
        {
            // With no argument, the current selection is applied again. Example: in InputAd mode
            // with 附加创意 current, the mapping returns 关键词; since that differs, the SelectedIndex
            // setter runs the full switch. When the mapped item equals the current one, only the
            // content is refreshed.
            var actualEditTabItem = tabItem ?? SelectedIndex;
            var actualEditType = GetInPutAdTypeSelectedIndex(actualEditTabItem);
            if (actualEditType != SelectedIndex)
            {
                SelectedIndex = actualEditType;
            }
            else
            {
                SetTabContent(actualEditType);
            }
        }
        /// <summary>
        /// 设置内容的ViewModel
        /// </summary>
        /// <param name="editType"></param>
        /// <param name="loadOnlyByFirst"></param>
        private void SetTabContent(EditTabItem editType,bool loadOnlyByFirst=false)
        {
            // Also publishes the item through MyApplication.GetEditTabItem before the content is
            // chosen.
            _selectIndex = editType;
            MyApplication.GetEditTabItem = _selectIndex;
            switch (_selectIndex)
            {
                case EditTabItem.账户:
                    ContentViewModel = AccountInfoViewModel;
                    break;
                case EditTabItem.推广计划:
                    ContentViewModel = PlanViewModel;
                    break;
                case EditTabItem.推广组:
                    ContentViewModel = GroupViewModel;
                    break;
                case EditTabItem.关键词:
                    ContentViewModel = KeywordViewModel;
                    break;
                case EditTabItem.普通创意:
                    ContentViewModel = IdeaViewModel;
                    break;
                case EditTabItem.创意组件:
                    ContentViewModel=SubTabIdeaAssemblyViewModel;
                    // The idea assembly screen receives the selected item too; in this case it is
                    // always 创意组件.
                    SubTabIdeaAssemblyViewModel.SelectedIndex = _selectIndex;
                    break;
                case EditTabItem.PC高级属性:
                    ContentViewModel =InputStyleViewModel;
                    break;
                case EditTabItem.附加创意:
                case EditTabItem.超级皇冠PC附加创意:
                case EditTabItem.超级皇冠MB附加创意:
                    ContentViewModel = ExtraStyleViewModel;
                    ExtraStyleViewModel.SelectedIndex = _selectIndex;
                    // These cases return early, so MyApplication.Loading is not called for the
                    // extra idea or super crown screens. The shared child screen receives the
                    // exact sub-item through its own SelectedIndex.
                    return;

                case EditTabItem.超级皇冠PC创意:
                case EditTabItem.超级皇冠MB创意:
                case EditTabItem.超级皇冠PC关键词:
                case EditTabItem.超级皇冠MB关键词:
                    ContentViewModel = SuperCrownViewModel;
                    SuperCrownViewModel.SelectedIndex = _selectIndex;
                    return;
                // Items without a case here, such as 图片单句 or 整句推广, fall back to the account
                // screen.
                default:
                    ContentViewModel = AccountInfoViewModel;
                    break;

            }
            // Reached only by the top-level tabs and the default. loadOnlyByFirst is true only
            // when the call comes from SwitchToTab.
            MyApplication.Loading(loadOnlyByFirst);
        }

        /// <summary>
        /// Sets a tab button's error state and calls Refresh on it. Grouped items go through
        /// helpers that keep one flag per sub-item. Example: 图片单句 on, then 大图文 on, then 图片单句 off
        /// leaves TabIdeaAssembly in error, because isBigImage is still true. 账户, PC高级属性 and
        /// unlisted items reach default and change nothing.
        /// </summary>
        public void UpdateTabError(EditTabItem item,bool isOn)
        {
            switch (item)
            {
                case EditTabItem.推广计划:
                    TabPlan.IsError =isOn;
                    TabPlan.Refresh();
                    break;
                case EditTabItem.推广组:
                    TabGroup.IsError = isOn;
                    TabGroup.Refresh();
                    break;
                
                case EditTabItem.普通创意:
                    TabIdea.IsError = isOn;
                    TabIdea.Refresh();
                    break;
                case EditTabItem.附加创意:
                case EditTabItem.超级皇冠PC附加创意:
                    TabExtraidea.IsError = isExtraideaOn(item, isOn);
                    TabExtraidea.Refresh();
                    break;
                case EditTabItem.超级皇冠PC创意:
                case EditTabItem.超级皇冠MB创意:
                case EditTabItem.超级皇冠PC关键词:
                case EditTabItem.超级皇冠MB关键词:
                    TabPcSuperCrownkeyword.IsError = isSuperCrownOn(item,isOn);
                    TabPcSuperCrownkeyword.Refresh();
                    break;
                case EditTabItem.创意组件:
                case EditTabItem.图片单句:
                case EditTabItem.图文组合:
                case EditTabItem.图片组合:
                case EditTabItem.大图文:
                case EditTabItem.常用词组件推广:
                case EditTabItem.列表组件推广:
                    TabIdeaAssembly.IsError = isIdeaAssembly(item, isOn);
                    TabIdeaAssembly.Refresh();
                    break;
                case EditTabItem.关键词:
                    TabKeyword.IsError = isOn;
                    TabKeyword.Refresh();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 根据编辑框TAB类型获取TAB按钮的信息
        /// </summary>
        /// <param name="tabItem">编辑框TAB</param>
        /// <returns>TAB按钮的信息</returns>
        private EditTabButton GetEditButton(EditTabItem tabItem)
        {
            switch (tabItem)
            {
                case EditTabItem.账户:
                    return TabAccount;
                case EditTabItem.推广计划:
                    return TabPlan;
                case EditTabItem.推广组:
                    return TabGroup;
                case EditTabItem.关键词:
                    return TabKeyword;
                case EditTabItem.普通创意:
                    return TabIdea;              
                case EditTabItem.附加创意:   
                case EditTabItem.超级皇冠PC附加创意:
                case EditTabItem.超级皇冠MB附加创意:
                    return TabExtraidea;
                case EditTabItem.超级皇冠PC创意:
                case EditTabItem.超级皇冠MB创意:
                case EditTabItem.超级皇冠PC关键词:
                case EditTabItem.超级皇冠MB关键词:
                    return TabPcSuperCrownkeyword;
                case EditTabItem.创意组件:
                    return TabIdeaAssembly;
                case EditTabItem.PC高级属性:
                    return TabInputStyle;
                default:
                    return TabAccount;
            }
        }

        
        /// <summary>
        /// 改变TAB前的处理方法
        /// </summary>
        /// <param name="nextTabItem">将要改变的TAB</param>
        /// <returns>是否允许切换到该TAB</returns>
        public bool PreTabSelected(EditTabItem nextTabItem)
        {
            if (nextTabItem == EditTabItem.账户)
            {
                if (BAccount.CurrentAdType == MelrorixAdTypes.InputAd)
                {
                    var msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt,
                        "本平台和“网页搜索推广平台”共享账户设置内容，点击确认按钮，将跳转到“网页搜索推广平台”，您可以在搜索推广平台修改相关设置。",
                        DialogType.QUESTION, MessageBoxButtons.OKCancel);

                    if (msgDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The ad type switch happens here, before the caller applies the tab
                        // change.
                        IoC.Get<Melrorix.StartUp.Interfaces.IMainView>().SwitchAdTab(MelrorixAdTypes.SearchAd);
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 输入流量下的选择规则
        /// </summary>
        /// <param name="tabItem"></param>
        /// <returns></returns>
        private EditTabItem GetInPutAdTypeSelectedIndex(EditTabItem tabItem)
        {
            // Example: in InputAd mode, 超级皇冠PC关键词 is in the set and becomes 关键词, while 推广组 is not
            // in the set and passes through unchanged. Outside InputAd mode, every item passes
            // through unchanged.
            var bIsInputAdType = BAccount.CurrentAdType == MelrorixAdTypes.InputAd;

            // Built on first use; later calls reuse the same dictionary.
            if (s_editTabItemDic == null)
            {
                InitEditTabItemDic();
            }

            if (bIsInputAdType && s_editTabItemDic.ContainsKey(tabItem))
            {
                return EditTabItem.关键词;
            }
            return tabItem;
        }
        /// <summary>
        /// 初始化输入流量编辑框的规则
        /// </summary>
        private void InitEditTabItemDic()
        {
            // Add throws on a duplicate key, so each item may appear only once. 账户 is in the set,
            // so in InputAd mode a switch to the account item through SwitchEditTab lands on
            // keywords instead.
            s_editTabItemDic = new Dictionary<EditTabItem, bool>();
            s_editTabItemDic.Add(EditTabItem.账户, true);
            s_editTabItemDic.Add(EditTabItem.附加创意, true);
            s_editTabItemDic.Add(EditTabItem.常用词组件推广, true);
            s_editTabItemDic.Add(EditTabItem.列表组件推广, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠MB创意, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠MB关键词, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠PC附加创意, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠MB附加创意, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠PC创意, true);
            s_editTabItemDic.Add(EditTabItem.超级皇冠PC关键词, true);
            s_editTabItemDic.Add(EditTabItem.整句推广, true);
        }

        /// <summary>
        /// Stores isOn in the flag for the given item and returns the OR of both flags. Any other
        /// item changes no flag and returns the current OR.
        /// </summary>
        private bool isExtraideaOn(EditTabItem item, bool isOn)
        {
            switch (item)
            {
                case EditTabItem.附加创意:
                    isCrownStyleError = isOn;
                    break;
                case EditTabItem.超级皇冠PC附加创意:
                    isPcCrownCommonKeywordError = isOn;
                    break;
            }
            return isCrownStyleError || isPcCrownCommonKeywordError;
        }
        /// <summary>
        /// Keeps one flag for each of the four super crown PC/MB idea and keyword items and returns
        /// their OR. Example: PC keyword on, then MB idea off still returns true.
        /// </summary>
        private bool isSuperCrownOn(EditTabItem item, bool isOn)
        {
            switch (item)
            {
                case EditTabItem.超级皇冠PC创意:
                    isPcSupercrownideaError = isOn;
                    break;
                case EditTabItem.超级皇冠PC关键词:
                    isPcSupercrownkeywordError = isOn;
                    break;
                case EditTabItem.超级皇冠MB创意:
                    isMbSupercrownideaError = isOn;
                    break;
                case EditTabItem.超级皇冠MB关键词:
                    isMbSupercrownkeywordError = isOn;
                    break;
            }
            return isPcSupercrownideaError || isMbSupercrownideaError || isPcSupercrownkeywordError || isMbSupercrownkeywordError;
        }

        /// <summary>
        /// Example: after 创意组件 was reported on, a call with 图文组合 off returns true, because
        /// isSubchainError is still set.
        /// </summary>
        private bool isIdeaAssembly(EditTabItem item, bool isOn)
        {
            SetEditTabBarViewModel(item, isOn);

            return isSubchainError || isListComponent || isCommonKey || isSingleImage || isPicText || isPicSet || isBigImage;
        }

        /// <summary>
        /// Only writes the one idea assembly error flag that matches the item; unlisted items leave
        /// every flag unchanged.
        /// </summary>
        private void SetEditTabBarViewModel(EditTabItem item, bool isOn)
        {
            switch (item)
            {
                case EditTabItem.创意组件:
                    isSubchainError = isOn;
                    break;
                case EditTabItem.列表组件推广:
                    isListComponent = isOn;
                    break;
                case EditTabItem.常用词组件推广:
                    isCommonKey = isOn;
                    break;
                case EditTabItem.图片单句:
                    isSingleImage = isOn;
                    break;
                case EditTabItem.图文组合:
                    isPicText = isOn;
                    break;
                case EditTabItem.图片组合:
                    isPicSet = isOn;
                    break;
                case EditTabItem.大图文:
                    isBigImage = isOn;
                    break;
            }
        }

        /// <summary>
        /// Returns a fixed fallback text whenever the stored text is null or empty, so setting it
        /// to an empty string brings the fallback back.
        /// </summary>
        public string  MessageText
        {
            get
            {
                if (!string.IsNullOrEmpty(messageText))
                {
                    return messageText;
                }
                return "未下载统计报告";
            }
            set
            {
                messageText = value;
            }
        }

        private string  errorImage = "";

        /// <summary>
        /// Starts on the account item. SwitchToTab, SetTabContent and Handle write this field
        /// directly, which bypasses the setter below.
        /// </summary>
        private EditTabItem _selectIndex = EditTabItem.账户;

        /// <summary>
        /// Setting runs PreTabSelected, which may show the account confirmation dialog, then checks
        /// the matching button and swaps the content. Because GetEditButton maps sub-items to
        /// shared buttons, setting 超级皇冠MB创意 checks TabPcSuperCrownkeyword.
        /// </summary>
        public EditTabItem SelectedIndex
        {
            get { return _selectIndex; }
            set
            {
                _selectIndex = value;
                PreTabSelected(_selectIndex);
                GetEditButton(_selectIndex).IsChecked = true;
                SetTabContent(_selectIndex);
            }
        }
        private string messageText = string.Empty;

        public TabMessage_Event TabMessage_Click { get; set; }
        /// <summary>
        /// 具体APP中使用的事件分发器
        /// </summary>
        private IEventAggregator _eventAggregator;



        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="message">消息</param>
        public void Handle(SmallAccountRefreshMessage message)
        {
            // Recomputes visibility for each feature-gated top-level tab and for the sub-tabs
            // owned by ExtraStyleViewModel and SubTabIdeaAssemblyViewModel. Whenever a tab that
            // matches the current selection is collapsed, bIsRefreshSelectIndex is set, and the
            // final step moves to keywords.
            var bIsRefreshSelectIndex = false;

            var bIsInputAdType = BAccount.CurrentAdType == MelrorixAdTypes.InputAd;
            // The idea assembly tab needs a non-InputAd account that holds either of two subchain
            // keys.
            var bIsSubChainAccount = BAccount.IsSmallAccountOrFullAccount("sub_chain_industry_sample") || BAccount.IsSmallAccountOrFullAccount("long_subchain_sample");
            //子链精品户
            if (!bIsInputAdType && bIsSubChainAccount)
            {
                TabIdeaAssembly.Visibility = Visibility.Visible;
            }
            else
            {
                TabIdeaAssembly.Visibility = Visibility.Collapsed;
                if (SelectedIndex == TabIdeaAssembly.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }
            //附加创意精品户
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("extraidea_industry_sample") || BAccount.IsSmallAccountOrFullAccount("crown_commonkey_sample") || BAccount.IsSmallAccountOrFullAccount("crown_list_industry_sample")))
            {
                // The extra idea tab shows for non-InputAd accounts holding any of the three keys
                // that also gate its inner tabs below.
                TabExtraidea.Visibility = Visibility.Visible;
            }
            else
            {
                TabExtraidea.Visibility = Visibility.Collapsed;
                if (SelectedIndex == TabExtraidea.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }
            
            //附加创意精品户
            if ((BAccount.IsSmallAccountOrFullAccount("extraidea_industry_sample")))
            {
                // The inner tabs are gated by their own key without the InputAd check. Reading
                // ExtraStyleViewModel here resolves and caches that screen, even if it has never
                // been shown.
                ExtraStyleViewModel.TabExtraidea.Visibility = Visibility.Visible;
            }
            else
            {
                ExtraStyleViewModel.TabExtraidea.Visibility = Visibility.Collapsed;
                if (SelectedIndex == ExtraStyleViewModel.TabExtraidea.TabItem )
                {
                    bIsRefreshSelectIndex = true;
                }
            }

            //超级皇冠常用词
            if ((BAccount.IsSmallAccountOrFullAccount("crown_commonkey_sample")))
            {
                ExtraStyleViewModel.TabPCCrownCommonKey.Visibility = Visibility.Visible;
                // One key controls tabs in two screens at once, so SubTabIdeaAssemblyViewModel is
                // also resolved and cached by this pass.
                SubTabIdeaAssemblyViewModel.TabCommonKey.Visibility = Visibility.Visible;
            }
            else
            {
                ExtraStyleViewModel.TabPCCrownCommonKey.Visibility = Visibility.Collapsed;
                SubTabIdeaAssemblyViewModel.TabCommonKey.Visibility = Visibility.Collapsed;
                // The same feature appears in both screens, so matching either screen's tab item
                // triggers the move to keywords.
                if (SelectedIndex == ExtraStyleViewModel.TabPCCrownCommonKey.TabItem||SelectedIndex==SubTabIdeaAssemblyViewModel.TabCommonKey.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }
            //超级皇冠列表组件
            if ((BAccount.IsSmallAccountOrFullAccount("crown_list_industry_sample")))
            {
                ExtraStyleViewModel.TabPCCrownList.Visibility = Visibility.Visible;
                SubTabIdeaAssemblyViewModel.TabListComponent.Visibility = Visibility.Visible;
            }
            else
            {
                ExtraStyleViewModel.TabPCCrownList.Visibility = Visibility.Collapsed;
                SubTabIdeaAssemblyViewModel.TabListComponent.Visibility = Visibility.Collapsed;
                if (SelectedIndex == ExtraStyleViewModel.TabPCCrownList.TabItem||SelectedIndex==SubTabIdeaAssemblyViewModel.TabListComponent.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }

            //超级皇冠精品户
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("super_crown_industry_sample")))
            {
                TabPcSuperCrownkeyword.Visibility = Visibility.Visible;
            }
            else
            {
                TabPcSuperCrownkeyword.Visibility = Visibility.Collapsed;
                if (SelectedIndex == TabPcSuperCrownkeyword.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }
            //图片单句
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("image_style_industry_sample")))
            {
                // The four image sub-tabs below are collapsed without setting
                // bIsRefreshSelectIndex, so hiding them never changes the current selection.
                SubTabIdeaAssemblyViewModel.TabSingleImage.Visibility = Visibility.Visible;
            }
            else
            {
                SubTabIdeaAssemblyViewModel.TabSingleImage.Visibility = Visibility.Collapsed;
            }

            //图文组合
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("multipic_style_mobile_sample")))
            {
                SubTabIdeaAssemblyViewModel.TabPicText.Visibility = Visibility.Visible;
            }
            else
            {
                SubTabIdeaAssemblyViewModel.TabPicText.Visibility = Visibility.Collapsed;
            }

            //图文集
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("picset_sample")))
            {
                SubTabIdeaAssemblyViewModel.TabPicSet.Visibility = Visibility.Visible;
            }
            else
            {
                SubTabIdeaAssemblyViewModel.TabPicSet.Visibility = Visibility.Collapsed;
            }

            //大图文
            if (!bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("banner_style_mobile_sample")))
            {
                SubTabIdeaAssemblyViewModel.TabBigImage.Visibility = Visibility.Visible;
            }
            else
            {
                SubTabIdeaAssemblyViewModel.TabBigImage.Visibility = Visibility.Collapsed;
            }

            //PC高级属性
            if (bIsInputAdType && (BAccount.IsSmallAccountOrFullAccount("input_stream_report_sample")))
            {
                // This is the only tab that shows only in InputAd mode, the reverse of the other
                // checks.
                TabInputStyle.Visibility = Visibility.Visible;
            }
            else
            {
                TabInputStyle.Visibility = Visibility.Collapsed;
                if (SelectedIndex == TabInputStyle.TabItem)
                {
                    bIsRefreshSelectIndex = true;
                }
            }

            if (bIsRefreshSelectIndex)
            {
                // The backing field is written directly, so PreTabSelected is not run. The
                // button is checked and the content is set to the keyword panel.
                _selectIndex = EditTabItem.关键词;
                GetEditButton(_selectIndex).IsChecked = true;
                SetTabContent(_selectIndex);
            }
        }
    }
}
