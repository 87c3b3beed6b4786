/*
 * Downloads report files for one account on background threads, loads them into the report_day
 * store, and then rebuilds the statistics summary or writes a CSV or text report. ReportDown
 * starts one DownReport thread per report type, or a single thread for search terms. Each thread
 * requests, fetches, saves and unpacks its file, then, under a shared lock, clears old rows once
 * and saves the parsed rows. A shared counter lets the thread whose decrement reaches zero call
 * CompleteEvent, which picks the next stage by Operate: close with a result, start UpdateReport,
 * or ask for a file and start WriteReport. FormClosed runs the completion callback when the result
 * counts as done.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENNOTIA.API.Melrorix.ReportService;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.API.Melrorix.Servers;

#endregion

namespace Melrorix.Windows {
    public partial class ReportBack : MyDialogForm {
        /// <summary>
        /// Signature of the completion callback given to the main constructor; it takes and returns
        /// nothing and is invoked only from the FormClosed handler.
        /// </summary>
        public delegate void CompleteCallBackEvent();

    

        /// <summary>
        /// Static, so it is shared by every ReportBack instance: it serialises the one-time
        /// clearing of report_day rows and each SaveReportDay call across all download threads.
        /// </summary>
        private static readonly object lockobj = new object();

      



        /// <summary>
        /// Number of download threads currently inside DownReport, changed only through
        /// Interlocked; the decrement that returns zero starts CompleteEvent.
        /// </summary>
        private int ThreadNum;

        /// <summary>
        /// Holds the message of the last failure in OutLine mode, set by DownReport just before it
        /// closes the dialog with No, so a caller can read it once the dialog has closed.
        /// </summary>
        public string OutLineErrorMessage {
            get { return outLineErrorMesage; }
        }

       
        /// <summary>
        /// Set only by the cancel button. DownReport, SaveReportDay, WriteReport and AddMessage
        /// test it on entry and UpdateReport after its rebuild, so work already past a test still
        /// runs to its end.
        /// </summary>
        private bool IsCancel;


        /// <summary>
        /// Read and cleared only inside lock(lockobj), so one download thread per dialog does the
        /// report_day deletion, before its own save.
        /// </summary>
        private bool isFirst = true;
        /// <summary> 完成回调 </summary>
        private readonly CompleteCallBackEvent CompleteCallBack;


        /// <summary>
        /// Backing field for OutLineErrorMessage; written from worker threads in the catch blocks
        /// of DownReport.
        /// </summary>
        private string outLineErrorMesage = String.Empty;

        #region 属性和变量

        /// <summary>
        /// Database key used by every read and write here. Load sets it from the desk's current
        /// account and swaps in targetDbKey when the account ids differ, so it ends up carrying the
        /// reported account's id.
        /// </summary>
        private DBKey aDbkey;
        /// <summary> 下载报告的dbkey, 不一定是desk的dbkey </summary>
        private DBKey targetDbKey;

        /// <summary> 报表的起始时间与截止时间 </summary>
        private DateTimePair iDateTimePair {
            // Builds a fresh pair from the begin and end properties on each read; DownReport
            // declares a local of the same name, which hides this property there.
            get { return new DateTimePair() {BeginDate = BegintDate, EndDate = EndDate}; }
        }


        /// <summary>  报表中账户的账户信息 </summary>
        private MUser aUserReport { get; set; }

        /// <summary> 报表起始时间 </summary>
        private DateTime BegintDate { get; set; }

        /// <summary> 报表截止时间 </summary>
        private DateTime EndDate { get; set; }

        /// <summary> 设备类型 </summary>
        private MelrorixEnum.ReportDevice Device { get; set; }

        /// <summary> 报告下载类型 </summary>
        private Operate aOperate { get; set; }

        /// <summary> 选中计划的计划Id集合 </summary>
        private List<string> Planuuids { get; set; }

        #endregion

        /// <summary>
        /// One thread per report type, kept so the cancel button can abort whichever is still
        /// alive; aThreadKeyword also carries the search-term download.
        /// </summary>
        private Thread aThreadAccount;
        private Thread aThreadPlan;
        private Thread aThreadGroup;
        private Thread aThreadKeyword;
        private Thread aThreadIdea;

        /// <summary>
        /// Thread of the final stage, running UpdateReport or WriteReport; the cancel button aborts
        /// it too.
        /// </summary>
        private Thread aThreadCreate;

        #region 构造方法

        /// <summary>
        /// Builds only the controls; the report fields are filled by the other constructor, which
        /// chains here first.
        /// </summary>
        public ReportBack() {
            InitializeComponent();
        }

        public ReportBack(MUser aUser, Operate aOperate, DateTime aBeginDate, DateTime aEndDate,
                          MelrorixEnum.ReportDevice device, List<string> aPlanuuids, CompleteCallBackEvent aCompleteCallBackEvent)
            : this() {
            targetDbKey = new DBKey() {Type = DBType.Account, Key = aUser.AccountID.ToString()};
            aUserReport = aUser;
            this.aOperate = aOperate;
            BegintDate = aBeginDate;
            EndDate = aEndDate;
            Device = device;
            Planuuids = aPlanuuids;
            CompleteCallBack = aCompleteCallBackEvent;
            // Marks a report download as in progress for the rest of the application; FormClosed
            // clears the flag again.
            MyApplication.ReportDown = true;
            // An offline run cannot be cancelled or closed by the user; the worker code closes it,
            // with Yes on success or No on a failure.
            if (this.aOperate == Operate.OutLine) {
                btn_cancel.Visible = false;
                this.CloseButton = false;
            }
        }

        #endregion

        #region 窗口事件

        private void ReportBack_Load(object sender, EventArgs e) {
            // Starts from the desk's current account; the check below replaces it with the target
            // key when the account ids differ.
            aDbkey = new DBKey() {Type = DBType.Account, Key = BAccount.CurrentAccount.AccountID.ToString()};

            if (aDbkey.Key != targetDbKey.Key) {
                aDbkey = targetDbKey;
            }

            //用户登录
            if (aUserReport == null) {
                if (BUser.CurrentUser != null && BUser.CurrentUser.Useruuid == aUserReport.Useruuid) {
                    //如果是当前用户
                    aUserReport = BUser.CurrentUser;
                }

                // Shows a login for the report user; on OK the logged-in user replaces
                // aUserReport, otherwise the dialog closes before any download has started.
                MyUserLogin myUserLogin = new MyUserLogin(BUser.LoginUserDicsGet(aUserReport));

                if (DialogResult.OK == myUserLogin.ShowDialog(this.Owner)) {
                    aUserReport = myUserLogin.CurrentUser;
                    myUserLogin.Dispose();
                }
                else {
                    Close();
                    return;
                }
            }
            // The label names the user whose reports are fetched; a user named shop1, for example,
            // gives 正在下载(shop1)统计报告.
            label_message.Text = String.Format("正在下载({0})统计报告", aUserReport.Name);

            // The downloads start once the window is shown: their messages reach its list through its BeginInvoke, and
            // during Load, under Mono, no invoke is required yet, so a message was listed from the download thread.
            Shown += (s, a) => ReportDown();
        }

        #endregion

        #region 控件布局

        /// <summary>
        /// Switches the window to the generation stage. The message list and the cancel button are
        /// hidden, the size is fixed at 450x150, and the close button is removed, so the user can
        /// no longer cancel.
        /// </summary>
        private void CreateReportSeting() {
            HeaderText = "正在生成统计报告";
            label_message.Text = String.Format("正在生成({0})统计报告", aUserReport.Name);

            btn_cancel.Visible = false;

            dgv_message.Visible = false;
            MaximumSize = new System.Drawing.Size(450, 150);
            MinimumSize = new System.Drawing.Size(450, 150);
            Size = new System.Drawing.Size(450, 150);
            CloseButton = false;
        }

        #endregion

        #region 方法

        #region 报告下载线程控制

        /// <summary> 下载报告具体 </summary>
        private void ReportDown() {
            // A search-term run downloads a single report on the keyword thread slot, so the
            // cancel button can still reach it; every other mode starts with the account report.
            if (aOperate == Operate.SearchKey) {
                aThreadKeyword = new Thread(DownReport);
                // SetApartmentState has to be called before Start, which is why each thread is set
                // to STA first.
                aThreadKeyword.SetApartmentState(ApartmentState.STA);
                aThreadKeyword.Start(MelrorixEnum.ReportType.Search_Key);
                return;
            }
            //账户报告下载
            aThreadAccount = new Thread(DownReport);
            aThreadAccount.SetApartmentState(ApartmentState.STA);
            // Each thread gets its report type as the Start argument, which DownReport casts back.
            // Modes other than OutLine start four more threads after this one, so five downloads
            // run at once.
            aThreadAccount.Start(MelrorixEnum.ReportType.Account);

            //离线报表影响报告下载了，只做账户报告
            if (aOperate != Operate.OutLine) {
                //计划报告下载
                aThreadPlan = new Thread(DownReport);
                aThreadPlan.SetApartmentState(ApartmentState.STA);
                aThreadPlan.Start(MelrorixEnum.ReportType.Plan);

                //组报告下载
                aThreadGroup = new Thread(DownReport);
                aThreadGroup.SetApartmentState(ApartmentState.STA);
                aThreadGroup.Start(MelrorixEnum.ReportType.Group);

                //关键词报告下载
                aThreadKeyword = new Thread(DownReport);
                aThreadKeyword.SetApartmentState(ApartmentState.STA);
                aThreadKeyword.Start(MelrorixEnum.ReportType.Keyword);

                //创意报告下载
                aThreadIdea = new Thread(DownReport);
                aThreadIdea.SetApartmentState(ApartmentState.STA);
                aThreadIdea.Start(MelrorixEnum.ReportType.Idea);
            }
        }

        /// <summary> 报告下载线程 </summary>
        /// <param name="obj"> 下载报告的type </param>
        public void DownReport(object obj) {
            // ThreadNum is incremented atomically on each download thread, and CompleteEvent
            // shows the final stage only when it reads back zero. The increment comes before the
            // cancel check, so a thread that returns early on IsCancel leaves the count above zero
            // and the completion path never runs for it.
            Interlocked.Increment(ref ThreadNum);
            if (IsCancel)
                return;

            MelrorixEnum.ReportType aReportType = (MelrorixEnum.ReportType) obj;
            DateTimePair iDateTimePair = new DateTimePair();
            iDateTimePair.BeginDate = BegintDate;
            iDateTimePair.EndDate = EndDate;

            // A new service instance is made on each call, including each retry, built from the
            // report user's login details.
            MyReportService aMyReportService = new MyReportService(BUser.LoginUserDicsGet(aUserReport));
            try {
                string zipFilename = String.Empty;
                string CreateFilename = String.Empty;
                string outputDirectory = String.Empty;
                string outputFilename = String.Empty;
                // Builds the request for this report type, date range and device; only a
                // search-term run passes KeywordIds.
                ReportRequestType aReportRequestType = aMyReportService.GetReportType(aOperate == Operate.SearchKey ? KeywordIds.ToArray() : null, aReportType, iDateTimePair, Device);
                AddMessage(aReportType, "正在发送创建报告请求");
                // Asks for the report file and fills zipFilename by ref. An empty path or name
                // becomes error 1025000 below, which the MyException handler lists for this report
                // type.
                string file = aMyReportService.GetReportFilePath(aReportRequestType, ref zipFilename);
                AddMessage(aReportType, "准备下载报告");

                if (String.IsNullOrEmpty(file) || String.IsNullOrEmpty(zipFilename)) {
                    throw new MyException(1025000, MyExceptionErrorCode.GetErrorMessage(1025000));
                }

                // Saves the fetched file and returns its local path, handing back the directory it
                // used through outputDirectory; an empty result means the report never finished
                // and becomes error 2025001.
                file = aMyReportService.SaveReportFile(file, zipFilename, out outputDirectory);
                AddMessage(aReportType, "等待报告生成");

                // 报告下载一直没有完成就终止
                if (String.IsNullOrEmpty(file)) {
                    throw new MyException(2025001, MyExceptionErrorCode.GetErrorMessage(2025001));
                }


                // The archive is unpacked into a folder named after zipFilename inside the output
                // directory; for example, r1 under C:\tmp gives C:\tmp\r1. outputFilename receives
                // the unpacked file that SaveReportDay parses.
                string folder = Path.Combine(outputDirectory, zipFilename);
                if (!MyZipCode.UnMakeGZipFile(file, folder, zipFilename, ref outputFilename, true)) {
                    throw new MyException(2025002, MyExceptionErrorCode.GetErrorMessage(2025002));
                }

//清空report_day的操作移到全部report下载操作前面
                lock (lockobj) {
                    // The first thread to take the lock clears the old data before its own save,
                    // so the clearing cannot wipe a later save. A search-term run removes only the
                    // Search_Key rows; every other mode removes all report_day rows for aDbkey.
                    if (isFirst) {
                        isFirst = false;
                        if (aOperate == Operate.SearchKey) {
                            // Only the previous search-term rows go; the statistics stay.
                            BReportDay.Delete(aDbkey, new List<SqlWhere> { new SqlWhere { ColumnName = EReportDay.RType.ToString(), Search = SearchSign.Equal, Value = (int)MelrorixEnum.ReportType.Search_Key } }, null);
                        }
                        else {
                            BReportDay.DeleteAll(aDbkey);
                        }
                    }
                    // Each thread saves under it too: the account database has one connection, on which two saves
                    // at once (or the first report_day ids' pool, made in the first save) break each other's transaction.
                    SaveReportDay(aReportType, Device, outputFilename, folder);
                }
            }
            catch (ThreadAbortException ex) {
                // An abort from the cancel button lands here, and the runtime raises the abort
                // again when this block ends. The method returns without the decrement at its end,
                // so an aborted thread never reaches CompleteEvent.
                MyLog.Windows.Print.Error("多线程错误：", ex);
                if (aOperate == Operate.OutLine) {
                    outLineErrorMesage = ex.Message;
                    MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                     DialogResult = DialogResult.No;
                                                                     Close();
                                                                 });
                }

                return;
            }
            catch (MyException ex) {
                MyLog.Windows.Print.Error("生成报表错误：", ex);
                // Error 1025008 is retried by calling DownReport again on this same thread. The
                // decrement first offsets the increment the nested call makes, so the count is
                // unchanged; retries go on until another outcome, each as a nested call.
                if (1025008.Equals(ex.ErrorCode)) {
                    Interlocked.Decrement(ref ThreadNum);
                    DownReport(obj);
                    return;
                }
                else {
                    // Any other error is listed against its report type. Outside OutLine the
                    // thread then falls through to the decrement, so one failed report does not
                    // hold back completion for the others.
                    AddMessage(aReportType, ex.Message);
                }
                // In OutLine mode the failure message is kept for OutLineErrorMessage and the
                // dialog closes with No, returning before the decrement, so CompleteEvent never
                // runs.
                if (aOperate == Operate.OutLine) {
                    outLineErrorMesage = ex.Message;
                    MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                     DialogResult = DialogResult.No;
                                                                     Close();
                                                                 });
                    return;
                }
            }
            // Interlocked.Decrement returns the new value, so only the call that returns 0 starts
            // the final stage.
            if (Interlocked.Decrement(ref ThreadNum) == 0)
                CompleteEvent();
        }

        /// <summary> 保存报告 </summary>
        /// <param name="aReportType"> 报告类型 </param>
        /// <param name="outputFilename"> 文件名 </param>
        private void SaveReportDay(MelrorixEnum.ReportType aReportType, MelrorixEnum.ReportDevice reportDevice, string outputFilename, string aFolder) {
            // Runs inside lock(lockobj), so reports are parsed and inserted one at a time across
            // all threads. A cancel seen before or after parsing skips the insert and leaves the
            // unpacked folder on disk.
            if (IsCancel)
                return;
            //报告分析
            bool success = false;
            AddMessage(aReportType, "正在保存报告");
            ReadCSV aReadCSV = new ReadCSV(aUserReport.AccountID, aUserReport.Name);
            List<MReportDay> reportDays = new List<MReportDay>();

            // Each report type has its own CSV reader method. KeywordSearch has none and keeps the
            // empty list, which is then passed to the insert as it is.
            switch (aReportType) {
                case MelrorixEnum.ReportType.Account:
                    reportDays = aReadCSV.GetReportAccountDay(outputFilename);
                    break;
                case MelrorixEnum.ReportType.Plan:
                    reportDays = aReadCSV.GetReportPlanDay(outputFilename);
                    break;
                case MelrorixEnum.ReportType.Group:
                    reportDays = aReadCSV.GetReportGroupDay(outputFilename);
                    break;
                case MelrorixEnum.ReportType.Idea:
                    reportDays = aReadCSV.GetReportIdeaDay(outputFilename);
                    break;
                case MelrorixEnum.ReportType.Keyword:
                    reportDays = aReadCSV.GetReportKeywordDay(outputFilename);
                    break;
                case MelrorixEnum.ReportType.KeywordSearch:
                    break;
                case MelrorixEnum.ReportType.Search_Key:
                    reportDays = aReadCSV.GetReportSearchKeyDay(outputFilename);
                    break;
            }

            if (IsCancel)
                return;

            if (reportDays != null) {
                // Every parsed row is tagged with the device this download was requested for; a
                // null list from a reader skips the tagging and goes to the insert as null.
                reportDays.ForEach((r)=>{r.RDevice = reportDevice;});
            }

            // 保存
            success = BReportDay.InsertBoolean(aDbkey, reportDays);


            // The unpacked folder is removed only after a successful insert; an error while
            // deleting it is swallowed, so the save is still reported as a success.
            if (success) {
                // 如果保存报告成功，删除这个文件夹
                try {
                    Directory.Delete(aFolder, true);
                }
                catch {}
                AddMessage(aReportType, "保存报告成功");
            }
            else
                AddMessage(aReportType, "保存报告失败");
        }

        /// <summary> 报告下载完成 </summary>
        private void CompleteEvent() {
            // 完成报告下载
            if (ThreadNum.Equals(0)) {
                // The window is shown again, in case the background button hid it, and switched to
                // the generation layout before the next stage is queued.
                MyControlDelegate.MyDelegateEvent(this, () => {
                                                            MyShow(true);
                                                            CreateReportSeting();
                                                        });
                MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                 // Fills the bar to its maximum; AddProgressBar
                                                                 // always stops one short of it, so only this step
                                                                 // shows the bar full.
                                                                 progressBar_down.Value = progressBar_down.Maximum;

                                                                 if (aOperate == Operate.OutLine) {
                                                                     if (IsCancel) {
                                                                         //用户点击了取消，好吧就不让用户继续了，因为这时候已经进入导入阶段了。
                                                                         return;
                                                                     }
                                                                     // OutLine shows the window and then queues its close
                                                                     // with Yes, which FormClosed counts as done.
                                                                     MyControlDelegate.MyDelegateEvent(this,() => { this.MyShow(true); });
                                                                     MyControlDelegate.MyDelegateBeginEvent(this,()=>{
                                                                                                                     this.DialogResult = DialogResult.Yes;
                                                                                                                     this.Close();
                                                                     });
                                                                     return;
                                                                 }

                                                                 
                                                                 // A search-term run needs no file; closing with Yes
                                                                 // lets FormClosed run the completion callback.
                                                                 if (aOperate == Operate.SearchKey) {
                                                                     DialogResult = DialogResult.Yes;
                                                                     Close();
                                                                     return;
                                                                 }

                                                                 // Statistics and Report rebuild the summary on a new
                                                                 // thread instead of writing a file, and never open
                                                                 // the save dialog.
                                                                 if (aOperate == Operate.Statistics || aOperate == Operate.Report) {
                                                                     //统计报告
                                                                     aThreadCreate =
                                                                         new Thread(UpdateReport);
                                                                     aThreadCreate.Start(null);
                                                                     return; //直接返回
                                                                 }


                                                                 //需要生成报表
                                                                 //生成报表
                                                                 SaveFileDialog saveFileDialog = new SaveFileDialog();
                                                                 // Only ADay, Group and GroupAll reach this point.
                                                                 // The suggested name is the user name, the report
                                                                 // kind and today's date as eight digits, for example
                                                                 // shop_统计报告（分天）_ followed by the date.
                                                                 switch (aOperate) {
                                                                     case Operate.ADay:
                                                                         saveFileDialog.FileName =
                                                                             aUserReport.Name + "_统计报告（分天）_" + DateTime.Now.ToString("yyyyMMdd");
                                                                         break;
                                                                     case Operate.Group:
                                                                         saveFileDialog.FileName =
                                                                             aUserReport.Name + "_统计报告(汇总)_" + DateTime.Now.ToString("yyyyMMdd");
                                                                         break;
                                                                     case Operate.GroupAll:
                                                                         saveFileDialog.FileName =
                                                                             aUserReport.Name + "_统计报告(汇总)_" + DateTime.Now.ToString("yyyyMMdd");
                                                                         break;
                                                                 }
                                                                 // 文件名中的“.”改成”．”
                                                                 saveFileDialog.FileName = saveFileDialog.FileName.Replace(".", "．");
                                                                 // Every '.' in the suggested name has already been
                                                                 // replaced by the full-width '．', so user a.b gives
                                                                 // a．b_...; the filter offers .csv and .Txt.
                                                                 saveFileDialog.Filter = "CSV file|*.csv|Txt file|*.Txt";
                                                                 saveFileDialog.Title = "Save a file";
                                                                 saveFileDialog.AddExtension = true;
                                                                 // On OK the chosen path goes to WriteReport on a new
                                                                 // thread; on cancel the dialog closes with No, so no
                                                                 // callback runs.
                                                                 if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
                                                                     string file = saveFileDialog.FileName.ToString();
                                                                     aThreadCreate =
                                                                         new Thread(WriteReport);
                                                                     aThreadCreate.Start(file);
                                                                 }
                                                                 else {
                                                                     MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                                                                     DialogResult =
                                                                                                                         DialogResult.No;
                                                                                                                     Close();
                                                                                                                 });
                                                                 }
                                                             });
            }
        }

        /// <summary> 写入报告具体 </summary>
        private void WriteReport(object obj) {
            #region 正常下载

            #region 内容

            if (IsCancel) {
                return;
            }

            // obj is the full path chosen in the save dialog.
            string strFileName = obj.ToString();

            // The selected plan uuids are mapped to their CpcPlanId strings, which are passed to
            // the write methods; if no plans are found, the list stays empty.
            List<MPlan> plans = BPlan.GetPlanByUuids(aDbkey, Planuuids);
            List<string> planids = new List<string>();
            if (plans != null && plans.Count > 0) {
                plans.ForEach(delegate(MPlan p) { planids.Add(p.CpcPlanId.ToString()); });
            }

            try {
                // Overwrites any existing file, using the system's default encoding.
                using (StreamWriter myStreamWriter = new StreamWriter(strFileName, false, Encoding.Default)) {
                    MelrorixEnum.EnumWriteType outType = MelrorixEnum.EnumWriteType.CSV; //默认csv格式
                    // A name ending in txt, in any case, selects Text output; anything else, .csv
                    // included, stays CSV. For example, r.Txt gives Text.
                    if (strFileName.EndsWith("txt", true, null)) {
                        outType = MelrorixEnum.EnumWriteType.Text; //txt格式
                    }
                    //outType是输出文件的格式，不同的格式影响表格最上方”账户“之前的分隔符
                    switch (aOperate) {
                        // Per-day report over the date range and device, filtered to the selected
                        // plans.
                        case Operate.ADay:
                            //分天报告
                            BReportDay.WriteTypeDay(aDbkey, BegintDate, EndDate, Device,planids, myStreamWriter, outType);
                            break;
                        // Summary per plan; the user name is passed for the header of the output.
                        case Operate.Group:
                            //汇总报告（计划）
                            BReportDay.WriteTypeSumarize(aDbkey, aUserReport.Name, BegintDate, EndDate, Device,
                                                         planids, myStreamWriter, outType);
                            break;
                        // Summary for the whole account; it takes the same arguments as the
                        // per-plan summary.
                        case Operate.GroupAll:
                            //汇总报告(账户)
                            BReportDay.WriteTypeSumarizeAll(aDbkey, aUserReport.Name, BegintDate, EndDate, Device,
                                                            planids, myStreamWriter, outType);
                            break;
                    }
                }

                // On success the window is shown, a success box is raised over the account tab,
                // and the dialog closes with Yes.
                MyControlDelegate.MyDelegateEvent(this, () => {
                                                            //发送生成报表成功通知
                                                            MyShow(true);
                                                        });
                MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                 MyControlDelegate.MyMessageDialogShowDialog(
                                                                     MyApplication.C_Tab_Account,
                                                                     AppErrors.System_Title_Pompt,
                                                                     "统计报告生成成功",
                                                                     DialogType.SUCCESS,
                                                                     MessageBoxButtons.OK);
                                                                 DialogResult = DialogResult.Yes;
                                                                 Close();
                                                             });
            }
            catch (Exception myException) {
                // A write failure, such as a file locked by another program, asks whether to
                // choose another name. Yes reruns CompleteEvent, which opens the save dialog
                // again; No closes the dialog with No.
                DialogResult temp =
                    MyControlDelegate.MyMessageDialogShowDialog(this, AppErrors.System_Title_Pompt,
                                                                myException.Message + "\r\n重新设置保存文件名",
                                                                DialogType.WARNING,
                                                                MessageBoxButtons.YesNo);

                if (DialogResult.Yes == temp) {
                    CompleteEvent();
                }
                else {
                    MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                     DialogResult = DialogResult.No;
                                                                     Close();
                                                                 });
                }
            }

            #endregion

            #endregion
        }

        /// <summary> 统计报告 </summary>
        private void UpdateReport(object obj) {
            // The statistics are rebuilt before the cancel check, so a cancel that arrives during
            // the update still lets the update finish. A failed rebuild closes the dialog as not done.
            try {
                BReportDay.UpdateReportDay(aDbkey, BegintDate, EndDate, Device);
            }
            catch (Exception ex) {
                MyLog.Windows.Print.Error("统计报告错误：", ex);
                MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                                 DialogResult = DialogResult.No;
                                                                 Close();
                                                             });
                return;
            }
            if (IsCancel) {
                return;
            }

            MyControlDelegate.MyDelegateEvent(this, () => {
                                                        //发送生成报表成功通知
                                                        MyShow(true);
                                                    });
            MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                             // The report summary reads OK as "downloaded".
                                                             DialogResult = aOperate == Operate.Report ? DialogResult.OK : DialogResult.Yes;
                                                             Close();
                                                         });
        }

        #endregion

        #region 报告下载的控件展示相关

        /// <summary> 进度条前进一格 </summary>
        private void AddProgressBar() {
            // Each step adds one only while the value is below Maximum - 1; with a Maximum of 100,
            // for example, the bar halts at 99 until CompleteEvent sets 100.
            MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                             if (
                                                                 progressBar_down.Value <
                                                                 progressBar_down.Maximum - 1) {
                                                                 progressBar_down.Value += 1;
                                                             }
                                                         });
        }

        /// <summary> 添加报告下载消息 </summary>
        /// <param name="aMessage"> 报告下载的消息 </param>
        private void AddMessage(MelrorixEnum.ReportType aReportType, string aMessage) {
            // After a cancel, no further rows are listed and the progress bar no longer moves.
            if (IsCancel) return;

            MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                             string aString = string.Empty;

                                                             // The row reads as type label, then begin~end as
                                                             // yyyy/MM/dd, then the message. A type with no case
                                                             // here, such as Search_Key, gets only the date range
                                                             // and the message.
                                                             switch (aReportType) {
                                                                 case MelrorixEnum.ReportType.Account:
                                                                     aString = "账户报告";
                                                                     break;
                                                                 case MelrorixEnum.ReportType.Plan:
                                                                     aString = "计划报告";
                                                                     break;
                                                                 case MelrorixEnum.ReportType.Group:
                                                                     aString = "组报告";
                                                                     break;
                                                                 case MelrorixEnum.ReportType.Idea:
                                                                     aString = "创意报告";
                                                                     break;
                                                                 case MelrorixEnum.ReportType.Keyword:
                                                                     aString = "关键词报告";
                                                                     break;
                                                                 case MelrorixEnum.ReportType.KeywordSearch:
                                                                     aString = "搜索关键词报告";
                                                                     break;
                                                             }
                                                             aString = aString + "(" + BegintDate.ToString("yyyy/MM/dd") + "~" +
                                                                       EndDate.ToString("yyyy/MM/dd") + ")";

                                                             aString += aMessage;
                                                             dgv_message.Rows.Add(aString);
                                                         });
            // Every listed message also moves the bar one step, so progress tracks the number of
            // messages from all threads.
            AddProgressBar();
        }

        #endregion

        #region 控件事件

        /// <summary> 后台处理 </summary>
        private void btn_Ok_Click(object sender, EventArgs e) {
            // Hides the dialog while the downloads go on and points the tab bar's click at MyShow,
            // which makes it visible again.
            MyApplication.C_TabBar.MessageText = "报告下载中";
            MyApplication.C_TabBar.TabMessage_Click = MyShow;

            Visible = false;
            Refresh(); //取消窗口直接前台显示的问题
        }

        /// <summary>
        /// obj is ignored; this signature lets MyShow serve as the tab bar's click handler and as a
        /// plain call with true.
        /// </summary>
        private void MyShow(object obj) {
            MyControlDelegate.MyDelegateEvent(this, () => {
                                                        Visible = true;
                                                        Refresh();
                                                    });
        }

        /// <summary> 取消 </summary>
        private void btn_cancel_Click(object sender, EventArgs e) {
            // The flag is set before the aborts, so code that is still running sees it and stops
            // listing messages or saving.
            IsCancel = true;
            // Each stored thread that is still alive is aborted, including the final-stage thread;
            // DownReport catches the abort and skips completion.
            if (aThreadAccount != null && aThreadAccount.IsAlive) {
                aThreadAccount.Abort();
            }
            if (aThreadPlan != null && aThreadPlan.IsAlive) {
                aThreadPlan.Abort();
            }
            if (aThreadGroup != null && aThreadGroup.IsAlive) {
                aThreadGroup.Abort();
            }
            if (aThreadKeyword != null && aThreadKeyword.IsAlive) {
                aThreadKeyword.Abort();
            }
            if (aThreadIdea != null && aThreadIdea.IsAlive) {
                aThreadIdea.Abort();
            }
            if (aThreadCreate != null && aThreadCreate.IsAlive) {
                aThreadCreate.Abort();
            }

            GC.Collect();
            // A result of No means FormClosed will not call the completion callback.
            DialogResult = DialogResult.No;
            Close();
        }

        #endregion

        private void ReportBack_FormClosed(object sender, FormClosedEventArgs e) {
            // The callback runs only when the result is Yes (OK for Operate.Report) and is queued with BeginInvoke-style
            // marshalling, so it runs after this close handler returns.
            MyControlDelegate.MyDelegateBeginEvent(this, () => {
                                                             // Cleared whatever the result, ending the
                                                             // in-progress flag the constructor set.
                                                             MyApplication.ReportDown = false;
                                                             bool done = DialogResult.Yes.Equals(DialogResult) ||
                                                                         (aOperate == Operate.Report && DialogResult.OK.Equals(DialogResult));
                                                             if (done && CompleteCallBack != null) {
                                                                 CompleteCallBack();
                                                             }
                                                         });
        }

        #endregion

        /// <summary>
        /// Decides what follows the download: ADay, Group and GroupAll write a file, Statistics and
        /// Report rebuild the summary, and OutLine and SearchKey only download.
        /// </summary>
        public enum Operate {
            ADay, //分天
            Group, //计划
            GroupAll, //账户
            Statistics, //根据csv文件统计
            OutLine, //根据下载的报告生成离线
            SearchKey, //搜索词报告（选中关键词）
            Report //统计报告（报告汇总，不生成文件）
        }
    }
}
