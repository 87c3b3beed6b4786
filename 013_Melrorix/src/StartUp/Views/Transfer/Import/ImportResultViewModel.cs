/*
 * Runs the second step of an import wizard: it imports material on a background worker, tracks
 * progress for each material type and reports the outcome. Import stores the model and starts
 * _worker, whose DoWork takes one of two paths, both built on an ImportManager: the "其他" path,
 * which may first re-read the CSV, or the standard path. The manager reports counts through
 * ImportAsyncCallback, and SetOpResult turns its result strings into _iResult (0 failure, 1
 * partial, 2 success). The completion handler shows that result unless the user cancelled. The
 * cancel button shares isCancel and the worker's cancellation flag with DoWork, and the next
 * button opens the result file, first exporting it on a second worker if it is not on disk.
 */
using Caliburn.Micro;
using ReadOtherCSV = Melrorix.StartUp.Core.Transfer.Import.ReadOtherCSV;
using log4net;
using Melrorix.StartUp.Controls;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Import;
using Melrorix.StartUp.Models;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Trace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Button = Melrorix.StartUp.Models.Button;
using System.ComponentModel;
using System.IO;
using Melrorix.Framework;
using TraceFramework;
using RENNOTIA.Bll;
using Melrorix.Language;
namespace Melrorix.StartUp.Views.Transfer.Import
{
    /// <summary>
    /// Owner must be set before BtnNextClick, BtnCancelClick or ExportResultBW_RunWorkerCompleted
    /// run, because each of them dereferences it; ImportViewModel sets it when it first creates
    /// this instance.
    /// </summary>
    public class ImportResultViewModel : BaseViewModel
    {
        #region 字段
        /// <summary>
        /// Starts disabled and is enabled only when a non-cancelled import completes or when the
        /// result export finishes.
        /// </summary>
        public Button BtnmNext { get; set; }
        public Button BtnmCancel { get; set; }
        /// <summary>
        /// Made visible at the start of DoWork and collapsed again when an import completes with no
        /// cancellation pending.
        /// </summary>
        public Visibility LoadingVisibility { get { return loadingVisibility; } set { loadingVisibility = value; NotifyOfPropertyChange(() => LoadingVisibility); } }
        /// <summary>
        /// Fraction of processed items from 0 to 1, recomputed in ImportAsyncCallback each time a
        /// material type reports its counts.
        /// </summary>
        public double ProcessValue { get { return processValue; } set { processValue = value; NotifyOfPropertyChange(() => ProcessValue); } }

        /// <summary>
        /// One row per material type, filled from ImportManager.GetImportResultModels;
        /// ImportAsyncCallback finds rows by MaterialTypeName.
        /// </summary>
        public BindableCollection<ImportResultModel> ImportResultModels { get; set; }

        public ImportViewModel Owner;
        #endregion

        #region 构造
        public ImportResultViewModel( Melrorix.Framework.ILogService log)
        {
            // The account is captured here, so the result DTO names the account that was current
            // when this instance was built, while the log lines in ImportAdMaterials read
            // BAccount.CurrentAccount again.
            _log = log;
           
            BtnmNext = new Button("BtnmNext");
            BtnmNext.IsEnabled = false;
            // The content starts as "取消"; BtnCancelClick treats any content other than "完成" as an
            // import that may still be running.
            BtnmCancel = new Button("BtnmCancel", "取消");
            LoadingVisibility = Visibility.Collapsed;
            ImportResultModels = new BindableCollection<ImportResultModel>();
            _currentAccount = BAccount.CurrentAccount;

            // A single worker is reused for the lifetime of this view model, and Import starts it
            // only when it is not busy.
            _worker = new BackgroundWorker();
            _worker.WorkerSupportsCancellation = true;
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(_worker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_worker_RunWorkerCompleted);
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);
        }
        #endregion

        #region 事件
        /// <summary>
        /// 打开最终结果文件
        /// </summary>
        public void BtnNextClick()
        {
            // If the result file is not on disk yet, the manager exports it on a separate worker
            // and the completion handler opens it; otherwise the file is opened at once.
            if (!File.Exists(_importMaterialModel.ResultFilePath))
            {
                BackgroundWorker _exportMaterialBW = new BackgroundWorker();
                _exportMaterialBW.DoWork += ExportResultBW_DoWork;
                _exportMaterialBW.RunWorkerCompleted += ExportResultBW_RunWorkerCompleted;

                // The button stays disabled until the export completes, so the export cannot be
                // started a second time while it is running.
                BtnmNext.IsEnabled = false;
                Owner.LoadingVisibility = Visibility.Visible;
                _exportMaterialBW.RunWorkerAsync();
            }
            else
            {
                System.Diagnostics.Process.Start(_importMaterialModel.ResultFilePath);
            }
        }

        /// <summary>
        /// 点击取消
        /// </summary>
        public void BtnCancelClick()
        {
            // Only _worker_RunWorkerCompleted sets "完成", after an import that was not cancelled,
            // so any other content asks for confirmation before cancelling.
            if (BtnmCancel.Content != "完成")
            {
                MessageDialog confirmDialog = new MessageDialog("提示", "正在导入数据，是否确认取消？", MessageDialog.DialogType.QUESTION, System.Windows.Forms.MessageBoxButtons.OKCancel);
                confirmDialog.ShowDialog();
                // Any answer other than OK leaves the import running and the window open.
                if (confirmDialog.result != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // isCancel is set before CancelAsync so that both the checks in ImportAdMaterials
                // and the completion handler see it; importManager is still null if DoWork has not
                // yet created it.
                if (!_worker.CancellationPending)
                {
                    isCancel = true;
                    if (importManager != null)
                    {
                        importManager.CancelImport();
                    }
                    _worker.CancelAsync();
                    _worker.Dispose();
                }
            }

            // Reached after a confirmed cancel or once the import is done, and closes the whole
            // wizard.
            Owner.TryClose();
        }
        #endregion

        #region 函数
        /// <summary>
        /// 开始导入
        /// </summary>
        public void Import(ImportMaterialModel model)
        {
            // Stored before the worker starts because the "其他" branch of DoWork, BtnNextClick and
            // the completion log read this field; DoWork also receives the same model as
            // e.Argument.
            _importMaterialModel = model;
            try
            {
                if (!_worker.IsBusy)
                {
                    _worker.RunWorkerAsync(model);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown while starting the worker land here, since errors inside
                // the import are caught in ImportAdMaterials; an OutOfMemoryException is replaced
                // by a fixed message asking the user to import fewer materials.
                _log.Error( "导入物料时方式异常：" , ex);
                string reason = ex.Message;
                if (ex is OutOfMemoryException)
                {
                    reason = "文件物料量过大，导入发生异常，请减少物料后重试";
                }
                new MyMessageDialog(AppErrors.System_Title_Warning,
                                    "导入发生异常:" + reason, DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK)
                    .ShowDialog();
            }
        }

        void _worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The start time for the duration that the completion handler logs.
            _beginTime = DateTime.Now;
            LoadingVisibility = Visibility.Visible;
            
            // The event args are passed through so that ImportAdMaterials can put the result DTO
            // in e.Result.
            ImportAdMaterials(sender, e);
        }

        void _worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //如果用户取消就不做任何操作
            if (isCancel)
            {
                return;
            }

            // Only a run with no pending cancellation enables the next button, switches the cancel
            // button to "完成" and shows the summary dialog; the duration is logged whenever
            // isCancel is false.
            if (!_worker.CancellationPending)
            {
                BtnmNext.IsEnabled = true;
                LoadingVisibility = Visibility.Collapsed;
                BtnmCancel.Content = "完成";
                ShowImportTip(e);
            }

            // For example, a start at 10:00:00 and a finish at 10:00:42.5 log 42.5 seconds.
            double time = (DateTime.Now - _beginTime).TotalSeconds;
            _log.Info( string.Format("导入{0}全部完成：{1}秒", _importMaterialModel.OpType, time));
        }

        /// <summary>
        /// 导入计划、组、关键字、创意
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportAdMaterials(object sender, DoWorkEventArgs e)
        {
            _log.Info( string.Format("----------------------------{0}:导入物料性能数据----------------------------", BAccount.CurrentAccount.AccountID));

            // 导入开始统计代码
            TraceUtil.TracePerformanceStart("Import");

            // A missing or wrongly typed argument ends the work before any result DTO is built.
            ImportMaterialModel model = e.Argument as ImportMaterialModel;
            if (model == null)
            {
                return;
            }

            OperateResult operateResult = new OperateResult { OperateType = model.OpType };
            // ShowImportTip passes AccountID and this formatted OpDateTime to
            // Common.GetImportResultFilePath to find the result file, so the format here and that
            // lookup are tied together.
            ImportResultDTO result = new ImportResultDTO
                                        {
                                            Account = _currentAccount.AccountName,
                                            AccountID = _currentAccount.AccountID.ToString(),
                                            FailedReason = string.Empty,
                                            OpDateTime = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"),
                                            OpResult = string.Empty,
                                            OpType = model.OpType
                                        };
            // Assigned before the try, so every later return, whether success, failure or cancel,
            // leaves the DTO in e.Result for the completion handler.
            e.Result = result;
            try
            {
                // The manager adds result strings here; SetOpResult decides the outcome from how
                // many there are.
                List<string> liResult = new List<string>();

                // The "其他" type takes a separate path. It can re-read the source file with only
                // the columns the user kept, then runs ImportOtherAdMaterials instead of
                // ImportMelrorixAdMaterials.
                if (model.OpType == "其他")  //导入移动搜索广告
                {
                    ReadOtherCSV readOtherCsv = new ReadOtherCSV(BAccount.CurrentAccount.AccountID, BAccount.CurrentAccount.AccountName);
                    ImportMaterialDTOContainer importMaterialDTOContainer = _importMaterialModel.MaterialDTOContainer;
                    string hint = null;
                    List<ImportColumnSelectModel> importColumnSelectModels = null;
                    // These are the names of the columns the user unchecked. If there are any, the
                    // four lists are emptied and refilled by GetOtherDTO, which receives these
                    // names.
                    string[] hasClearMaterials = _importMaterialModel.ImportColumnSelectModels.Where(m => !m.IsImport).Select(m => m.ColumnEnName).ToArray();
                    if (hasClearMaterials.Any())
                    {
                        importMaterialDTOContainer.ModelImpPlanDTOs.Clear();
                        importMaterialDTOContainer.ModelImpGroupDTOs.Clear();
                        importMaterialDTOContainer.ModelImpKeywordDTOs.Clear();
                        importMaterialDTOContainer.ModelImpIdeaDTOs.Clear();
                        if (
                            !readOtherCsv.GetOtherDTO(_importMaterialModel.ExcelFilePath, System.Text.Encoding.Default,
                                                      ref importMaterialDTOContainer.ModelImpPlanDTOs,
                                                      ref importMaterialDTOContainer.ModelImpGroupDTOs,
                                                      ref importMaterialDTOContainer.ModelImpKeywordDTOs,
                                                      ref importMaterialDTOContainer.ModelImpIdeaDTOs, ref hint,
                                                      ImportAsyncCallback, ref importColumnSelectModels,
                                                      hasClearMaterials)
                            )
                        {
                            // When parsing fails, the hint is shown on the UI thread (this is the
                            // worker's) and DoWork returns as a failed import.
                            Execute.OnUIThread(() => new MyMessageDialog(AppErrors.System_Title_Pompt, hint, DialogType.MESSAGE).ShowDialog());
                            result.OpResult = "导入失败";
                            _iResult = 0;
                            return;
                        }

                        // The column models returned by the reader replace those on the shared
                        // model that the ImportManager is built from next.
                        _importMaterialModel.ImportColumnSelectModels = importColumnSelectModels;
                    }

                    importManager = new ImportManager(_importMaterialModel, ImportAsyncCallback);
                    var resultModels = importManager.GetImportResultModels();
                    ImportResultModels.AddRange(resultModels);

                    // The denominator for ProcessValue; for example, types with 300 and 200 items
                    // give 500.
                    _totalCount = ImportResultModels.Sum(m => m.TotalCount);

                    // Cancellation is checked after setup and before the long import call, and
                    // again after that call.
                    if (CheckCancellationPendingAndIsCancel())
                    {
                        return;
                    }
                    
                    // The manager fills result, including its FailedReason and OpResult, and
                    // liResult through the ref arguments.
                    operateResult = importManager.ImportOtherAdMaterials(ref result,  ref liResult);
                }
                else
                {
                    importManager = new ImportManager(_importMaterialModel, ImportAsyncCallback);                
                    var resultModels = importManager.GetImportResultModels();
                    ImportResultModels.AddRange(resultModels);

                    _totalCount = ImportResultModels.Sum(m => m.TotalCount);

                    if (CheckCancellationPendingAndIsCancel())
                    {
                        return;
                    }
                    
                    operateResult = importManager.ImportMelrorixAdMaterials(ref result, ref liResult);                   
                }

                operateResult.OperateType = model.OpType;

                if (CheckCancellationPendingAndIsCancel())
                {
                    return;
                }

                // Runs only if the import was not cancelled, so a cancelled run keeps the empty
                // OpResult.
                SetOpResult(result, liResult);
            }
            catch (Exception ex)
            {
                _log.Error( "导入文件异常信息:", ex);
                // An exception marks the import as failed with its message, and _iResult 0 selects
                // the failure text in ShowImportTip.
                result.OpResult = "导入失败";
                _iResult = 0;
                result.FailedReason = ex.Message;
            }
            finally
            {
                //导入结束统计代码
                TraceUtil.TracePerformanceOver("Import", TimeTypes.S, _totalCount);

                _log.Info( string.Format("----------------------------{0}:导入物料结束----------------------------", BAccount.CurrentAccount.AccountID));
            }
        }

        /// <summary>
        /// 检查用户是否取消导入
        /// </summary>
        /// <returns></returns>
        private bool CheckCancellationPendingAndIsCancel()
        {
            // CancelAsync sets CancellationPending, and BtnCancelClick sets isCancel just before
            // calling it, so either flag counts as cancelled.
            return _worker.CancellationPending || isCancel;
        }

        /// <summary>
        /// 设置导入结果
        /// </summary>
        private void SetOpResult(ImportResultDTO result, List<string> liResult)
        {
            // With no entries the result is failure (0); with two or more it is partial (1,
            // "部分失败"); with exactly one the text is copied and _iResult is 2 only when it equals
            // "导入成功", otherwise 0.
            if (liResult.Count < 1)
            {
                _iResult = 0;
                result.OpResult = "导入失败";
            }
            else if (liResult.Count > 1)
            {
                _iResult = 1; //部分成功
                result.OpResult = "部分失败";
            }
            else
            {
                result.OpResult = liResult[0];
                _iResult = result.OpResult == "导入成功" ? 2 : 0;
            }
        }

        /// <summary>
        /// 弹出提示框
        /// </summary>
        /// <param name="e"></param>
        private void ShowImportTip(RunWorkerCompletedEventArgs e)
        {
            string msg = string.Empty;
            // SetOpResult and the exception handler set only 0, 1 or 2; any other value shows
            // "未知结果".
            switch (_iResult)
            {
                case 0:
                    msg = "导入失败，请查看导入结果列表";
                    break;
                case 1:
                    msg = "导入部分失败，请查看导入结果列表";
                    break;
                case 2:
                    msg = "导入成功，请查看导入结果列表";
                    break;
                default:
                    msg = "未知结果";
                    break;
            }

            ImportResultDTO result = (ImportResultDTO)e.Result;
            // The dialog offers "查看结果" and "关闭" buttons only when the result file already exists.
            string filePath = Common.GetImportResultFilePath(result.AccountID, result.OpDateTime);
            MyMessageDialog dialog;
            var isFileExist = false;
            if (System.IO.File.Exists(filePath))
            {
                isFileExist = true;
                dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, msg, DialogType.MESSAGE
                                            , System.Windows.Forms.MessageBoxButtons.OKCancel, "查看结果", "关闭");
            }
            else
            {
                dialog = new MyMessageDialog(AppErrors.System_Title_Pompt, msg, DialogType.MESSAGE);
            }
            // The plan tree and the application data are reloaded before the dialog is shown, so
            // they refresh whatever the user answers.
            var dbKey = BUser.CurrentDBKey;
            var account = BAccount.CurrentAccount;
            MyApplication.C_PlanTree.NodesPlanUpdateAll(dbKey, account.Accountuuid);
            MyApplication.C_PlanTree.Loading();
            MyApplication.Loading();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && isFileExist)
            {
                System.Diagnostics.Process.Start(filePath);
            }
        }


        /// <summary>
        /// 任务异步导入回调函数
        /// </summary>
        /// <param name="result"></param>
        void ImportAsyncCallback(IAsyncResult result)
        {
            // AsyncState carries the counts for one material type; its Tag holds the type name
            // that is matched against the rows.
            ImportAsyncCallbackEvnetResult model = (ImportAsyncCallbackEvnetResult)result.AsyncState;

            //检查回调结果实体是否为null
            if (((MyAsyncCallbackModel)model).Tag == null)
            {
                return;
            }

            ImportResultModel resultModel = ImportResultModels.FirstOrDefault(m => m.MaterialTypeName == ((MyAsyncCallbackModel)model).Tag.ToString());

            //检查是否存在回调结果对应的展示实体
            if (resultModel == null)
            {
                return;
            }

            //更新成功和失败数量
            resultModel.SuccessCount = model.SuccessCount;
            resultModel.FailCount = model.FailCount;

            //修改进度条
            if(_totalCount==0)
            {
                ProcessValue = 1;
            }
            else 
            {
                ProcessValue = (double)ImportResultModels.Sum(m => m.SuccessCount + m.FailCount) / _totalCount;
            }
        }

        /// <summary>
        /// 另外线程处理导出结果文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportResultBW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Uses the manager from the last import, which has to have been created by DoWork.
            importManager.ExportResultToExcelFile();
        }

        private void ExportResultBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            BtnmNext.IsEnabled = true;
            Owner.LoadingVisibility = Visibility.Collapsed;

            // The file is checked again because the export may not have produced it.
            if (!File.Exists(_importMaterialModel.ResultFilePath))
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt,DialogType.MESSAGE){Message="导入结果文件不存在"}.ShowDialog();
            }
            else
            {
                System.Diagnostics.Process.Start(_importMaterialModel.ResultFilePath);
            }
        }
        #endregion

        #region 变量

        private ILogService _log;
        /// <summary>
        /// Set only in BtnCancelClick and never reset, so a cancelled instance ignores its later
        /// completions.
        /// </summary>
        private bool isCancel = false;//是否已取消 

        private MAccount _currentAccount;//当前账户 
        /// <summary>
        /// 0 failure, 1 partial, 2 success; ShowImportTip reads this value.
        /// </summary>
        private int _iResult = 0;
        private ImportMaterialModel _importMaterialModel;
        private BackgroundWorker _worker;
        private int _totalCount;//总导入量
        private Visibility loadingVisibility;
        private double processValue;

        DateTime _beginTime;
        /// <summary>
        /// Null until DoWork creates it, and replaced on each import.
        /// </summary>
        private ImportManager importManager;
        #endregion
    }
}
