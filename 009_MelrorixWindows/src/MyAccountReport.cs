/*
 * Collects the options for an account statistics export and hands them back to the caller through
 * public properties. The options are the account, a time preset or custom dates, the device type,
 * per-day or summary mode, whether to include material properties, and optionally a set of plans
 * from the tree. Load fills the combo boxes and picker defaults, then Init wires selection
 * handlers and loads the plan tree for the chosen account. OK runs Setting, which resolves and
 * logs in the account's user, collects plan ids and turns the time preset into StartDate and
 * EndDate. It then closes with DialogResult.Yes. A separate path marked Obsolete builds a
 * ReportRequestType, has the report service fetch and unzip a file, and rewrites it in UTF-16 to a
 * user-chosen location.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Present;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.ReportService;
using RENNOTIA.Bll;
using System.Linq;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Language;
using RENNOTIA.API.Melrorix.Servers;

namespace Melrorix.Windows
{
    public partial class MyAccountReport : MyDialogForm
    {
        private string SaveText = string.Empty;
        /// <summary>
        /// Created in Load and used by Init to fill the account combo, so Init must run after Load
        /// has assigned it.
        /// </summary>
        AccountPresenter _accPresenter;
        /// <summary>
        /// Set only by GetOnlineReport; GetReportType reads its PlanIds, so that method must not
        /// run before this field is filled.
        /// </summary>
        TreeViewModel m;
        /// <summary>
        /// Created in Load and reused for the error messages in GetOnlineReport and DowordInvoke.
        /// </summary>
        MyMessageDialog m_Warning;
        /// <summary>
        /// Its Name forms the suggested file name in GetOnlineReport.
        /// </summary>
        public MUser UserReport;
        /// <summary>
        /// Text written by SaveFile, which sets it to null after a successful write.
        /// </summary>
        StringBuilder sb;

        public MyAccountReport()
        {
            // Runs after InitializeComponent because it overwrites the designer's default texts,
            // and the controls do not exist before that call.
            InitializeComponent();
            LanguageUpdate();
        }

        private void MyAccountReport_Load(object sender, EventArgs e)
        {
            // Items are MyItem values whose Value codes are matched in Setting and GetReportType;
            // code 6 is the custom range that enables the date pickers.
            comboBox_Time.DataSource = CommonMethod.GetTime();
            _accPresenter = new AccountPresenter();
            tv_Export.IsCollapse = false;
            m_Warning = new MyMessageDialog(
                AppErrors.System_Title_Warning, DialogType.WARNING);
            
            // The end picker is set first, to yesterday at midnight, which passes its own check;
            // the start is then set to the day before that end, so the start check compares
            // against the new end and passes too.
            this.dateTimePicker2.Value = System.DateTime.Today.AddDays(-1);
            this.dateTimePicker1.Value = this.dateTimePicker2.Value.AddDays(-1);

            // Each Value is later cast to MelrorixEnum.ReportDevice in Setting, so these numbers
            // must line up with that enum.
            List<MyItem> lst = new List<MyItem>();
            lst.Add(new MyItem() {Value=0, Text="全部设备" });
            lst.Add(new MyItem() {Value = 1, Text = "计算机设备" });
            lst.Add(new MyItem() { Value = 2, Text = "移动设备" });
            cbDeviceType.DataSource = lst;
            cbDeviceType.SelectedIndex = 0;

            // Called last, because Init needs the presenter and the time combo's data source that
            // are set above.
            Init();
        }

        #region "功能方法"
        private void Init()
        {
            // The pickers stay disabled until the time combo selects code 6.
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker2.Enabled = false;
            // Attaching this handler after the data source is bound means the initial binding does
            // not run it.
            this.comboBox_Time.SelectedValueChanged += new EventHandler(comboBox_Time_SelectedValueChanged);
            //读取账户选择数据源
            this._accPresenter.ShowAccount(BUser.CurrentUsers).ShowDropdownlist(this.cmb_Accounts);
            // Attached after the combo is filled, so filling it does not reload the tree, but the
            // SelectedValue assignment below can.
            this.cmb_Accounts.SelectedIndexChanged += new EventHandler(cmb_Accounts_SelectedIndexChanged);
            if(BUser.CurrentUser != null)
            {
                cmb_Accounts.SelectedValue = BUser.CurrentUser.AccountID;
            }

            // Called explicitly so the tree loads even when setting SelectedValue did not change
            // the index. When the index did change, the handler has already loaded it once.
            Selectloading();

        }

        void cmb_Accounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            Selectloading();
        }

        void Selectloading()
        {
            // A -1 value stops the tree from loading for that entry.
            if (-1 == Convert.ToInt32(this.cmb_Accounts.SelectedValue))
            { return; }
            // AccountId is assigned before Loading is called on the tree.
            this.tv_Export.AccountId = MyTools.MyToInt64(this.cmb_Accounts.SelectedValue);

            this.tv_Export.Loading();
        }

        void comboBox_Time_SelectedValueChanged(object sender, EventArgs e)
        {
            MyItem tmpItem = (MyItem)this.comboBox_Time.SelectedItem;
            // Only code 6, the custom range, enables both pickers; every other preset disables
            // them.
            if (Convert.ToInt32(tmpItem.Value) == 6)
            {
                this.dateTimePicker1.Enabled = true;
                this.dateTimePicker2.Enabled = true;
            }
            else
            {
                this.dateTimePicker1.Enabled = false;
                this.dateTimePicker2.Enabled=false;
            }
        }  
        #endregion

        private void LanguageUpdate()
        {
            // Each label takes its text from AppLanguage, replacing the designer text.
            base.HeaderText = AppLanguage.MyAccountReport_Head;//导出账户统计报告
            this.label_TimeRange.Text = AppLanguage.MyAccountReport_Label_TimeRange;//选择时间范围
            this.label_DefineDate.Text = AppLanguage.MyAccountReport_Label_DefineDate;//自定义

            this.label_Begin.Text = AppLanguage.MyAccountReport_Label_Begin;//开始时间
            this.label_End.Text = AppLanguage.MyAccountReport_Label_End;//结束时间

            this.label_SelLocalAccount.Text = AppLanguage.MyAccountReport_Label_SelLocalAccount;//选择需导出的本地账户
            this.RB_SelPlan_Group.Text = AppLanguage.MyAccountReport_Label_SelPlan_Group;//选择导出的推广计划及分组

            this.radioButton_SubDays.Text = AppLanguage.MyAccountReport_RadioButton_SubDays;//导出分天统计报告
            this.radioButton_Summary.Text = AppLanguage.MyAccountReport_RadioButton_Summary;//导出汇总统计报告

            this.checkBox_MaterialProperty.Text = AppLanguage.MyAccountReport_Checkbox_MaterialProperty;//包含物料的属性
            this.btn_Ok.Text = AppLanguage.System_Button_Ok;//确定
            this.btn_cancel.Text = AppLanguage.System_Button_Cancel;//取消
        }
        #region 事件
        private void btn_cancel_Click(object sender, EventArgs e)
        {
            MyTools.FormClose(this);
        }

        
        private void btn_Ok_Click(object sender, EventArgs e)
        {
            Setting();
        }
        #endregion

        #region 属性
        /// <summary>
        /// True for the summary report and false for the per-day report, since these two radio
        /// buttons form one group.
        /// </summary>
        public bool IsCollect
        {
            get { return this.radioButton_Summary.Checked; }
        }

        public bool IsMaterialProperty
        {
            get { return this.checkBox_MaterialProperty.Checked; }
        }

        /// <summary>
        /// Set by Setting to the user returned by the login dialog, or left as the looked-up user
        /// if Setting returns early.
        /// </summary>
        public MUser aUserReport
        {
            get; set;
        }

        /// <summary>
        /// StartDate and EndDate are filled only by Setting; a preset code that no case matches
        /// leaves both at the moment of the click.
        /// </summary>
        public DateTime StartDate
        {
            get;
            set;
        }

        public DateTime EndDate
        {
            get;
            set;
        }

        public MelrorixEnum.ReportDevice Decice
        {
            get;
            set;
        }

        /// <summary>
        /// Null when all accounts is chosen; otherwise the plan ids from the tree, which Setting
        /// requires to be non-empty.
        /// </summary>
        public List<String> Planuuids
        {
            get;
            set;
        }
        #endregion

        private void Setting()
        {
            Int64 tmpAccountId = MyTools.MyToInt64(this.cmb_Accounts.SelectedValue);
            // If no user matches the selected account, OK does nothing and the dialog stays open
            // without a message.
            aUserReport=BUser.GetUserByAccountId(tmpAccountId);
            if (aUserReport == null)
            {
                return;
            }
            // For the logged-in user, the record kept by BUser's login dictionary replaces the
            // freshly looked-up one.
            if (BUser.CurrentUser != null && BUser.CurrentUser.Useruuid == aUserReport.Useruuid)
            {
                aUserReport = BUser.LoginUserDicsGet(BUser.CurrentUser);
            }
            // The account must pass the login dialog; if it is cancelled, the dialog is disposed
            // and the export dialog stays open.
            Melrorix.Windows.MyUserLogin frmLogin = new MyUserLogin(aUserReport);            
            if (DialogResult.OK == frmLogin.ShowDialog(this.Owner))
            {
                aUserReport = frmLogin.CurrentUser;
                frmLogin.Dispose();
            }
            else
            {
                frmLogin.Dispose();
                return;
            }
            
            // Reset on every click so a list from an earlier attempt is not returned when all
            // accounts is chosen.
            this.Planuuids = null;
            if (this.RB_SelPlan_Group.Checked)
            {
                TreeViewModel tv = this.tv_Export.GetModel();
                this.Planuuids = tv.Planuuids;
                // An empty selection shows a warning and keeps the dialog open.
                if (this.Planuuids.Count <= 0)
                {
                    MyControlDelegate.MyMessageDialogShowDialog(this,
                        AppErrors.System_Title_Warning, AppErrors.MyAccountReport_SelPlanAndGroup_content,
                        DialogType.WARNING, MessageBoxButtons.OK);
                    return;
                }
            }

            // Now is the fallback for preset codes that no case handles.
            this.StartDate = System.DateTime.Now;
            this.EndDate = System.DateTime.Now;
            MyItem tmpItem = this.comboBox_Time.SelectedItem as MyItem;
            int i = Convert.ToInt32(tmpItem.Value);
            switch (i)
            {
                // Ends at Today minus one second, which is 23:59:59 yesterday. Clicking on any day
                // therefore gives yesterday 00:00 to yesterday 23:59:59.
                case 2://昨日
                    this.StartDate = System.DateTime.Today.AddDays(-1);
                    this.EndDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                // Today minus seven days to 23:59:59 yesterday covers exactly seven whole days
                // that end yesterday.
                case 3://近七日
                    this.StartDate = System.DateTime.Today.AddDays(-7);
                    this.EndDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                case 4://本月
                    this.StartDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
                    this.EndDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                // AddMonths also rolls the year. In January the start is 1 December of the prior
                // year, and the end is one second before 1 January, which is 31 December 23:59:59.
                case 5://上月
                    this.StartDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(-1);
                    this.EndDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddSeconds(-1);
                    break;
                // Picker values keep their time of day, so the equality with Today holds only for
                // a value at exactly midnight today. Such an end is pulled back to 23:59:59
                // yesterday.
                case 6://自定义
                    this.StartDate = this.dateTimePicker1.Value;
                    if (System.DateTime.Today == dateTimePicker2.Value)
                    {
                        this.EndDate = System.DateTime.Today.AddSeconds(-1);
                    }
                    else
                    {
                        this.EndDate = dateTimePicker2.Value;
                    }
                    // A negative span is rejected. A span of exactly 365.0 days passes, but any
                    // span longer than that, such as 365 days and one second, is rejected.
                    TimeSpan timeSpan = EndDate - StartDate;
                    if (timeSpan.TotalDays < 0)
                    {
                        MyControlDelegate.MyMessageDialogShowDialog(this,
                            AppErrors.System_Title_Warning, "开始时间不能晚于结束时间",
                            DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }
                    if (timeSpan.TotalDays > 365)
                    {
                        MyControlDelegate.MyMessageDialogShowDialog(this,
                            AppErrors.System_Title_Warning, "对不起，开始和结束日期的跨度不能超过一年，请您再次查询!",
                            DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }
                    break;
                case 7://上周
                    DateTime dtNow = System.DateTime.Today;
                    // Monday of the previous week. DayOfWeek counts Sunday as 0, so on a Wednesday
                    // (3) the offset is -((3 + 6) % 7) - 7 = -9 days, and the end is six days later,
                    // that Sunday at midnight. On a Sunday the offset is -13, the Monday of the
                    // week before the one ending today.
                    StartDate = dtNow.AddDays(-((Convert.ToInt32(System.DateTime.Today.DayOfWeek) + 6) % 7) - 7);
                    EndDate = StartDate.AddDays(6);
                    break;
            }
            // The device item's Value becomes the Decice property through MyConvert.ToInt and the
            // enum cast.
            MyItem cbbItem = cbDeviceType.SelectedItem as MyItem;
            Decice = (MelrorixEnum.ReportDevice)MyConvert.ToInt(cbbItem.Value);
            // Callers must test for DialogResult.Yes, not OK. Cancel closes through
            // MyTools.FormClose instead.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Takes the plan model, downloads and unzips the report through Dowork_Sum, then asks
        /// where to save it and converts it with ExportFile.
        /// </summary>
        [Obsolete]
        private void GetOnlineReport()
        {
            m = this.tv_Export.GetModel();
            if (m.Planuuids.Count <= 0)
            {
                MyControlDelegate.MyMessageDialogShowDialog(this,
                    AppErrors.System_Title_Warning, AppErrors.MyAccountReport_SelPlanAndGroup_content,
                    DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }

            #region 1.获取数据
            string fileName = string.Empty;

            fileName = Dowork_Sum();

            // An empty name means DowordInvoke failed before a file was produced.
            if (string.IsNullOrEmpty(fileName))
            {
                MyControlDelegate.MyMessageDialogShowDialog(this,
                    AppErrors.System_Title_Warning, "报表保存失败",
                    DialogType.WARNING, MessageBoxButtons.OK);
                return;
            }
            #endregion

            #region 2.保存其他路径
            ///保存其他路径
            SaveFileDialog sfdExport = new SaveFileDialog();
            if (this.radioButton_SubDays.Checked)
            {
                sfdExport.FileName = this.UserReport.Name  + "_统计报告（分天）_" + DateTime.Now.ToString("yyyyMMdd");
            }
            else
            {
                sfdExport.FileName = this.UserReport.Name  + "_统计报告(汇总)_" + DateTime.Now.ToString("yyyyMMdd");
            }
            // Each period becomes a full-width period, so a user name such as a.b gives a．b and no
            // dot is taken for an extension separator.
            sfdExport.FileName = sfdExport.FileName.Replace(".", "．");
            sfdExport.Filter = "CSV file|*.csv|Txt file|*.Txt";
            sfdExport.Title = "Save a file";
            // With AddExtension, a typed name without an extension gets the extension of the
            // chosen filter.
            sfdExport.AddExtension = true;            

            if (sfdExport.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // IOException is caught before Exception because a general catch listed first
                    // would make the specific one unreachable, which C# rejects.
                    ExportFile(fileName, sfdExport.FileName.ToString());
                    MyControlDelegate.MyMessageDialogShowDialog(this,
                        AppErrors.System_Title_Pompt, "保存成功",
                        DialogType.MESSAGE, MessageBoxButtons.OK);
                }
                catch (IOException IOe)
                {
                    this.m_Warning.Message = "文件访问错误:" + IOe.Message + "\r\n请稍候再试";
                    this.m_Warning.ShowDialog(this);
                    return;
                }
                catch (Exception e1)
                {
                    this.m_Warning.Message = "未知错误:" + e1.Message + "\r\n请将错误内容发送给服务商";
                    this.m_Warning.ShowDialog(this);
                    return;
                }
            }
            #endregion

            MyTools.FormClose(this);
        }

        private void ExportFile(string innerFilename, string outterFilename)
        {
            // The reader is built from the current user, not from aUserReport.
            ReadCSV rcsv = new ReadCSV(BUser.CurrentUser.AccountID, BUser.CurrentUser.Name);
            /// GetPlanReport函数的参数分別為innerCSV檔名和CSV檔真實讀取編碼(如無注明定義為此文件的寫出編碼)
            StringBuilder sb = rcsv.GetPlanReport(innerFilename, Encoding.GetEncoding("GB2312"), this.checkBox_MaterialProperty.Checked);
            using (StreamWriter fs = new StreamWriter(outterFilename, false, Encoding.Unicode))
            {
                fs.Write(sb.ToString());
            }
        }

        /// <summary>
        /// On failure, the user can choose Retry, and each retry calls this method again, so the
        /// save repeats until it succeeds or the user cancels.
        /// </summary>
        [Obsolete]
        private void SaveFile(string path)
        {
            try
            {
                using (StreamWriter fs = new StreamWriter(path, false, Encoding.Unicode))
                {
                    fs.Write(sb.ToString());
                    MyMessageDialog Msg = new MyMessageDialog(AppErrors.System_Title_Warning,
                        AppErrors.MyAccountReport_ExportSuccess_Content, DialogType.SUCCESS);
                    Msg.ShowDialog();
                    sb = null;
                }
            }
            catch (Exception ex)
            {
                if (MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试",
                                    "提示信息", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                {
                    SaveFile(path);
                }
            }
        }

        /// <summary>
        /// Per-day mode disables the checkbox, but IsMaterialProperty still returns its Checked
        /// state.
        /// </summary>
        private void radioButton1_Click(object sender, EventArgs e)
        {
            this.checkBox_MaterialProperty.Enabled = false;
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            this.checkBox_MaterialProperty.Enabled = true;

        }
        #region 生成报告
        /// <summary>
        /// Control.Invoke blocks until the delegate has run on the UI thread, so outputFilename is
        /// assigned before it is returned on either branch.
        /// </summary>
        private string Dowork_Sum()
        {
            string outputFilename = string.Empty;
            if (this.InvokeRequired)
            {
                this.Invoke(new DisplayHandler(delegate
                {

                    outputFilename = DowordInvoke();
                }));
            }
            else
            {
                //这个分支也是默认执行的分支
                outputFilename = DowordInvoke();
            }
            return outputFilename;
        }

        /// <summary>
        /// Asks the report service for a file path and report name, saves the file, then unzips it.
        /// It returns the unzipped file name, or empty when the path lookup fails.
        /// </summary>
        private string DowordInvoke()
        {
            string reportName = string.Empty;
            // The service is built from the login record of aUserReport, so Setting must have
            // chosen that user first.
            MyReportService reportService = new MyReportService(BUser.LoginUserDicsGet(this.aUserReport));

            string fileFullFileName = string.Empty;
            string errorMsg = string.Empty;
            // reportName is filled through the ref argument by the same call that returns the
            // path.
            fileFullFileName = reportService.GetReportFilePath(GetReportType(), ref reportName);
            if (fileFullFileName.Equals(string.Empty) || reportName.Equals(string.Empty))
            {
                this.m_Warning.Message = "文件路径获取错误：" + errorMsg;
                this.m_Warning.ShowDialog(this);
                return string.Empty;
            }
            string saveHwtFileFullName = string.Empty;

            // Returns the saved file's path and gives the folder, through the out argument, that
            // the unzip target is combined with.
            string saveFilePath = reportService.SaveReportFile(fileFullFileName, reportName + ".csv", out saveHwtFileFullName);

            if (string.IsNullOrEmpty(reportName) || string.IsNullOrEmpty(fileFullFileName))
            {
                MyControlDelegate.MyMessageDialogShowDialog(this,
                    AppErrors.System_Title_Pompt,
                    "下载报表文件错误", DialogType.MESSAGE, MessageBoxButtons.OK);
            }
            
            string outputFilename;
            string filePath = Path.Combine(saveHwtFileFullName, reportName);
            // A failed unzip shows a message, but whatever the out argument holds is still
            // returned.
            bool result = MyZipCode.UnMakeGZipFile(saveFilePath, filePath, reportName, out outputFilename);
            if (!result)
            {
                MyControlDelegate.MyMessageDialogShowDialog(this,
                    AppErrors.System_Title_Pompt,
                    "对不起，数据解压失败", DialogType.MESSAGE, MessageBoxButtons.OK);
            }
            return outputFilename;
        }

        /// <summary>
        /// Repeats the date presets from Setting without case 7 and without the range checks, so
        /// code 7 leaves both dates at Now here. Changes to one switch need the same change in the
        /// other.
        /// </summary>
        private ReportRequestType GetReportType()
        {
            DateTime startDate = System.DateTime.Now;
            DateTime endDate = System.DateTime.Now;
            MyItem tmpItem = this.comboBox_Time.SelectedItem as MyItem;
            int i = Convert.ToInt32(tmpItem.Value);
            switch (i)
            {
                case 2://昨日
                    startDate = System.DateTime.Today.AddDays(-1);
                    endDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                case 3://近七日
                    startDate = System.DateTime.Today.AddDays(-7);
                    endDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                case 4://本月
                    startDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1);
                    endDate = System.DateTime.Today.AddSeconds(-1);
                    break;
                case 5://上月
                    startDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(-1);
                    endDate = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddSeconds(-1);
                    break;
                case 6://自定义
                    startDate = this.dateTimePicker1.Value;
                    if (System.DateTime.Today == this.dateTimePicker2.Value)
                    {
                        endDate = System.DateTime.Today.AddSeconds(-1);
                    }
                    else
                    {
                        endDate = this.dateTimePicker2.Value;
                    }
                    break;
            }

            int ReportType;
            // Per-day mode sends 1 and summary sends 3 as the unit of time.
            ReportType = this.radioButton_SubDays.Checked ? 1 : 3;

            ReportRequestType reportRequest = new ReportRequestType();
            // The Specified flags go with value-type fields; with XML serialization, such a field
            // is written only when its flag is true.
            reportRequest.statRangeSpecified = true;
            reportRequest.performanceData = new string[] { "cost", "cpc", "click", "impression", "ctr" };
            reportRequest.startDate = startDate;
            reportRequest.endDate = endDate;
            reportRequest.idOnly = false;
            reportRequest.idOnlySpecified = true;
            reportRequest.format = 1;
            reportRequest.formatSpecified = true;
            reportRequest.reportType = 2;
            // Reads the model set by GetOnlineReport.
            reportRequest.statIds = m.PlanIds.ToArray();
            reportRequest.statRange = 2;
            reportRequest.unitOfTime = ReportType;
            reportRequest.unitOfTimeSpecified = true;

            return reportRequest;
        }
        #endregion

        /// <summary>
        /// A start later than the end is reset to one day before the end. That assignment fires
        /// this handler again, and the check then passes.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePicker1.Value > this.dateTimePicker2.Value)
            {
                MessageBox.Show("开始时间不能晚于结束时间", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dateTimePicker1.Value = this.dateTimePicker2.Value.AddDays(-1);
            }
        }

        /// <summary>
        /// The comparison includes time of day. Values set in Load are at midnight, so picking
        /// yesterday passes, while today or any later day is reset to yesterday.
        /// </summary>
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (this.dateTimePicker2.Value > System.DateTime.Today.AddDays(-1))
            {
                MessageBox.Show("结束时间不能晚于昨日", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dateTimePicker2.Value = System.DateTime.Today.AddDays(-1);
            }
        }

        /// <summary>
        /// Disables the plan tree while all accounts is chosen; Setting then returns Planuuids as
        /// null.
        /// </summary>
        private void RB_AllAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.tv_Export.Enabled = false;
        }

        private void RB_SelPlan_Group_CheckedChanged(object sender, EventArgs e)
        {
            this.tv_Export.Enabled = true;
        }

        /// <summary>
        /// A pair of an int Value and a Text.
        /// </summary>
        public class ComboBoxItem
        {
            public int Value
            {
                get;
                set;
            }

            public string Text
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Control.Invoke needs a concrete delegate type, so the anonymous method in Dowork_Sum is
        /// wrapped in this parameterless one.
        /// </summary>
        private delegate void DisplayHandler();
    }
}
