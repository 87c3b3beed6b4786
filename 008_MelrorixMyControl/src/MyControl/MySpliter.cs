/*
 * A Splitter subclass whose OnPaint only calls the base. It owns an empty components container
 * that is disposed together with it; otherwise it behaves like the base Splitter.
 */
using System.ComponentModel;
using RENNOTIA.Common;
using System.Windows.Forms;
using RENNOTIA.Log;

namespace Melrorix.MyControl.MyControl
{
    public class MySpliter : System.Windows.Forms.Splitter
    {
        private IContainer components;

        public MySpliter()
            : base()
        {
            InitializeComponent();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
