using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Combo box that draws its own items when DrawMode is owner-draw, with a line above each item
    /// whose text is in Separators (except the first item), so the list reads in groups.
    /// </summary>
    public class MyComboBox : ComboBox
    {
        private List<string> separators = new List<string>();

        public List<string> Separators
        {
            get { return separators; }
            set { separators = value ?? new List<string>(); }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0) return;
            e.DrawBackground();
            string text = GetItemText(Items[e.Index]);
            Color color = (e.State & DrawItemState.Selected) == DrawItemState.Selected ? SystemColors.HighlightText : ForeColor;
            using (SolidBrush brush = new SolidBrush(color))
            {
                e.Graphics.DrawString(text, e.Font ?? Font, brush, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - e.Graphics.MeasureString(text, Font).Height) / 2);
            }
            if (e.Index > 0 && separators.Contains(text))
            {
                e.Graphics.DrawLine(Pens.Gray, e.Bounds.Left, e.Bounds.Top, e.Bounds.Right, e.Bounds.Top);
            }
            e.DrawFocusRectangle();
        }
    }
}
