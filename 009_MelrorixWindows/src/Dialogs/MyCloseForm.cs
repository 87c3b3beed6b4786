using System;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// 关闭提示: asks whether closing the main window exits or minimizes to the tray. ExitAsk
    /// means "remember the choice"; the caller then stores it as the close type.
    /// </summary>
    public partial class MyCloseForm : MyDialogForm
    {
        /// <summary> 退出程序（否则最小化到托盘） </summary>
        public bool ExitSystem { get; private set; }

        /// <summary> 不再提醒 </summary>
        public bool ExitAsk { get; private set; }

        public MyCloseForm()
        {
            InitializeComponent();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            ExitSystem = radioExit.Checked;
            ExitAsk = cbNotAsk.Checked;
            base.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
