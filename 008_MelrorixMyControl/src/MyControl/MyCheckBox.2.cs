/*
 * A CheckBox marked with TraceControlAttribute that carries AParent, AChilds and SkipParent as
 * plain values for callers and does not use them itself. Each constructor creates an internal
 * components container, which is disposed along with the control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TraceFramework.UI;

namespace Melrorix.MyControl.MyControl
{
    [TraceControlAttribute()]
    public class MyCheckBox : CheckBox
    {
        private IContainer components;

        public MyCheckBox()
        {
            this.InitializeComponent();
        }

        public MyCheckBox(IContainer container)
        {
            // Adding the control to the given container lets the container dispose it; a null
            // container throws here.
            container.Add(this);

            this.InitializeComponent();
        }

        public MyCheckBox AParent { get; set; }

        public List<MyCheckBox> AChilds { get; set; }

        public bool SkipParent { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
