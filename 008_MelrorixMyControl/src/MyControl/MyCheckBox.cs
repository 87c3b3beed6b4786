/*
 * A CheckBox marked with TraceControl that calls TraceUtil.RaiseControlEvent with itself once
 * construction has finished. AParent, AChilds and SkipParent are plain auto-properties holding a
 * parent box, a list of child boxes and a flag. Nothing in this class reads them, and AChilds
 * starts out null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TraceFramework;
using TraceFramework.UI;

namespace Melrorix.MyControl.MyControl
{
    [TraceControl]
    public class MyCheckBox : System.Windows.Forms.CheckBox
    {
        private IContainer components;

        public MyCheckBox()
            : base()
        {
            InitializeComponent();
            TraceFramework.TraceUtil.RaiseControlEvent(this);

        }
        public MyCheckBox(IContainer container)
        {
            // Adding itself to the container means the box is disposed when the container is
            // disposed.
            container.Add(this);

            InitializeComponent();
            TraceFramework.TraceUtil.RaiseControlEvent(this);

        }
        public MyCheckBox AParent { get; set; }
        public List<MyCheckBox> AChilds { get; set; }
        public bool SkipParent { get; set; }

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
