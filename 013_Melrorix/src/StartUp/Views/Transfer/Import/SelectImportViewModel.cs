/*
 * Runs the first step of a material import wizard, covering operation type, template download and
 * file choice. InitModel sets _opType, and either the radio buttons ("新增"/"修改") or the fixed "其他"
 * mode drives the file filter, template and parser. BtnImportClick starts LoadExcel on a
 * BackgroundWorker, which unzips when needed and reads the file into _dataSet or a DTO container.
 * It then fills ImportModels with column choices and enables BtnNext only on success. BtnNextClick
 * packages this shared state into an ImportMaterialModel for Owner.GoNext, so Owner must be
 * assigned and InitModel called before any button is used.
 */
using System;
using ReadOtherCSV = Melrorix.StartUp.Core.Transfer.Import.ReadOtherCSV;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using System.Windows.Controls;
using Melrorix.Framework;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Import;
using Melrorix.StartUp.Models;
using Melrorix.Windows.MyClass;
using Melrorix.Language;
using Button = Melrorix.StartUp.Models.Button;
using RadioButton = Melrorix.StartUp.Models.RadioButton;
using DataGrid = System.Windows.Controls.DataGrid;

namespace Melrorix.StartUp.Views.Transfer.Import
{
    public class SelectImportViewModel : BaseViewModel
    {
        /// <summary>
        /// Both paths are resolved against the application base directory and serve twice: as the
        /// file copied by DownloadLinkClick and as the header reference passed to MyExcel in
        /// LoadExcel.
        /// </summary>
        private const string NEW_TEMPLATE_FILE = @"DB\Template\批量新增.xlsx";
        private const string MODIFY_TEMPLATE_FILE = @"DB\Template\批量修改.xlsx";
        private const string FILE_LOCK_TIPS = "文件正在被占用，请关闭相应程序。";
        private ILogService _log = null;
        public Button BtnmImport { get; set; }
        public Button BtnNext { get; set; }
        /// <summary>
        /// RbmAdd starts checked, which matches the "新增" download text that InitModel sets for the
        /// non-"其他" case.
        /// </summary>
        public RadioButton RbmAdd { get; set; } = new RadioButton(true);
        public RadioButton RbmUpdate { get; set; } = new RadioButton(false);
        public Caliburn.Micro.BindableCollection<ImportColumnSelectModel> ImportModels { get; set; }
        /// <summary>
        /// Holds "新增", "修改" or "其他". Wherever the code branches on it, any value other than "新增"
        /// and "其他" is handled as the modify case.
        /// </summary>
        private string _opType;
        /// <summary>
        /// Stays null until OnViewAttached runs, and LbOpt_MouseUp reads it without a check.
        /// </summary>
        private DataGrid _dataGrid;
        /// <summary>
        /// Replaced by an empty DataSet at the start of every load; only the Excel path fills it
        /// with sheet tables.
        /// </summary>
        private DataSet _dataSet;
        /// <summary>
        /// In "其他" mode LoadExcel builds this object and BtnNextClick only updates it; in the other
        /// modes BtnNextClick builds a new one each time.
        /// </summary>
        private ImportMaterialModel _importMaterialModel;
        public SelectImportViewModel(ILogService log)
        {
            _log = log;
            ImportModels = new Caliburn.Micro.BindableCollection<ImportColumnSelectModel>();
            BtnmImport = new Button("BtnmImport");
            BtnNext = new Button("BtnNext");
            BtnNext.IsEnabled = false;
        }


        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
            // Looks up the grid named DGInfos in the attached view, so the row toggle can read
            // which row holds the current cell.
            _dataGrid = this.FindElement<DataGrid>("DGInfos");
        }

        private string lbInfo;
        /// <summary>
        /// 提示信息
        /// </summary>
        public string LbInfo
        {
            get { return lbInfo; }
            set
            {
                lbInfo = value;
                NotifyOfPropertyChange(() => LbInfo);
            }
        }
        private string lbDownloadTemplateContent;
        public string LbDownloadTemplateContent
        {
            get { return lbDownloadTemplateContent; }
            set
            {
                lbDownloadTemplateContent = value;
                NotifyOfPropertyChange(() => LbDownloadTemplateContent);
            }
        }
        private string tbImportText;
        public string TbImportText
        {
            get { return tbImportText; }
            set
            {
                tbImportText = value;
                NotifyOfPropertyChange(() => TbImportText);
            }
        }

        private Visibility dpOpTypeVisibility;
        public Visibility DpOpTypeVisibility
        {
            get { return dpOpTypeVisibility; }
            set
            {
                dpOpTypeVisibility = value;
                NotifyOfPropertyChange(() => DpOpTypeVisibility);
            }
        }

        private Visibility spDataSource;
        public Visibility SpDataSource
        {
            get { return spDataSource; }
            set
            {
                spDataSource = value;
                NotifyOfPropertyChange(() => SpDataSource);
            }
        }

        /// <summary>
        /// Must be set by the creating code before InitModel or any click handler runs, since they
        /// all dereference it.
        /// </summary>
        public ImportViewModel Owner;


        /// <summary>
        /// Does nothing in "其他" mode. The handler also fires for the button being unchecked, and
        /// that call returns early so only the newly checked button acts. The type is taken from
        /// RbmAdd.IsChecked, not from which sender fired.
        /// </summary>
        public void RbOpTypeChanged(object sender)
        {
            //从其他平台导入，操作类型不可变更
            if (_opType == "其他")
            {
                return;
            }

            #region 操作类别
            System.Windows.Controls.RadioButton rbm1 = (System.Windows.Controls.RadioButton)sender;
            bool isCheck = rbm1.IsChecked ?? false;

            if (!isCheck)
            {
                return;
            }
            else
            {
                if (RbmAdd.IsChecked)
                {
                    _opType = "新增";
                    LbDownloadTemplateContent = AppLanguage.System_Link_Import;
                }
                else
                {
                    _opType = "修改";
                    LbDownloadTemplateContent = AppLanguage.System_Link_Modify;
                }
            }
            #endregion

            #region 清空表格以及文件路径
            // The chosen file and the column list belong to the previous operation type, so both
            // are discarded and the user has to pick a file again.
            TbImportText = "";
            ImportModels.Clear();
            #endregion

            BtnNext.IsEnabled = false;//上一步后暂时不能点下一步
        }
        /// <summary>
        /// Copies the bundled template for the current operation type to a location the user picks,
        /// then reports success or failure in a dialog.
        /// </summary>
        public void DownloadLinkClick()
        {
            //弹出SaveDig
            Microsoft.Win32.SaveFileDialog myDialog = new Microsoft.Win32.SaveFileDialog();
            myDialog.Filter = "Excel 07(*.xlsx)|*.xlsx";
            myDialog.Title = "下载物料模板";
            myDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            myDialog.FileName = string.Format(AppLanguage.MyImportFrame_File_ImportResult, DateTime.Now.ToString("yyyyMMddHHmm"));
            string sourceFile;
            // Every type except "新增", including "其他", gets the modify template.
            if (_opType == "新增")
            {
                myDialog.FileName = "新增物料模板.xlsx";
                sourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NEW_TEMPLATE_FILE);
            }
            else
            {
                myDialog.FileName = "修改物料模板.xlsx";
                sourceFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MODIFY_TEMPLATE_FILE);
            }

            bool? result;
            result = myDialog.ShowDialog();
            // ShowDialog returns false or null when the user cancels, and only an explicit true
            // leads to the copy.
            if (result.HasValue && result.Value)
            {
                bool copied;
                try
                {
                    //复制文件到指定文件夹
                    File.Copy(sourceFile, myDialog.FileName, true);
                    // The copy overwrites an existing file, and the existence check confirms the
                    // target is really there before success is reported.
                    copied = File.Exists(myDialog.FileName);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    _log.Error("保存模板失败：", ex);
                    copied = false;
                }
                //判断复制是否成功
                if (copied)
                {
                    //提示成功
                    Melrorix.Windows.MyMessageDialog msg = new Melrorix.Windows.MyMessageDialog(AppErrors.System_Title_Pompt,
                        AppErrors.SaveTemplate_Success,
                        Windows.DialogType.MESSAGE, MessageBoxButtons.OK);
                    msg.ShowDialog();
                }
                else
                {
                    //提示失败
                    Melrorix.Windows.MyMessageDialog msg = new Melrorix.Windows.MyMessageDialog(AppErrors.System_Title_Pompt,
                        AppErrors.SaveTemplate_Fail,
                        Windows.DialogType.WARNING, MessageBoxButtons.OK);
                    msg.ShowDialog();
                }
            }
        }

        public void LbOpt_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Toggles whether the column in the row under the grid's current cell is imported.
            // Items that are not ImportColumnSelectModel are ignored, and rows with OptIsEnabled
            // false cannot be toggled.
            ImportColumnSelectModel model = _dataGrid.CurrentCell.Item as ImportColumnSelectModel;
            if (model != null)
            {
                if (!model.OptIsEnabled)
                {
                    return;
                }

                if (model.IsImport)
                {
                    model.IsImport = false;
                }
                else
                {
                    model.IsImport = true;
                }
            }
        }
        public void BtnImportClick()
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.AddExtension = true;

            // "其他" mode accepts a ZIP or CSV file; the add and modify modes accept only .xlsx.
            if (_opType == "其他")
            {
                dialog.Filter = "ZIP或CSV|*.zip;*.csv";
                dialog.Title = "请选择ZIP或CSV文件";
            }
            else
            {
                dialog.Filter = "Excel 07(*.xlsx)|*.xlsx";
                dialog.Title = "请选择Excel文件";
            }

            bool? isOpen = dialog.ShowDialog();
            // A cancelled dialog leaves the previous file, column list and Next state unchanged.
            if (!isOpen.HasValue || !isOpen.Value)
            {
                return;
            }
            TbImportText = dialog.FileName;
            // The old columns are cleared and Next is disabled before loading, so a failed load
            // cannot leave a stale list that can be confirmed.
            ImportModels.Clear();
            BtnNext.IsEnabled = false;

            // The overlay shown here is hidden in RunWorkerCompleted. On a failed load it is also
            // collapsed inside LoadExcel's catch block.
            Owner.LoadingVisibility = Visibility.Visible;
            BackgroundWorker importThread = new BackgroundWorker();
            importThread.DoWork += BackgroundWorker_DoWork;
            importThread.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            // When started from the UI thread, RunWorkerCompleted is raised back through that
            // thread's synchronization context.
            importThread.RunWorkerAsync();
        }
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {

            // LoadExcel catches every exception itself, so the completed handler does not inspect
            // e.Error.
            LoadExcel();
        }
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Owner.LoadingVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// BtnNext is enabled only at the end of a successful LoadExcel, so the fields used here
        /// come from that load. ImportModels.ToList() snapshots the rows, including the user's
        /// IsImport toggles.
        /// </summary>
        public void BtnNextClick()
        {
            if (string.IsNullOrEmpty(TbImportText))
            {
                return;
            }

            if (_opType != "其他")
            {
                _importMaterialModel = new ImportMaterialModel()
                {
                    Account = BAccount.CurrentAccount,
                    DbKey = BUser.CurrentDBKey,
                    OpDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                    ExcelFilePath = excelFilePath,
                    OpType = _opType,
                    DataSet = _dataSet,
                    ImportColumnSelectModels = ImportModels.ToList()
                };
            }
            else
            {
                // In "其他" mode the model built during loading already carries the parsed DTO
                // container, so only the time and the column choices are refreshed.
                _importMaterialModel.OpDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
                _importMaterialModel.ImportColumnSelectModels = ImportModels.ToList();
            }

            Owner.GoNext(_importMaterialModel);
        }

        public void BtnCancelClick()
        {
            Owner.TryClose();
        }


        #region 异步加载
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="opType"></param>
        public void InitModel(string opType)
        {
            // With a null or empty type nothing is set, and the view keeps its initial visibility
            // and texts.
            if (string.IsNullOrEmpty(opType))
            {
                return;
            }

            _opType = opType;

            // "其他" mode hides the operation-type selector and shows the data source panel. It
            // returns early, so the download link text stays unset.
            if (_opType == "其他")
            {
                Owner.Title = AppLanguage.MyImportFrame_Head_ImportFromOtherPlatForm;
                DpOpTypeVisibility = Visibility.Collapsed;
                SpDataSource = Visibility.Visible;
                // The 200MB size advice is added only when the process is not 64-bit.
                string tips = string.Format("您可以在此导入其他推广平台（如百度）的物料，支持直接导入csv文件，也可以将csv文件压缩成zip格式导入。{0}", Environment.Is64BitProcess ? "" : "建议csv文件大小不超过200MB，如果出现文件导入异常，请尝试分批导入。 ");
                // Only the InputAdType account type gets the extra note about bid scaling.
                if (BAccount.CurrentAdType == MelrorixAdTypes.InputAdType)
                {
                    tips += Environment.NewLine;
                    tips += "注：由于输入与搜索生态推广均为移动流量，为确保竞价正常，导入后的关键词出价会乘以移动出价比例。";
                }
                LbInfo = tips;
                return;
            }

            // The non-"其他" modes start as add, matching the RbmAdd default.
            LbDownloadTemplateContent = AppLanguage.System_Link_Import;
            Owner.Title = "导入物料";
            DpOpTypeVisibility = Visibility.Visible;
            SpDataSource = Visibility.Collapsed;
            LbInfo = "注意：上传文件仅限.xlsx格式，且必须小于10MB，请确保文件未被其他程序占用。";
        }

        /// <summary>
        /// This is the path actually read. For a ZIP it points into the relative Downtemp folder,
        /// so it depends on the current working directory.
        /// </summary>
        string excelFilePath = string.Empty;
        /// <summary>
        /// Times only the unzip step, for the log entry.
        /// </summary>
        Stopwatch watcher = new Stopwatch();
        /// <summary>
        /// The limit is in megabytes and applies only to the Excel modes, not to CSV or ZIP.
        /// </summary>
        private int Melrorix_Limit_Size = 10;
        /// <summary>
        /// 加载excel
        /// </summary>
        private void LoadExcel()
        {
            // Runs on the worker thread. It turns the chosen path into a readable file, parses it
            // by mode and publishes the column list. Every failure shows a dialog and returns
            // before Next is enabled.
            try
            {
                watcher.Reset();
                // Only a path ending in ".zip", in any letter case, is unzipped. Any other path
                // is read directly as the data file.
                if (TbImportText.Trim().EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    //zip格式需要测试校验
                    if (!RENNOTIA.Common.MyZipCode.TestZipFile(TbImportText.Trim()))
                    {
                        ShowMessageDialog(AppErrors.System_Title_Warning, "ZIP压缩文件格式校验失败！", MessageDialog.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                        return;
                    }

                    watcher.Restart();
                    // The name returned by the extraction is joined to the same "Downtemp\\"
                    // prefix it was extracted into.
                    excelFilePath = "Downtemp\\" + RENNOTIA.Common.MyZipCode.UnMakeZipFileWithName(TbImportText.Trim(), "Downtemp\\", string.Empty, false);
                    watcher.Stop();
                    _log.Info(string.Format("解压文件：{0}毫秒", watcher.ElapsedMilliseconds));
                }
                else
                {
                    excelFilePath = TbImportText.Trim();
                }

                //验证文件是否被打开
                if (Common.IsFileLocked(excelFilePath))
                {
                    ShowMessageDialog(AppErrors.System_Title_Warning, FILE_LOCK_TIPS, MessageDialog.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                    return;
                }

                // The import button stays disabled for the whole load. The finally block
                // re-enables it on every exit, including the early returns.
                BtnmImport.IsEnabled = false;
                _dataSet = new DataSet();
                ImportModels.Clear();
                FileInfo info = new FileInfo(excelFilePath);
                // The size is kept in bytes, so any file of the limit or larger is rejected.
                long fileLen = info.Length; //获取文件大小

                if (_opType == "其他")
                {
                    #region 读取excel到_dt中，并进行验证，获取操作类别,获取DTO、错误信息等

                    // The CSV reader is bound to the current account's ID and name.
                    ReadOtherCSV readcsv = new ReadOtherCSV(BAccount.CurrentAccount.AccountID, BAccount.CurrentAccount.AccountName);

                    string res = "";
                    // Checks the file's structure before the full parse; on failure, res holds the
                    // message that is shown.
                    if (!readcsv.ValidateStruct(excelFilePath, Encoding.Default, ref res))
                    {
                        //提示
                        ShowMessageDialog(AppErrors.System_Title_Warning, res, MessageDialog.DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }

                    ImportMaterialDTOContainer DTObj = new ImportMaterialDTOContainer();
                    List<ImportColumnSelectModel> importColumnSelectModels = null;
                    // ImportModels was cleared above, so the column list stored here starts empty.
                    // It is replaced after a successful parse.
                    _importMaterialModel = new ImportMaterialModel()
                    {
                        Account = BAccount.CurrentAccount,
                        DbKey = BUser.CurrentDBKey,
                        OpDateTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                        ExcelFilePath = excelFilePath,
                        OpType = _opType,
                        ImportColumnSelectModels = ImportModels.ToList()
                    };

                    // Fills the plan, group, keyword and idea DTO lists and the column models
                    // through ref arguments. A false result shows res as a prompt and leaves Next
                    // disabled.
                    if (!readcsv.GetOtherDTO(_importMaterialModel.ExcelFilePath, System.Text.Encoding.Default,
                        ref DTObj.ModelImpPlanDTOs, ref DTObj.ModelImpGroupDTOs, ref DTObj.ModelImpKeywordDTOs, ref DTObj.ModelImpIdeaDTOs,
                        ref res, new AsyncCallback(ImportAsyncCallback),
                        ref importColumnSelectModels))
                    {
                        ShowMessageDialog(AppErrors.System_Title_Pompt, res, MessageDialog.DialogType.MESSAGE);
                        return;
                    }
                    // DTO lists are filled through ref fields of DTObj, so the container is
                    // attached only after a successful parse.
                    _importMaterialModel.MaterialDTOContainer = DTObj;
                    _importMaterialModel.ImportColumnSelectModels = importColumnSelectModels;
                    ImportModels.AddRange(importColumnSelectModels);

                    #endregion
                }
                else
                {
                    // The limit is compared in bytes. With 10, the threshold is 10 * 1024 * 1024 =
                    // 10,485,760, so a file of exactly 10,485,760 bytes is already rejected.
                    if (fileLen >= Melrorix_Limit_Size * 1024L * 1024L)
                    {
                        ShowMessageDialog(AppErrors.System_Title_Warning, $"文件大小超过{Melrorix_Limit_Size}MB，请分批导入", MessageDialog.DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }

                    try
                    {
                        // The template is the header reference: "新增" uses the add template and any
                        // other type the modify one. A header mismatch surfaces as
                        // TemplateFormatException.
                        string template = _opType.Equals("新增") ? NEW_TEMPLATE_FILE : MODIFY_TEMPLATE_FILE;
                        string templateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, template);
                        _dataSet = new MyExcel().GetExcelData(excelFilePath, templateFile);
                    }
                    catch (MyExcel.TemplateFormatException)
                    {
                        ShowMessageDialog(AppErrors.System_Title_Warning, "导入文件表头与模板不一致，请检查后重试", MessageDialog.DialogType.WARNING, MessageBoxButtons.OK);
                        return;
                    }
                    var importColumnSelectModels = GetImportColumnSelectModels(_dataSet);
                    ImportModels.AddRange(importColumnSelectModels);
                }

                // Reached only when no check above returned early, so this is the single place the
                // load marks itself as usable.
                BtnNext.IsEnabled = true;
            }
            catch (Exception e)
            {
                // The full exception is logged. An OutOfMemoryException is shown with a message
                // asking for fewer materials, and anything else shows its own message.
                _log.Error("导入物料时方式异常：", e);
                string message = e.Message;
                if (e is OutOfMemoryException)
                {
                    message = "文件物料量过大，导入发生异常，请减少物料后重试";
                }
                ShowMessageDialog(AppErrors.System_Title_Warning, "导入发生异常:" + message, MessageDialog.DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                Owner.LoadingVisibility = Visibility.Collapsed;
            }
            finally
            {
                // Runs after every exit path, so the import button cannot stay disabled.
                BtnmImport.IsEnabled = true;
            }
        }

        /// <summary>
        /// 获取ImportColumnSelectModels
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<ImportColumnSelectModel> GetImportColumnSelectModels(DataSet ds)
        {
            // Builds one selectable model per column across all sheets, skipping sheets with no
            // data rows. Only models whose IsImport is initially true are returned.
            List<ImportColumnSelectModel> ret = new List<ImportColumnSelectModel>();

            foreach (DataTable table in ds.Tables)
            {
                if (table.Rows.Count == 0)
                {
                    continue;
                }

                string sheetName = table.TableName;
                foreach (DataColumn column in table.Columns)
                {
                    // The index is the column's position within its own sheet, not across the
                    // DataSet.
                    int index = table.Columns.IndexOf(column);
                    // The required/optional markers are stripped for display and for duplicate
                    // detection. For example, "推广组（必填）" becomes "推广组".
                    var columnName = column.ColumnName.Replace("（必填）", "").Replace("（选填）", "");

                    //重复的“推广组”、“推广计划”列不需要显示
                    if (new[] { "推广计划名称", "推广组" }.Contains(columnName) && ret.Any(m => m.ColumnName == columnName))
                    {
                        continue;
                    }

                    // Required status comes from the unstripped name, so the marker still counts
                    // after it is removed from columnName.
                    bool isRequired = column.ColumnName.Contains("（必填）");
                    // A "创意偏好" column is forced to required only when the account check for
                    // "normal_idea_sample" passes and the current ad type is SearchAdType.
                    if (column.ColumnName.Contains("创意偏好") && BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample") && BAccount.CurrentAdType == MelrorixAdTypes.SearchAdType)
                    {
                        isRequired = true;//创意偏好（小户反馈重要选项）
                    }
                    ImportColumnSelectModel model = new ImportColumnSelectModel(sheetName, index, columnName, isRequired, ds);
                    if (model.IsImport)
                    {
                        ret.Add(model);
                    }
                }
            }

            return ret;
        }

        private void ImportAsyncCallback(IAsyncResult result)
        {

        }
        #endregion
    }
}
