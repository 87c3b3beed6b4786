using System;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Text box that tells, through OnPaste, that a paste has just landed in it.
    /// </summary>
    public class MyBaseTextBox : TextBox
    {
        private const int WM_PASTE = 0x0302;

        public event EventHandler OnPaste;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == WM_PASTE && OnPaste != null)
                OnPaste(this, EventArgs.Empty);
        }
    }
}
