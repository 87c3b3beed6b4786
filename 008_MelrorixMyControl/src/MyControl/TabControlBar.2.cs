/*
 * A horizontal WinForms tab bar that tracks the current TabItem, presses the matching button and
 * releases the others, and raises PreTabSelected (which a handler can veto) and TabSelectedChanged
 * as the selection moves. Clicks and most SelectedIndex writes go through tabButton_Click. That
 * method maps a button to a TabItem with GetSelectedIndex and assigns SelectedIndexEvent, whose
 * setter calls ButtonRefresh; ButtonRefresh re-enters tabButton_Click once and stops because
 * _selectedItem already matches. The extra-idea and super crown buttons each cover four sub-items:
 * their error icons come from grouped flags, and clicks on them report a separately stored
 * sub-selection. The bar also sets tab visibility from the current user and ad type, and keeps the
 * text for a report-date tooltip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.ModelService;
using Melrorix.MyControl.Properties;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.MyControl.MyControl
{
    public partial class TabControlBar : UserControl
    {
        /// <summary>
        /// The current TabItem, shared by both selection properties, ButtonRefresh and the
        /// PreTabSelected arguments. Its TabAccount default matches the button the constructor
        /// presses.
        /// </summary>
        TabItem _selectIndex = TabItem.TabAccount;
        /// <summary>
        /// Item reported when the super crown button is clicked, because that one button covers
        /// four sub-items. It changes only through SuperCrownSelectedIndex.
        /// </summary>
        TabItem superCrownSelectedIndex = TabItem.TabPcSuperCrownkeyword;
        /// <summary>
        /// Item reported when the extra-idea button is clicked. It changes only through
        /// ExtraideaSelectedIndex.
        /// </summary>
        TabItem extraideaSelectedIndex = TabItem.TabExtraidea;
        /// <summary>
        /// Backing text for MessageText. When it is empty, the getter falls back to the fixed
        /// not-downloaded message.
        /// </summary>
        string messageText = string.Empty;
        #region 字段
        /// <summary>
        /// Error flags for each sub-item, four per shared button: the first four feed isExtraideaOn
        /// and the last four feed isSuperCrownOn. They persist between calls, so clearing one
        /// sub-item does not hide another sub-item's error.
        /// </summary>
        bool isCrownStyleError;
        bool isMbCrownCommonKeywordError;
        bool isPcCrownCommonKeywordError;
        bool isMbCrownListError;
        bool isPcSupercrownideaError;//pc超级皇冠创意
        bool isMbSupercrownideaError;//移动超级皇冠创意
        bool isPcSupercrownkeywordError;//pc超级皇冠关键词
        bool isMbSupercrownkeywordError;//移动超级皇冠关键词
        #endregion

        /// <summary>
        /// The last button pressed through tabButton_Click. Comparing against it is what stops the
        /// re-entrant click from ButtonRefresh from raising TabSelectedChanged a second time.
        /// </summary>
        private ErrorTabControlButton _selectedItem;
        public delegate void TabMessage_Event(object obj);
        public TabMessage_Event TabMessage_Click;
        #region 新增属性
        /// <summary>
        /// These expose the designer buttons so hosts can reach their state and images directly;
        /// UpdateTabError also goes through TabSuperCrown.
        /// </summary>
        public ErrorTabControlButton TabPlan { get { return tabPlan; } }
        public ErrorTabControlButton TabGroup { get { return tabGroup; } }
        public ErrorTabControlButton  TabIdea{ get { return tabIdea; } }
        public ErrorTabControlButton  TabExtraidea
        {
            get { return tabExtraidea; }
        }
        public ErrorTabControlButton TabSuperCrown
        {
            get { return tabSuperCrown; }
        }
        public ErrorTabControlButton TabKeyword { get { return tabKeyword; } }
        public ErrorTabControlButton TabInputStyle { get { return tabInputStyle; } }
        #endregion
        /// <summary>
        /// 标记当前创意与关键词的状态
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isOn"></param>
        /// <returns></returns>
        private bool isExtraideaOn(TabItem item, bool isOn)
        {
            // Stores the flag for the given sub-item, then returns true while any of the four
            // extra-idea flags is set. For example, after (TabPCCrownCommonKey, true) and then
            // (TabMobileCrownList, false), it still returns true. Items without a case change no
            // flag and only return the current aggregate.
            switch (item)
            { 
                case TabItem.TabExtraidea:
                    isCrownStyleError = isOn;
                    break;
                case TabItem.TabPCCrownCommonKey:
                    isPcCrownCommonKeywordError = isOn;
                    break;
                case TabItem.TabMobileCrownCommonKey:
                    isMbCrownCommonKeywordError = isOn;
                    break;
                case TabItem.TabMobileCrownList:
                    isMbCrownListError = isOn;
                    break;
            }
            if (isCrownStyleError || isMbCrownCommonKeywordError || isPcCrownCommonKeywordError || isMbCrownListError)
                return true;
            else
                return false;
        }
        /// <summary>
        /// 标记超级皇冠各标签的创意关键词状态
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isOn"></param>
        /// <returns></returns>
        private bool isSuperCrownOn(TabItem item, bool isOn)
        {
            // Same scheme for the four super crown sub-items. For example, with PC idea set on and
            // mobile keyword set off, it keeps returning true until PC idea is cleared.
            switch (item)
            {
                case TabItem.TabPcSuperCrownidea:
                    isPcSupercrownideaError = isOn;
                    break;
                case TabItem.TabPcSuperCrownkeyword:
                    isPcSupercrownkeywordError = isOn;
                    break;
                case TabItem.TabMobileSuperCrownidea:
                    isMbSupercrownideaError = isOn;
                    break;
                case TabItem.TabMobileSuperCrownkeyword:
                    isMbSupercrownkeywordError = isOn;
                    break;

            }
            if (isPcSupercrownideaError || isMbSupercrownideaError || isPcSupercrownkeywordError || isMbSupercrownkeywordError)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Pressing tabAccount here matches the TabAccount default of _selectIndex without going
        /// through tabButton_Click, so no selection event fires during construction.
        /// </summary>
        public TabControlBar()
        {
            InitializeComponent();
            // _selectedItem stays null until the first click.
            tabAccount.State = TabControlButtonState.DOWN;
        }


        /// <summary>
        /// TabSelectedChanged is raised only from the SelectedIndexEvent setter. PreTabSelected is
        /// raised at the start of every tabButton_Click; a handler that sets Prevent leaves the
        /// buttons and _selectedItem untouched.
        /// </summary>
        public delegate void TabSelectedChanged_Event(TabItem aTabItem);
        public event TabSelectedChanged_Event TabSelectedChanged;
        public event EventHandler<PreTabSelectedEventArgs> PreTabSelected;

        public void UpdateTabError(TabItem item, bool isOn)
        {
            // Posted with BeginInvoke so callers on any thread can report errors. The method
            // returns before the icon changes, and the control's handle must already exist.
            this.BeginInvoke(new MyDelegate(() =>
            {
                // Items without a case, such as TabAccount, TabInputStyle and TabPCCrownList,
                // change no icon.
                switch (item)
                {
                    case TabItem.TabPlan:
                        tabPlan.Img = isOn ? Resources.error : null;
                        tabPlan.Refresh();
                        break;
                    case TabItem.TabGroup:
                        tabGroup.Img = isOn ? Resources.error : null;
                        tabGroup.Refresh();
                        break;
                    case TabItem.TabIdea:
                        tabIdea.Img = isOn ? Resources.error : null;
                        tabIdea.Refresh();
                        break;
                    // The four extra-idea sub-items share one icon, so the aggregate from
                    // isExtraideaOn decides it rather than isOn alone.
                    case TabItem.TabExtraidea:
                    case TabItem.TabPCCrownCommonKey:
                    case TabItem.TabMobileCrownCommonKey:
                    case TabItem.TabMobileCrownList:
                        tabExtraidea.Img = isExtraideaOn(item, isOn) ? Resources.error : null;
                        tabExtraidea.Refresh();
                        break;
                    // The same applies here, with the aggregate coming from isSuperCrownOn.
                    case TabItem.TabPcSuperCrownidea:
                    case TabItem.TabMobileSuperCrownidea:
                    case TabItem.TabPcSuperCrownkeyword:
                    case TabItem.TabMobileSuperCrownkeyword:
                        TabSuperCrown.Img = isSuperCrownOn(item, isOn) ? Resources.error : null;
                        TabSuperCrown.Refresh();
                        break;
                    case TabItem.TabKeyword:
                        tabKeyword.Img = isOn ? Resources.error : null;
                        tabKeyword.Refresh();
                        break;
                }
            }));
        }

        public void UpdateTabReportDate(ReportDevice device, DateTime beginDate, DateTime endDate)
        {
            // If either date is unset (DateTime.MinValue), the text is cleared, so the tooltip
            // falls back to the not-downloaded message.
            if (beginDate == DateTime.MinValue || endDate == DateTime.MinValue)
            {
                MessageText = string.Empty;
            }
            else
            {
                // Joins the device label and 报告, then the begin and end dates around 至, using the
                // current culture's short date form. The local variable shadows the field, and the
                // value is stored through MessageText.
                var messageText =string.Format("{0}{1}至{2}", GetValue.DeviceTypeValue(device) + "报告", beginDate.ToShortDateString(), endDate.ToShortDateString());
                MessageText = messageText;
            }

        }
        #region 标签名称属性
        public string tabPlanText
        {
            get { return tabPlan.Text; }
            set { tabPlan.Text = value; }
        }

        public string tabGroupText
        {
            get { return tabGroup.Text; }
            set { tabGroup.Text = value; }
        }

        public string tabKeywordText
        {
            get { return tabKeyword.Text; }
            set { tabKeyword.Text = value; }
        }
        public string tabInputStyleText
        {
            get { return tabInputStyle.Text; }
            set { tabInputStyle.Text = value; }
        }
        
         public string tabAccountText
        {
            get { return tabAccount.Text; }
            set { tabAccount.Text = value; }
        }

        public string tabIdeaText
        {
            get { return tabIdea.Text; }
            set { tabIdea.Text = value; }
        }

        public string tabExtraideaText
        {
            get { return tabExtraidea.Text; }
            set { tabExtraidea.Text = value; }
        }

        /// <summary>
        /// Despite its name, this reads and writes the super crown button's text.
        /// </summary>
        public string tabSuperCrownideaText
        {
            get { return tabSuperCrown.Text; }
            set { tabSuperCrown.Text = value; }
        }
        #endregion

        #region 标签不可见属性
        /// <summary>
        /// These properties switch Enabled only; visibility is decided separately in
        /// SetTabItemVisible.
        /// </summary>
        public bool tabExtraideaEnable
        {
            get { return tabExtraidea.Enabled; }
            set { tabExtraidea.Enabled = value; }
        }
        public bool tabSuperCrownideaEnable
        {
            get { return tabSuperCrown.Enabled; }
            set { tabSuperCrown.Enabled = value; }
        }
        public bool tabPlanEnable
        {
            get { return tabPlan.Enabled; }
            set { tabPlan.Enabled = value; }
        }
        public bool tabGroupEnable
        {
            get { return tabGroup.Enabled; }
            set { tabGroup.Enabled = value; }
        }
        public bool tabKeywordEnable
        {
            get { return tabKeyword.Enabled; }
            set { tabKeyword.Enabled = value; }
        }
        public bool tabAccountEnable
        {
            get { return tabAccount.Enabled; }
            set { tabAccount.Enabled = value; }
        }

        public bool tabIdeaEnable
        {
            get { return tabIdea.Enabled; }
            set { tabIdea.Enabled = value; }
        }
        public bool tabInputStyleEnable
        {
            get { return tabInputStyle.Enabled; }
            set { tabInputStyle.Enabled = value; }
        }
        
        #endregion
        

        /// <summary>
        /// Hidden from the designer and IntelliSense, and null until the first press through
        /// tabButton_Click.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]

        [EditorBrowsable(EditorBrowsableState.Never)]
        public ErrorTabControlButton SelectedItem
        {
            get { return _selectedItem; }
        }
        /// <summary>
        /// 默认选择项-不触发切换选择事件
        /// </summary>
        public TabItem SelectedIndex
        {
            get { return _selectIndex; }
            set
            {
                // ButtonRefresh presses the mapped button. If that button differs from
                // _selectedItem, tabButton_Click still assigns SelectedIndexEvent and so raises
                // TabSelectedChanged. TabInputStyle has no case in ButtonRefresh, so setting it
                // only stores the value.
                _selectIndex = value;
                ButtonRefresh();
            }
        }
        /// <summary>
        /// 可以触发切换选择事件
        /// </summary>
        public TabItem SelectedIndexEvent
        {
            get { return _selectIndex; }
            set 
            { 
                _selectIndex = value;
                // The event fires before the buttons are refreshed. When this is set from outside,
                // handlers see the new index while the old button may still be pressed.
                if (TabSelectedChanged != null)
                {
                    TabSelectedChanged(_selectIndex);
                }
                ButtonRefresh();
            }
        }

        public TabItem SuperCrownSelectedIndex
        {
            get { return superCrownSelectedIndex; }
            // Only stores the value; no button changes until the super crown tab is next clicked
            // or refreshed.
            set { superCrownSelectedIndex = value;}
        }
        public TabItem ExtraideaSelectedIndex
        {
            get { return extraideaSelectedIndex; }
            set { extraideaSelectedIndex = value; }
        }
        /// <summary>
        /// 恢复tabItem各按键默认状态
        /// </summary>
        private void ButtonRefresh()
        {
            // Maps the index back to its button and replays a click; GetSelectedIndex then decides
            // what is reported. For example, SelectedIndex = TabPCCrownCommonKey with the default
            // sub-selection clicks the extra-idea button, which reports TabExtraidea. If that
            // button was not already selected, SelectedIndexEvent overwrites _selectIndex with
            // TabExtraidea.
            switch (_selectIndex)
            {
                case TabItem.TabPlan:
                    tabButton_Click(tabPlan, new EventArgs());
                    break;
                case TabItem.TabGroup:
                    tabButton_Click(tabGroup, new EventArgs());
                    break;
                case TabItem.TabKeyword:
                    tabButton_Click(tabKeyword, new EventArgs());
                    break;
                case TabItem.TabIdea:
                    tabButton_Click(tabIdea, new EventArgs());
                    break;
                case TabItem.TabExtraidea:
                case TabItem.TabPCCrownCommonKey:
                case TabItem.TabMobileCrownCommonKey:
                case TabItem.TabPCCrownList:
                case TabItem.TabMobileCrownList:
                    tabButton_Click(TabExtraidea, new EventArgs());
                    break;
                case TabItem.TabPcSuperCrownidea:
                case TabItem.TabMobileSuperCrownidea:
                case TabItem.TabPcSuperCrownkeyword:
                case TabItem.TabMobileSuperCrownkeyword:
                    tabButton_Click(TabSuperCrown, new EventArgs());
                    break;
                case TabItem.TabAccount:
                    tabButton_Click(tabAccount, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// 选择tabItem按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabButton_Click(object sender, EventArgs e)
        {
            // The designer wires all eight tab buttons to this handler, so sender is one of them.
            ErrorTabControlButton button = sender as ErrorTabControlButton;
            TabItem index = GetSelectedIndex(button);
            if (PreTabSelected != null)
            {
                PreTabSelectedEventArgs args = new PreTabSelectedEventArgs();
                // PreTabItem is the current _selectIndex. In the nested call from ButtonRefresh,
                // both items are the same.
                args.PreTabItem = _selectIndex;
                args.NextTabItem = index;
                PreTabSelected(this, args);
                if (args.Prevent)
                {
                    return;
                }
            }
            // Releases the other buttons first, then presses this one. The clicked button goes
            // DOWN even if it was in DEMO state.
            ButtonRestore();
            button.State = TabControlButtonState.DOWN;
            // Only a change of button records it and assigns SelectedIndexEvent. That setter
            // re-enters here through ButtonRefresh with the same button, where this test is false,
            // ending the recursion. Clicking the already-pressed button raises PreTabSelected but
            // not TabSelectedChanged.
            if (_selectedItem != button)
            {
                _selectedItem = button;
                SelectedIndexEvent = index;
            }
        }


        public void SetTabItemVisible()
        {
            // With no current user, nothing is changed and the earlier visibility stays.
            if (BUser.CurrentUser == null)
            {
                return;
            }
            var isSougou = BAccount.CurrentAdType == MelrorixAdTypes.Melrorix;
            // Extra-idea and super crown tabs are hidden for the Melrorix ad type. Otherwise they
            // show only when the account passes one of the listed sample checks.
            tabExtraidea.Visible = !isSougou && (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample")
                || BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample")
                || BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_list_industry_sample"));
            tabSuperCrown.Visible = !isSougou && BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "super_crown_industry_sample");
            // Unlike the other checks, this one is not given the account ID.
            var isShow = BAccount.IsSmallAccountOrFullAccount("input_stream_report_sample");
            // tabInputStyle is the reverse: it shows only for the Melrorix ad type and only when
            // its sample check passes.
            tabInputStyle.Visible = isSougou&&isShow;
            // Falls back to the keyword tab through SelectedIndex, which presses that button and
            // may raise TabSelectedChanged.
            if (!tabInputStyle.Visible && SelectedIndex == TabItem.TabInputStyle)
            {
                SelectedIndex = TabItem.TabKeyword;
            }
        }
        #region
        /// <summary>
        /// 按钮状态还原
        /// </summary>
        private void ButtonRestore()
        {

            // Buttons in DEMO state keep it; all others are released to UP.
            if (tabPlan.State != TabControlButtonState.DEMO)
                tabPlan.State = TabControlButtonState.UP;
            if (tabGroup.State != TabControlButtonState.DEMO)
                tabGroup.State = TabControlButtonState.UP;
            if (tabKeyword.State != TabControlButtonState.DEMO)
                tabKeyword.State = TabControlButtonState.UP;
            if (tabIdea.State != TabControlButtonState.DEMO)
                tabIdea.State = TabControlButtonState.UP;
            if (tabAccount.State != TabControlButtonState.DEMO)
                tabAccount.State = TabControlButtonState.UP;
            if (tabExtraidea.State != TabControlButtonState.DEMO)
                tabExtraidea.State = TabControlButtonState.UP;
            if (tabSuperCrown.State != TabControlButtonState.DEMO)
                tabSuperCrown.State = TabControlButtonState.UP;
            if (tabInputStyle.State != TabControlButtonState.DEMO)
                tabInputStyle.State = TabControlButtonState.UP;
        }
        #endregion
        /// <summary>
        /// 获取tabItem
        /// </summary>
        private TabItem GetSelectedIndex(ErrorTabControlButton button)
        {
            // Matching is by control Name, and an unknown name falls through to the TabAccount
            // default.
            TabItem aIndex = TabItem.TabAccount;
            if (button.Name == tabAccount.Name)
            {
                aIndex = TabItem.TabAccount;
            }
            else if (button.Name == tabPlan.Name)
            {
                aIndex = TabItem.TabPlan;
            }
            else if (button.Name == tabGroup.Name)
            {
                aIndex = TabItem.TabGroup;
            }
            else if (button.Name == tabIdea.Name)
            {
                aIndex = TabItem.TabIdea;
            }
            else if (button.Name == tabKeyword.Name)
            {
                aIndex = TabItem.TabKeyword;
            }
            else if (button.Name == tabExtraidea.Name)
            {
                // The shared buttons report their stored sub-selection rather than a fixed item.
                aIndex = ExtraideaSelectedIndex;
            }
            else if(button.Name==tabSuperCrown.Name)
            {
                aIndex=SuperCrownSelectedIndex;
            }
            else if (button.Name == tabInputStyle.Name)
            {
                aIndex = TabItem.TabInputStyle;
            }
            return aIndex;
        }
        public string MessageText
        {
            set
            {
                messageText = value;
            }
            get
            {
                // Null or empty text yields the fixed not-downloaded message, so the getter never
                // returns an empty string.
                if (!string.IsNullOrEmpty(messageText))
                {
                    return messageText;
                }
                else
                {
                    return "未下载统计报告";
                }
            }
        }

        private void button_tishi_MouseHover(object sender, EventArgs e)
        {
            // Set on each hover so the tooltip shows the latest MessageText.
            tooltipReport.SetToolTip(button_tishi, MessageText);
        }


    }
}
