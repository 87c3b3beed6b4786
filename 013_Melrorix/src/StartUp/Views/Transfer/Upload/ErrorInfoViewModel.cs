/*
 * Shows a list of upload problems and exports them to a file. The problems are either check
 * failures found before upload or failures returned by the upload itself. The owning upload view
 * first calls InitCheck or InitUpload, which sets _errorType and stores the data. OnViewAttached
 * then builds ErrorInfos from whichever list that mode selects, filtered by _cpcType.
 * LblExportErrorInfoMouseUp uses the same _errorType to pick a save dialog whose progress window
 * runs a retrying export worker, and the worker reports back through the exportSuccess and
 * expFilePath fields.
 */
using Caliburn.Micro;
using ModelService = RENNOTIA.Bll.ModelService;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Bll;
using Melrorix.Framework;
using Melrorix.Windows;
using Melrorix.Windows.ViewModle.Models;
using Melrorix.Language;
using Melrorix.StartUp.Core;
using System.Windows.Forms;

namespace Melrorix.StartUp.Views.Transfer.Upload
{
    /// <summary>
    /// 上传错误信息页面
    /// </summary>
    public class ErrorInfoViewModel : BaseViewModel
    {
        private ILogService _log;

        public BindableCollection<UploadErrorModel> ErrorInfos { get; set; }

        private DBKey _dbkey;

        private string _cpcType { get; set; }

        /// <summary>
        /// 0 means check failures (set by InitCheck) and 1 means upload failures (set by
        /// InitUpload); any other value leaves ErrorInfos empty and makes export do nothing.
        /// </summary>
        private int _errorType = 0;

        /// <summary>
        /// Path chosen in the save dialog; the export workers read it and clear it once they
        /// succeed or the user cancels.
        /// </summary>
        private string expFilePath = string.Empty;

        /// <summary>
        /// A worker sets this when export succeeds; it is read after the progress dialog closes and
        /// then reset to false so the next export starts unflagged.
        /// </summary>
        private bool exportSuccess = false;//导出是否成功

        private ShowValueProgress show;

        private List<MCheckFailedModel> _checkFailedModels;

        private List<string> _selectedPlanuuids = new List<string>();

        private List<MUploadFailedResult> _failedList;

        public ErrorInfoViewModel(ILogService log)
        {
            _log = log;
            ErrorInfos = new BindableCollection<UploadErrorModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // Cleared on each attach so that showing the view again after a new Init call does not
            // append to the previous rows.
            ErrorInfos.Clear();

            if (_errorType == 0)
            {
                List<MCheckFailedModel> errorInfoModel = null;
                // A null or empty type shows every check failure; otherwise only entries whose
                // type equals _cpcType are kept, e.g. _cpcType "X" keeps only rows of type "X".
                if (string.IsNullOrEmpty(_cpcType))
                {
                    errorInfoModel = _checkFailedModels;
                }
                else
                {
                    errorInfoModel = _checkFailedModels.Where(m => m.type == _cpcType).ToList();
                }

                //加载错误信息
                foreach (MCheckFailedModel item in errorInfoModel)
                {
                    // When no text reason was recorded, the reason falls back to the message for
                    // the numeric Failcode cast to ErrorCode; a null name is shown as an empty
                    // string.
                    ErrorInfos.Add(new UploadErrorModel()
                    {
                        CpcType = item.type,
                        Name = (item.name == null ? "" : item.name),
                        Reason = (!string.IsNullOrEmpty(item.FailedReseaon) ? item.FailedReseaon : ModelService.ErrorCodeMessage.GetMessage((ErrorCode)item.Failcode))

                    });
                    //显示前1W条，避免内存溢出
                    if (ErrorInfos.Count == 10000)
                    {
                        // The cap applies only to ErrorInfos; the exports below build their files
                        // from the key, filter and lists, not from this collection.
                        break;
                    }
                }
            }
            else if (_errorType == 1)
            {
                List<MUploadFailedResult> errorInfoModel = null;

                // Same filtering rule as the check branch, matched on the cpcType of each upload
                // failure.
                if (string.IsNullOrEmpty(_cpcType))
                {
                    errorInfoModel = _failedList;
                }
                else
                {
                    errorInfoModel = _failedList.Where(m => m.cpcType == _cpcType).ToList();
                }
                //加载错误信息
                foreach (MUploadFailedResult item in errorInfoModel)
                {
                    ErrorInfos.Add(new UploadErrorModel()
                    {
                        CpcType = item.cpcType,
                        Name = item.itemName,
                        Reason = item.itemReason
                    });
                    //显示前1W条，避免内存溢出
                    if (ErrorInfos.Count == 10000)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 导出上传明细 
        /// </summary>
        public void LblExportErrorInfoMouseUp()
        {
            // Export follows the mode set by the most recent Init call.
            if (_errorType == 0)
            {
                ExportErrorInfoMouseUp();
            }
            else if (_errorType == 1)
            {
                ExportFailedResult();
            }
        }

        public void BtnBackClick()
        {
            Owner.GoBack();
        }

        /// <summary>
        /// Set by the parent view; BtnBackClick depends on it being assigned.
        /// </summary>
        public UploadViewModel Owner;

        /// <summary>
        /// 初始化检查错误信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="checkFailedModels"></param>
        public void InitCheck(DBKey key, List<string> planuuids, List<MCheckFailedModel> checkFailedModels, string cpcType)
        {
            // Only stores fields; the rows are built on the next OnViewAttached, so this must run
            // before the view is shown. The plan ids are kept for the check export.
            _errorType = 0;
            _dbkey = key;
            _selectedPlanuuids = planuuids;
            _checkFailedModels = checkFailedModels;
            _cpcType = cpcType;
        }

        /// <summary>
        /// 初始化上传错误信息
        /// </summary>
        /// <param name="key"></param>
        /// <param name="failedList"></param>
        public void InitUpload(DBKey key, List<MUploadFailedResult> failedList, string cpcType)
        {
            // Leaves any plan ids from an earlier InitCheck in place; only the check export reads
            // them.
            _errorType = 1;
            _dbkey = key;
            _failedList = failedList;
            _cpcType = cpcType;
        }

        /// <summary>
        /// 导出检查错误明细
        /// </summary>
        private void ExportErrorInfoMouseUp()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            // The default name is the user name, a fixed label and a timestamp; every dot in the
            // whole name then becomes an underscore, e.g. a user name "a.b" yields "a_b_...".
            sfd.FileName = BUser.CurrentUser.Name + "_发布检查错误_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss");
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            // Cancelling the dialog skips the export; exportSuccess then stays false, so no
            // success message appears.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                // The progress window is given DoworkExportCheckFailed as its callback, and the
                // result comes back only through exportSuccess.
                show = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(DoworkExportCheckFailed)) { AutoProgressed = false };
                show.ShowDialog();
            }

            if (exportSuccess == true)
            {
                MyMessageDialog msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                msgDialog.ShowDialog();
                exportSuccess = false;
            }
        }

        private void DoworkExportCheckFailed()
        {
            // Repeats the export on the same path until it succeeds or the user picks Cancel;
            // Retry keeps the path, so a file that was open elsewhere can be written once it is
            // closed.
            do
            {
                try
                {
                    // Exports by key, type filter and selected plan ids rather than from the rows
                    // in ErrorInfos.
                    GridExport.ExportCheckFailed(_dbkey, this.expFilePath, _cpcType, _selectedPlanuuids);
                    this.expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ex)
                {
                    bool cancel = false;
                    DialogResult dr = MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel);
                    if (dr == DialogResult.Cancel)
                    {
                        cancel = true;
                        // Clearing the path on Cancel leaves exportSuccess false, so the caller
                        // shows no success message.
                        this.expFilePath = string.Empty;
                    }
                    if (cancel) break;

                }
            } while (!exportSuccess);
        }

        /// <summary>
        /// 导出上传错误明明细
        /// </summary>
        private void ExportFailedResult()
        {
            // Same flow as the check export, but with a different label and timestamp format and
            // with Dowork as the worker.
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = BUser.CurrentUser.Name + "_发布错误_" + DateTime.Now.ToString("yyyy-MM-dd  HH-mm-ss");
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                ShowValueProgress vp = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(Dowork)) { AutoProgressed = false };
                vp.ShowDialog();
            }

            if (exportSuccess == true)
            {
                MyMessageDialog msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                msgDialog.ShowDialog();
                exportSuccess = false;
            }
        }

        private void Dowork()
        {
            do
            {
                try
                {
                    // Writes the whole in-memory upload failure list, without filtering it by
                    // _cpcType.
                    GridExport.ExportUploadFailed(_dbkey, this.expFilePath, _failedList);
                    this.expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ex)
                {
                    bool cancel = false;
                    DialogResult dr = MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel);
                    if (dr == DialogResult.Cancel)
                    {
                        cancel = true;
                        this.expFilePath = string.Empty;
                    }
                    if (cancel) break;
                }
            } while (!exportSuccess);
        }
    }

}
