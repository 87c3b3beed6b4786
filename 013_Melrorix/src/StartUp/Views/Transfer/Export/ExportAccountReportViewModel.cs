/*
 * Backs the dialog where the user picks an account, a device, a time range and either the whole
 * account or chosen plans and groups before a report export. OnViewAttached resets the on-screen
 * options to their defaults and fills the account list from the logged-in users. The combo box and
 * radio handlers then change the selected account, the date range and which controls are enabled,
 * and AccountSelectionChanged reloads the tree view model taken from IoC in the constructor.
 * BtnNextClick verifies the chosen account's password and requires at least one plan when
 * plan/group mode is on. It then records the device choice and closes with a true result, leaving
 * ReportDeviceType, ReportRange, Planuuids, aUserReport and the date pickers as the dialog's
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Melrorix.StartUp.Models;
using Melrorix.Windows;
using Melrorix.Framework;
using RENNOTIA.BizConstants;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Bll;

namespace Melrorix.StartUp.Views.Transfer.Export
{
    public class ExportAccountReportViewModel : BaseViewModel
    {
        private ILogService _log;
        /// <summary>
        /// The account the report is for; BtnNextClick first sets it from the selected AccountID,
        /// then replaces it with the user returned by the password form.
        /// </summary>
        public MUser aUserReport { get; set; }
        /// <summary>
        /// Radio models for account scope, device and report type; OnViewAttached replaces each one
        /// with a fresh instance and sets which one in each group starts checked.
        /// </summary>
        public RadioButton SelectAllAccount { get; set; }
        public RadioButton SelectPlanAndGroup { get; set; }
        public RadioButton DeviceAll { get; set; }
        public RadioButton DevicePc { get; set; }
        public RadioButton DeviceMobile { get; set; }
        public RadioButton ExportDay { get; set; }
        public RadioButton ExportSummary { get; set; }
        /// <summary>
        /// Enabled while the summary report type is selected and disabled for the daily report,
        /// through rbExportSummary and rbExportDay.
        /// </summary>
        public CheckBoxModel MaterialProperty { get; set; }
        /// <summary>
        /// Plan IDs taken from the tree in plan/group mode; BtnNextClick assigns it only in that
        /// mode, so in whole-account mode it keeps whatever it held before.
        /// </summary>
        public List<string> Planuuids { get; set; }
        // 树型视图
        public ExportTreeViewModel ExportTreeViewModel
        {
            get
            {
                return _exportTreeViewModel;
            }
            set
            {
                _exportTreeViewModel = value;
                NotifyOfPropertyChange(() => ExportTreeViewModel);
            }
        }

        /// <summary>
        /// Backing fields for read-only properties; only OnViewAttached, BtnNextClick and
        /// TimeSelectionChanged change them.
        /// </summary>
        private RENNOTIA.Model.MelrorixEnum.ReportDevice _reportDeviceType;
        private RENNOTIA.Model.MelrorixEnum.ReportRange _reportRange;

        // 导出报告范围
        public RENNOTIA.Model.MelrorixEnum.ReportDevice ReportDeviceType { get { return _reportDeviceType; } }
        // 时间范围
        public RENNOTIA.Model.MelrorixEnum.ReportRange ReportRange { get { return _reportRange; } }

        // 时间下拉框列表
        private List<MyItem> _time = new List<MyItem>();
        /// <summary>
        /// Items for the time range combo box, loaded by OnViewAttached; TimeSelectionChanged
        /// converts each selected item's Value to an int.
        /// </summary>
        public List<MyItem> Time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                NotifyOfPropertyChange(() => Time);
            }
        }

        // 日历控件状态
        private bool _datePickerEnabled;
        /// <summary>
        /// True only while the custom range is selected; the two date-changed handlers validate
        /// only while it is true.
        /// </summary>
        public bool DatePickerEnabled
        {
            get
            {
                return _datePickerEnabled;
            }
            set
            {
                _datePickerEnabled = value;
                NotifyOfPropertyChange(() => DatePickerEnabled);
            }
        }

        // 起始日历
        private DateTime _startDatePicker;
        /// <summary>
        /// Start of the report range; the preset ranges overwrite both pickers, while the custom
        /// range leaves them for the user to edit.
        /// </summary>
        public DateTime StartDatePicker
        {
            get
            {
                return _startDatePicker;
            }
            set
            {
                _startDatePicker = value;
                NotifyOfPropertyChange(() => StartDatePicker);
            }
        }
        // 终止日历
        private DateTime _endDatePicker;
        public DateTime EndDatePicker
        {
            get
            {
                return _endDatePicker;
            }
            set
            {
                _endDatePicker = value;
                NotifyOfPropertyChange(() => EndDatePicker);
            }
        }

        // 报告时间范围
        public DateTimePair customerRange = new DateTimePair();
        public DateTimePair CustomerRange
        {
            get { return customerRange; }
            set { customerRange = value; }
        }

        // 树型控件状态
        private bool _treeViewEnabled;
        /// <summary>
        /// Turned off by rbSelectAllAccount and on by rbSelectPlanAndGroup, so the tree can only be
        /// used in plan/group mode.
        /// </summary>
        public bool TreeViewEnabled
        {
            get
            {
                return _treeViewEnabled;
            }
            set
            {
                _treeViewEnabled = value;
                NotifyOfPropertyChange(() => TreeViewEnabled);
            }
        }

        // 可选账户列表
        private List<MUser> _users = new List<MUser>();
        /// <summary>
        /// Account choices rebuilt in OnViewAttached, each a new MUser carrying only AccountID and
        /// Name.
        /// </summary>
        public List<MUser> Users
        {
            get
            {
                return _users;
            }
            set
            {
                _users = value;
                NotifyOfPropertyChange(() => Users);
            }
        }

        #region 账户ID

        private long _userIndex;
        /// <summary>
        /// Holds an AccountID rather than a position in Users; BtnNextClick looks the account up by
        /// this value.
        /// </summary>
        public long UserIndex
        {
            get
            {
                return _userIndex;
            }
            set
            {
                _userIndex = value;
                NotifyOfPropertyChange(() => UserIndex);
            }
        }

        #endregion

        #region Construction Initialize

        /// <summary>
        /// Replaced with the tree's current model each time BtnNextClick runs in plan/group mode.
        /// </summary>
        TreeViewModel m = new TreeViewModel();
        private MyMessageDialog m_Warning;
        private ExportTreeViewModel _exportTreeViewModel;

        public ExportAccountReportViewModel()
        {
            m_Warning = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt, DialogType.WARNING);
            _exportTreeViewModel = IoC.Get<ExportTreeViewModel>();
        }

        #endregion

        #region Method

        /// <summary>
        /// OnViewAttached
        /// </summary>
        /// <param name="view"></param>
        /// <param name="context"></param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // Defaults agree with the radios checked below: all devices, and the yesterday range.
            _reportDeviceType = RENNOTIA.Model.MelrorixEnum.ReportDevice.NoDevice;
            _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.yesterday;

            this.Time = CommonMethod.GetTime();

            // Pickers start at two days ago and yesterday, both at midnight, and stay disabled
            // until the custom range is chosen.
            this.StartDatePicker = System.DateTime.Today.AddDays(-2);
            this.EndDatePicker = System.DateTime.Today.AddDays(-1);

            this.DatePickerEnabled = false;

            SelectAllAccount = new RadioButton(false);
            SelectPlanAndGroup = new RadioButton(true);        // 默认选框是当前账户
            ExportDay = new RadioButton(false);
            DeviceAll = new RadioButton(true);
            DevicePc = new RadioButton(false);
            DeviceMobile = new RadioButton(false);
            ExportSummary = new RadioButton(true);
            MaterialProperty = new CheckBoxModel("", false, true);
            TreeViewEnabled = true;

            // Skips logged-in entries whose AccountID is 0.
            Users.Clear();
            foreach (MUser user in BUser.CurrentUsers)
            {
                if (user.AccountID != 0)
                {
                    Users.Add(new MUser { AccountID = user.AccountID, Name = user.Name });
                }
            }
            // Preselects the current user's account; with no current user, UserIndex keeps its
            // previous value.
            if (BUser.CurrentUser != null)
            {
                UserIndex = BUser.CurrentUser.AccountID;
            }
        }

        /// <summary>
        /// 报告-》下一步 按钮响应
        /// </summary>
        public void BtnNextClick()
        {
            #region 账户下拉框

            // Resolves the selected AccountID to a logged-in user; if none matches, the method
            // returns and the dialog stays open.
            long UserAccId = UserIndex;
            aUserReport = BUser.GetUserByAccountId(UserAccId); // 从所有已登录账户中查找

            if (aUserReport != null)
            {
                // 如果搜索同账户 则是当前账户 用不同的LoginUserDicsGet
                if (BUser.CurrentUser != null
                    && BUser.CurrentUser.Useruuid == aUserReport.Useruuid)
                {
                    aUserReport = BUser.LoginUserDicsGet(BUser.CurrentUser);
                }

                System.Windows.Forms.Form fm = new MyUserLogin(aUserReport); // 选定账户的密码验证
                // On OK the user object from the login form replaces aUserReport; on cancel the
                // method returns without closing, although aUserReport still holds the looked-up
                // user.
                if (System.Windows.Forms.DialogResult.OK == fm.ShowDialog())
                {
                    aUserReport = (fm as MyUserLogin).CurrentUser;
                    fm.Dispose();
                }
                else
                {
                    fm.Dispose();
                    return;
                }
            }
            else
            {
                return;
            }
            #endregion

            #region treeview
            if (SelectPlanAndGroup.IsChecked) // 如果不是全账户
            {
                m = _exportTreeViewModel.GetModel(); // treedata每打开一次就新建，因此存在上次的treedata
                Planuuids = m.Planuuids;

                // 弹出警告
                if (m.Planuuids.Count <= 0)
                {
                    // With no plan selected the user is warned and the dialog stays open.
                    System.Windows.Forms.Form mdl = new MyMessageDialog(Melrorix.Language.AppErrors.System_Title_Pompt, Melrorix.Language.AppErrors.MyExportAccount_SelPlanGroup_Content, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                    mdl.ShowDialog();
                    mdl.Dispose();
                    return;
                }
            }
            #endregion

            #region 导出设备
            // If none of the three device radios is checked, _reportDeviceType keeps the value set
            // by OnViewAttached or an earlier click.
            if (DeviceAll.IsChecked)
            {
                _reportDeviceType = RENNOTIA.Model.MelrorixEnum.ReportDevice.NoDevice;
            }
            else if (DevicePc.IsChecked)
            {
                _reportDeviceType = RENNOTIA.Model.MelrorixEnum.ReportDevice.PC;
            }
            else if (DeviceMobile.IsChecked)
            {
                _reportDeviceType = RENNOTIA.Model.MelrorixEnum.ReportDevice.Mobile;
            }
            #endregion

            // ExportAccountReportView:DialogResult == true
            base.TryClose(true);
        }

        /// <summary>
        /// 更换账户
        /// </summary>
        /// <param name="sender">UserNum</param>
        public void AccountSelectionChanged(object sender)
        {
            // Expects the account ComboBox as sender; its SelectedValue is an AccountID that
            // becomes the new UserIndex and, as a string, the key the tree reloads with.
            System.Windows.Controls.ComboBox cb = sender as System.Windows.Controls.ComboBox;
            var dbKey = BAccount.GetDBKey();
            dbKey.Key = cb.SelectedValue.MyToInt64().ToString();
            UserIndex = cb.SelectedValue.MyToInt64();
            this.ExportTreeViewModel.SetTreeView(dbKey);
        }

        /// <summary>
        /// 时间范围改变 日历控件的选取
        /// </summary>
        /// <param name="sender"></param>
        public void TimeSelectionChanged(object sender)
        {
            // Expects the time ComboBox as sender with a MyItem selected; its Value is converted
            // to an int and matched against ReportRange values.
            MyItem tmpItem = (sender as System.Windows.Controls.ComboBox).SelectedItem as MyItem;
            // Disabled first so only the custom case turns the pickers back on.
            this.DatePickerEnabled = false;
            int iValue = Convert.ToInt32(tmpItem.Value);
            switch (iValue)
            {
                case 2:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.yesterday;
                    // 昨天
                    this.StartDatePicker = System.DateTime.Today.AddDays(-1);
                    // Today at 00:00 minus one second is 23:59:59 yesterday, so the whole of
                    // yesterday is covered.
                    this.EndDatePicker = System.DateTime.Today.AddSeconds(-1);
                    break;
                case (int)RENNOTIA.Model.MelrorixEnum.ReportRange.lastSevenDays:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.lastSevenDays;
                    // 近7天
                    this.StartDatePicker = System.DateTime.Today.AddDays(-7);
                    // The end is again yesterday's last second, so the seven full days before
                    // today are covered.
                    this.EndDatePicker = System.DateTime.Today.AddSeconds(-1);
                    break;
                case (int)RENNOTIA.Model.MelrorixEnum.ReportRange.CurrentMonth:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.CurrentMonth;
                    // 本月
                    this.StartDatePicker = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
                    this.EndDatePicker = System.DateTime.Today.AddSeconds(-1);
                    break;
                case (int)RENNOTIA.Model.MelrorixEnum.ReportRange.LastMonth:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.LastMonth;
                    // 上个月
                    this.StartDatePicker = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(-1);
                    // The start is the first of the previous month and the end is one second
                    // before the first of this month, the last second of the previous month
                    // whatever its length.
                    this.EndDatePicker = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddSeconds(-1);
                    break;
                case (int)RENNOTIA.Model.MelrorixEnum.ReportRange.Customer:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.Customer;
                    // 自定义
                    this.DatePickerEnabled = true;
                    break;
                case (int)RENNOTIA.Model.MelrorixEnum.ReportRange.ThisWeek:
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.ThisWeek;
                    // DayOfWeek counts Sunday as 0; on a Wednesday (3) the offset is 1 - 3 - 7 =
                    // -9, giving the previous week's Monday, and the end is six days later, that
                    // week's Sunday at 00:00.
                    this.StartDatePicker = System.DateTime.Today.AddDays(1 - Convert.ToInt32(System.DateTime.Today.DayOfWeek) - 7);
                    this.EndDatePicker = this.StartDatePicker.AddDays(6);
                    break;
                default:
                    // Any other value falls back to the yesterday range without changing the
                    // pickers.
                    _reportRange = RENNOTIA.Model.MelrorixEnum.ReportRange.yesterday;
                    break;
            }
        }

        /// <summary>
        /// day
        /// 起始日历控件的选定
        /// </summary>
        /// <param name="sender"></param>
        public void StartSelectedDateChanged(object sender)
        {
            // Checks run only for the custom range, because the preset ranges set both pickers
            // together.
            if (this.DatePickerEnabled)
            {
                if (this.StartDatePicker > this.EndDatePicker)
                    {
                        System.Windows.Forms.MessageBox.Show("开始时间不能晚于结束时间", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        // A start after the end is reset to one day before the end.
                        this.StartDatePicker = this.EndDatePicker.AddDays(-1);
                        return;
                    }
                    // A start more than 365 days before today is clamped to exactly 365 days back,
                    // and the end is moved up to that day if it lay even earlier, so the start
                    // cannot pass the end.
                    if ((System.DateTime.Today - this.StartDatePicker).TotalDays > 365)
                    {
                        System.Windows.Forms.MessageBox.Show("自定义最大跨度不得超过一年", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        if (this.EndDatePicker < System.DateTime.Today.AddDays(-365))
                        {
                            this.EndDatePicker = System.DateTime.Today.AddDays(-365);
                        }
                        this.StartDatePicker = System.DateTime.Today.AddDays(-365);
                        return;
                    }
                }
        }

        /// <summary>
        /// day
        /// 结束日历控件的选定
        /// </summary>
        /// <param name="sender"></param>
        public void EndSelectedDateChanged(object sender)
        {
            if (this.DatePickerEnabled)
            {
                // The end may be at most yesterday at 00:00; anything later is reset to yesterday.
                if (this.EndDatePicker > System.DateTime.Today.AddDays(-1))
                {
                    System.Windows.Forms.MessageBox.Show("结束时间不能晚于昨日", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.EndDatePicker = System.DateTime.Today.AddDays(-1);
                    return;
                }
                // An end before the start is set equal to the start, giving a one-day range.
                if (this.EndDatePicker < this.StartDatePicker)
                {
                    System.Windows.Forms.MessageBox.Show("开始时间不能晚于结束时间", "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.EndDatePicker = this.StartDatePicker;
                    return;
                }
            }
        }

        /// <summary>
        /// 选择导出账户
        /// 全账户 or 计划推广组
        /// </summary>
        #region 全账户or计划推广组

        public void rbSelectAllAccount()
        {
            // Whole-account export needs no plan choice, so the tree is disabled and BtnNextClick
            // skips its plan check.
            TreeViewEnabled = false;
        }

        public void rbSelectPlanAndGroup()//只有在view中has custom event时才写
        {
            TreeViewEnabled = true;
        }
        #endregion

        /// <summary>
        /// 导出报告选项日明细or账户汇总
        /// </summary>
        #region 导出日报告or账户汇总

        public void rbExportDay()
        {
            // The daily detail export turns the MaterialProperty option off; the summary export
            // turns it back on.
            MaterialProperty.IsEnabled = false;
        }
        public void rbExportSummary()
        {
            MaterialProperty.IsEnabled = true;
        }
        #endregion

        /// <summary>
        /// 报告 -> 关闭
        /// </summary>
        public void BtnCloseClick()
        {
            // Closes with a false dialog result, then forces a full garbage collection.
            base.TryClose(false);
            System.GC.Collect();
        }

        #endregion
    }
}
