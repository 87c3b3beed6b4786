/*
 * Shows the result of a download transfer. ShowTransferDatas fills the title with the elapsed
 * seconds, the account name and ID, and the progress from an ITransfer. It then turns each
 * transfer data entry into a DownloadResultModel with a numeric status and appends it to
 * UploadResultModels for the view to list. The collection is never cleared, so a second call
 * appends again.
 */
using Melrorix.StartUp.Interfaces;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Melrorix.StartUp.Core.Transfer;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.StartUp.Core;
using Melrorix.Controls;
using System.Linq.Expressions;

namespace Melrorix.StartUp.Views.Transfer.Download
{
    public class DownloadResultViewModel : BaseViewModel
    {
        #region 绑定属性

        /// <summary>
        /// 窗口标题
        /// </summary>
        public string ViewTitle
        {
            get { return viewTitle; }
            set { viewTitle = value; NotifyOfPropertyChange(() => ViewTitle); }
        }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName
        {
            get { return accountName; }
            set { accountName = value; NotifyOfPropertyChange(() => AccountName); }
        }

        /// <summary>
        /// 进度条文本
        /// </summary>
        public string ProgressText
        {
            get { return progressText; }
            set { progressText = value; NotifyOfPropertyChange(() => ProgressText); }
        }

        /// <summary>
        /// 进度条进度
        /// </summary>
        public int ProgressValue
        {
            get { return progressValue; }
            set
            {
                // Rescales the raw percentage for the bar. 0 gives 0, 5 gives 15 and 10 gives 30.
                // Any other value maps 10..100 linearly onto 30..100 with integer division. For
                // example, 55 gives 30 + 70*45/90 = 65, and 100 gives 100. A value of 7 gives 30 +
                // (-210/90) = 28.
                if (value == 0)
                    progressValue = 0;
                else if (value == 5)
                    progressValue = 15;
                else if (value == 10)
                    progressValue = 30;
                else
                    progressValue = 30 + (100 - 30) * (value - 10) / (100 - 10);
                NotifyOfPropertyChange(() => ProgressValue);
            }
        }

        /// <summary>
        /// 传输记录列表
        /// </summary>
        public BindableCollection<DownloadResultModel> UploadResultModels { get; set; }

        #endregion

        #region 字段属性
        private string viewTitle;

        private string accountName;

        private int progressValue;

        private string progressText;
        #endregion

        public DownloadResultViewModel()
        {
            // Created once here, so items added by ShowTransferDatas stay for the life of the view
            // model.
            UploadResultModels = new BindableCollection<DownloadResultModel>();
        }

        public void ShowTransferDatas(ITransfer transfer)
        {
            // The whole elapsed time is counted in seconds, hours included: a 1h02m05s
            // transfer shows 3725 seconds. Value throws if either time is null.
            long totalMinutes = (long)(transfer.EndTime - transfer.BeginTime).Value.TotalSeconds;
            ViewTitle = "下载账户数据（" + totalMinutes + "）秒";

            // AccountState is dereferenced, so it must be set on the transfer.
            AccountName = transfer.AccountName + "(" + transfer.AccountState.AccountID + ")";
            ProgressValue = transfer.ProgressValue;
            // The text uses the raw transfer value, not the rescaled one. A raw 55 shows "55%"
            // while the bar sits at 65.
            ProgressText = transfer.ProgressValue + "%";

            // When there is no data list, the header fields are already set and only the result
            // list stays unchanged.
            if (transfer.TransferDatas == null) return;

            foreach (var t in transfer.TransferDatas)
            {
                // Status codes: 2 for FAIL, 1 for SUCCESS, 0 for any other state.
                int status;
                if (t.State == RENNOTIA.Model.MelrorixEnum.TransferState.FAIL)
                    status = 2;
                else if (t.State == RENNOTIA.Model.MelrorixEnum.TransferState.SUCCESS)
                    status = 1;
                else
                    status = 0;
                UploadResultModels.Add(new DownloadResultModel(status, t.Result));
            }
        }

        #region
        /// <summary>
        /// 关闭窗体
        /// </summary>
        public void BtnCloseClick()
        {
            // Closes without a dialog result, unlike the ask dialog's buttons.
            TryClose();
        }
        #endregion
    }
}
