/*
 * A row of tab buttons that tracks which TabItem is selected. A click, or a write to SelectedIndex
 * through ButtonRefresh, goes through tabButton_Click. That method maps the button to a TabItem,
 * lets PreTabSelected handlers veto the change, sets every button UP except the chosen one, and
 * raises TabSelectedChanged when the chosen button changes. The extra-idea and super-crown buttons
 * each stand for several TabItems: a click reports the sub-item stored in ExtraideaSelectedIndex
 * or SuperCrownSelectedIndex, and the button's error icon is the OR of four per-sub-item flags.
 * SetTabItemVisible hides or shows tabs from the current account, and a small button shows the
 * report date range as a tooltip.
 */
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    public class TabControlBar : UserControl
    {
        public delegate void TabMessage_Event(object obj);

        /// <summary>
        /// Receives the TabItem that was just stored as the selection.
        /// </summary>
        public delegate void TabSelectedChanged_Event(TabItem aTabItem);

        /// <summary>
        /// This flag and the next three hold the error state of the sub-items behind tabExtraidea;
        /// isExtraideaOn ORs them into one icon.
        /// </summary>
        private bool isCrownStyleError;

        private bool isMbCrownCommonKeywordError;

        private bool isPcCrownCommonKeywordError;

        private bool isMbCrownListError;

        /// <summary>
        /// This flag and the next three hold the error state of the super-crown sub-items;
        /// isSuperCrownOn ORs them into one icon.
        /// </summary>
        private bool isPcSupercrownideaError;

        private bool isMbSupercrownideaError;

        private bool isPcSupercrownkeywordError;

        private bool isMbSupercrownkeywordError;

        /// <summary>
        /// The button last made DOWN by tabButton_Click. It is null until the first call, even
        /// though tabAccount starts DOWN, so the first call for tabAccount still counts as a
        /// change.
        /// </summary>
        private ErrorTabControlButton _selectedItem;

        public TabControlBar.TabMessage_Event TabMessage_Click;

        private IContainer components;

        private TabControlBarBackGround tabControlBarBackGround1;

        private ErrorTabControlButton tabPlan;

        private ErrorTabControlButton tabGroup;

        private ErrorTabControlButton tabKeyword;

        private ErrorTabControlButton tabIdea;

        private ErrorTabControlButton tabAccount;

        private ErrorTabControlButton tabExtraidea;

        private Button button_tishi;

        private ErrorTabControlButton tabSuperCrown;

        private ToolTip tooltipReport;

        private ErrorTabControlButton tabInputStyle;

        /// <summary>
        /// These getters expose the buttons so callers can set Img or Text on them directly.
        /// </summary>
        public ErrorTabControlButton TabPlan
        {
            get
            {
                return this.tabPlan;
            }
        }

        public ErrorTabControlButton TabGroup
        {
            get
            {
                return this.tabGroup;
            }
        }

        public ErrorTabControlButton TabIdea
        {
            get
            {
                return this.tabIdea;
            }
        }

        public ErrorTabControlButton TabExtraidea
        {
            get
            {
                return this.tabExtraidea;
            }
        }

        public ErrorTabControlButton TabSuperCrown
        {
            get
            {
                return this.tabSuperCrown;
            }
        }

        public ErrorTabControlButton TabKeyword
        {
            get
            {
                return this.tabKeyword;
            }
        }

        public ErrorTabControlButton TabInputStyle
        {
            get
            {
                return this.tabInputStyle;
            }
        }

        /// <summary>
        /// Starts as TabAccount to match the tabAccount button, which is DOWN when the bar is
        /// built.
        /// </summary>
        private TabItem _selectIndex = TabItem.TabAccount;
        /// <summary>
        /// The TabItem reported when tabSuperCrown is clicked. Changing it does nothing until the
        /// next click.
        /// </summary>
        private TabItem superCrownSelectedIndex = TabItem.TabPcSuperCrownkeyword;
        private TabItem extraideaSelectedIndex = TabItem.TabExtraidea;
        /// <summary>
        /// While this is empty, MessageText returns its fixed fallback text.
        /// </summary>
        private string messageText = string.Empty;

        /// <summary>
        /// Raised from the SelectedIndexEvent setter, after the new value has been stored.
        /// </summary>
        public event TabControlBar.TabSelectedChanged_Event TabSelectedChanged;

        /// <summary>
        /// Raised in tabButton_Click before any button state changes, so a handler that sets
        /// Prevent leaves the buttons as they were.
        /// </summary>
        public event EventHandler<PreTabSelectedEventArgs> PreTabSelected;

        /// <summary>
        /// Stores isOn for one extra-idea sub-item and returns true if any of the four flags is
        /// set. Other items leave the flags as they are. Example: setting TabPCCrownCommonKey to
        /// true and then TabExtraidea to false still returns true.
        /// </summary>
        private bool isExtraideaOn(TabItem item, bool isOn)
        {
            switch (item)
            {
                case TabItem.TabExtraidea:
                    this.isCrownStyleError = isOn;
                    break;
                case TabItem.TabPCCrownCommonKey:
                    this.isPcCrownCommonKeywordError = isOn;
                    break;
                case TabItem.TabMobileCrownCommonKey:
                    this.isMbCrownCommonKeywordError = isOn;
                    break;
                case TabItem.TabMobileCrownList:
                    this.isMbCrownListError = isOn;
                    break;
            }
            return this.isCrownStyleError || this.isMbCrownCommonKeywordError || this.isPcCrownCommonKeywordError || this.isMbCrownListError;
        }

        /// <summary>
        /// Same scheme as isExtraideaOn, for the four super-crown sub-items.
        /// </summary>
        private bool isSuperCrownOn(TabItem item, bool isOn)
        {
            switch (item)
            {
                case TabItem.TabPcSuperCrownidea:
                    this.isPcSupercrownideaError = isOn;
                    break;
                case TabItem.TabPcSuperCrownkeyword:
                    this.isPcSupercrownkeywordError = isOn;
                    break;
                case TabItem.TabMobileSuperCrownidea:
                    this.isMbSupercrownideaError = isOn;
                    break;
                case TabItem.TabMobileSuperCrownkeyword:
                    this.isMbSupercrownkeywordError = isOn;
                    break;
            }
            return this.isPcSupercrownideaError || this.isMbSupercrownideaError || this.isPcSupercrownkeywordError || this.isMbSupercrownkeywordError;
        }

        /// <summary>
        /// Shows or clears the error image on the button that owns the item. Work is queued with
        /// BeginInvoke, so a worker thread may call this, but the change happens later on the UI
        /// thread. BeginInvoke needs the control's handle to exist. TabAccount and TabPCCrownList
        /// are ignored, and TabInputStyle falls to default with no image.
        /// </summary>
        public void UpdateTabError(TabItem item, bool isOn)
        {
            base.BeginInvoke(new MyDelegate(delegate
            {
                switch (item)
                {
                    case TabItem.TabAccount:
                    case TabItem.TabPCCrownList:
                        break;
                    case TabItem.TabPlan:
                        tabPlan.Img = isOn ? global::Melrorix.MyControl.Properties.Resources.error : null;
                        this.tabPlan.Refresh();
                        break;
                    case TabItem.TabGroup:
                        tabGroup.Img = isOn ? global::Melrorix.MyControl.Properties.Resources.error : null;
                        this.tabGroup.Refresh();
                        break;
                    case TabItem.TabIdea:
                        tabIdea.Img = isOn ?  global::Melrorix.MyControl.Properties.Resources.error : null;
                        this.tabIdea.Refresh();
                        break;
                    case TabItem.TabExtraidea:
                    case TabItem.TabMobileCrownCommonKey:
                    case TabItem.TabPCCrownCommonKey:
                    case TabItem.TabMobileCrownList:
                        // The four sub-items share one image, so it is cleared only when all four
                        // flags are false.
                        TabExtraidea.Img = isExtraideaOn(item, isOn) ?  global::Melrorix.MyControl.Properties.Resources.error : null;
                        TabExtraidea.Refresh();
                        break;
                    case TabItem.TabPcSuperCrownidea:
                    case TabItem.TabMobileSuperCrownidea:
                    case TabItem.TabPcSuperCrownkeyword:
                    case TabItem.TabMobileSuperCrownkeyword:
                        TabSuperCrown.Img = isSuperCrownOn(item, isOn) ? global::Melrorix.MyControl.Properties.Resources.error : null;
                        TabSuperCrown.Refresh();
                        break;
                    case TabItem.TabKeyword:
                        this.tabKeyword.Img = isOn ? global::Melrorix.MyControl.Properties.Resources.error : null;
                        this.tabKeyword.Refresh();
                        break;
                    default:
                        break;
                }
            }));
        }

        /// <summary>
        /// Either date left at default(DateTime) clears the text, so the tooltip falls back to its
        /// fixed message. Otherwise the text is the device label plus the report suffix, then the
        /// begin and end short dates (current culture) joined by the separator.
        /// </summary>
        public void UpdateTabReportDate(RENNOTIA.Model.MelrorixEnum.ReportDevice device, DateTime beginDate, DateTime endDate)
        {
            if (beginDate == default(DateTime) || endDate == default(DateTime))
            {
                MessageText = string.Empty;
            }
            else
            {
                string message = string.Format("{0}{1}至{2}", ModelService.GetValue.DeviceTypeValue(device) + "报告", beginDate.ToShortDateString(), endDate.ToShortDateString());
                MessageText = message;
            }
        }

        /// <summary>
        /// These Text and Enabled properties read and write the matching button directly. A
        /// disabled button takes no user clicks, but SelectedIndex can still select it through
        /// ButtonRefresh.
        /// </summary>
        public string tabPlanText
        {
            get
            {
                return this.tabPlan.Text;
            }
            set
            {
                this.tabPlan.Text = value;
            }
        }

        public string tabGroupText
        {
            get
            {
                return this.tabGroup.Text;
            }
            set
            {
                this.tabGroup.Text = value;
            }
        }

        public string tabKeywordText
        {
            get
            {
                return this.tabKeyword.Text;
            }
            set
            {
                this.tabKeyword.Text = value;
            }
        }

        public string tabInputStyleText
        {
            get
            {
                return this.tabInputStyle.Text;
            }
            set
            {
                this.tabInputStyle.Text = value;
            }
        }

        public string tabAccountText
        {
            get
            {
                return this.tabAccount.Text;
            }
            set
            {
                this.tabAccount.Text = value;
            }
        }

        public string tabIdeaText
        {
            get
            {
                return this.tabIdea.Text;
            }
            set
            {
                this.tabIdea.Text = value;
            }
        }

        public string tabExtraideaText
        {
            get
            {
                return this.tabExtraidea.Text;
            }
            set
            {
                this.tabExtraidea.Text = value;
            }
        }
        /// <summary>
        /// Despite the name, this reads and writes the text of the super-crown button.
        /// </summary>
        public string tabSuperCrownideaText
        {
            get
            {
                return this.tabSuperCrown.Text;
            }
            set
            {
                this.tabSuperCrown.Text = value;
            }
        }
        public bool tabExtraideaEnable
        {
            get
            {
                return this.tabExtraidea.Enabled;
            }
            set
            {
                this.tabExtraidea.Enabled = value;
            }
        }

        public bool tabSuperCrownideaEnable
        {
            get
            {
                return this.tabSuperCrown.Enabled;
            }
            set
            {
                this.tabSuperCrown.Enabled = value;
            }
        }

        public bool tabPlanEnable
        {
            get
            {
                return this.tabPlan.Enabled;
            }
            set
            {
                this.tabPlan.Enabled = value;
            }
        }

        public bool tabGroupEnable
        {
            get
            {
                return this.tabGroup.Enabled;
            }
            set
            {
                this.tabGroup.Enabled = value;
            }
        }

        public bool tabKeywordEnable
        {
            get
            {
                return this.tabKeyword.Enabled;
            }
            set
            {
                this.tabKeyword.Enabled = value;
            }
        }

        public bool tabAccountEnable
        {
            get
            {
                return this.tabAccount.Enabled;
            }
            set
            {
                this.tabAccount.Enabled = value;
            }
        }

        public bool tabIdeaEnable
        {
            get
            {
                return this.tabIdea.Enabled;
            }
            set
            {
                this.tabIdea.Enabled = value;
            }
        }

        public bool tabInputStyleEnable
        {
            get
            {
                return this.tabInputStyle.Enabled;
            }
            set
            {
                this.tabInputStyle.Enabled = value;
            }
        }

        /// <summary>
        /// Hidden from the designer and read-only; it is null until tabButton_Click first records a
        /// button.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), ReadOnly(true)]
        public ErrorTabControlButton SelectedItem
        {
            get
            {
                return this._selectedItem;
            }
        }

        /// <summary>
        /// Stores the value and then simulates a click on the owning button. PreTabSelected
        /// therefore already sees the new value as PreTabItem. Example: the extra-idea button is
        /// selected and TabPCCrownCommonKey is set; the value stays stored, but the click reports
        /// ExtraideaSelectedIndex for the same button, so no TabSelectedChanged is raised.
        /// TabInputStyle is stored but moves no button, because ButtonRefresh does not handle it.
        /// </summary>
        public TabItem SelectedIndex
        {
            get
            {
                return this._selectIndex;
            }
            set
            {
                this._selectIndex = value;
                this.ButtonRefresh();
            }
        }

        /// <summary>
        /// Raises TabSelectedChanged and then runs ButtonRefresh. That calls tabButton_Click again,
        /// which stops because _selectedItem already matches. PreTabSelected is raised a second
        /// time with equal PreTabItem and NextTabItem.
        /// </summary>
        public TabItem SelectedIndexEvent
        {
            get
            {
                return this._selectIndex;
            }
            set
            {
                this._selectIndex = value;
                if (this.TabSelectedChanged != null)
                {
                    this.TabSelectedChanged(this._selectIndex);
                }
                this.ButtonRefresh();
            }
        }

        /// <summary>
        /// Plain storage; no refresh and no event.
        /// </summary>
        public TabItem SuperCrownSelectedIndex
        {
            get { return superCrownSelectedIndex; }
            set { superCrownSelectedIndex = value; }
        }

        public TabItem ExtraideaSelectedIndex
        {
            get { return extraideaSelectedIndex; }
            set { extraideaSelectedIndex = value; }
        }

        /// <summary>
        /// Forces tabAccount DOWN to agree with the initial _selectIndex of TabAccount.
        /// </summary>
        public TabControlBar()
        {
            this.InitializeComponent();
            this.tabAccount.State = TabControlButtonState.DOWN;
        }

        /// <summary>
        /// Maps _selectIndex to the button that owns it and runs the click path for that button.
        /// Values not listed, such as TabInputStyle, do nothing.
        /// </summary>
        private void ButtonRefresh()
        {
            switch (this._selectIndex)
            {
                case TabItem.TabPlan:
                    this.tabButton_Click(this.tabPlan, new EventArgs());
                    break;
                case TabItem.TabGroup:
                    this.tabButton_Click(this.tabGroup, new EventArgs());
                    break;
                case TabItem.TabKeyword:
                    this.tabButton_Click(this.tabKeyword, new EventArgs());
                    break;
                case TabItem.TabIdea:
                    this.tabButton_Click(this.tabIdea, new EventArgs());
                    break;
                case TabItem.TabExtraidea:
                case TabItem.TabMobileCrownCommonKey:
                case TabItem.TabPCCrownCommonKey:
                case TabItem.TabPCCrownList:
                case TabItem.TabMobileCrownList:
                    this.tabButton_Click(this.TabExtraidea, new EventArgs());
                    break;
                case TabItem.TabPcSuperCrownidea:
                case TabItem.TabMobileSuperCrownidea:
                case TabItem.TabPcSuperCrownkeyword:
                case TabItem.TabMobileSuperCrownkeyword:
                        this.tabButton_Click(this.TabSuperCrown, new EventArgs());
                    break;
                case TabItem.TabAccount:
                    this.tabButton_Click(this.tabAccount, new EventArgs());
                    break;
            }
        }

        /// <summary>
        /// The sender must be an ErrorTabControlButton. Otherwise the as cast yields null and
        /// GetSelectedIndex throws reading button.Name.
        /// </summary>
        private void tabButton_Click(object sender, EventArgs e)
        {
            ErrorTabControlButton errorTabControlButton = sender as ErrorTabControlButton;

            TabItem selectedIndex = this.GetSelectedIndex(errorTabControlButton);

            if (this.PreTabSelected != null)
            {
                // A fresh args object each time, so Prevent starts false and only a handler can
                // set it to true.
                PreTabSelectedEventArgs preTabSelectedEventArgs = new PreTabSelectedEventArgs();
                preTabSelectedEventArgs.PreTabItem = this._selectIndex;
                preTabSelectedEventArgs.NextTabItem = selectedIndex;
                this.PreTabSelected(this, preTabSelectedEventArgs);
                if (preTabSelectedEventArgs.Prevent)
                {
                    return;
                }
            }
            // Setting every button UP first keeps exactly one button DOWN.
            this.ButtonRestore();
            errorTabControlButton.State = TabControlButtonState.DOWN;
            // _selectedItem must be set before SelectedIndexEvent. Its setter re-enters this
            // method through ButtonRefresh, and this check is what ends that loop.
            if (this._selectedItem != errorTabControlButton)
            {
                this._selectedItem = errorTabControlButton;
                this.SelectedIndexEvent = selectedIndex;
            }
        }

        /// <summary>
        /// Does nothing when no user is logged in. flag is true for a mobile account.
        /// </summary>
        public void SetTabItemVisible()
        {
            if (BUser.CurrentUser == null)
            {
                return;
            }
            bool flag = BAccount.CurrentAdType == MelrorixAdTypes.MobileAccount;
            // The extra-idea tab shows only for a non-mobile account that passes at least one of
            // the three sample checks.
            tabExtraidea.Visible = !flag && (BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample")
                || BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_commonkey_sample") || BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "crown_list_industry_sample"));
            tabSuperCrown.Visible = (!flag && BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "super_crown_industry_sample"));
            // This overload is called without an account ID.
            bool isInputStyleOn = BAccount.IsSmallAccountOrFullAccount("input_stream_report_sample");
            // Visible only for a mobile account that also passes the input-style check.
            tabInputStyle.Visible = !flag ? false : isInputStyleOn;
            // Control.Visible reads false while a parent is hidden, so this fallback to the
            // keyword tab can also run before the bar is shown.
            if (!tabInputStyle.Visible && SelectedIndex == TabItem.TabInputStyle)
            {
                SelectedIndex = TabItem.TabKeyword;
            }
        }

        /// <summary>
        /// Puts all eight tab buttons UP. A button is written only if it is not already UP.
        /// </summary>
        private void ButtonRestore()
        {
            if (this.tabPlan.State != TabControlButtonState.UP)
            {
                this.tabPlan.State = TabControlButtonState.UP;
            }
            if (this.tabGroup.State != TabControlButtonState.UP)
            {
                this.tabGroup.State = TabControlButtonState.UP;
            }
            if (this.tabKeyword.State != TabControlButtonState.UP)
            {
                this.tabKeyword.State = TabControlButtonState.UP;
            }
            if (this.tabIdea.State != TabControlButtonState.UP)
            {
                this.tabIdea.State = TabControlButtonState.UP;
            }
            if (this.tabAccount.State != TabControlButtonState.UP)
            {
                this.tabAccount.State = TabControlButtonState.UP;
            }
            if (this.tabExtraidea.State != TabControlButtonState.UP)
            {
                this.tabExtraidea.State = TabControlButtonState.UP;
            }
            if (this.tabSuperCrown.State != TabControlButtonState.UP)
            {
                this.tabSuperCrown.State = TabControlButtonState.UP;
            }
            if (this.tabInputStyle.State != TabControlButtonState.UP)
            {
                this.tabInputStyle.State = TabControlButtonState.UP;
            }
        }

        /// <summary>
        /// Matches buttons by Name, not by reference. An unknown name falls back to TabAccount. The
        /// two grouped buttons return their stored sub-item instead of a fixed value.
        /// </summary>
        private TabItem GetSelectedIndex(ErrorTabControlButton button)
        {
            TabItem result = TabItem.TabAccount;
            if (button.Name == this.tabAccount.Name)
            {
                result = TabItem.TabAccount;
            }
            else if (button.Name == this.tabPlan.Name)
            {
                result = TabItem.TabPlan;
            }
            else if (button.Name == this.tabGroup.Name)
            {
                result = TabItem.TabGroup;
            }
            else if (button.Name == this.tabIdea.Name)
            {
                result = TabItem.TabIdea;
            }
            else if (button.Name == this.tabKeyword.Name)
            {
                result = TabItem.TabKeyword;
            }
            else if (button.Name == this.tabExtraidea.Name)
            {
                result = this.ExtraideaSelectedIndex;
            }
            else if (button.Name == this.tabSuperCrown.Name)
            {
                result = this.SuperCrownSelectedIndex;
            }
            else if (button.Name == this.tabInputStyle.Name)
            {
                result = TabItem.TabInputStyle;
            }
            return result;
        }

        public string MessageText
        {
            get
            {
                // A null or empty value gives the fixed Chinese fallback text.
                if (!string.IsNullOrEmpty(this.messageText))
                {
                    return this.messageText;
                }
                return "未下载统计报告";
            }
            set
            {
                this.messageText = value;
            }
        }

        /// <summary>
        /// Reads MessageText on every hover, so the tooltip follows the latest call to
        /// UpdateTabReportDate.
        /// </summary>
        private void button_tishi_MouseHover(object sender, EventArgs e)
        {
            tooltipReport.SetToolTip(button_tishi, this.MessageText);
        }

        /// <summary>
        /// components owns tooltipReport. The child controls are disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Left-docked controls are placed from the last added to the first, so from left to right
        /// the tabs run keyword, idea, input style, extra idea, super crown, group, plan, account,
        /// which matches their Location values. A hidden tab gives up its slot. button_tishi sits
        /// over the right end, anchored right.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.button_tishi = new Button();
            this.tooltipReport = new ToolTip(this.components);
            this.tabAccount = new ErrorTabControlButton();
            this.tabPlan = new ErrorTabControlButton();
            this.tabGroup = new ErrorTabControlButton();
            this.tabSuperCrown = new ErrorTabControlButton();
            this.tabExtraidea = new ErrorTabControlButton();
            this.tabIdea = new ErrorTabControlButton();
            this.tabKeyword = new ErrorTabControlButton();
            this.tabControlBarBackGround1 = new TabControlBarBackGround();
            this.tabInputStyle = new ErrorTabControlButton();
            base.SuspendLayout();
            this.button_tishi.Anchor = AnchorStyles.Right;
            this.button_tishi.AutoSize = true;
            this.button_tishi.BackColor = Color.FromArgb(242, 250, 255);
            this.button_tishi.Cursor = Cursors.Default;
            this.button_tishi.FlatAppearance.BorderSize = 0;
            this.button_tishi.FlatStyle = FlatStyle.Flat;
            this.button_tishi.ForeColor = Color.Black;
            this.button_tishi.Location = new Point(757, 5);
            this.button_tishi.Margin = new Padding(0);
            this.button_tishi.Name = "button_tishi";
            this.button_tishi.Size = new Size(63, 25);
            this.button_tishi.TabIndex = 8;
            this.button_tishi.Text = "本地报告";
            this.button_tishi.TextAlign = ContentAlignment.MiddleRight;
            this.button_tishi.UseVisualStyleBackColor = false;
            this.button_tishi.MouseHover += new EventHandler(this.button_tishi_MouseHover);

            this.tabAccount.BorderAnchor = AnchorStyles.Bottom;
            this.tabAccount.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabAccount.Dock = DockStyle.Left;
            this.tabAccount.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabAccount.ForeColor = Color.Black;
            this.tabAccount.ImageLocation = new Point(69, 12);
            this.tabAccount.Img = null;
            this.tabAccount.Location = new Point(700, 0);
            this.tabAccount.Name = "tabAccount";
            this.tabAccount.Size = new Size(100, 35);
            this.tabAccount.State = TabControlButtonState.DOWN;
            this.tabAccount.TabIndex = 7;
            this.tabAccount.Text = "账 户";
            this.tabAccount.Click += new EventHandler(this.tabButton_Click);
            this.tabPlan.BorderAnchor = AnchorStyles.Bottom;
            this.tabPlan.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabPlan.Dock = DockStyle.Left;
            this.tabPlan.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabPlan.ForeColor = SystemColors.ControlText;
            this.tabPlan.ImageLocation = new Point(78, 12);
            this.tabPlan.Img = null;
            this.tabPlan.Location = new Point(600, 0);
            this.tabPlan.Name = "tabPlan";
            this.tabPlan.Size = new Size(100, 35);
            this.tabPlan.State = TabControlButtonState.UP;
            this.tabPlan.TabIndex = 1;
            this.tabPlan.Text = "推广计划";
            this.tabPlan.Click += new EventHandler(this.tabButton_Click);
            this.tabGroup.BorderAnchor = AnchorStyles.Bottom;
            this.tabGroup.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabGroup.Dock = DockStyle.Left;
            this.tabGroup.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabGroup.ForeColor = SystemColors.ControlText;
            this.tabGroup.ImageLocation = new Point(70, 12);
            this.tabGroup.Img = null;
            this.tabGroup.Location = new Point(500, 0);
            this.tabGroup.Name = "tabGroup";
            this.tabGroup.Size = new Size(100, 35);
            this.tabGroup.State = TabControlButtonState.UP;
            this.tabGroup.TabIndex = 2;
            this.tabGroup.Text = "推广组";
            this.tabGroup.Click += new EventHandler(this.tabButton_Click);
            //超级皇冠
            this.tabSuperCrown.BorderAnchor = AnchorStyles.Bottom;
            this.tabSuperCrown.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabSuperCrown.Dock = DockStyle.Left;
            this.tabSuperCrown.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabSuperCrown.ForeColor = SystemColors.ControlText;
            this.tabSuperCrown.ImageLocation = new Point(77, 12);
            this.tabSuperCrown.Img = null;
            this.tabSuperCrown.Location = new Point(400, 0);
            this.tabSuperCrown.Name = "tabSuperCrown";
            this.tabSuperCrown.Size = new Size(100, 35);
            this.tabSuperCrown.State = TabControlButtonState.UP;
            this.tabSuperCrown.TabIndex = 10;
            this.tabSuperCrown.Text = "超级皇冠";
            this.tabSuperCrown.Click += new EventHandler(this.tabButton_Click);
            //附加创意
            this.tabExtraidea.BorderAnchor = AnchorStyles.Bottom;
            this.tabExtraidea.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabExtraidea.Dock = DockStyle.Left;
            this.tabExtraidea.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabExtraidea.ForeColor = SystemColors.ControlText;
            this.tabExtraidea.ImageLocation = new Point(77, 12);
            this.tabExtraidea.Img = null;
            this.tabExtraidea.Location = new Point(300, 0);
            this.tabExtraidea.Name = "tabExtraidea";
            this.tabExtraidea.Size = new Size(100, 35);
            this.tabExtraidea.State = TabControlButtonState.UP;
            this.tabExtraidea.TabIndex = 9;
            this.tabExtraidea.Text = "附加创意";
            this.tabExtraidea.Click += new EventHandler(this.tabButton_Click);
            this.tabIdea.BorderAnchor = AnchorStyles.Bottom;
            this.tabIdea.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabIdea.Dock = DockStyle.Left;
            this.tabIdea.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabIdea.ForeColor = SystemColors.ControlText;
            this.tabIdea.ImageLocation = new Point(68, 12);
            this.tabIdea.Img = null;
            this.tabIdea.Location = new Point(100, 0);
            this.tabIdea.Name = "tabIdea";
            this.tabIdea.Size = new Size(100, 35);
            this.tabIdea.State = TabControlButtonState.UP;
            this.tabIdea.TabIndex = 4;
            this.tabIdea.Text = "创 意";
            this.tabIdea.Click += new EventHandler(this.tabButton_Click);
            this.tabKeyword.BorderAnchor = AnchorStyles.Bottom;
            this.tabKeyword.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabKeyword.Dock = DockStyle.Left;
            this.tabKeyword.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabKeyword.ForeColor = SystemColors.ControlText;
            this.tabKeyword.ImageLocation = new Point(71, 12);
            this.tabKeyword.Img = null;
            this.tabKeyword.Location = new Point(0, 0);
            this.tabKeyword.Name = "tabKeyword";
            this.tabKeyword.Size = new Size(100, 35);
            this.tabKeyword.State = TabControlButtonState.UP;
            this.tabKeyword.TabIndex = 3;
            this.tabKeyword.Text = "关键词";
            this.tabKeyword.Click += new EventHandler(this.tabButton_Click);
            this.tabControlBarBackGround1.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabControlBarBackGround1.Dock = DockStyle.Fill;
            this.tabControlBarBackGround1.DrawBorder = false;
            this.tabControlBarBackGround1.Location = new Point(0, 0);
            this.tabControlBarBackGround1.Margin = new Padding(0);
            this.tabControlBarBackGround1.Name = "tabControlBarBackGround1";
            this.tabControlBarBackGround1.Size = new Size(825, 35);
            this.tabControlBarBackGround1.TabIndex = 0;
            this.tabControlBarBackGround1.Text = "tabControlBarBackGround1";
            this.tabInputStyle.BorderAnchor = AnchorStyles.Bottom;
            this.tabInputStyle.BottomColor = Color.FromArgb(242, 250, 255);
            this.tabInputStyle.Dock = DockStyle.Left;
            this.tabInputStyle.Font = new Font("宋体", 9f, FontStyle.Bold, GraphicsUnit.Point, 134);
            this.tabInputStyle.ForeColor = SystemColors.ControlText;
            this.tabInputStyle.ImageLocation = new Point(77, 12);
            this.tabInputStyle.Img = null;
            this.tabInputStyle.Location = new Point(200, 0);
            this.tabInputStyle.Name = "tabInputStyle";
            this.tabInputStyle.Size = new Size(100, 35);
            this.tabInputStyle.State = TabControlButtonState.UP;
            this.tabInputStyle.TabIndex = 11;
            this.tabInputStyle.Text = "高级样式";
            this.tabInputStyle.Visible = false;
            this.tabInputStyle.Click += new EventHandler(this.tabButton_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.button_tishi);
            base.Controls.Add(this.tabAccount);
            base.Controls.Add(this.tabPlan);
            base.Controls.Add(this.tabGroup);
            base.Controls.Add(this.tabSuperCrown);
            base.Controls.Add(this.tabExtraidea);
            base.Controls.Add(this.tabInputStyle);
            base.Controls.Add(this.tabIdea);
            base.Controls.Add(this.tabKeyword);
            base.Controls.Add(this.tabControlBarBackGround1);
            base.Name = "TabControlBar";
            base.Size = new Size(825, 35);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }



}
