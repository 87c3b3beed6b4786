using System;
using Melrorix.MyControl;
using Melrorix.Update;
using Melrorix.Windows.MyClass;
using RENNOTIA.Log;

namespace Melrorix.Windows
{
    /// <summary>
    /// 最新动态: the release note of the newest version that the update service offers.
    /// </summary>
    public partial class MyUpdateMainForm : MyDialogForm
    {
        public MyUpdateMainForm()
        {
            InitializeComponent();
        }

        private void MyUpdateMainForm_Load(object sender, EventArgs e)
        {
            VersionInfo remote = null;
            try
            {
                remote = UpdateConfig.Loading();
            }
            catch (Exception ex)
            {
                MyLog.Windows.Print.Error(ex);
            }
            tbNews.Text = remote == null ? "暂无最新动态" : remote.appVersion + "\r\n" + remote.releaseNote;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
