using System;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 下载确认: Yes starts the download. For a choice of plans it also asks whether the local
    /// account is cleared first (isDeleteAccount).
    /// </summary>
    public partial class DownloadMessageDialog : MyDialogForm
    {
        public bool isDeleteAccount;

        public DownloadMessageDialog(string message, bool showDeleteAccount)
        {
            InitializeComponent();
            label_Message.Text = message;
            cbDeleteAccount.Visible = showDeleteAccount;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            isDeleteAccount = cbDeleteAccount.Visible && cbDeleteAccount.Checked;
            base.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.No;
            this.Close();
        }
    }
}
