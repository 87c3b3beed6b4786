using System.ComponentModel;
using RENNOTIA.Common;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Borderless dialog whose title bar is dialogHeader1, docked on top: HeaderText is its title
    /// and CloseButton shows its close button. Dialogs size it and set it through the designer.
    /// </summary>
    public class MyDialogForm : Form
    {
        protected DialogHeader dialogHeader1;

        /// <summary> The wizard step that showed this one through ShowNextStep. </summary>
        private MyDialogForm previousStep;

        public MyDialogForm()
        {
            dialogHeader1 = new DialogHeader();
            dialogHeader1.Dock = DockStyle.Top;
            dialogHeader1.Name = "dialogHeader1";
            dialogHeader1.MaximizeBox = false;
            dialogHeader1.MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.None;
            Controls.Add(dialogHeader1);
        }

        /// <summary> Whether Load has been raised. </summary>
        private bool loaded;

        /// <summary>
        /// The header docks first, so it takes the top edge and the dialog's own docked panels come under it: the
        /// designers put it at child index 0, which docks it last, under their top panels and over their filled ones.
        /// Load is raised once, at the first showing, as on .NET, where a hidden dialog keeps its window: Mono makes the
        /// window anew at each ShowDialog, and a wizard step shown again keeps what was typed in it.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            if (loaded)
            {
                return;
            }
            loaded = true;
            dialogHeader1.SendToBack();
            base.OnLoad(e);
        }

        [Category("Appearance")]
        public string HeaderText
        {
            get { return dialogHeader1.Title; }
            set { dialogHeader1.Title = value; }
        }

        [DefaultValue(true)]
        public bool CloseButton
        {
            get { return dialogHeader1.CloseBox; }
            set { dialogHeader1.CloseBox = value; }
        }

        /// <summary>
        /// Shows a wizard's next step over this one. When that step closes (saved or cancelled), this step ends too,
        /// closed here from its own loop: under Mono a close from the next step (its FormClosed or its save) leaves this
        /// hidden step modal and the main window disabled. 上一步 only hides the next step, which ends its loop; Mono
        /// enables the windows a dialog disabled only when it closes, so this step is enabled here. This step's 下一步
        /// shows the hidden step again (Show), over this one the same way (SetVisibleCore), its Load not raised again.
        /// Mono leaves a dialog's DialogResult at Cancel when its ShowDialog returns, and at the end of a loop raises
        /// FormClosed for a dialog whose DialogResult is not None, even one only hidden: it is None at each showing.
        /// </summary>
        public void ShowNextStep(MyDialogForm next)
        {
            next.previousStep = this;
            bool closed = false;
            next.FormClosed += (s, e) => closed = true;
            next.DialogResult = DialogResult.None;
            next.ShowDialog();
            if (closed)
            {
                MyTools.FormClose(this);
            }
            else
            {
                Enabled = true;
            }
        }

        protected override void SetVisibleCore(bool value)
        {
            if (value && previousStep != null && !Modal)
            {
                previousStep.ShowNextStep(this);
                return;
            }
            base.SetVisibleCore(value);
        }
    }
}
