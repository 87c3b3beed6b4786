using System;
using System.Windows.Forms;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    /// <summary>
    /// Progress of a background operation such as 同步质量度和状态: the subject's init, update and
    /// complete notices are shown here. Closing the dialog raises CloseNotify, on which the caller
    /// closes the operation.
    /// </summary>
    public partial class MyBackOperationMessageDialog : MyDialogForm
    {
        public event EventHandler CloseNotify;

        public MyBackOperationMessageDialog(BackOperationMessage msg)
        {
            InitializeComponent();
            HeaderText = msg.GetTypeDes(msg.MsgType);
            Update(msg);
        }

        public new void Update(BackOperationMessage msg)
        {
            label_Status.Text = msg.Status;
            pbProgress.Value = Math.Max(0, Math.Min(100, msg.Precentage));
            if (msg.Msgs != null)
            {
                foreach (ShowMessage item in msg.Msgs)
                {
                    listBox_Message.Items.Add(item.Type + " " + item.Content);
                }
            }
        }

        public void Complete(string msg)
        {
            label_Status.Text = msg;
            pbProgress.Value = 100;
            button_Close.Text = "关闭";
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MyBackOperationMessageDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (CloseNotify != null)
            {
                CloseNotify(this, EventArgs.Empty);
            }
        }
    }
}
