/*
 * Shows every transfer held by the shared TransferManager as TransferItemControl rows, split into
 * an upload tab and a download tab, and lets the user cancel a pending transfer or open the result
 * of a finished one. Rows are built on Shown and stacked at a fixed row height; removing a row
 * shifts the rows below it up. Opening a result may first switch the main window to the transfer's
 * account, and afterwards the transfer is removed from the manager. When the manager has no
 * transfers left, the form drops its callbacks, hides the main window's transfer indicator and
 * closes itself with DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Bll;
using System.Linq;
using Melrorix.Windows.MyClass.TransferLogic;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Common;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.Transfer;
using Melrorix.Windows.Upload;
using TransferType = RENNOTIA.Model.MelrorixEnum.TransferType;
using TabItem = Melrorix.MyControl.MyControl.TabItem;

namespace Melrorix.Windows
{
    public partial class TransferForm : MyDialogForm
    {
        /// <summary>
        /// Set to the shared TransferManager instance in the constructor; it is the source of every
        /// row shown.
        /// </summary>
        private TransferManager _transferManager = null;
        /// <summary>
        /// Row height in pixels: row i sits at y = i * 30, so the third row on a tab is at y = 60.
        /// </summary>
        private const int TransferItemHeight = 30;
        /// <summary>
        /// Guards TransferItems and the tab pages' control lists while rows are added or removed
        /// and repositioned.
        /// </summary>
        private readonly object mylock = new object();
        /// <summary>
        /// Called after a transfer is cancelled, or after a result is shown with refreshMainView
        /// set.
        /// </summary>
        public Melrorix.StartUp.Interfaces.DisplayHandler DownOrUploadComplete = null;

        /// <summary>
        /// Rows on both tabs; each row's property-changed delegate is removed before the row is
        /// dropped or the form closes.
        /// </summary>
        private List<TransferItemControl> TransferItems = new List<TransferItemControl>();

        public TransferForm()
        {
            InitializeComponent();
            // Cancel stays the result unless a finished transfer is opened or the last transfer is
            // removed, both of which set OK.
            DialogResult = DialogResult.Cancel;
            EnableButton = false;
            _transferManager = TransferManager.Instance;
        }

        /// <summary>
        /// Example: 2 of 5 uploads finished gives the upload tab the title "上传(2/5)"; the text is
        /// set through MyControlDelegate.
        /// </summary>
        public void RefreshShowCount(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount)
        {
            MyControlDelegate.Control_Text(tabUpload, string.Format("上传({0}/{1})",
                finishedUpCount,
                allUpCount));
            MyControlDelegate.Control_Text(tabDownload, string.Format("下载({0}/{1})",
                finishedDownCount,
                allDownCount));
        }

        private void TransferForm_Load(object sender, EventArgs e)
        {
            // Shows the main window's transfer indicator; RemoveTransfer collapses it again once
            // no transfer remains.
            MyApplication.C_MainForm.TransferFloatVisibility = System.Windows.Visibility.Visible;
        }

        private void TransferForm_Shown(object sender, EventArgs e)
        {
            var transfers = _transferManager.Transfers;
            // With no transfers the method returns here, so the button stays disabled from the
            // constructor.
            if (!transfers.Any())
                return;

            foreach (var transfer in transfers)
            {
                AddTransferItem(transfer);
            }

            _transferManager.RefreshTransferSuspension();
            // The tab of the last transfer in the manager's list is selected.
            var lastTransfer = transfers.Last();
            MyControlDelegate.MyTabControl_SelectedTab(tabControl,
                lastTransfer.TransferType == TransferType.Upload ?
                tabUpload : tabDownload);

            // The open-other-account button is enabled only while the current user has no transfer
            // of their own.
            var hasTransfer = _transferManager.HasTransfer(BUser.CurrentUser.Name);
            EnableButton = !hasTransfer;

            var currentTransfer = _transferManager.GetTransfer(BUser.CurrentUser.Name);
            if (currentTransfer != null)
            {
                // States are compared by integer value: values at or above IsDone count as
                // finished, values at or below Progress as still pending.
                if ((int)currentTransfer.State >= (int)TransferStates.IsDone)
                {
                    ShowResultDialog(currentTransfer.TransferType, currentTransfer.AccountName);
                }
            }
        }

        private void btn_Open_Click(object sender, EventArgs e)
        {
            // The account picker is disposed before its result is checked, so only the returned
            // DialogResult is used.
            var selectDialog = new MyAccountSelect();
            var selectResult = selectDialog.ShowDialog();
            selectDialog.Dispose();
            if (selectResult == DialogResult.OK)
            {
                var currentTransfer = _transferManager.GetTransfer(BUser.CurrentUser.Name);
                // If the newly selected account has no transfer, the form closes with Cancel.
                if (currentTransfer == null)
                {
                    CloseForm();
                    DialogResult = DialogResult.Cancel;
                    return;
                }

                // The UI updates run through Invoke on the form's thread.
                Invoke(new RENNOTIA.Common.MyDelegate(() =>
                {
                    EnableButton = false;
                    MyControlDelegate.MyTabControl_SelectedTab(tabControl,
                        (currentTransfer.TransferType == TransferType.Upload) ?
                        tabUpload : tabDownload);

                    foreach (var item in TransferItems)
                    {
                        // Only the row of the now-current account shows the current-account tip.
                        item.SetCurrentTipVisible(item.Transfer.AccountName == BUser.CurrentUser.Name);
                    }

                    if ((int)currentTransfer.State >= (int)TransferStates.IsDone)
                    {
                        ShowResultDialog(currentTransfer.TransferType, currentTransfer.AccountName);
                    }
                }));
            }
        }

        private void TransferForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            // Unsubscribing the rows and the manager callback keeps them from calling into this
            // closed form.
            foreach (var item in TransferItems)
            {
                item.RemovePropertyChangedDelegate();
            }

            _transferManager.RemoveCallbackDelegate();
        }

        /// <summary>
        /// Returns null for any type other than Upload or Down.
        /// </summary>
        private TabPage GetTabPage(TransferType type)
        {
            TabPage tabPage = null;
            if (type == TransferType.Upload)
            {
                tabPage = tabUpload;
            }
            else if (type == TransferType.Down)
            {
                tabPage = tabDownload;
            }
            return tabPage;
        }

        /// <summary>
        /// The new row's index is the tab's current control count, so it goes below the existing
        /// rows; tab pages hold only rows, since RemoveTransfer casts every child to
        /// TransferItemControl.
        /// </summary>
        private void AddTransferItem(ITransfer transfer)
        {
            TabPage targetPage = GetTabPage(transfer.TransferType);
            lock (mylock)
            {
                int targetPageCount = targetPage.Controls.Count;
                TransferItemControl transferItem = new TransferItemControl(transfer);
                // A row's operate link goes to OperatorLinkClicked and its result request to
                // ShowResultDialog.
                transferItem.TransferOperateCallback
                    += new TransferDelegate(OperatorLinkClicked);
                transferItem.TransferShowResultCallback
                    += new TransferResultDelegate(ShowResultDialog);
                transferItem.Location = new Point(0, targetPageCount * TransferItemHeight);
                transferItem.SetCurrentTipVisible(transfer.AccountName == BUser.CurrentUser.Name);

                MyControlDelegate.Control_Add(targetPage, transferItem);

                TransferItems.Add(transferItem);
            }
        }

        /// <summary>
        /// Returns silently if the manager no longer has the transfer. If its ad type differs from
        /// the current one, the main window first switches to the transfer's user and ad type.
        /// After the modal result dialog closes, the transfer is removed, which can close this
        /// form.
        /// </summary>
        private void ShowResultDialog(TransferType type, string accountName, bool refreshMainView = false)
        {
            var transfer = _transferManager.GetTransfer(type, accountName);
            if (transfer == null)
                return;

            if (transfer.AccountState.AdType != BAccount.CurrentAdType)
            {
                var user = BUser.GetModelByUseruuid(transfer.Useruuid);
                SwitchAccount(user, transfer.AccountState.AdType);
            }

            if (type == TransferType.Down)
            {
                var acDownloadResult = new AccountDownResult();
                acDownloadResult.ShowTransferDatas(transfer);
                MyControlDelegate.MyDialogForm_ShowDialog(this,acDownloadResult);
            }
            else if (type == TransferType.Upload)
            {
                var uploadResult = new UploadResult(transfer);
                uploadResult.ShowTransferDatas();
                MyControlDelegate.MyDialogForm_ShowDialog(this,uploadResult);
            }
            RemoveTransfer(type, accountName);

            // Only callers passing refreshMainView true, here OperatorLinkClicked, trigger the
            // main view refresh.
            if (refreshMainView && DownOrUploadComplete != null)
                DownOrUploadComplete();
        }

        /// <summary>
        /// A state above Progress but below IsDone falls through both branches and does nothing.
        /// </summary>
        private void OperatorLinkClicked(ITransfer transfer)
        {
            if ((int)transfer.State <= (int)TransferStates.Progress)
            {
                // Only a download past Wait asks for confirmation; any answer but Yes keeps the
                // transfer running.
                if (transfer.TransferType == TransferType.Down
                    && ((int)transfer.State > (int)TransferStates.Wait)
                    && ((new MyMessageDialog("提示", "正在下载数据，是否确认取消？",
                      DialogType.QUESTION, MessageBoxButtons.YesNo)).ShowDialog() != DialogResult.Yes))
                    return;

                RemoveTransfer(transfer.TransferType, transfer.AccountName);

                if (DownOrUploadComplete != null)
                    DownOrUploadComplete();
            }
            else if ((int)transfer.State >= (int)TransferStates.IsDone)
            {
                if (BUser.CurrentUser.Name == transfer.AccountName)
                {
                    ShowResultDialog(transfer.TransferType, transfer.AccountName, true);
                }
                else
                {
                    // For another user's transfer the main window is switched to that user first,
                    // so the result is shown in their context.
                    var user = BUser.GetModelByUseruuid(transfer.Useruuid);
                    SwitchAccount(user, transfer.AccountState.AdType);

                    // After the switch the current user owns a transfer, so the open-other-account
                    // button is disabled.
                    EnableButton = false;

                    foreach (var item in TransferItems)
                    {
                        item.SetCurrentTipVisible(item.Transfer.AccountName == BUser.CurrentUser.Name);
                    }

                    ShowResultDialog(transfer.TransferType, transfer.AccountName, true);
                }

                DialogResult = DialogResult.OK;
            }
        }

        private void RemoveTransfer(TransferType type, string accountName)
        {
            // The manager must remove the transfer first; if it fails a warning is shown and the
            // rows are left unchanged.
            if (!_transferManager.RemoveTransfer(type, accountName))
            {
                (new MyMessageDialog(AppErrors.System_Title_Pompt, "中止操作执行失败，请稍后重试！",
                        DialogType.WARNING)).ShowDialog();
                return;
            }
            lock (mylock)
            {
                TabPage targetPage = GetTabPage(type);
                int targetPageCount = targetPage.Controls.Count;
                // positionIndex starts at the count so no row moves until the match is found; each
                // later row moves up one row height. Example: rows at y 0, 30 and 60, removing the
                // one at 30, moves the last row to 30.
                int positionIndex = targetPageCount;
                TransferItemControl removeTransferItem = null;
                for (int i = 0; i < targetPageCount; i++)
                {
                    TransferItemControl control = (TransferItemControl)targetPage.Controls[i];
                    if (control.Transfer.AccountName == accountName)
                    {
                        positionIndex = i;
                        removeTransferItem = control;
                    }
                    if (i > positionIndex)
                        MyControlDelegate.Control_Location(control, new Point(control.Location.X,
                            control.Location.Y - TransferItemHeight));
                }
                if (removeTransferItem != null)
                {
                    // The row is unsubscribed before it leaves the tab and the list.
                    removeTransferItem.RemovePropertyChangedDelegate();
                    MyControlDelegate.Control_Remove(targetPage, removeTransferItem);
                    TransferItems.Remove(removeTransferItem);
                }
            }

            // The button state is recomputed from the manager and set on the UI thread through
            // Invoke.
            var hasTransfer = _transferManager.HasTransfer(BUser.CurrentUser.Name);
            
            Invoke(new EventHandler((a, b) =>
            {
                EnableButton = !hasTransfer;
            }));

            // The last transfer is gone: hide the indicator, then close the form with OK.
            if (!_transferManager.HasAnyTransfer())
            {
                MyApplication.C_MainForm.TransferFloatVisibility = System.Windows.Visibility.Collapsed;
                CloseForm();
                DialogResult = DialogResult.OK;
            }
        }

        private void SwitchAccount(MUser user, MelrorixAdTypes adType)
        {
            // The main window's ad tab, search account and edit tab are switched in this order.
            MyApplication.C_MainForm.SwitchAdTab(adType);
            MyApplication.C_Search.SwitchAccount(user);
            MyApplication.C_TabBar.SwitchEditTab(TabItem.Account);
        }

        /// <summary>
        /// Unsubscribes rows and the manager callback, then closes and disposes the form, going
        /// through Invoke when called off the UI thread.
        /// </summary>
        private void CloseForm()
        {
            foreach (var item in TransferItems)
            {
                item.RemovePropertyChangedDelegate();
            }

            _transferManager.RemoveCallbackDelegate();

            if (this.InvokeRequired)
            {
                Invoke(new EventHandler((a, b) =>
                {
                    RENNOTIA.Common.MyTools.FormClose(this);
                    Dispose();
                }));
            }
            else
            {
                RENNOTIA.Common.MyTools.FormClose(this);
                Dispose();
            }
        }
    }
}
