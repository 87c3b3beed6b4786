using System;
using System.Windows.Forms;
using RENNOTIA.Bll;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 选择网址: one of the current account's domains (double-click or 确定); URLStr is the
    /// chosen one, without a scheme as the account lists it.
    /// </summary>
    public partial class MyURLChoose : MyDialogForm
    {
        public string URLStr { get; private set; }

        public MyURLChoose()
        {
            InitializeComponent();
            if (BAccount.CurrentAccount != null && BAccount.CurrentAccount.domains != null)
            {
                listBox_URL.Items.AddRange(BAccount.CurrentAccount.domains);
            }
            if (listBox_URL.Items.Count > 0)
            {
                listBox_URL.SelectedIndex = 0;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            if (listBox_URL.SelectedItem == null)
            {
                return;
            }
            URLStr = listBox_URL.SelectedItem.ToString();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
