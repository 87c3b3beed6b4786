using System;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Base of the column filter popups. A popup is shown inside Popup; when the user confirms, it
    /// hands its filters to OnFilterConfirmed, which raises SetFilterEvent.
    /// </summary>
    public class FilterPopupForm : UserControl
    {
        public delegate void SetFilterDelegateHander(FilterEventArgs fe);

        public event SetFilterDelegateHander SetFilterEvent;

        /// <summary>
        /// The drop-down that hosts this popup; the popup hides it to close itself.
        /// </summary>
        public ToolStripDropDown Popup { get; set; }

        protected virtual void OnFilterConfirmed(FilterEventArgs e)
        {
            if (Popup != null) Popup.Visible = false;
            if (SetFilterEvent != null)
                SetFilterEvent(e);
        }

        /// <summary>
        /// A saved template was applied from this popup; the popup closes.
        /// </summary>
        protected virtual void OnFilterTemplateApply()
        {
            if (Popup != null) Popup.Visible = false;
        }
    }
}
