using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// A small tip shown at a screen point, e.g. the reason a row failed review; it closes when
    /// it loses focus or its close box is clicked.
    /// </summary>
    public partial class MyTipDialog : MyDialogForm
    {
        public MyTipDialog(string title, string message)
        {
            InitializeComponent();
            HeaderText = title;
            label_Message.Text = message;
        }

        public void Show(Point location)
        {
            StartPosition = FormStartPosition.Manual;
            Location = location;
            Show();
        }

        private void MyTipDialog_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
