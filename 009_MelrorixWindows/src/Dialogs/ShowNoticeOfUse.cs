using System;
using System.IO;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 使用许可协议: shows the licence text shipped beside the program (License.txt).
    /// </summary>
    public partial class ShowNoticeOfUse : MyDialogForm
    {
        public ShowNoticeOfUse()
        {
            InitializeComponent();
            string file = Path.Combine(Application.StartupPath, "License.txt");
            if (File.Exists(file))
            {
                tbNotice.Text = File.ReadAllText(file);
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
