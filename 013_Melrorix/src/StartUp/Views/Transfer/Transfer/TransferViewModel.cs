/*
 * Drives the transfer list window. It mirrors the transfers held by the shared
 * TransferManager.Instance into TransferModels, listing only those whose type matches the selected
 * tab. A row click either cancels a pending transfer or shows a finished transfer's result. The
 * tab setters record the filter type in _currentTransferType, and the list is rebuilt after each
 * tab change so the grid follows it. Each row model calls back into ShowResultDialog. Those
 * subscriptions and the models' property-changed hooks are detached in ShowTransferItems, in
 * RemoveTransfer and on close. When RemoveTransfer leaves no transfer for any account, the main
 * window's transfer float is hidden and this view closes.
 */
using Melrorix.StartUp.Controls;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model;
using Melrorix.Language;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Bll;
using Melrorix.StartUp.Views.Login;
using Melrorix.StartUp.Views.Transfer.Download;
using Melrorix.Windows;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using log4net;
using Melrorix.Windows.MyClass;
using Melrorix.StartUp.Interfaces;
using Caliburn.Micro;
using Melrorix.StartUp.Views.Account;
using Melrorix.StartUp.Views.Transfer.Transfer;
using Melrorix.StartUp.Core.Transfer;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using System.Linq;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Views.Transfer.Transfer
{
    public class TransferViewModel : BaseViewModel
    {
        /// <summary>
        /// Type that filters which transfers are listed. It changes only when a tab setter receives
        /// true, so setting both tabs to false leaves the previous type in force.
        /// </summary>
        private MelrorixEnum.TransferType _currentTransferType;
        /// <summary>
        /// Found by name when the view attaches. The delete and open buttons read the row of its
        /// current cell, so they rely on the view being attached first.
        /// </summary>
        private DataGrid _dGTransfers;
        private TransferManager _transferManager;

        public BindableCollection<TransferModel> TransferModels { get; set; }

        private bool uploadTabItemSelected;
        private bool downloadTabItemSelected;
        private bool enableButton;
        /// <summary>
        /// True only when the current user has no transfer in the manager. It is recomputed after
        /// the list loads and after a removal, and it is forced to false after an account switch.
        /// </summary>
        public bool EnableButton
        {
            get { return enableButton; }
            set
            {
                enableButton = value;
                NotifyOfPropertyChange(() => EnableButton);
            }
        }

        private string downloadTabItemText;
        private string uploadTabItemText;

        public string UploadTabItemText
        {
            get { return uploadTabItemText; }
            set
            {
                uploadTabItemText = value;
                NotifyOfPropertyChange(() => UploadTabItemText);
            }
        }
        public string DownloadTabItemText
        {
            get { return downloadTabItemText; }
            set
            {
                downloadTabItemText = value;
                NotifyOfPropertyChange(() => DownloadTabItemText);
            }
        }
        /// <summary>
        /// Setting this to true makes 上传 the filter type. It does not rebuild the list, so callers
        /// such as SwitchToUpload follow it with ShowTransferItems.
        /// </summary>
        public bool UploadTabItemSelected
        {
            get { return uploadTabItemSelected; }
            set
            {
                uploadTabItemSelected = value;
                if (value)
                {
                    _currentTransferType = RENNOTIA.Model.MelrorixEnum.TransferType.上传;
                }
                NotifyOfPropertyChange(() => UploadTabItemSelected);
            }
        }
        /// <summary>
        /// Setting this to true makes 下载 the filter type. The list is rebuilt separately.
        /// </summary>
        public bool DownloadTabItemSelected
        {
            get { return downloadTabItemSelected; }
            set
            {
                downloadTabItemSelected = value;
                if (value)
                {
                    _currentTransferType = RENNOTIA.Model.MelrorixEnum.TransferType.下载;
                }
                NotifyOfPropertyChange(() => DownloadTabItemSelected);
            }
        }

        /// <summary>
        /// Signature of ShowUploadResult. The 上传 branch of ShowResultDialog invokes it with the
        /// finished transfer instead of opening a dialog here.
        /// </summary>
        public delegate void ShowResult(ITransfer transfer);

        public ShowResult ShowUploadResult;

        /// <summary>
        /// Raised after a running transfer is cancelled from a row, and after a result is shown
        /// with refreshMainView set to true.
        /// </summary>
        public DisplayHandler DownOrUploadComplete;

        public TransferViewModel()
        {
            EnableButton = false;
            // Every instance shares the singleton manager, so the list includes transfers started
            // elsewhere.
            _transferManager = TransferManager.Instance;
            TransferModels = new BindableCollection<TransferModel>();
        }

        protected override void OnViewAttached(object view, object context)
        {
            base.OnViewAttached(view, context);

            _dGTransfers = this.FindElement<DataGrid>("DGTransfers");

            // Clears the rows without detaching their callbacks, then repopulates them below.
            TransferModels.Clear();
            // Shows the main window's transfer float whenever the view attaches, even with an
            // empty list. RemoveTransfer collapses it again.
            IoC.Get<MainViewModel>().TransferFloatVisibility = System.Windows.Visibility.Visible;
            var list = _transferManager.Transfers;
            if (list.Any())
            {
                _transferManager.RefreshTransferSuspension();
                // Opens on the tab of the last transfer in the manager's list. For example, if the
                // last item is 下载, DownloadTabItemSelected becomes true and _currentTransferType
                // becomes 下载, so the loop adds only 下载 rows.
                var lastTransfer = list.Last();
                UploadTabItemSelected = lastTransfer.TransferType == RENNOTIA.Model.MelrorixEnum.TransferType.上传;
                DownloadTabItemSelected = lastTransfer.TransferType == RENNOTIA.Model.MelrorixEnum.TransferType.下载;

                foreach (ITransfer item in list)
                {
                    if (item.TransferType == _currentTransferType)
                    {
                        TransferModel transferModel = new TransferModel(item);
                        // Lets the row ask this view to show its result dialog.
                        transferModel.TransferShowResultCallback += new TransferResultDelegate(this.ShowResultDialog);
                        TransferModels.Add(transferModel);
                    }
                }
                // With an empty list this block is skipped, and EnableButton keeps the false value
                // set in the constructor.
                var hasTransfer = _transferManager.HasTransfer(BUser.CurrentUser.Name);
                EnableButton = !hasTransfer;
            }
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);
            // If the current user's transfer has already reached DOWNLOADED or later, its result
            // is shown as soon as the view loads, and that also removes the transfer.
            var transfer = _transferManager.GetTransfer(BUser.CurrentUser.Name);
            if (transfer != null && transfer.State >= TransferState.DOWNLOADED)
            {
                ShowResultDialog(transfer.TransferType, transfer.AccountName);
            }
        }

        public void BtnAccountSelectClick()
        {
            var viewModel = IoC.Get<AccountSelectViewModel>();
            // A null dialog result counts as a cancel through ?? false.
            var accountResult = ShowDialog(viewModel);

            if (accountResult ?? false)
            {
                var transfer = _transferManager.GetTransfer(BUser.CurrentUser.Name);
                // The chosen account has no transfer, so the window closes with a false result.
                if (transfer == null)
                {
                    TryClose(false);
                    return;
                }
                EnableButton = false;
                UploadTabItemSelected = transfer.TransferType == RENNOTIA.Model.MelrorixEnum.TransferType.上传;
                DownloadTabItemSelected = transfer.TransferType == RENNOTIA.Model.MelrorixEnum.TransferType.下载;
                // Rebuilds the rows for the tab that matches the selected account's transfer.
                ShowTransferItems();

                foreach (TransferModel item in TransferModels)
                {
                    // Marks the rows that belong to the account that is now current and collapses
                    // the marker on all other rows.
                    item.IsCurrentAccount = item.AccountName == BUser.CurrentUser.Name ? Visibility.Visible : Visibility.Collapsed;
                }
                if (transfer.State >= TransferState.DOWNLOADED)
                {
                    ShowResultDialog(transfer.TransferType, transfer.AccountName);
                }
            }
        }
        public void BtnDeleteClick()
        {
            // Both buttons act on the row of the grid's current cell and share
            // OperatorLinkClicked. The action taken depends on the transfer's state, not on which
            // button was pressed.
            var transferModel = (TransferModel)_dGTransfers.CurrentCell.Item;
            OperatorLinkClicked(transferModel.Transfer);
        }
        public void BtnOpenClick()
        {
            var transferModel = (TransferModel)_dGTransfers.CurrentCell.Item;
            OperatorLinkClicked(transferModel.Transfer);
        }

        public void BtnCloseClick()
        {
            // A null result means the window was simply closed.
            TryClose(null);
        }
        public void SwitchToUpload()
        {
            UploadTabItemSelected = true;
            DownloadTabItemSelected = false;
            ShowTransferItems();
        }
        public void SwitchToDownload()
        {
            UploadTabItemSelected = false;
            DownloadTabItemSelected = true;
            ShowTransferItems();
        }

        protected override void OnDeactivate(bool close)
        {
            // Detaches only on a real close. A plain deactivation keeps the rows and the manager
            // callback alive.
            if (close)
            {
                foreach (TransferModel item in TransferModels)
                {
                    item.RemovePropertyChangedDelegate();
                }
                _transferManager.RemoveCallbackDelegate();
            }
            base.OnDeactivate(close);
        }
        public void RefreshShowCount(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount)
        {
            // For example, counts of 2, 5, 1 and 3 give 上传(2/5) and 下载(1/3).
            UploadTabItemText = string.Format("上传({0}/{1})", finishedUpCount, allUpCount);
            DownloadTabItemText = string.Format("下载({0}/{1})", finishedDownCount, allDownCount);
        }

        private void ShowTransferItems()
        {
            foreach (TransferModel oldModel in TransferModels)
            {
                oldModel.RemovePropertyChangedDelegate();
                // A new delegate over the same target and method compares equal, so this removes
                // the handler that the loop below adds.
                oldModel.TransferShowResultCallback -= new TransferResultDelegate(this.ShowResultDialog);
            }
            TransferModels.Clear();
            var list = _transferManager.Transfers;
            if (list.Any())
            {
                foreach (ITransfer item in list)
                {
                    if (item.TransferType == _currentTransferType)
                    {
                        TransferModel transferModel = new TransferModel(item);
                        transferModel.TransferShowResultCallback += new TransferResultDelegate(this.ShowResultDialog);
                        TransferModels.Add(transferModel);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the transfer by type and account and stops if none is found. When the
        /// transfer's ad type differs from the current one, it first switches to the transfer's
        /// user and ad type. It then shows a modal DownloadResultViewModel for 下载, or invokes
        /// ShowUploadResult for 上传. The transfer is removed afterwards, so each result is shown
        /// only once.
        /// </summary>
        private void ShowResultDialog(MelrorixEnum.TransferType type, string accountName, bool refreshMainView = false)
        {
            var transfer = _transferManager.GetTransfer(type, accountName);
            if (transfer == null)
            {
                return;
            }
            if (transfer.AccountState.AdType != BAccount.CurrentAdType)
            {
                var user = BUser.GetModelByUseruuid(transfer.Useruuid);
                SwitchAccount(user, transfer.AccountState.AdType);
            }

            if (type == MelrorixEnum.TransferType.下载)
            {
                var viewModel = IoC.Get<DownloadResultViewModel>();
                viewModel.ShowTransferDatas(transfer);
                ShowDialog(viewModel);
            }
            else if (type == MelrorixEnum.TransferType.上传)
            {
                ShowUploadResult?.Invoke(transfer);
            }

            RemoveTransfer(type, accountName);

            if (refreshMainView)
            {
                // Notifies the main view only when the caller asked for it.
                DownOrUploadComplete?.Invoke();
            }
        }

        /// <summary>
        /// States up to PROCESSING count as running and lead to cancellation. DOWNLOADED and later
        /// lead to the result. A state above PROCESSING and below DOWNLOADED matches neither
        /// branch, and the click does nothing.
        /// </summary>
        private void OperatorLinkClicked(ITransfer transfer)
        {
            if (transfer.State <= TransferState.PROCESSING)
            {
                // Only a 下载 past WAITING asks for confirmation. A waiting 下载 or any 上传 is removed
                // at once.
                if (transfer.TransferType == MelrorixEnum.TransferType.下载 && transfer.State > TransferState.WAITING)
                {
                    MessageDialog messageDialog = new MessageDialog("提示", "正在下载数据，是否确认取消？", MessageDialog.DialogType.QUESTION, System.Windows.Forms.MessageBoxButtons.OKCancel);
                    messageDialog.ShowDialog();
                    if (messageDialog.result != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
                RemoveTransfer(transfer.TransferType, transfer.AccountName);
                DownOrUploadComplete?.Invoke();
            }
            else if (transfer.State >= TransferState.DOWNLOADED)
            {
                // For a row from another account, the app first switches to that user and ad type
                // and refreshes the row markers, then shows the result.
                if (BUser.CurrentUser.Name == transfer.AccountName)
                {
                    ShowResultDialog(transfer.TransferType, transfer.AccountName, true);
                }
                else
                {
                    var user = BUser.GetModelByUseruuid(transfer.Useruuid);
                    SwitchAccount(user, transfer.AccountState.AdType);
                    EnableButton = false;
                    foreach (TransferModel item in TransferModels)
                    {
                        item.IsCurrentAccount = item.AccountName == BUser.CurrentUser.Name ? Visibility.Visible : Visibility.Collapsed;
                    }
                    ShowResultDialog(transfer.TransferType, transfer.AccountName, true);
                }
            }
        }

        /// <summary>
        /// Removes the transfer from the manager first. If that fails, a warning is shown and the
        /// rows and the button are left as they were.
        /// </summary>
        private void RemoveTransfer(MelrorixEnum.TransferType type, string accountName)
        {
            bool removeResult = _transferManager.RemoveTransfer(type, accountName);
            if (!removeResult)
            {
                new MyMessageDialog(AppErrors.System_Title_Pompt, "中止操作执行失败，请稍后重试！", DialogType.WARNING).ShowDialog();
                return;
            }

            // Rows are matched by account name and transfer type.
            TransferModel transferModel = TransferModels.FirstOrDefault(m => m.AccountName == accountName && m.Transfer.TransferType == type);
            // Only the first matching row is removed. If the row is not listed, for example
            // because the other tab is showing, only the manager entry goes.
            if (transferModel != null)
            {
                transferModel.RemovePropertyChangedDelegate();
                transferModel.TransferShowResultCallback -= new TransferResultDelegate(this.ShowResultDialog);
                TransferModels.Remove(transferModel);
            }

            var hasTransfer = _transferManager.HasTransfer(BUser.CurrentUser.Name);
            EnableButton = !hasTransfer;

            // When no transfer remains for any account, the float is hidden and this view closes
            // with a null result.
            if (!_transferManager.HasAnyTransfer())
            {
                IoC.Get<MainViewModel>().TransferFloatVisibility = System.Windows.Visibility.Collapsed;
                TryClose(null);
            }
        }

        /// <summary>
        /// Switches the main view's ad tab first, then the search account, then the edit tab to
        /// Informational.
        /// </summary>
        private void SwitchAccount(MUser user, MelrorixAdTypes adType)
        {
            IoC.Get<IMainView>().SwitchAdTab(adType);
            IoC.Get<ISearchPromotion>().SwitchAccount(user);
            IoC.Get<IEditTabBar>().SwitchEditTab(EditTabItem.Informational);
        }

        /// <summary>
        /// Matches ShowResultDialog, so row models can call it with all three arguments.
        /// </summary>
        public delegate void TransferResultDelegate(MelrorixEnum.TransferType type, string accountName, bool refreshMainView);
    }
}
