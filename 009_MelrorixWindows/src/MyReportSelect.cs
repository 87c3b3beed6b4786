/*
 * A dialog for choosing whether to show a statistics report, which time range it covers and which
 * device type it counts. Load fills the three combo boxes and parks both date pickers, disabled,
 * on the two days before today. The selection handlers switch the other inputs on or off, and the
 * date handlers keep the start no later than the end and the end no later than yesterday. OK turns
 * the chosen items into the values behind the read-only properties, which keep their defaults
 * until OK passes the custom-range check.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Melrorix.Language;
using RENNOTIA.BizConstants;
using RENNOTIA.Bll;
using RENNOTIA.Model;

namespace Melrorix.Windows
{
    public partial class MyReportSelect : Melrorix.MyControl.MyDialogForm
    {
        private MelrorixEnum.ReportDevice _reportDeviceType;
        private MelrorixEnum.ReportRange _reportRange;
        /// <summary>
        /// Wraps the public customerRange field; its dates are written only when OK is pressed with
        /// the custom item chosen.
        /// </summary>
        public DateTimePair CustomerRange
         {
            get { return customerRange; }
            set { customerRange = value; }
         }

        /// <summary>
        /// Written only by btn_Ok_Click, so it holds the enum default until OK succeeds.
        /// </summary>
        public MelrorixEnum.ReportDevice ReportDeviceType
        {
            get { return _reportDeviceType; }
        }

        public MelrorixEnum.ReportRange ReportRange
        {
            get { return _reportRange; }
        }

        public bool IsShowReport
        {
            get { return _isShowReport; }
        }
        public DateTimePair customerRange = new DateTimePair();

        /// <summary>
        /// 是否显示统计报告
        /// </summary>
        private bool _isShowReport = true;

        public MyReportSelect()
        {
            InitializeComponent();
        }

        private void ReportSelect_Load(object sender, EventArgs e)
        {
            // Each time item's Value drives the switch in btn_Ok_Click, and the item whose Text is
            // "自定义" enables the date pickers.
            cbTime.DataSource = CommonMethod.GetTime();
            List<MyItem> list = new List<MyItem>();
            // On OK these Values are cast straight to ReportDevice, so they must match that enum's
            // values.
            list.Add(new MyItem() { Value = 0, Text = "全部设备" });
            list.Add(new MyItem() { Value = 1, Text = "计算机设备" });
            list.Add(new MyItem() { Value = 2, Text = "移动设备" });
            cbDeviceType.DataSource = list;
            List<MyItem> show = new List<MyItem>();
            // Value 0 means show: btn_Ok_Click tests the Value, while
            // cbIsShow_SelectedIndexChanged tests the Text "是", so the two must stay paired.
            show.Add(new MyItem() { Value = 0, Text = "是" });
            show.Add(new MyItem() { Value = 1, Text = "否" });
            this.cbIsShow.DataSource = show;
            // The pickers are disabled first, so their ValueChanged checks skip these assignments;
            // if today is the 10th, the range is the 8th to the 9th.
            dateTimePicker1.Enabled = false;
            dateTimePicker1.Value = DateTime.Today.AddDays(-2);
            dateTimePicker2.Enabled = false;
            dateTimePicker2.Value = DateTime.Today.AddDays(-1);
            // For the CPD ad type the device choice is hidden and fixed at index 2, the mobile
            // item.
            if (BAccount.CurrentAdType== MelrorixAdTypes.CPD)
            {
                label_DeviceType.Visible = false;
                cbDeviceType.SelectedIndex = 2;
                cbDeviceType.Visible = false;
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            MyItem time = cbTime.SelectedItem as MyItem;
            switch (Convert.ToInt32(time.Value))
            {
                case 2:
                    _reportRange = MelrorixEnum.ReportRange.Yesterday;
                    break;
                case 3:
                    _reportRange = MelrorixEnum.ReportRange.Last7Days;
                    break;
                case 4:
                    _reportRange = MelrorixEnum.ReportRange.ThisMonth;
                    break;
                case 5:
                    _reportRange = MelrorixEnum.ReportRange.LastMonth;
                    break;
                case 6:
                    _reportRange = MelrorixEnum.ReportRange.Custom;
                    customerRange.BeginDate = dateTimePicker1.Value;
                    // Picker values here are midnight dates, so an end of today becomes 23:59:59
                    // of yesterday.
                    if (DateTime.Today == dateTimePicker2.Value)
                    {
                        //如果用户选择当天日期,那应该为之前一秒结束
                        customerRange.EndDate = DateTime.Today.AddSeconds(-1.0);
                    }
                    else
                    {
                        customerRange.EndDate = dateTimePicker2.Value;
                    }
                    // From Jan 1 to Dec 31 of a non-leap year is 364 days and passes; Jan 1 to Jan
                    // 2 of the next year is 366 days and is rejected. The return leaves the dialog
                    // open with the device and show fields unchanged.
                    TimeSpan daycount = customerRange.EndDate - customerRange.BeginDate;
                    if (daycount.TotalDays > 365)
                    {
                        MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Warning, "对不起，开始和结束日期的跨度不能超过一年，请您再次查询!", DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }
                    break;
                case 7:
                    _reportRange = MelrorixEnum.ReportRange.LastWeek;
                    break;
                // Value 1, or any value not listed above, falls back to Yesterday.
                default:
                    _reportRange = MelrorixEnum.ReportRange.Yesterday;
                    break;
            }
            // SelectedValue is cast to MyItem, so this relies on the combo returning whole items.
            _reportDeviceType = (MelrorixEnum.ReportDevice)((MyItem)cbDeviceType.SelectedValue).Value;
            _isShowReport = (int)((MyItem)cbIsShow.SelectedValue).Value==0?true:false;
            // Setting DialogResult ends a modal ShowDialog without calling Close.
            this.DialogResult = DialogResult.OK;
        }

        private void cbIsShow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing "是" turns both pickers on even when the time range is not custom.
            bool isenable = ((MyItem)cbIsShow.SelectedValue).Text == "是" ? true : false;
            cbTime.Enabled = isenable;
            cbDeviceType.Enabled = isenable;
            dateTimePicker1.Enabled = isenable;
            dateTimePicker2.Enabled = isenable;
        }

        private void cbTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            bool selected = ((MyItem)cbTime.SelectedValue).Text == "自定义" ? true : false;
            dateTimePicker1.Enabled = selected;
            dateTimePicker2.Enabled = selected;
        }

        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            // The check runs only while both pickers are enabled, that is, only for a custom
            // range.
            if (dateTimePicker1.Enabled && dateTimePicker2.Enabled)
            {
                if (dateTimePicker1.Value > dateTimePicker2.Value)
                {
                    MessageBox.Show("开始时间不能晚于结束时间", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Setting the start to the day before the end raises this handler again; the
                    // start is then earlier than the end, so the check stops there.
                    dateTimePicker1.Value = dateTimePicker2.Value.AddDays(-1);
                }
            }

        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (dateTimePicker1.Enabled && dateTimePicker2.Enabled)
            {
                // An end later than yesterday is pulled back to yesterday.
                if (dateTimePicker2.Value > DateTime.Today.AddDays(-1))
                {
                    MessageBox.Show("结束时间不能晚于昨日", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    dateTimePicker2.Value = DateTime.Today.AddDays(-1);
                }
                else if (dateTimePicker2.Value < dateTimePicker1.Value)
                {
                    MessageBox.Show("开始时间不能晚于结束时间", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Making the end equal to the start gives a one-day range, and the re-raised
                    // handler finds nothing more to change.
                    dateTimePicker2.Value = dateTimePicker1.Value;
                }
            }

        }
    }
}
