using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using RENNOTIA.Bll;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Language;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass.ExportLogic;
using Melrorix.Windows.MyClass.TransferLogic.Implements;
using Melrorix.Windows.MyClass.TransferLogic.Models;
using Melrorix.StartUp.Core.Transfer.Models;

namespace Melrorix.Windows.Upload
{
    /// <summary>
    /// Step 3 of UploadForm: uploads what the check passed, through UploadTransferImpl and its
    /// uploaders, and shows the count per material type. bgworker waits for the upload to end;
    /// completeloading then reports the number of items that went up.
    /// </summary>
    public partial class Upload : UserControl
    {
        public delegate void ComplelteLoading(int successcount);

        public event ComplelteLoading completeloading;

        /// <summary> 上传失败的项目，供导出 </summary>
        public List<MUploadFailedResult> FailedList = new List<MUploadFailedResult>();

        /// <summary> Set by UploadForm when the user leaves; the upload is then stopped. </summary>
        public bool cancel;

        public BackgroundWorker bgworker;

        private readonly UploadTransferImpl transfer;
        private readonly ManualResetEvent finished = new ManualResetEvent(false);

        public Upload(List<string> planuuids, List<string> notInGroupUUids, List<UploadInfoModel> results)
        {
            InitializeComponent();
            MUser user = BUser.LoginUserDicsGet(BUser.CurrentUser);
            UploadInfoEventArgs args = new UploadInfoEventArgs
            {
                User = user,
                AdType = BAccount.CurrentAdType,
                PlanUUids = new List<string>(planuuids),
                FailedGroupUUids = new List<string>(notInGroupUUids),
                Results = results
            };
            transfer = new UploadTransferImpl(new MAccountState(user.AccountID, BAccount.CurrentAdType), args);
            transfer.PropertyChanged += Transfer_PropertyChanged;
            foreach (var item in transfer.UploadCompleteList)
            {
                DGV_Upload.Rows.Add(item.CpcType, item.TotalCount, 0, 0);
            }

            bgworker = new BackgroundWorker();
            bgworker.WorkerSupportsCancellation = true;
            bgworker.DoWork += new DoWorkEventHandler(Bgworker_DoWork);
            bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Bgworker_RunWorkerCompleted);
            // As Check does, the work starts with the step.
            bgworker.RunWorkerAsync();
        }

        private void Transfer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (transfer.State == TransferState.已经结束 || transfer.State == TransferState.已经暂停)
            {
                finished.Set();
            }
            MyControlDelegate.MyDelegateBeginEvent(this, RefreshRows);
        }

        private void Bgworker_DoWork(object sender, DoWorkEventArgs e)
        {
            transfer.DoTransfer();
            while (!finished.WaitOne(200))
            {
                if (cancel || bgworker.CancellationPending)
                {
                    transfer.StopTransfer();
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void Bgworker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MyLog.Windows.Print.Error("上传失败：" + e.Error);
            }
            FailedList = transfer.FailedList;
            RefreshRows();
            lbl_State.Text = transfer.State == TransferState.已经结束 ? "上传完成" : "上传中断";
            if (completeloading != null)
            {
                completeloading(transfer.UploadCompleteList.Sum(m => m.SuccessCount));
            }
        }

        private void RefreshRows()
        {
            if (IsDisposed)
            {
                return;
            }
            pbUpload.Value = transfer.ProgressValue;
            for (int i = 0; i < transfer.UploadCompleteList.Count && i < DGV_Upload.Rows.Count; i++)
            {
                DGV_Upload.Rows[i].Cells[2].Value = transfer.UploadCompleteList[i].SuccessCount;
                DGV_Upload.Rows[i].Cells[3].Value = transfer.UploadCompleteList[i].FailedCount;
            }
        }

        /// <summary>
        /// 导出错误信息
        /// </summary>
        public void ExportFailedResult()
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = (BUser.CurrentUser.Name + "_上传错误_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")).Replace(".", "_");
            sfd.Filter = "csv file(*.csv)|*.csv|A text file(*.txt)|*.txt";
            sfd.AddExtension = true;
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            DBKey dbkey = new DBKey { Type = DBType.USER_ID, Key = BUser.CurrentUser.AccountID.ToString() };
            GridExport.ExportUploadFailed(dbkey, sfd.FileName, FailedList);
            new MyMessageDialog(AppErrors.System_Title_Pompt, AppErrors.MyExportAccount_ExportSuccess_Content, DialogType.SUCCESS, MessageBoxButtons.OK).ShowDialog();
        }
    }
}
