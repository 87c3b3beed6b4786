using System;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// Title bar of the main window: a DialogHeader that also tells, through WindowStateChanged,
    /// when its form has been minimized, maximized or restored.
    /// </summary>
    public class FormHeader : DialogHeader
    {
        private Form form;
        private FormWindowState lastState;

        public event EventHandler WindowStateChanged;

        protected override void OnParentChanged(EventArgs e)
        {
            if (form != null) form.SizeChanged -= Form_SizeChanged;
            form = Parent as Form;
            if (form != null)
            {
                lastState = form.WindowState;
                form.SizeChanged += Form_SizeChanged;
            }
            base.OnParentChanged(e);
        }

        private void Form_SizeChanged(object sender, EventArgs e)
        {
            if (form.WindowState == lastState) return;
            lastState = form.WindowState;
            if (WindowStateChanged != null)
                WindowStateChanged(this, EventArgs.Empty);
        }
    }
}
