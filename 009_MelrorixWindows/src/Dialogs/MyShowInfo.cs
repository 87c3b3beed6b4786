using System;
using System.Threading;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// Wait mask: runs the given work off the UI thread while it is shown and closes when the
    /// work ends. An exception of the work is thrown again by ShowDialog, so the caller's catch
    /// sees it.
    /// </summary>
    public partial class MyShowInfo : MyDialogForm
    {
        public delegate void CallBackEvent();

        private readonly CallBackEvent work;
        private Exception error;

        public MyShowInfo(CallBackEvent work)
        {
            InitializeComponent();
            this.work = work;
        }

        private void MyShowInfo_Shown(object sender, EventArgs e)
        {
            new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                MyControlDelegate.MyDelegateBeginEvent(this, this.Close);
            }) { IsBackground = true }.Start();
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult result = base.ShowDialog(owner);
            if (error != null)
            {
                throw error;
            }
            return result;
        }
    }
}
