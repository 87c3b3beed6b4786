/*
 * Backs the customer-report options dialog, which records whether to include the report, which
 * devices it covers and which period it spans. OnViewAttached resets every option each time a view
 * attaches. The radio, SelectionChanged and DateChanged handlers then update the private fields
 * and the bound enable flags, and the two date handlers clamp the custom range as it is edited.
 * BtnOkClick copies the custom dates into CustomerRange and closes with a true result, leaving the
 * choices readable through the getter-only properties; BtnCloseClick closes with false.
 */
using Melrorix.Windows;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using ComboBox = System.Windows.Controls.ComboBox;
using MessageBox = System.Windows.Forms.MessageBox;
namespace Melrorix.StartUp.Views.Report
{
    //客户报告选择界面的数据处理和逻辑.
    public class ReportSelectViewModel : BaseViewModel
    {
        #region  [ Private fields ]
        /// <summary>
        /// These two fields are written only by OnViewAttached and the SelectionChanged handlers
        /// and are exposed through getter-only properties, so the view cannot set the device type
        /// or period directly.
        /// </summary>
        private ReportDevice _reportDeviceType; //设备类型                
        private ReportRange _reportRange; //报告周期    
        /// <summary>
        /// Filled only by BtnOkClick when the period is CustomDate; for any other period it keeps
        /// whatever dates it already holds.
        /// </summary>
        public DateTimePair customerRange = new DateTimePair();
        private bool _isShowReport = true;
        private List<MyItem> _time;
        private List<MyItem> _deviceType;
        private Visibility _visibility;
        private bool _cbEnabled;
        private bool _datePickerEnabled;
        private DateTime _startDatePicker;
        private DateTime _endDatePicker;
        #endregion

        #region [ Properties    ]
        /// <summary>
        /// 账户权限.
        /// </summary>
        ReportAuthority reportAuthority { get; set; }
        /// <summary>
        /// 自定义时间.
        /// </summary>
        public DateTimePair CustomerRange
        {
            get { return customerRange; }
            set { customerRange = value; }
        }
        /// <summary>
        /// 生成报告包含的设备类型.
        /// </summary>
        public ReportDevice ReportDeviceType { get { return _reportDeviceType; } }
        /// <summary>
        /// 报告周期.
        /// </summary>
        public ReportRange ReportRange { get { return _reportRange; } }
        public bool IsShowReport { get { return _isShowReport; } }
        public List<MyItem> Time
        {
            get { return _time; }
            set
            {
                _time = value;
                NotifyOfPropertyChange(() => Time);
            }
        }
        public List<MyItem> DeviceType
        {
            get { return _deviceType; }
            set
            {
                _deviceType = value;
                NotifyOfPropertyChange(() => DeviceType);
            }
        }
        public Visibility Visibility {
            get { return _visibility; }
            set
            {
                _visibility = value;
                NotifyOfPropertyChange(() => Visibility);
            }
        }
        public bool CbEnabled
        {
            get { return _cbEnabled; }
            set
            {
                _cbEnabled = value;
                NotifyOfPropertyChange(() => CbEnabled);
            }
        }

        public bool DatePickerEnabled
        {
            get { return _datePickerEnabled; }
            set
            {
                _datePickerEnabled = value;
                NotifyOfPropertyChange(() => DatePickerEnabled);
            }
        }

        public DateTime StartDatePicker
        {
            get { return _startDatePicker; }
            set
            {
                _startDatePicker = value;
                NotifyOfPropertyChange(() => StartDatePicker);
            }
        }
        public DateTime EndDatePicker
        {
            get { return _endDatePicker; }
            set
            {
                _endDatePicker = value;
                NotifyOfPropertyChange(() => EndDatePicker);
            }
        }
        #endregion
        /// <summary>
        /// 控制ui界面权限.
        /// </summary>
        /// <param name="reportAuthority"></param>
        public void SetReportAuthority(ReportAuthority reportAuthority)
        {
            this.reportAuthority = reportAuthority;
        }
        #region [ Initialize UI    ]
        /// <summary>
        /// Called when a view is attached.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="context">The context value.</param>
        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            _isShowReport = true;
            _reportDeviceType = ReportDevice.All;
            _reportRange = ReportRange.Yesterday;
            // Runs on every attach, so reopening the view discards earlier choices. The period
            // returns to Yesterday and the devices to All, and the pickers show two days ago to
            // yesterday but stay disabled because the period is not custom.
            CbEnabled = true;
            Visibility = Visibility.Visible;
            Time = CommonMethod.GetTime();
            DeviceType = new List<MyItem>();
            DeviceType.Add(new MyItem { Value = 0, Text = "全部设备" });
            DeviceType.Add(new MyItem { Value = 1, Text = "计算机设备" });
            DeviceType.Add(new MyItem { Value = 2, Text = "移动设备" });
            StartDatePicker = DateTime.Today.AddDays(-2);
            EndDatePicker = DateTime.Today.AddDays(-1);
            DatePickerEnabled = false;
            // For the WAP ad type the device selector is collapsed and the device type is forced
            // to MobileDevices, replacing the All set above.
            if (BAccount.CurrentAdType == MelrorixAdTypes.WAP)
            {
                Visibility = Visibility.Collapsed;
                _reportDeviceType = ReportDevice.MobileDevices;
            }
        }
        #endregion
        #region [UI Actions]
        /// <summary>
        /// 是/否添加客户报告Radio发送改变.
        /// </summary>
        /// <param name="sender"></param>
        public void RadioButtonShow(object sender)
        {
            // Re-enables the period combo box, but restores the date pickers only if the period
            // still held is CustomDate, so turning the report off and on again keeps the earlier
            // period choice in effect.
            _isShowReport = true;
            CbEnabled = true;
            if (_reportRange == ReportRange.CustomDate)
            {
                DatePickerEnabled = true;
               
            }

            else {
                DatePickerEnabled = false;

            }
        }
        public void RadioButtonNotShow(object sender)
        {
            // Turning the report off disables every option control but leaves the chosen period
            // and device type as they were.
            _isShowReport = false;
            CbEnabled = false;
            DatePickerEnabled = false;
        }
        /// <summary>
        /// 报告周期SelectionChanged.
        /// </summary>
        /// <param name="sender"></param>
        public void TimeSelectionChanged(object sender)
        {
            var selectItem = (sender as ComboBox).SelectedItem as MyItem;
            // The pickers are disabled up front and only case 6 enables them again, so leaving the
            // custom period locks the dates. Values 1 to 7 map to the periods below; any other
            // value falls back to Yesterday, the same as 2.
            DatePickerEnabled = false;
            switch (Convert.ToInt32(selectItem.Value))
            {
                case 1:
                    _reportRange = ReportRange.SevenDays;
                    break;
                case 2:
                    _reportRange = ReportRange.Yesterday;
                    break;
                case 3:
                    _reportRange = ReportRange.ThirdMonth;
                    break;
                case 4:
                    _reportRange = ReportRange.SixMonth;
                    break;
                case 5:
                    _reportRange = ReportRange.AYear;
                    break;
                case 6:
                    _reportRange = ReportRange.CustomDate;
                    DatePickerEnabled = true;
                    break;
                case 7:
                    _reportRange = ReportRange.Today;
                    break;
                default:
                    _reportRange = ReportRange.Yesterday;
                    break;
            }
        }
        /// <summary>
        /// 设备类型SelectionChanged.
        /// </summary>
        /// <param name="sender"></param>
        public void DeviceTypeSelectionChanged(object sender)
        {
            var cb = sender as ComboBox;
            // The cast unboxes SelectedValue, so the combo box must yield a ReportDevice or a
            // value of its underlying type. If the view selects the items' Value, the numbers 0 to
            // 2 become the ReportDevice members with those numeric values.
            _reportDeviceType = (ReportDevice)cb.SelectedValue;
        }

        /// <summary>
        /// 开始日期控件 ValueChanged 事件.
        /// </summary>
        /// <param name="sender"></param>
        public void StartSelectedDateChanged(object sender)
        {
            // Checks run only while the custom period is active. A start later than the end is
            // moved to the day before the end: with the end five days ago, a start picked three
            // days ago becomes six days ago.
            if (DatePickerEnabled) {
                if (StartDatePicker > EndDatePicker)
                {
                    MessageBox.Show("开始时间不能晚于结束时间","系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    StartDatePicker = EndDatePicker.AddDays(-1);
                    return;
                }
                // The one-year limit is measured from today, not from the end date. A start 400
                // days ago gives 400 > 365, so the start moves to 365 days ago, and an end earlier
                // than that is raised to the same day.
                var days =(DateTime.Today - StartDatePicker);
                if (days.TotalDays > 365)
                {
                    MessageBox.Show("自定义最大跨度不得超过一年", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (EndDatePicker < DateTime.Today.AddDays(-365))
                    {
                        EndDatePicker = DateTime.Today.AddDays(-365);
                    }
                    StartDatePicker = DateTime.Today.AddDays(-365);
                    return;
                }
            }
        }
        /// <summary>
        /// 结束日期控件 ValueChanged 事件.
        /// </summary>
        /// <param name="sender"></param>
        public void EndSelectedDateChanged(object sender)
        {
            if (DatePickerEnabled) {
                // Yesterday is the latest allowed end, and this is checked before the order rule.
                // An end before the start is set equal to the start, so a single-day range is
                // accepted.
                if (EndDatePicker > DateTime.Today.AddDays(-1))
                {
                    MessageBox.Show("自定义时间只能选择昨天及之前的日期,\r\n如需要查询今日数据请在下拉框直接选择。", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    EndDatePicker = DateTime.Today.AddDays(-1);
                    return;
                }
                if (EndDatePicker < StartDatePicker)
                {
                    MessageBox.Show("开始时间不能晚于结束时间", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    EndDatePicker = StartDatePicker;
                    return;
                }
            }
        }
        /// <summary>
        /// 确认按钮.
        /// </summary>
        public void BtnOkClick()
        {
            // Only the custom period writes CustomerRange; the named periods reach the caller
            // through ReportRange alone.
            if (_reportRange == ReportRange.CustomDate)
            {
                customerRange.BeginDate = StartDatePicker;
                // An end equal to today is stored as one second before midnight today, which is
                // 23:59:59 yesterday, so the range stops at the close of yesterday. Any other end
                // date is copied unchanged.
                if (DateTime.Today == EndDatePicker)
                {
                    customerRange.EndDate = DateTime.Today.AddSeconds(-1);
                }
                else {
                    customerRange.EndDate = EndDatePicker;
                }
               
            }
            // TryClose(true) closes the dialog with a positive result, while BtnCloseClick passes
            // false.
            TryClose(true);
        }
        /// <summary>
        /// 取消按钮.
        /// </summary>
        public void BtnCloseClick()
        {
            TryClose(false);
        }
        #endregion
    }
}
