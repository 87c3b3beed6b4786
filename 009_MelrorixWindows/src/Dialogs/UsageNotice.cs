using System;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 使用须知: shown at start when MyEnvironment.CheckFramework finds the .NET framework this
    /// program needs missing.
    /// </summary>
    public partial class UsageNotice : MyDialogForm
    {
        public UsageNotice()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
