/*
 * Refreshes the current user's recent spend figures in the background and stores them as an
 * account balance update. GetLatestAccountBalance makes sure there is a user with a password,
 * showing a login dialog if needed, and then starts the worker. The worker runs DownAccountReport,
 * which requests an account report, downloads and decompresses it, then passes the extracted file
 * to SaveReportDay. SaveReportDay totals the cost for today, yesterday and the day before and
 * hands them to BAccount.UpdateBalance. When the worker finishes, UpdateCompletedEvent is raised
 * and any error is shown as a warning.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENNOTIA.Common;
using System.Windows.Forms;
using System.IO;
using Melrorix.Windows.MyClass;
using System.Data.OleDb;
using RENNOTIA.Model;
using RENNOTIA.Bll;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.ReportService;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.API.Melrorix.Servers;
using MyException = Melrorix.Windows.MyClass.MyException;

namespace Melrorix.Windows
{
    // ReportBackAccount 的摘要说明。
    public class ReportBackAccount
    {
        /// <summary>
        /// These three dates are computed once in the constructor and never recalculated, so the
        /// day buckets in SaveReportDay stay tied to the date the instance was created.
        /// </summary>
        private DateTime today;
        private DateTime yestoday;
        private DateTime beforeYestoday;//前一天（昨天的前一天）

        #region 声明一个事件
        //声明一个事件(传递参数空)
        public delegate void UpdateComletedEventHandler();

        /// <summary>
        /// 声明一个事件
        /// </summary>
        public event UpdateComletedEventHandler UpdateCompletedEvent;

        #region 源事件的专有方法
        /// <summary>
        /// 引发事件的方法
        /// </summary>
        public virtual void OnUpdateCompleted()
        {
            // With no subscribers the event is null, so nothing is raised.
            if (UpdateCompletedEvent != null)
                UpdateCompletedEvent();
        }
        #endregion
        #endregion
        private MUser aUserReport { get; set; } //刷新的当前用户账户
        private DateTime BegintDate { get; set; } //统计开始时间
        private DateTime EndDate { get; set; } //统计结束时间

        #region 后台刷新消息
        /// <summary>
        /// There is one worker per instance, and RunWorkerAsync throws InvalidOperationException
        /// while that worker is still busy, so a second refresh can only start after the previous
        /// one completes.
        /// </summary>
        BackgroundWorker worker = new BackgroundWorker();


        public ReportBackAccount()
        {
            // The user is captured here, and GetLatestAccountBalance may later replace it with the
            // user who logs in through the dialog.
            aUserReport = BUser.CurrentUser;
            today = DateTime.Now.Date;
            yestoday = today.AddDays(-1).Date;
            beforeYestoday = today.AddDays(-2).Date;

            // The handlers are attached once here, so every run of this worker goes through the
            // same DoWork and completion methods.
            worker.DoWork += new DoWorkEventHandler(backWorker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backWorker_RunWorkerCompleted);
        }

        /// <summary>
        /// 刷新账户余额
        /// </summary> 
        public bool GetLatestAccountBalance()
        {
            // A login prompt is needed only when no user is held or the held user has an empty
            // password. Otherwise the refresh starts straight away.
            if (aUserReport == null || (aUserReport != null && string.IsNullOrEmpty(aUserReport.Password)))
            {
                // The current login user replaces the held user only when none is held or both
                // have the same Useruuid. A different held user is kept, and the dialog is filled
                // from that user.
                if (BUser.CurrentUser != null && (aUserReport == null || BUser.CurrentUser.Useruuid == aUserReport.Useruuid))
                {
                    aUserReport = BUser.CurrentUser;
                }
             
                MyUserLogin userIdPwLogin = new MyUserLogin(BUser.LoginUserDicsGet(aUserReport));
                // If the dialog is cancelled, the method returns false without starting the
                // worker. The dialog is disposed on both paths.
                if (DialogResult.OK == userIdPwLogin.ShowDialog())
                {
                    aUserReport = userIdPwLogin.CurrentUser;
                    userIdPwLogin.Dispose();
                }
                else
                {
                    userIdPwLogin.Dispose();
                    return false;
                }
            }
            // A true result only means the refresh was started. The outcome arrives later through
            // UpdateCompletedEvent and the completion handler.
            worker.RunWorkerAsync();
            return true;
        }

        /// <summary>
        /// 生成账户报告的请求
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="reportType"></param>
        /// <param name="dateRange"></param>
        /// <returns></returns>
        public ReportRequestType GetReportType(long[] ids, MelrorixEnum.ReportType reportType, DateTimePair dateRange)
        {
            // This builds a daily account report over dateRange. It asks for GZIP output and full
            // fields rather than IDs only.
            ReportRequestType request = new ReportRequestType
            {
                statRangeSpecified = true,
                performanceData = new string[] { "cost", "cpc", "click", "impression", "ctr" },//一个数组，选择的报告参数名称。
                startDate = dateRange.BeginDate,//返回数据的开始日期，无默认值。取值为yyyy-mm-dd格式。
                endDate = dateRange.EndDate,//返回数据的结束日期，无默认值。取值为yyyy-mm-dd格式。
                idOnly = false,//有效值：true、false，指定返回全部报告字段，还是只返回ID性质的字段。默认为false，即返回全部指定的报告数据。所谓ID性质的字段，是指计划ID、组ID、创意ID、关键词ID等字段。
                idOnlySpecified = true,
                format = 1,//GZIP
                formatSpecified = true,//文件压缩标志,返回zip格式
                reportType = 1, //报告类型：账户报告。
                statIds = null,//如果一个数组，数组中存储所有需要拉取报告的对象的ID.如果是账户级别的报告，指定账户ID,
                statRange = 2,
                unitOfTime = 1, //报告统计时间粒度：天。
                unitOfTimeSpecified = true
            };
            return request;
        }

        //后台线程工作方法
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {              
                DownAccountReport(aUserReport);              
            }
            catch (Exception ex)
            {
                // Only the message is kept. BackgroundWorker catches this exception and passes it
                // to backWorker_RunWorkerCompleted as e.Error, where it is shown to the user.
                throw new Exception(ex.Message);
            }
        }

        #region  刷新前一天的账户余额
        //工作线程结束方法，产生事件 
        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The event is raised before the error check, so subscribers are notified whether the
            // refresh succeeded or failed.
            OnUpdateCompleted();
            if (e.Error != null)
            {
                MyControlDelegate.MyMessageDialogShowDialog(MyApplication.C_Tab_Account, "提示",
                    "刷新失败" + "(" + e.Error.Message + ")",
                    DialogType.WARNING, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// 下载账户余额，包含发送请求，生成报告，保存报告，解压报告，解析数据，保存数据
        /// </summary>
        /// <param name="user">要刷新的用户账户</param>
        public void DownAccountReport(MUser user)
        {
            MelrorixEnum.ReportType reportType = MelrorixEnum.ReportType.账户报告;
            
            //获取昨天的统计数据
            DateTimePair dateRange = new DateTimePair();
            // The range runs from two days before today up to now, which covers the three day
            // buckets totalled in SaveReportDay.
            dateRange.BeginDate = beforeYestoday;
            dateRange.EndDate = DateTime.Now;
         

            MyReportService report = new MyReportService(BUser.LoginUserDicsGet(user));

            string ftpfilename = string.Empty, ftpfolder = string.Empty;
            string localFilename = string.Empty;
              string localFolder = string.Empty;//本地压缩报告路径
            string outputFilename = string.Empty;//输出文件名称

            ReportRequestType request = GetReportType(null, reportType, dateRange);
            // The server fills in ftpfilename through the ref argument, and the method returns the
            // remote path.
            string ftpPath= report.GetReportFilePath(request, ref ftpfilename);
          
            // Each failed stage throws its own code: 1025000 if there is no report path, 2025001
            // if the download fails, and 2025002 if decompression fails.
            if (string.IsNullOrEmpty(ftpPath) || string.IsNullOrEmpty(ftpfilename))
            {
                throw new MyException(1025000, MyExceptionErrorCode.GetErrorMessage(1025000L));
            }

            // localFolder comes back through the out argument and is combined with ftpfilename to
            // form the decompression target.
            localFilename = report.SaveReportFile(ftpPath, ftpfilename, out localFolder);

            if (string.IsNullOrEmpty(localFilename))
            {
                throw new MyException(2025001, MyExceptionErrorCode.GetErrorMessage(2025001L));
            }

            string localPath = Path.Combine(localFolder, ftpfilename);//完整的下载路径
            // When decompression succeeds, outputFilename holds the name of the extracted file,
            // which is the file that SaveReportDay reads.
            if (!MyZipCode.UnMakeGZipFile(localFilename, localPath, ftpfilename, ref outputFilename, true))
            {
                //解压文件报错
                throw new MyException(2025002, MyExceptionErrorCode.GetErrorMessage(2025002L));
            }


            SaveReportDay(user, reportType, outputFilename, localPath);

        }

 

        /// <summary>
        /// 保存按天统计的报告到数据库
        /// </summary>
        /// <param name="aReportType"></param>
        /// <param name="outputFilename"></param>
        /// <param name="aFolder"></param>
        private void SaveReportDay(MUser user, MelrorixEnum.ReportType aReportType, string outputFilename, string aFolder)
        {
            // The balance update is keyed by account, using the user's AccountID as text.
            DBKey aKey = new DBKey();
            aKey.Type = DBType.Account;
            aKey.Key = user.AccountID.ToString();

            ReadCSV csv = new ReadCSV(user.AccountID, user.Name);
            List<MReportDay> mList = csv.GetReportAccountDay(outputFilename);
            MAccount account = new MAccount();

            account.Accountuuid = user.Useruuid;
            double costToday = 0;
            double costYestoday = 0;
            double costBeforeYes = 0;



            // Rows are grouped by calendar date, and rows outside the three dates are ignored. For
            // example, two rows dated today with costs 10.5 and 3.0 give costToday = 13.5.
            foreach (MReportDay m in mList)
            {
                if (m.RDateTime.Date == today)
                {
                    costToday += m.RCost;
                }
                else if (m.RDateTime.Date == yestoday)
                {
                    costYestoday += m.RCost;
                }
                else if (m.RDateTime.Date == beforeYestoday)//保存前天的消费
                {
                    costBeforeYes += m.RCost;
                }
            }
            account.CostCurrent = costToday;
            account.CostYestoday = costYestoday;
            account.CostBeforeYesterday = costBeforeYes;
            // The update time records when this refresh ran, not the dates the report covers.
            account.CostUpdateTime = System.DateTime.Now;
            BAccount.UpdateBalance(aKey, account);
        }
        #endregion
        #endregion
    }
}
