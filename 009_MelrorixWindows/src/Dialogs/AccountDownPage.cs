using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.MyControl;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyClass.TransferLogic.Implements;

namespace Melrorix.Windows
{
    /// <summary>
    /// 账户下载的进度页: runs the split download that MyDownInfo set up (DownloadTransferImpl, which
    /// saves through AccountDown) and shows its steps until it ends. OK means the download ended
    /// without failure.
    /// </summary>
    public partial class AccountDownPage : MyDialogForm
    {
        private readonly DownLoadInfoEventArgs _args;
        private DownloadTransferImpl _transfer;
        private bool _finished;

        public AccountDownPage(DownLoadInfoEventArgs args)
        {
            InitializeComponent();
            _args = args;
            base.DialogResult = DialogResult.Cancel;
            base.HeaderText = "当前下载账户:" + args.User.Name;
        }

        private void AccountDownPage_Load(object sender, EventArgs e)
        {
            _transfer = new DownloadTransferImpl(new MAccountState(_args.User.AccountID, BAccount.CurrentAdType), _args);
            _transfer.PropertyChanged += Transfer_PropertyChanged;
            _transfer.DoTransfer();
        }

        private void Transfer_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised on the download's worker threads.
            MyControlDelegate.MyDelegateBeginEvent(this, RefreshProgress);
        }

        private void RefreshProgress()
        {
            if (_transfer == null || IsDisposed)
            {
                return;
            }
            progressBar.Value = _transfer.ProgressValue;
            listBox_Message.Items.Clear();
            if (_transfer.TransferDatas != null)
            {
                foreach (var data in _transfer.TransferDatas.ToArray())
                {
                    listBox_Message.Items.Add(data.Result);
                }
            }
            if (_transfer.State == TransferState.Transfered || _transfer.State == TransferState.Failed)
            {
                _finished = true;
                label_State.Text = _transfer.State == TransferState.Transfered ? "下载完成" : "下载失败";
                button_Cancel.Text = "关闭";
                base.DialogResult = _transfer.State == TransferState.Transfered ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AccountDownPage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing before the end cancels the download on the server.
            if (!_finished && _transfer != null)
            {
                _transfer.StopTransfer();
            }
            if (_transfer != null)
            {
                _transfer.PropertyChanged -= Transfer_PropertyChanged;
            }
        }
    }
}
