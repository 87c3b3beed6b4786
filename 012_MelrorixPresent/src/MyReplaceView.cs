/*
 * Fills combo boxes with field choices for find operations. Each DropDownItem pairs a display
 * label with a field value, bound through DisplayMember "Text" and ValueMember "Value".
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melrorix.Present
{
    public class MyReplaceView
    {
        /// <summary>
        /// Offers four values in this order: Cpc, Title, Description1 and Description2.
        /// SelectedValue returns the chosen Value string.
        /// </summary>
        public void ShowFindTypeDropDown(ComboBox cb)
        {
            List<DropDownItem> lstddl = new List<DropDownItem>();
            lstddl.Add(new DropDownItem
            {
                Text = "关键词",
                Value = "Cpc"
            });
            lstddl.Add(new DropDownItem
            {
                Text = "创意标题",
                Value = "Title"
            });
            lstddl.Add(new DropDownItem
            {
                Text = "创意描述1",
                Value = "Description1"
            });
            lstddl.Add(new DropDownItem
            {
                Text = "创意描述2",
                Value = "Description2"
            });
            cb.DataSource = lstddl;
            cb.DisplayMember = "Text";
            cb.ValueMember = "Value";
        }

        public void ShowFindIdeaTypeDropDown(ComboBox cb)
        {
            // Same as ShowFindTypeDropDown but without the Cpc entry, which leaves Title,
            // Description1 and Description2.
            List<DropDownItem> lstddl = new List<DropDownItem>();
            lstddl.Add(new DropDownItem
            {
                Text = "创意标题",
                Value = "Title"
            });
            lstddl.Add(new DropDownItem
            {
                Text = "创意描述1",
                Value = "Description1"
            });
            lstddl.Add(new DropDownItem
            {
                Text = "创意描述2",
                Value = "Description2"
            });
            cb.DataSource = lstddl;
            cb.DisplayMember = "Text";
            cb.ValueMember = "Value";
        }
    }
    /// <summary>
    /// Binding reads these public properties by name, so renaming Text or Value also means changing
    /// the DisplayMember and ValueMember strings above.
    /// </summary>
    class DropDownItem
    {
       public string Text { get; set; }
       public string Value { get; set; }
    }
}
