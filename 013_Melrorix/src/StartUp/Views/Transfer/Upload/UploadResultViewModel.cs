/*
 * Shows the per-type summary of a finished upload and lets the user open failure details or export
 * the failures. On view attach it copies Transfer.UploadCompleteList into UploadCompleteModels. It
 * shows the failure label and the export button only when Transfer.FailedList is non-empty. Detail
 * requests hand the failure list to the parent's ErrorInfoViewModel through InitUpload before
 * switching views. Export uses a save dialog, a progress window and a retrying worker, which
 * report back through expFilePath and exportSuccess.
 */
using Caliburn.Micro;
using Melrorix.StartUp.Core;
using Melrorix.StartUp.Core.Models;
using Melrorix.Language;
using Melrorix.StartUp.Models;
using RENNOTIA.Bll.Interfaces;
using System;
using System.ComponentModel;
using Melrorix.Windows;
using RENNOTIA.Bll;
using System.Windows.Forms;
using Melrorix.Framework;
using RENNOTIA.Model;

namespace Melrorix.StartUp.Views.Transfer.Upload
{
    public class UploadResultViewModel : BaseViewModel
    {
        /// <summary>
        /// Taken once when the view model is created, so it reflects the account that was current
        /// at that moment.
        /// </summary>
        private DBKey dbkey = BAccount.GetDBKey();//获取数据库密钥对象

        /// <summary>
        /// 传输类
        /// </summary>
        public Melrorix.Windows.MyClass.TransferLogic.Implements.UploadTransferImpl Transfer { get; set; }

        public LabelModel LblmImportFailed { get; set; }

        /// <summary>
        /// Despite its name, this button runs the failure export through BtnCancelClick.
        /// </summary>
        public Melrorix.StartUp.Models.Button BtnmCancel { get; set; }


        private string expFilePath = string.Empty;

        private bool exportSuccess = false;//导出是否成功

        private System.Windows.Controls.DataGrid _dataGrid;

        /// <summary>
        /// 父窗体对象
        /// </summary>
        public UploadViewModel Owner;

        public BindableCollection<UploadCompleteModel> UploadCompleteModels { get; set; }

        public UploadResultViewModel()
        {
            this.LblmImportFailed = new LabelModel("", System.Windows.Visibility.Visible);
            this.BtnmCancel = new Melrorix.StartUp.Models.Button("BtnmCancel", null)
            {
                Visibility = System.Windows.Visibility.Collapsed
            };
            UploadCompleteModels = new BindableCollection<UploadCompleteModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            // The grid is found by name so that LblErrorInfoMouseUp can read the current row.
            _dataGrid = this.FindElement<System.Windows.Controls.DataGrid>("DGErrorInfos");

            UploadCompleteModels.Clear();
            // Transfer must be set before the view attaches; the summary is rebuilt on every
            // attach.
            foreach (UploadCompleteModel model in Transfer.UploadCompleteList)
            {
                UploadCompleteModels.Add(model);
            }

            if (Transfer.FailedList.Count > 0)
            {
                this.BtnmCancel.Visibility = System.Windows.Visibility.Visible;
                this.LblmImportFailed.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this.LblmImportFailed.Visibility = System.Windows.Visibility.Collapsed;
                this.BtnmCancel.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 查看错误详情
        /// </summary>
        /// <param name="sender"></param>
        public void LblErrorInfoMouseUp(object sender)
        {
            // The row is taken from the grid's current cell, and its type filters the detail view
            // to that type's failures.
            string cpcType = ((UploadCompleteModel)(_dataGrid).CurrentCell.Item).CpcType;
            // InitUpload must run before ShowErrorInfoView, since the detail view builds its rows
            // on attach from what InitUpload stored.
            Owner.ErrorInfoViewModel.InitUpload(dbkey, Transfer.FailedList, cpcType);
            Owner.ShowErrorInfoView();

        }
        //查看上传总的明细数据
        public void LblAllErrorInfoMouseUp()
        {
            // A null type makes the detail view list the failures of every type.
            Owner.ErrorInfoViewModel.InitUpload(dbkey, Transfer.FailedList, null);
            Owner.ShowErrorInfoView();
        }

        /// <summary>
        /// 下一步
        /// </summary>
        public void BtnNextClick()
        {
            Owner.TryClose(true);
        }

        /// <summary>
        /// 导出失败结果
        /// </summary>
        public void BtnCancelClick()
        {
            ExportFailedResult();
        }

        public void Closing(CancelEventArgs e)
        {
            // Reads a static flag on UploadForm; the warning is informational and e is not
            // cancelled, so closing continues.
            if (Melrorix.Windows.Upload.UploadForm.ShadowFailed)
            {
                MyMessageDialog dialog = new MyMessageDialog("提示", "部分创意状态与后台不一致，建议重新下载", DialogType.WARNING, System.Windows.Forms.MessageBoxButtons.OK);
                dialog.ShowDialog();
            }

        }

        #region 导出失败结果
        /// <summary>
        /// 导出上传错误信息
        /// </summary>
        public void ExportFailedResult()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = BUser.CurrentUser.Name + "_发布错误_" + DateTime.Now.ToString("yyyy-MM-dd  HH-mm-ss");
            sfd.FileName = sfd.FileName.Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            sfd.Title = "Save  file";
            // Cancelling skips the export and leaves exportSuccess false, so no success message
            // follows.
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                expFilePath = sfd.FileName;
                ShowValueProgress vp = new ShowValueProgress("导出中...", new ShowValueProgress.CallBackEvent(Dowork)) { AutoProgressed = false };
                vp.ShowDialog();
            }
            //提示文件是否导出成功
            if (exportSuccess == true)
            {
                MyMessageDialog msgDialog = new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK);
                msgDialog.ShowDialog();
                exportSuccess = false;
            }
        }

        private void Dowork()
        {
            // Retries on the same path until the export succeeds or the user chooses Cancel, which
            // clears the path and leaves exportSuccess false.
            do
            {
                try
                {
                    // Exports the whole Transfer.FailedList, not only the type of any selected
                    // row.
                    GridExport.ExportUploadFailed(dbkey, expFilePath, Transfer.FailedList);
                    expFilePath = string.Empty;
                    exportSuccess = true;
                }
                catch (Exception ex)
                {
                    bool cancel = false;
                    DialogResult dr = MessageBox.Show(ex.Message + "\r\n请关闭打开文件重试", "提示信息", MessageBoxButtons.RetryCancel);
                    if (dr == DialogResult.Cancel)
                    {
                        cancel = true;
                        expFilePath = string.Empty;
                    }
                    if (cancel) break;
                }
            } while (!exportSuccess);
        }
        #endregion
    }

}
