/*
 * A dialog that imports ad materials into the account chosen in cmbAccount, in one of three modes
 * fixed by the constructor string: "添加" and "修改" read an .xlsx workbook, and "其他" reads a CSV file
 * or a ZIP holding one. button_Import_Click checks the file, loads Excel sheets into a DataSet and
 * starts a BackgroundWorker. Its DoWork opens a progress dialog that runs ImportAdMaterials, which
 * calls one import path; each path runs its phases in order and exports each phase's rows to a
 * result workbook. The worker and UI share isCancel, _iResult, labelMessage, stateProgress,
 * _currentAccount and aDbkey. Load must run first, since it builds aDbkey and the result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using Melrorix.Present;
using System.Data.OleDb;
using RENNOTIA.Bll;
using System.Diagnostics;
using RENNOTIA.Common;
using RENNOTIA.Model;
using System.ComponentModel;
using RENNOTIA.BizConstants;
using Melrorix.Language;
using TraceFramework;
using Melrorix.MyControl;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyClass;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Log;
using System.IO;
using Melrorix.Windows.Trace;
using RENNOTIA.API.Melrorix;



namespace Melrorix.Windows
{
    /// <summary>
    /// One instance serves one mode for its lifetime, because _opType is set only in the
    /// constructor and every branch below compares against it.
    /// </summary>
    public class MyImportFrame : MyDialogForm
    {
        /// <summary>
        /// Resolved against the application base directory and used twice in add mode: as the file
        /// link_Download copies out, and as the header template GetExcelData checks the user's
        /// workbook against.
        /// </summary>
        private const string NEW_TEMPLATE_FILE = "DB\\Template\\批量新增.xlsx";
        /// <summary>
        /// Modify-mode counterpart of NEW_TEMPLATE_FILE, used the same two ways. Any mode other
        /// than "添加" picks this file, in both button_Import_Click and link_Download_LinkClicked.
        /// </summary>
        private const string MODIFY_TEMPLATE_FILE = "DB\\Template\\批量修改.xlsx";
        /// <summary>
        /// Shown when Common.IsFileLocked reports the file in use. That check comes before any
        /// control is disabled, so this return needs no re-enabling.
        /// </summary>
        private const string FILE_LOCK_TIPS = "文件正在被占用，请关闭相应程序。";
        /// <summary>
        /// Times only the ZIP extraction. It is reset on every import click and its elapsed
        /// milliseconds go to the time log.
        /// </summary>
        private Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// The path the import really reads: the chosen file, or for a ZIP the extracted file under
        /// Downtemp\. It is set in button_Import_Click before RunWorkerAsync, and
        /// ImportOtherAdMaterials reads it on the worker path.
        /// </summary>
        private string excelFilePath = string.Empty;
        /// <summary>
        /// Limit in megabytes, used both in the notice text and in the byte check. A value of 10
        /// becomes 10 × 1024 × 1024 = 10485760 bytes. Only the Excel modes apply it.
        /// </summary>
        private int Melrorix_Limit_Size = 10;
        /// <summary>
        /// These seven captions are filled from AppLanguage by LanguageUpdate in the constructor.
        /// ShowPagedListView reads them during Load, so they already hold text when the columns are
        /// built.
        /// </summary>
        private string C_Num { get; set; }
        private string C_TargetAccount { get; set; }
        private string C_FileName { get; set; }
        private string C_FileType { get; set; }
        private string C_ImportTime { get; set; }
        private string C_ImportResult { get; set; }
        private string C_Operate { get; set; }

        /// <summary>
        /// opType is compared against "添加", "修改" and "其他". Any other value leaves the designer
        /// header, keeps the link text LanguageUpdate chose and keeps _isOpen false.
        /// </summary>
        public MyImportFrame(string opType)
        {
            InitializeComponent();
            // LanguageUpdate runs before _opType is assigned, so its own link_Download branch sees
            // null and takes the else branch. The mode branches below then set the final header
            // and link text.
            LanguageUpdate();

            this._opType = opType;
            this.isCancel = false;
            if (_opType == "添加")
            {
                this.HeaderText = AppLanguage.MyImportFrame_Head_AddMaterials;
                this.link_Download.Text = AppLanguage.System_Link_Import;
                this.link_Download.Visible = true;
            }
            else if (_opType == "修改")
            {
                this.HeaderText = AppLanguage.MyImportFrame_Head_UpdateMaterials;
                this.link_Download.Text = AppLanguage.System_Link_Modify;
                this.link_Download.Visible = true;
            }
            else if (_opType == "其他")
            {
                this.HeaderText = AppLanguage.MyImportFrame_Head_ImportFromOtherPlatForm;
                this.lbNotice.Visible = false;
                // _isOpen becomes true only here, so only the CSV mode shows the upper panel
                // holding label_desc. The assignment after this chain collapses that panel in the
                // other modes.
                this._isOpen = true;
                this.link_Download.Visible = false;
            }
            this.splitOutter.Panel1Collapsed = !this._isOpen; //收起面板1


            #region //窗体初始化
            // The open-dialog filter follows the mode. Excel modes offer only .xlsx, and "其他"
            // offers .zip or .csv, which matches the ZIP branch in button_Import_Click.
            if (openFileDialog == null)
                openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            if (_opType == "其他")
            {
                openFileDialog.Filter = "ZIP(*.zip)|*.zip|CSV(*.csv)|*.csv";
                openFileDialog.Title = "请选择ZIP或CSV文件";
            }
            else
            {
                openFileDialog.Filter = "Excel 07(*.xlsx)|*.xlsx";
                openFileDialog.Title = "请选择Excel文件";
            }
            if (saveFileDialog == null)
                saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel 07(*.xlsx)|*.xlsx";
            saveFileDialog.Title = "下载物料模板";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // This default name is built from the current time to the minute.
            // link_Download_LinkClicked replaces it with a template name before it shows this
            // dialog.
            saveFileDialog.FileName = string.Format(AppLanguage.MyImportFrame_File_ImportResult, DateTime.Now.ToString("yyyyMMddHHmm"));
            if (null == accountPresenter)
                accountPresenter = new AccountPresenter();

            // Worker wiring: the DataSet goes in through RunWorkerAsync's argument, and the
            // ImportResultDTO comes back in RunWorkerCompleted's Result. No ProgressChanged
            // handler is attached, so progress flows through stateProgress instead.
            _dic = new Dictionary<string, DataSet>();
            _impService = new MyImportService();
            this._worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);



            #endregion
        }

        /// <summary>
        /// Fills the column captions and label texts. The 200MB advice is added to label_desc only
        /// when Environment.Is64BitProcess is false, and the mobile-bid note only when
        /// BAccount.CurrentAdType is MelrorixMobileAd.
        /// </summary>
        private void LanguageUpdate()
        {
            #region //设置文案
            C_Num = AppLanguage.MyImportFrame_Cus_Num;
            C_FileName = AppLanguage.MyImportFrame_Cus_FileName;
            C_FileType = AppLanguage.MyImportFrame_Cus_FileType;
            C_ImportResult = AppLanguage.MyImportFrame_Cus_ImportResult;
            C_ImportTime = AppLanguage.MyImportFrame_Cus_ImportTime;
            C_Operate = AppLanguage.MyImportFrame_Cus_Operate;
            C_TargetAccount = AppLanguage.MyImportFrame_Cus_TargetAccount;
            // In a 64-bit process the format argument is an empty string, so only the first
            // sentence appears. A mobile ad type then gets a newline and the note appended.
            this.label_desc.Text = string.Format("您可以在此导入其他推广平台（如百度）的物料，支持直接导入csv文件，也可以将csv文件压缩成zip格式导入。{0}", Environment.Is64BitProcess ? "" : "建议csv文件大小不超过200MB，如果出现文件导入异常，请尝试分批导入。 ");
            if (BAccount.CurrentAdType == MelrorixAdTypes.MelrorixMobileAd)
            {
                this.label_desc.Text+=System.Environment.NewLine;
                this.label_desc.Text += "注：由于输入与搜索生态推广均为移动流量，为确保竞价正常，导入后的关键词出价会乘以移动出价比例。";
            }
            // Built from Melrorix_Limit_Size so the notice matches the check in
            // button_Import_Click; the designer text is replaced.
            this.lbNotice.Text = string.Format("注意：上传文件仅限.xlsx格式，且必须小于{0}MB，请确保文件未被其他程序占用。", this.Melrorix_Limit_Size);
            this.label_SelImportAccount.Text = AppLanguage.MyImportFrame_Label_SelImportAccount;
            this.label_ImportFile.Text = AppLanguage.MyImportFrame_Label_ImportFile;
            this.Button_Ok.Text = AppLanguage.System_Button_Ok;
            this.button_Cancel.Text = AppLanguage.System_Button_Cancel;
            this.button_Browse.Text = AppLanguage.System_Button_Browse;
            this.button_Import.Text = AppLanguage.System_Button_Import;
            // _opType is still null when the constructor calls this, so this branch always takes
            // the else there. Only a later call with the mode set would pick the add-mode text.
            if (_opType == "添加")
            {
                this.link_Download.Text = AppLanguage.System_Link_Import;
            }
            else
            {
                this.link_Download.Text = AppLanguage.System_Link_Modify;
            }
            #endregion
        }

        /// <summary>
        /// Returns without touching controls when the cancel button set isCancel, since that
        /// handler also closes the form. Otherwise it re-enables the three controls
        /// button_Import_Click disabled, closes the progress dialog and reports the outcome.
        /// </summary>
        void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (isCancel)
                return;

            if (!_worker.CancellationPending)
            {
                this.cmbAccount.Enabled = true;
                this.button_Import.Enabled = true;
                this.Button_Ok.Enabled = true;
                stateProgress.Close();

                this.ShowImportTip(e);
            }
        }

        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="e">后台线程返回的结果集</param>
        private void ShowImportTip(RunWorkerCompletedEventArgs e)
        {
            // Maps the code that ImportAdMaterials left in _iResult: 0 failure, 1 partial failure,
            // 2 success. Any other value gives the unknown-result text.
            string content = string.Empty;
            switch (_iResult)
            {
                case 0: content = "导入失败，请查看导入结果列表"; break;
                case 1: content = "导入部分失败，请查看导入结果列表"; break;
                case 2: content = "导入成功，请查看导入结果列表"; break;
                default: content = "未知结果"; break;
            }

            // e.Result is the ImportResultDTO that ImportAdMaterials stored before any import
            // step. Its AccountID and OpDateTime locate the result file through
            // Common.GetImportResultFilePath.
            ImportResultDTO importResult = (ImportResultDTO)e.Result;
            string resultFileName = Melrorix.Windows.MyClass.Common.GetImportResultFilePath(importResult.AccountID, importResult.OpDateTime);
            //提示框
            MyMessageDialog msg = null;
            bool isShowResultBtn = false;
            // When that file exists, the dialog gets OK/Cancel buttons, and OK ("查看结果") opens the
            // file with the shell. Without the file it is a plain message, and OK opens nothing.
            if (System.IO.File.Exists(resultFileName))
            {
                isShowResultBtn = true;
                msg = new MyMessageDialog(AppErrors.System_Title_Pompt, content, DialogType.MESSAGE, MessageBoxButtons.OKCancel, "查看结果", "关闭");
            }
            else
            {
                msg = new MyMessageDialog(AppErrors.System_Title_Pompt, content, DialogType.MESSAGE);
            }

            // The account tree is refreshed for the account now selected in cmbAccount, looked up
            // through aDbkey. This happens before the message is shown, so the tree already
            // reflects the import when the user reads it.
            MAccount ma = BAccount.GetAccountByAccountId(aDbkey, MyTools.MyToInt64(this.cmbAccount.SelectedValue));
            //树节点刷新所有推广计划组
            MyApplication.C_Account.NodesPlanUpdateAll(aDbkey, ma.Accountuuid);
            MyApplication.C_Account.Loading();
            MyApplication.Loading();
            //弹出窗口
            if (msg.ShowDialog() == DialogResult.OK)
            {
                if (isShowResultBtn)
                {
                    System.Diagnostics.Process.Start(resultFileName);
                }
            }

        }
        /// <summary>
        /// Runs on the worker thread. It creates the progress dialog with ImportAdMaterials as its
        /// delegate, passing sender and e through so the import can set e.Result. ShowDialog blocks
        /// this handler until the dialog closes, which RunWorkerCompleted's Close relies on.
        /// </summary>
        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            //弹出窗口
            stateProgress = new ShowValueProgress("导入中", delegate { ImportAdMaterials(sender, e); });
            stateProgress.ShowDialog();
        }


        #region ---------导入异步回调-----------
        /// <summary>
        /// Progress callback given to the CSV reader and every B* import, and its AsyncState
        /// carries the counts. A zero Totality reports 100 at once. Otherwise only multiples of
        /// 1000, including 0, report anything: 3000 of 12000 sends 25 with text "导入关键词(3000/12000)"
        /// while that phase label is set.
        /// </summary>
        private void ImportAsyncCallback(IAsyncResult result)
        {
            ImportAsyncCallbackEvnetResult asyncResult = (ImportAsyncCallbackEvnetResult)result.AsyncState;
            if (asyncResult.Totality == 0)
            {
                stateProgress.ReportProgress(100);
            }
            else
            {
                if (asyncResult.CurrentNumber % 1000 == 0)
                {
                    string msg = "物料导入中";
                    // Until a phase label is set through ReportProgresslabelMessage, the generic
                    // text is sent without counts.
                    if (!string.IsNullOrEmpty(labelMessage))
                    {
                        msg = string.Format("{0}({1}/{2})", labelMessage, asyncResult.CurrentNumber, asyncResult.Totality);
                    }

                    stateProgress.ReportProgress((asyncResult.CurrentNumber * 100 / asyncResult.Totality), msg);
                }
            }
        }
        #endregion
        /// <summary>
        /// Runs inside the progress dialog's delegate. It builds the record for this run: Index is
        /// the next row number of the visible list, and OpDateTime, to the second, later names the
        /// result workbook. It then calls one import path and turns the statuses it collected into
        /// _iResult.
        /// </summary>
        private void ImportAdMaterials(object sender, DoWorkEventArgs e)
        {
            TraceUtil.TracePerformanceStart("Import");
            OperateResult or = new OperateResult() { OperateType = _opType };
            // Turns off the dialog's own progress, so the bar moves only through ReportProgress
            // calls from this method and its callbacks.
            stateProgress.AutoProgressed = false;
            ListView lv = _myPagedList.Controls["lv"] as ListView;
            ImportResultDTO result = new ImportResultDTO()
            {
                Account = _currentAccount.AccountName,
                AccountID = _currentAccount.AccountID.ToString(),
                Index = Convert.ToString(lv.Items.Count + 1),
                FailedReason = string.Empty,
                OpDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                OpResult = string.Empty,
                FileName = this.textBox_filePath.Text,
                OpType = _opType
            };

            // Set before any work, so RunWorkerCompleted has a result even when an exception or a
            // cancellation return follows.
            e.Result = result;
            List<string> liResult = null;
            try
            {
                // A null DataSource is replaced by an empty list.
                if (null == _myPagedList.DataSource)
                    _myPagedList.DataSource = new List<ImportResultDTO>();

                liResult = new List<string>();
                if (_opType == "其他")
                {
                    // Cancellation is checked here and between phases, but a phase that has
                    // already started is not interrupted.
                    if (_worker.CancellationPending || isCancel) return;
                    or = ImportOtherAdMaterials(ref result, ref liResult);

                }
                else
                {
                    if (_worker.CancellationPending || isCancel) return;
                    or = ImportMelrorixAdMaterials(e, ref result, ref liResult);
                }
                or.OperateType = _opType;

                if (_worker.CancellationPending || isCancel) return;
                // liResult holds each distinct status the phases reported. None counts as failure,
                // more than one as partial failure whatever the strings are, and exactly one as
                // success only if it is "导入成功". For example, four phases all reporting "导入成功"
                // leave one entry and give 2.
                if (liResult.Count < 1)
                {
                    _iResult = 0;
                    result.OpResult = "导入失败";
                }
                else if (liResult.Count > 1)
                {
                    _iResult = 1;
                    result.OpResult = "部分失败";
                }
                else
                {
                    result.OpResult = liResult[0];
                    _iResult = (result.OpResult == "导入成功") ? 2 : 0;
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("导入文件异常信息:", ex);
                result.OpResult = "导入失败";
                _iResult = 0;
                result.FailedReason = ex.Message;
            }
            finally
            {
                // Runs on the cancellation returns too, so a cancelled run is still timed and
                // still goes through ShowErrorListView into the record list.
                TraceUtil.TracePerformanceOver("Import", TimeTypes.MiliSeconds, or);
                this.ShowErrorListView(result);
            }
        }

        #region 变量
        /// <summary>
        /// Both dialogs are created once in the constructor and reused for every browse or
        /// download.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Set only by button_Cancel_Click. The worker checks it between phases, and
        /// RunWorkerCompleted checks it to skip its UI work.
        /// </summary>
        private bool isCancel = false;

        AccountPresenter accountPresenter;                                  //账户展示层，负责账户展示
        /// <summary>
        /// Created in ShowPagedListView during Load. ImportAdMaterials and button_Import_Click's
        /// catch read its inner "lv" control, so Load must have run before any import.
        /// </summary>
        MyPagedListView<ImportResultDTO> _myPagedList;
        MyImportService _impService;
        string _opType;
        BackgroundWorker _worker;                                           //用于后台导入
        MAccount _currentAccount = null;                                    //设计每次选择导入账户时记录当前账户信息
        Dictionary<string, DataSet> _dic;
        private bool _isOpen;                                               //控制主面板是否打开
        /// <summary>
        /// A new dialog per import, created by _worker_DoWork and closed by RunWorkerCompleted.
        /// Every phase label and progress report goes through it.
        /// </summary>
        private ShowValueProgress stateProgress;
        /// <summary>
        /// Result code 0, 1 or 2, written by ImportAdMaterials on the worker side and read by
        /// ShowImportTip after completion.
        /// </summary>
        private int _iResult;
        /// <summary>
        /// Type is set once in Load. Key is rewritten to the target account id in Load, on combo
        /// change, on import click and again at the start of the Excel path.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// The current phase label. ImportAsyncCallback prefixes it to the count text.
        /// </summary>
        private string labelMessage = string.Empty;
        /// <summary>
        /// Stores the phase label for later callbacks and reports 0 with it, so each phase restarts
        /// the bar at zero under its own label.
        /// </summary>
        private void ReportProgresslabelMessage(string labelMsg)
        {
            labelMessage = labelMsg;
            this.stateProgress.ReportProgress(0, labelMessage);
        }
        #endregion

        #region 计划,组,创意,关键词,账户，皇冠样式 导入功能
        /// <summary>
        /// Import path for "其他". Parses the CSV (extracted from a ZIP beforehand if needed) and
        /// runs the plan, group, idea and keyword phases. Exceptions are logged and swallowed, so
        /// the method returns the counts filled before the failure, and liResult lists the phases
        /// reached plus a failure status.
        /// </summary>
        private OperateResult ImportOtherAdMaterials(ref ImportResultDTO result, ref List<string> liResult)
        {
            // or collects per-phase counts. It is returned partly filled when parsing fails, a
            // cancel check returns, or an exception is caught.
            OperateResult or = new OperateResult();
            List<ModelImpPlanDTO> planImp = new List<ModelImpPlanDTO>();
            List<ModelImpGroupDTO> groupImp = new List<ModelImpGroupDTO>();
            List<ModelImpIdeaDTO> ideaImp = new List<ModelImpIdeaDTO>();
            List<ModelImpKeywordDTO> keywordImport = new List<ModelImpKeywordDTO>();
            try
            {
                planImp = new List<ModelImpPlanDTO>();
                groupImp = new List<ModelImpGroupDTO>();
                ideaImp = new List<ModelImpIdeaDTO>();
                keywordImport = new List<ModelImpKeywordDTO>();

                // The reader gets the target account's id and name. GetOtherDTO fills all four
                // lists in one pass and reports through ImportAsyncCallback while parsing.
                ReadOtherCSV readFacade = new ReadOtherCSV(this._currentAccount.AccountID, this._currentAccount.AccountName);
                string invalidMsg = string.Empty;

                ReportProgresslabelMessage("解析物料");

                // CSV text is decoded with Encoding.Default, the system ANSI code page, not UTF-8.
                // A file that fails to parse imports nothing and reports the reader's message.
                if (!readFacade.GetOtherDTO(this.excelFilePath, Encoding.Default, ref planImp, ref groupImp, ref keywordImport, ref ideaImp, ref invalidMsg, ImportAsyncCallback))
                {
                    result.OpResult = "导入失败";
                    result.FailedReason = invalidMsg;
                    liResult.Add(result.OpResult);
                    return or;
                }

                // ReleaseMemory on aDbkey is called after parsing, after each phase and once more
                // at the end.
                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                //导入计划
                //输入计划推广出价比例修改为1.3
                ReportProgresslabelMessage("导入推广计划");
                // For the mobile ad type every parsed plan gets MobilePriceRate 1.3 before it is
                // imported. Other ad types keep whatever rate the reader set.
                if (BAccount.CurrentAdType == MelrorixAdTypes.MelrorixMobileAd)
                {
                    foreach (var plan in planImp)
                    {
                        plan.MobilePriceRate=1.3;
                    }
                }
                // Each phase returns its rows, each marked with ImportResult, and overwrites
                // result.OpResult. A status is added to liResult only if it is not there yet.
                planImp = BPlan.ImportPlanFromExcel(aDbkey, planImp, ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);

                // Counts come from the returned rows: 5 plans with 4 ImportResult true give
                // PlanTotal 5, PlanSuccess 4, PlanFail 1. The DataTable is built before the list
                // is cleared and nulled, and that table is what gets exported.
                if (planImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtPlanFail = BPlan.ConvertImpDTOToDataTable(planImp);
                    or.PlanTotal = planImp.Count;
                    or.PlanSuccess = planImp.Count(r => r.ImportResult);
                    or.PlanFail = planImp.Count(r => !r.ImportResult);
                    planImp.Clear(); planImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    //导出文件
                    ExportDataTableToExcelFile(result, dtPlanFail);
                }

                //导入推广组
                ReportProgresslabelMessage("导入推广组");
                // Groups are imported after plans, and ideas and keywords follow. This order is
                // kept in both import paths.
                groupImp = BGroup.ImportGroupFromExcel(aDbkey, groupImp, ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (groupImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtGroupFail = BGroup.ConvertImpDTOToDataTable(groupImp);
                    or.GroupTotal = groupImp.Count;
                    or.GroupSuccess = groupImp.Count(r => r.ImportResult);
                    or.GroupFail = groupImp.Count(r => !r.ImportResult);
                    groupImp.Clear(); groupImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    //导出文件
                    ExportDataTableToExcelFile(result, dtGroupFail);
                }

                //导入推广创意
                ReportProgresslabelMessage("导入创意");
                ideaImp = BIdea.ImportIdeaFromExcel(aDbkey, ideaImp, ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (ideaImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtIdeaFail = BIdea.ConvertImpDTOToDataTable(ideaImp);
                    or.IdeaTotal = ideaImp.Count;
                    or.IdeaSuccess = ideaImp.Count(r => r.ImportResult);
                    or.IdeaFail = ideaImp.Count(r => !r.ImportResult);
                    ideaImp.Clear(); ideaImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtIdeaFail);
                }

                //导入推广关键词
                ReportProgresslabelMessage("导入关键词");
                keywordImport = BKeyWord.ImportKeywordFromExcel(aDbkey, keywordImport, ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (keywordImport != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtKeywordFail = BKeyWord.ConvertImpDtoToDataTable(keywordImport);
                    or.KeywordTotal = keywordImport.Count;
                    or.KeywordSuccess = keywordImport.Count(r => r.ImportResult);
                    or.KeywordFail = keywordImport.Count(r => !r.ImportResult);
                    keywordImport.Clear(); keywordImport = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtKeywordFail);
                }
                // Final release after the keyword phase, whether or not keywords were returned.
                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);

            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("导入文件异常信息:", ex);
                result.OpResult = "导入失败";
                result.FailedReason = ex.Message;
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
            }
            return or;
        }
        /// <summary>
        /// 导入物料from melrorix
        /// </summary>
        /// <param name="e"></param>
        /// <param name="result"></param>
        /// <param name="liResult"></param>
        /// <returns></returns>
        private OperateResult ImportMelrorixAdMaterials(DoWorkEventArgs e, ref ImportResultDTO result, ref List<string> liResult)
        {
            // Excel import path. Phases run in order: plans, groups, ideas, keywords, PC and
            // mobile extra-idea styles, then account settings in add mode only. Each reads its own
            // sheet from the DataSet.
            OperateResult or = new OperateResult();
            List<ModelImpPlanDTO> planImp = new List<ModelImpPlanDTO>();
            List<ModelImpGroupDTO> groupImp = new List<ModelImpGroupDTO>();
            List<ModelImpIdeaDTO> ideaImp = new List<ModelImpIdeaDTO>();
            List<ModelImpKeywordDTO> keywordImport = new List<ModelImpKeywordDTO>();
            List<ModelImpAccountDTO> accountImport = new List<ModelImpAccountDTO>();
            List<ModelImpPCExtraideaDTO> extraIdeaPCImport = new List<ModelImpPCExtraideaDTO>();
            List<ModelImpMobileExtraideaDTO> extraIdeaMobileImport = new List<ModelImpMobileExtraideaDTO>();

            // The DataSet is the RunWorkerAsync argument. When it is null or has no tables nothing
            // is imported, liResult stays empty and ImportAdMaterials records a failure.
            DataSet ds = e.Argument as DataSet;
            if (ds != null && (ds.Tables.Count > 0))
            {
                // Re-points the key at the account chosen in button_Import_Click. The CSV path
                // relies on the key set there instead.
                this.aDbkey.Key = this._currentAccount.AccountID.ToString();
                //导入推广计划
                ReportProgresslabelMessage("导入推广计划");
                // Add and modify read differently named sheets, whose names come from AppLanguage,
                // and call Import or Modify. The sheet-to-DTO converter is the same for plans,
                // groups and keywords; ideas and extra-ideas use separate update converters in
                // modify mode.
                planImp = (_opType == "添加") ? BPlan.ImportPlanFromExcel(aDbkey, BPlan.GetPlanImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddWorkbook]), ref result, ImportAsyncCallback) :
                    BPlan.ModifyPlanFromExcel(aDbkey, BPlan.GetPlanImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateFrame]), ref result, ImportAsyncCallback);
                // Added without the contains check because liResult arrives empty, so the first
                // status is always new.
                liResult.Add(result.OpResult);
                if (planImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtPlanFail = BPlan.ConvertImpDTOToDataTable(planImp);
                    or.PlanTotal = planImp.Count;
                    or.PlanSuccess = planImp.Count(r => r.ImportResult);
                    or.PlanFail = planImp.Count(r => !r.ImportResult);
                    planImp.Clear(); planImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    //导出文件
                    ExportDataTableToExcelFile(result, dtPlanFail);
                }


                //导入推广组
                ReportProgresslabelMessage("导入推广组");
                groupImp = (_opType == "添加") ? BGroup.ImportGroupFromExcel(aDbkey, BGroup.GetGroupImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddWorkgroup]), ref result, ImportAsyncCallback) :
                    BGroup.ModifyGroupFromExcel(aDbkey, BGroup.GetGroupImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateWorkgroup]), ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (groupImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtGroupFail = BGroup.ConvertImpDTOToDataTable(groupImp);
                    or.GroupTotal = groupImp.Count;
                    or.GroupSuccess = groupImp.Count(r => r.ImportResult);
                    or.GroupFail = groupImp.Count(r => !r.ImportResult);
                    groupImp.Clear(); groupImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    //导出文件
                    ExportDataTableToExcelFile(result, dtGroupFail);
                }

                //导入推广创意
                ReportProgresslabelMessage("导入推广创意");
                ideaImp = (_opType == "添加") ? BIdea.ImportIdeaFromExcel(aDbkey, BIdea.GetIdeaImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddIdea]), ref result, ImportAsyncCallback) :
                    BIdea.ModifyIdeaFromExcel(aDbkey, BIdea.GetIdeaImportUpdateDTO(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateIdea]), ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (ideaImp != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtIdeaFail = BIdea.ConvertImpDTOToDataTable(ideaImp);
                    or.IdeaTotal = ideaImp.Count;
                    or.IdeaSuccess = ideaImp.Count(r => r.ImportResult);
                    or.IdeaFail = ideaImp.Count(r => !r.ImportResult);
                    ideaImp.Clear(); ideaImp = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtIdeaFail);
                }

                //导入推广关键词
                ReportProgresslabelMessage("导入关键词");
                keywordImport = (_opType == "添加") ? BKeyWord.ImportKeywordFromExcel(aDbkey, BKeyWord.GetKeywordImportDto(ds.Tables[AppLanguage.MyImportFrame_Table_AddKeyword]), ref result, ImportAsyncCallback) :
                    BKeyWord.ModifyKeywordFromExcel(aDbkey, BKeyWord.GetKeywordImportDto(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateKeyword]), ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (keywordImport != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtKeywordFail = BKeyWord.ConvertImpDtoToDataTable(keywordImport);
                    or.KeywordTotal = keywordImport.Count;
                    or.KeywordSuccess = keywordImport.Count(r => r.ImportResult);
                    or.KeywordFail = keywordImport.Count(r => !r.ImportResult);
                    keywordImport.Clear(); keywordImport = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtKeywordFail);
                }

                //导入皇冠样式
                ReportProgresslabelMessage("导入皇冠样式");
                // The extra-idea results are exported, but their counts are not written into or.
                extraIdeaPCImport = (_opType == "添加") ? BExtraidea.ImportPCExtraideaFromExcel(aDbkey, BExtraidea.GetPCExtraideaImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddExtraidea]), ref result, ImportAsyncCallback) :
                    BExtraidea.ModifyPCExtraideaFromExcel(aDbkey, BExtraidea.GetPCExtraideaImportUpdateDTO(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateExtraidea]), ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (extraIdeaPCImport != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtExtraIdeaPCFail = BExtraidea.ConvertImpPcDTOToDataTable(extraIdeaPCImport);
                    extraIdeaPCImport.Clear(); extraIdeaPCImport = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtExtraIdeaPCFail);
                }

                //导入移动皇冠样式
                ReportProgresslabelMessage("导入移动皇冠样式");
                extraIdeaMobileImport = (_opType == "添加") ? BExtraidea.ImportMoblieExtraideaFromExcel(aDbkey, BExtraidea.GetMobileExtraideaImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddExtraidea_Mobile]), ref result, ImportAsyncCallback) :
                    BExtraidea.ModifyMobileExtraideaFromExcel(aDbkey, BExtraidea.GetMobileExtraideaImportUpdateDTO(ds.Tables[AppLanguage.MyImportFrame_Table_UpdateExtraidea_Mobile]), ref result, ImportAsyncCallback);
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                if (extraIdeaMobileImport != null)
                {
                    if (_worker.CancellationPending || isCancel) return or;
                    DataTable dtExtraIdeaMobileFail = BExtraidea.ConvertImpMobileDTOToDataTable(extraIdeaMobileImport);
                    extraIdeaMobileImport.Clear(); extraIdeaMobileImport = null;
                    RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                    ExportDataTableToExcelFile(result, dtExtraIdeaMobileFail);
                }


                //导入账户设置
                ReportProgresslabelMessage("导入账户设置");
                // Account settings apply only in add mode. _currentAccount is passed by ref, so
                // this call can replace it. In modify mode result.OpResult stays at the last
                // phase's status, already listed, so the next line adds nothing.
                accountImport = (_opType.Equals("添加")) ? BAccount.ImportAccountFromExcel(aDbkey, ref _currentAccount, BAccount.GetAccountImportDTO(ds.Tables[AppLanguage.MyImportFrame_Table_AddAccount])
                    , ref result, ImportAsyncCallback) : null;
                if (!liResult.Contains(result.OpResult)) liResult.Add(result.OpResult);
                //导入账户
                this.stateProgress.ReportProgress(100, AppLanguage.MyImportFrame_Tip_ImportAccount);
                if (_worker.CancellationPending || isCancel) return or;
                if (_opType.Equals("添加"))
                {
                    ExportDataTableToExcelFile(result, BAccount.ConvertDTOToDataTable(accountImport));
                }
                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
            }
            return or;
        }
        /// <summary>
        /// 创建操作结果集
        /// </summary>
        private void BuildOperateResult(OperateResult or,
            List<ModelImpAccountDTO> accountResult,
            List<ModelImpPlanDTO> planResult,
            List<ModelImpGroupDTO> groupResult,
            List<ModelImpKeywordDTO> keywordResult,
            List<ModelImpIdeaDTO> ideaResult,
            List<ModelImpPCExtraideaDTO> extraIdeaPCResult,
            List<ModelImpMobileExtraideaDTO> extraIdeaMobileResult)
        {
            // Fills or from whichever lists are non-null; a null list leaves its fields at their
            // current values. Each group uses the same rule: Total is the row count, and Success
            // and Fail split it on ImportResult.
            if (accountResult != null)
            {
                or.AccountTotal = accountResult.Count;
                or.AccountSuccess = accountResult.Count(r => r.ImportResult);
                or.AccountFail = accountResult.Count(r => !r.ImportResult);
            }
            if (planResult != null)
            {
                or.PlanTotal = planResult.Count;
                or.PlanSuccess = planResult.Count(r => r.ImportResult);
                or.PlanFail = planResult.Count(r => !r.ImportResult);
            }
            if (groupResult != null)
            {
                or.GroupTotal = groupResult.Count;
                or.GroupSuccess = groupResult.Count(r => r.ImportResult);
                or.GroupFail = groupResult.Count(r => !r.ImportResult);
            }
            if (keywordResult != null)
            {
                or.KeywordTotal = keywordResult.Count;
                or.KeywordSuccess = keywordResult.Count(r => r.ImportResult);
                or.KeywordFail = keywordResult.Count(r => !r.ImportResult);
            }
            if (ideaResult != null)
            {
                or.IdeaTotal = ideaResult.Count;
                or.IdeaSuccess = ideaResult.Count(r => r.ImportResult);
                or.IdeaFail = ideaResult.Count(r => !r.ImportResult);
            }

            // The two extra-idea groups use their own fields, which the import paths above do not
            // set.
            if (extraIdeaPCResult != null)
            {
                or.PCExtraideaTotal = extraIdeaPCResult.Count;
                or.PCExtraideaSuccess = extraIdeaPCResult.Count(r => r.ImportResult);
                or.PCExtraideaFail = extraIdeaPCResult.Count(r => !r.ImportResult);
            }
            if (extraIdeaMobileResult != null)
            {
                or.MobileExtraideaTotal = extraIdeaMobileResult.Count;
                or.MobileExtraideaSuccess = extraIdeaMobileResult.Count(r => r.ImportResult);
                or.MobileExtraideaFail = extraIdeaMobileResult.Count(r => !r.ImportResult);
            }
        }
        #endregion

        #region 导出物料导入结果文件
        /// <summary>
        /// Writes one DataTable to a workbook named from the run's account and time. Every phase of
        /// one import targets the same file name; what a repeated write does is up to
        /// MyExcel.ExportExcelFile.
        /// </summary>
        private static void ExportDataTableToExcelFile(ImportResultDTO result, DataTable dt)
        {
            try
            {
                MyExcel myExcel = new MyExcel();

                // The folder sits under the executable's startup folder and is created on first
                // use.
                string path = Application.StartupPath + "\\ImportRecordTemp\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // OpDateTime is parsed back from its "yyyy/MM/dd HH:mm:ss" text with
                // Convert.ToDateTime. Account 123 gives "123_" followed by the fourteen digits
                // yyyyMMddHHmmss, then ".xlsx".
                DateTime datetime = Convert.ToDateTime(result.OpDateTime);
                string fileName = $"{path}{result.AccountID}_{datetime:yyyyMMddHHmmss}.xlsx";
                myExcel.ExportExcelFile(dt, fileName);
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("导出结果文件发生异常:", ex);
            }
        }
        #endregion

        /// <summary>
        /// 导入结果异常信息显示在导入结果上
        /// </summary>
        /// <param name="result">导入结果</param>
        private void ShowErrorListView(ImportResultDTO result)
        {
            // Appends the failure reason after a colon; with an empty reason the text just ends in
            // ":". This changes the DTO itself, which RunWorkerCompleted also receives, though
            // ShowImportTip reads only its account and time.
            result.OpResult = $"{result.OpResult}:{result.FailedReason}";
            // Records with an empty FileName are not stored, and the list is always rebound from
            // the service's stored records.
            if (result.FileName != "")
            {
                _impService.AddImportRecord(result);
            }
            _myPagedList.DataSource = _impService.GetImportRecords();
            _myPagedList.DataBind();
        }
        /// <summary>
        /// Builds the result list's columns in display order. The AccountID column has width 0 and
        /// false as its flag. The list fills panelMain, and OnExport opens a row's result file.
        /// </summary>
        private void ShowPagedListView()
        {
            List<ColumnHeaderDTO> cols = new List<ColumnHeaderDTO>();
            //序号|目标账户|结果文件地址(暂隐藏)|物料文件|文件类型|操作时间|导入结果|操作
            cols.Add(new ColumnHeaderDTO(40, C_Num, true));
            cols.Add(new ColumnHeaderDTO(120, C_TargetAccount, true));
            cols.Add(new ColumnHeaderDTO(0, "AccountID", false));
            cols.Add(new ColumnHeaderDTO(80, C_FileName, true));
            cols.Add(new ColumnHeaderDTO(80, C_FileType, true));
            cols.Add(new ColumnHeaderDTO(120, C_ImportTime, true));
            cols.Add(new ColumnHeaderDTO(80, C_ImportResult, true));
            cols.Add(new ColumnHeaderDTO(120, C_Operate, true));
            _myPagedList = new MyPagedListView<ImportResultDTO>(cols);
            _myPagedList.OnExport += _myPagedList_OnExport;
            _myPagedList.Dock = DockStyle.Fill;
            this.panelMain.Controls.Add(_myPagedList);
        }

        /// <summary>
        /// Opens the file the list names with the shell, or reports that it does not exist.
        /// </summary>
        private void _myPagedList_OnExport(object sender, ExportExcelArgs e)
        {
            if (!File.Exists(e.FileName))
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, DialogType.MESSAGE) { Message = "导入结果文件不存在" }.ShowDialog(this);
                return;
            }
            System.Diagnostics.Process.Start(e.FileName);
        }


        /// <summary>
        /// 显示窗体
        /// </summary>
        private void MyImportFrame_Load(object sender, EventArgs e)
        {
            // Sets up the key, the account combo and the result list, then binds stored history.
            // Any failure is only logged, which leaves _myPagedList unset.
            try
            {

                // aDbkey is built before the combo is filled and selected, because
                // cmbAccount_SelectedIndexChanged, which those steps can raise, writes aDbkey.Key.
                this.aDbkey = new DBKey() { Type = DBType.Original, Key = BUser.CurrentUser.AccountID.ToString() };
                //账户展示层，负责账户展示
                accountPresenter.ShowAccount(BUser.CurrentUsers).ShowDropdownlist(this.cmbAccount);
                this.cmbAccount.SelectedValue = BUser.CurrentUser.AccountID;

                this.ShowPagedListView();

                //绑定历史导入记录至分页控件
                List<ImportResultDTO> liImpResultDto = _impService.GetImportRecords();
                // History is bound only when records exist, so an empty history leaves DataSource
                // null until the first import.
                if (liImpResultDto != null && liImpResultDto.Count > 0)
                {
                    _myPagedList.DataSource = liImpResultDto;
                    _myPagedList.DataBind();
                }

            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("导入界面初始化错误:", ex);
            }
        }

        /// <summary>
        /// 取消导入
        /// </summary>

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // Marks the run cancelled, asks the worker to stop and disposes it, then closes the
            // form. Button_Ok is wired to this handler too, so both buttons close the dialog.
            if (!_worker.CancellationPending)
            {
                isCancel = true;
                _worker.CancelAsync();
                _worker.Dispose();
            }
            MyTools.FormClose(this);
        }
        /// <summary>
        /// 浏览选择文件
        /// </summary>

        private void button_Browse_Click(object sender, EventArgs e)
        {
            // Choosing a new file is refused while an import runs. textBox_filePath is read-only,
            // so this dialog is the only way to set the path.
            if (_worker.IsBusy)
            {
                MyMessageDialog msg = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyAccountAdd_ImportBusy_Content, DialogType.WARNING, MessageBoxButtons.OK);
                msg.ShowDialog();
            }
            else
            {
                if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.textBox_filePath.Text = this.openFileDialog.FileName;
                }
            }
        }
        /// <summary>
        /// 导入
        /// </summary>
        private void button_Import_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread: checks the inputs, resolves the file, reads Excel data, then
            // starts the worker with the DataSet. Each early return inside the try still reaches
            // the finally, which re-enables controls when no worker started.
            try
            {
                //检查是否为空
                if (string.IsNullOrEmpty(this.textBox_filePath.Text.Trim())) return;
                // A selected value of -1 means no account was chosen.
                if (-1 == Convert.ToInt64(this.cmbAccount.SelectedValue))
                {
                    MyMessageDialog msg = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyAccountAdd_PleaseSelAccount_Content, DialogType.WARNING, MessageBoxButtons.OK);
                    msg.ShowDialog();
                    return;
                }
                //性能测试
                watcher.Reset();
                MyLog.TimeLog.Print.Debug(string.Format("----------------------------{0}:{1}----------------------------", BAccount.CurrentAccount.AccountID, "导入物料性能数据"));

                // The key and _currentAccount are taken from the combo here, and both import paths
                // and the error record below use them.
                this.aDbkey.Key = this.cmbAccount.SelectedValue.MyToInt64().ToString();
                _currentAccount = BAccount.GetAccountByAccountId(aDbkey, Convert.ToInt64(this.cmbAccount.SelectedValue));

                // Only a name ending in ".zip", in any letter case, is extracted; anything else is
                // read in place. The extracted path is relative (Downtemp\ plus the name the unzip call
                // returns), so it resolves against the current directory.
                if (textBox_filePath.Text.Trim().EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    #region 校验ZIP文件结构
                    // The ZIP structure is tested before extraction, and a failing archive stops
                    // the import with a warning.
                    if (!MyZipCode.TestZipFile(textBox_filePath.Text.Trim()))
                    {
                        MyMessageDialog myDial = new MyMessageDialog(AppErrors.System_Title_Warning, "ZIP压缩文件格式校验失败！", DialogType.WARNING, MessageBoxButtons.OK);
                        myDial.ShowDialog();
                        return;
                    }
                    watcher.Restart();
                    excelFilePath = string.Format("{0}{1}", "Downtemp\\", MyZipCode.UnMakeZipFileWithName(textBox_filePath.Text.Trim(), "Downtemp\\", string.Empty, false));
                    watcher.Stop();
                    MyLog.TimeLog.Print.Debug(string.Format("解压文件：{0}毫秒", watcher.ElapsedMilliseconds));
                    #endregion
                }
                else
                {
                    excelFilePath = textBox_filePath.Text.Trim();
                }
                // In the ZIP case the lock check applies to the extracted file, not to the archive
                // the user picked.
                if (Melrorix.Windows.MyClass.Common.IsFileLocked(excelFilePath))
                {
                    MyMessageDialog myDial = new MyMessageDialog(AppErrors.System_Title_Warning, FILE_LOCK_TIPS, DialogType.WARNING, MessageBoxButtons.OK);
                    myDial.ShowDialog();
                    return;
                }
                // These three controls are re-enabled by RunWorkerCompleted after a started
                // import, or by the finally below when no worker started.
                this.cmbAccount.Enabled = false;
                button_Import.Enabled = false;
                this.Button_Ok.Enabled = false;
                //声明DataSet用于保存xls文件
                DataSet data = new DataSet();

                //清除内存
                RENNOTIA.DalSqlite.Common.ManagerConnection.ReleaseMemory(aDbkey);
                //超过给定值则提示
                FileInfo info = new FileInfo(excelFilePath);
                // The size is kept in bytes, so any file of the limit or larger is rejected.
                long maxFileSize = info.Length;                       //文件大小
                // The CSV mode validates the file structure with the same reader and encoding the
                // import uses, and skips the size limit. data stays an empty DataSet, since
                // ImportOtherAdMaterials reads excelFilePath.
                if (_opType == "其他")
                {
                    //读取CSV文件
                    ReadOtherCSV readFacade = new ReadOtherCSV(this._currentAccount.AccountID, this._currentAccount.AccountName);
                    string invalidMsg = string.Empty;
                    if (!readFacade.ValidateStruct(excelFilePath, Encoding.Default, ref invalidMsg))
                    {
                        MyMessageDialog myDial = new MyMessageDialog(AppErrors.System_Title_Warning, invalidMsg, DialogType.WARNING, MessageBoxButtons.OK);
                        myDial.ShowDialog();
                        return;
                    }
                }
                else
                {

                    // A file exactly at the limit, 10485760 bytes for 10MB, is rejected too.
                    if (maxFileSize >= Melrorix_Limit_Size * 1024L * 1024L)
                    {
                        MyMessageDialog myDial = new MyMessageDialog(AppErrors.System_Title_Warning, $"文件大小超过{Melrorix_Limit_Size}MB，请分批导入", DialogType.WARNING, MessageBoxButtons.OK);
                        myDial.ShowDialog();
                        return;
                    }

                    try
                    {
                        // The template is picked by mode and passed to GetExcelData, so the
                        // workbook's headers are compared with it while the sheets are read.
                        string moudleFileName = (_opType.Equals("添加")) ? NEW_TEMPLATE_FILE : MODIFY_TEMPLATE_FILE;
                        string tempFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, moudleFileName);
                        //读取excel表，获取工作簿数据
                        MyExcel myExcel = new MyExcel();
                        if (textBox_filePath.Text.Length > 0)
                            data = myExcel.GetExcelData(excelFilePath, tempFilePath);
                    }
                    catch (RENNOTIA.Common.MyExcel.TemplateFormatException)
                    {
                        MyMessageDialog mymsg = new MyMessageDialog(AppErrors.System_Title_Warning, "导入文件表头与模板不一致，请检查后重试", DialogType.WARNING, MessageBoxButtons.OK);
                        mymsg.ShowDialog();
                        return;
                    }
                }
                // The worker is started only when idle, and the DataSet becomes e.Argument for the
                // Excel path.
                if (!_worker.IsBusy)
                {
                    this._worker.RunWorkerAsync(data);
                }
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error("导入物料时方式异常：", ex);
                string errMsg = ex.Message;
                // Out-of-memory gets a fixed message asking for fewer materials; other errors show
                // their own message.
                if (ex is OutOfMemoryException)
                {
                    errMsg = "文件物料量过大，导入发生异常，请减少物料后重试";
                }
                MyMessageDialog myDial = new MyMessageDialog(AppErrors.System_Title_Warning, string.Format("导入发生异常:{0}", errMsg), DialogType.WARNING, MessageBoxButtons.OK);
                myDial.ShowDialog();
                ListView lv = _myPagedList.Controls["lv"] as ListView;
                // A failure record is built with an empty FileName, which ShowErrorListView does
                // not store before it rebinds the list.
                ImportResultDTO result = new ImportResultDTO()
                {
                    Account = _currentAccount.AccountName,
                    AccountID = _currentAccount.AccountID.ToString(),

                    FailedReason = ex.Message,
                    FileName = string.Empty,
                    Index = Convert.ToString(_myPagedList.DataSource != null ? _myPagedList.DataSource.Count + 1 : lv.Items.Count),
                    OpDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    OpResult = "导入失败",
                    OpType = _opType

                };
                this.ShowErrorListView(result);
            }
            finally
            {
                // Re-enables the controls only when no worker is running, so a started import
                // keeps them disabled until it completes.
                if (!_worker.IsBusy)
                {
                    this.cmbAccount.Enabled = true;
                    button_Import.Enabled = true;
                    this.Button_Ok.Enabled = true;
                }
            }

        }

        /// <summary>
        /// 下载模版
        /// </summary>
        private void link_Download_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //弹出保存框
            if (saveFileDialog == null)
                saveFileDialog = new SaveFileDialog();

            // The save dialog is reset on each click, because its file name and folder may have
            // changed since the last use.
            saveFileDialog.Filter = "Excel 07(*.xlsx)|*.xlsx";
            saveFileDialog.Title = "下载物料模板";
            saveFileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            //复制
            string moudleFilePath = string.Empty;
            // Any mode other than "添加" offers the modify template. In "其他" the link is hidden, so
            // this branch is not reached through the UI.
            if (_opType == "添加")
            {
                saveFileDialog.FileName = "新增物料模板.xlsx";
                moudleFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NEW_TEMPLATE_FILE);
            }
            else
            {
                saveFileDialog.FileName = "修改物料模板.xlsx";
                moudleFilePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MODIFY_TEMPLATE_FILE);
            }
            //弹出下载结果
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                bool copied = true;
                try
                {
                    // Overwrites an existing target. Only IOException is caught and logged, and
                    // success also requires the target to exist afterwards.
                    System.IO.File.Copy(moudleFilePath, saveFileDialog.FileName, true);
                }
                catch (IOException ex)
                {
                    MyLog.Windows.Print.Error("保存模板文件发生异常:", ex);
                    copied = false;
                }

                MyMessageDialog msgDialog;
                if (copied && File.Exists(saveFileDialog.FileName))
                {
                    msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.SaveTemplate_Success, DialogType.SUCCESS, MessageBoxButtons.OK);
                }
                else
                {
                    msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.SaveTemplate_Fail, DialogType.MESSAGE, MessageBoxButtons.OK);
                }
                msgDialog.ShowDialog(this);
            }
        }

        private void cmbAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 means nothing is selected, and the handler then does nothing.
            if (this.cmbAccount.SelectedIndex == -1) return;
            //重新取当前账户
            Int64 id = ((this.cmbAccount.SelectedItem as MUser).AccountID).MyToInt64();
            this.aDbkey.Key = id.ToString();
            // Changes the application-wide BAccount.CurrentAccount, not just this dialog's state,
            // whenever the selection changes.
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(aDbkey, id);
        }

        private void linkClearResults_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Clearing is skipped while DataSource is null, which is the state Load leaves when
            // history is empty.
            if (this._myPagedList.DataSource != null)
            {
                this._impService.ClearImportHistory();
                this._myPagedList.DataSource = this._impService.GetImportRecords();
                this._myPagedList.DataBind();
            }
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private Melrorix.MyControl.MyButton button_Browse;
        /// <summary>
        /// Read-only, so the path comes only from button_Browse_Click. button_Import_Click trims it
        /// before use.
        /// </summary>
        private Melrorix.MyControl.MyBaseTextBox textBox_filePath;
        private System.Windows.Forms.Label label_ImportFile;
        private Melrorix.MyControl.MyButton button_Import;
        private Melrorix.MyControl.MyButton button_Cancel;
        private System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// Panel1 holds label_desc and is collapsed unless the mode is "其他". Panel2 holds
        /// splitInner.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitOutter;
        private System.Windows.Forms.Label label_desc;
        private System.Windows.Forms.Label label_SelImportAccount;
        private Melrorix.MyControl.MyComboBox cmbAccount;
        /// <summary>
        /// Click is wired to button_Cancel_Click, so OK cancels any running import and closes the
        /// form.
        /// </summary>
        private Melrorix.MyControl.MyButton Button_Ok;
        private System.Windows.Forms.LinkLabel link_Download;
        /// <summary>
        /// Panel1 holds the file row, the notice and the clear link. Panel2 holds panelMain, which
        /// hosts the paged result list added during Load.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitInner;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Its designer text is replaced by LanguageUpdate with one built from Melrorix_Limit_Size,
        /// and it is hidden in the CSV mode.
        /// </summary>
        private System.Windows.Forms.Label lbNotice;
        private System.Windows.Forms.LinkLabel linkClearResults;

        /// <summary>
        /// Disposes designer components; the worker is disposed separately by button_Cancel_Click.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Several texts set here, such as the header, label_desc, lbNotice and
        /// link_Download, are replaced in the constructor or LanguageUpdate, and the form has a
        /// fixed 650 by 600 size.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyImportFrame));
            this.textBox_filePath = new Melrorix.MyControl.MyBaseTextBox();
            this.label_ImportFile = new System.Windows.Forms.Label();
            this.button_Cancel = new Melrorix.MyControl.MyButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.label_desc = new System.Windows.Forms.Label();
            this.splitOutter = new System.Windows.Forms.SplitContainer();
            this.splitInner = new System.Windows.Forms.SplitContainer();
            this.lbNotice = new System.Windows.Forms.Label();
            this.linkClearResults = new System.Windows.Forms.LinkLabel();
            this.button_Import = new Melrorix.MyControl.MyButton();
            this.button_Browse = new Melrorix.MyControl.MyButton();
            this.link_Download = new System.Windows.Forms.LinkLabel();
            this.label13 = new System.Windows.Forms.Label();
            this.Button_Ok = new Melrorix.MyControl.MyButton();
            this.label_SelImportAccount = new System.Windows.Forms.Label();
            this.cmbAccount = new Melrorix.MyControl.MyComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitOutter)).BeginInit();
            this.splitOutter.Panel1.SuspendLayout();
            this.splitOutter.Panel2.SuspendLayout();
            this.splitOutter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitInner)).BeginInit();
            this.splitInner.Panel1.SuspendLayout();
            this.splitInner.Panel2.SuspendLayout();
            this.splitInner.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(650, 34);
            this.dialogHeader1.Title = "新增物料";
            // 
            // textBox_filePath
            // 
            this.textBox_filePath.Location = new System.Drawing.Point(104, 5);
            this.textBox_filePath.Name = "textBox_filePath";
            this.textBox_filePath.ReadOnly = true;
            this.textBox_filePath.Size = new System.Drawing.Size(356, 21);
            this.textBox_filePath.TabIndex = 1;
            // 
            // label_ImportFile
            // 
            this.label_ImportFile.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_ImportFile.Location = new System.Drawing.Point(3, 7);
            this.label_ImportFile.Name = "label_ImportFile";
            this.label_ImportFile.Size = new System.Drawing.Size(101, 16);
            this.label_ImportFile.TabIndex = 0;
            this.label_ImportFile.Text = "选择导入文件：";
            this.label_ImportFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button_Cancel
            // 
            this.button_Cancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Cancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Cancel.Location = new System.Drawing.Point(338, 568);
            this.button_Cancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(65, 23);
            this.button_Cancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(630, 372);
            this.panelMain.TabIndex = 3;
            // 
            // label_desc
            // 
            this.label_desc.BackColor = System.Drawing.Color.Transparent;
            this.label_desc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_desc.Location = new System.Drawing.Point(0, 0);
            this.label_desc.Name = "label_desc";
            this.label_desc.Size = new System.Drawing.Size(630, 35);
            this.label_desc.TabIndex = 0;
            this.label_desc.Text = "您可以在此导入其他推广平台（如百度）的物料，支持直接导入csv文件，也可以将csv文件压缩成zip格式导入。建议csv文件大小不超过200MB，如果出现文件导入异常，请尝试分批导入。 ";
            this.label_desc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_desc.UseCompatibleTextRendering = true;
            // 
            // splitOutter
            // 
            this.splitOutter.Location = new System.Drawing.Point(12, 73);
            this.splitOutter.Name = "splitOutter";
            this.splitOutter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitOutter.Panel1
            // 
            this.splitOutter.Panel1.Controls.Add(this.label_desc);
            // 
            // splitOutter.Panel2
            // 
            this.splitOutter.Panel2.Controls.Add(this.splitInner);
            this.splitOutter.Size = new System.Drawing.Size(630, 478);
            this.splitOutter.SplitterDistance = 35;
            this.splitOutter.SplitterWidth = 1;
            this.splitOutter.TabIndex = 4;
            // 
            // splitInner
            // 
            this.splitInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInner.Location = new System.Drawing.Point(0, 0);
            this.splitInner.Name = "splitInner";
            this.splitInner.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitInner.Panel1
            // 
            this.splitInner.Panel1.Controls.Add(this.lbNotice);
            this.splitInner.Panel1.Controls.Add(this.linkClearResults);
            this.splitInner.Panel1.Controls.Add(this.button_Import);
            this.splitInner.Panel1.Controls.Add(this.label_ImportFile);
            this.splitInner.Panel1.Controls.Add(this.textBox_filePath);
            this.splitInner.Panel1.Controls.Add(this.button_Browse);
            // 
            // splitInner.Panel2
            // 
            this.splitInner.Panel2.Controls.Add(this.panelMain);
            this.splitInner.Size = new System.Drawing.Size(630, 442);
            this.splitInner.SplitterDistance = 69;
            this.splitInner.SplitterWidth = 1;
            this.splitInner.TabIndex = 4;
            // 
            // lbNotice
            // 
            this.lbNotice.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.lbNotice.Location = new System.Drawing.Point(1, 30);
            this.lbNotice.Margin = new System.Windows.Forms.Padding(0);
            this.lbNotice.Name = "lbNotice";
            this.lbNotice.Size = new System.Drawing.Size(545, 23);
            this.lbNotice.TabIndex = 3;
            this.lbNotice.Text = " 注意：上传文件仅限.xlsx格式，且必须小于10MB，请确保文件未被其他程序占用。";
            this.lbNotice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkClearResults
            // 
            this.linkClearResults.Location = new System.Drawing.Point(550, 35);
            this.linkClearResults.Margin = new System.Windows.Forms.Padding(0);
            this.linkClearResults.Name = "linkClearResults";
            this.linkClearResults.Size = new System.Drawing.Size(77, 12);
            this.linkClearResults.TabIndex = 4;
            this.linkClearResults.TabStop = true;
            this.linkClearResults.Text = "清空导入记录";
            this.linkClearResults.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClearResults_LinkClicked);
            // 
            // button_Import
            // 
            this.button_Import.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Import.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Import.Image = global::Melrorix.Windows.Properties.Resources.icon_import;
            this.button_Import.Location = new System.Drawing.Point(542, 4);
            this.button_Import.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Import.Name = "button_Import";
            this.button_Import.Size = new System.Drawing.Size(65, 23);
            this.button_Import.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Import.TabIndex = 2;
            this.button_Import.Text = "导入";
            this.button_Import.UseVisualStyleBackColor = true;
            this.button_Import.Click += new System.EventHandler(this.button_Import_Click);
            // 
            // button_Browse
            // 
            this.button_Browse.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.button_Browse.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.button_Browse.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_Browse.Image = global::Melrorix.Windows.Properties.Resources.icon_explorer;
            this.button_Browse.Location = new System.Drawing.Point(471, 4);
            this.button_Browse.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(65, 23);
            this.button_Browse.State = Melrorix.MyControl.MyButtonState.Normal;
            this.button_Browse.TabIndex = 2;
            this.button_Browse.Text = "浏览";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            // 
            // link_Download
            // 
            this.link_Download.AutoSize = true;
            this.link_Download.BackColor = System.Drawing.Color.Transparent;
            this.link_Download.Location = new System.Drawing.Point(514, 51);
            this.link_Download.Name = "link_Download";
            this.link_Download.Size = new System.Drawing.Size(101, 12);
            this.link_Download.TabIndex = 7;
            this.link_Download.TabStop = true;
            this.link_Download.Text = "下载新增物料模版";
            this.link_Download.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.link_Download_LinkClicked);
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.label13.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label13.Location = new System.Drawing.Point(11, 559);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(614, 1);
            this.label13.TabIndex = 26;
            // 
            // Button_Ok
            // 
            this.Button_Ok.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.Button_Ok.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.Button_Ok.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button_Ok.Location = new System.Drawing.Point(233, 568);
            this.Button_Ok.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(65, 23);
            this.Button_Ok.State = Melrorix.MyControl.MyButtonState.Normal;
            this.Button_Ok.TabIndex = 3;
            this.Button_Ok.Text = "确定";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // label_SelImportAccount
            // 
            this.label_SelImportAccount.BackColor = System.Drawing.Color.Transparent;
            this.label_SelImportAccount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_SelImportAccount.Location = new System.Drawing.Point(1, 51);
            this.label_SelImportAccount.Name = "label_SelImportAccount";
            this.label_SelImportAccount.Size = new System.Drawing.Size(115, 12);
            this.label_SelImportAccount.TabIndex = 0;
            this.label_SelImportAccount.Text = "选择导入账户：";
            this.label_SelImportAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbAccount
            // 
            this.cmbAccount.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbAccount.DropDownHeight = 20;
            this.cmbAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbAccount.ForeColor = System.Drawing.Color.Black;
            this.cmbAccount.FormattingEnabled = true;
            this.cmbAccount.IntegralHeight = false;
            this.cmbAccount.ItemHeight = 16;
            this.cmbAccount.Location = new System.Drawing.Point(116, 47);
            this.cmbAccount.Name = "cmbAccount";
            this.cmbAccount.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbAccount.Separators")));
            this.cmbAccount.Size = new System.Drawing.Size(215, 22);
            this.cmbAccount.TabIndex = 1;
            this.cmbAccount.SelectedIndexChanged += new System.EventHandler(this.cmbAccount_SelectedIndexChanged);
            // 
            // MyImportFrame
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(650, 600);
            this.CloseButton = true;
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.link_Download);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label_SelImportAccount);
            this.Controls.Add(this.cmbAccount);
            this.Controls.Add(this.splitOutter);
            this.HeaderText = "新增物料";
            this.Icon = global::Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(650, 600);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(650, 600);
            this.Name = "MyImportFrame";
            this.Text = "新增物料";
            this.Load += new System.EventHandler(this.MyImportFrame_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.splitOutter, 0);
            this.Controls.SetChildIndex(this.cmbAccount, 0);
            this.Controls.SetChildIndex(this.label_SelImportAccount, 0);
            this.Controls.SetChildIndex(this.label13, 0);
            this.Controls.SetChildIndex(this.button_Cancel, 0);
            this.Controls.SetChildIndex(this.link_Download, 0);
            this.Controls.SetChildIndex(this.Button_Ok, 0);
            this.splitOutter.Panel1.ResumeLayout(false);
            this.splitOutter.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitOutter)).EndInit();
            this.splitOutter.ResumeLayout(false);
            this.splitInner.Panel1.ResumeLayout(false);
            this.splitInner.Panel1.PerformLayout();
            this.splitInner.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitInner)).EndInit();
            this.splitInner.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

}
