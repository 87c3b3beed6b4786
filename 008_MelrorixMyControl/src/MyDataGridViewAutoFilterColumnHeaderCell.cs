using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Column header with a small filter button at its right edge. Clicking the button raises the
    /// MyDataGirdView's FilterClicked; Filtered marks the button as holding a filter;
    /// ShowFilterPopupWindow opens a filter popup under the header.
    /// </summary>
    public class MyDataGridViewAutoFilterColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private const int ButtonSize = 13;
        private bool filtered;

        public bool Filtered
        {
            get { return filtered; }
            set
            {
                filtered = value;
                if (DataGridView != null && ColumnIndex >= 0) DataGridView.InvalidateCell(this);
            }
        }

        internal bool FilterEnabled { get; set; } = true;

        public override object Clone()
        {
            MyDataGridViewAutoFilterColumnHeaderCell cell = (MyDataGridViewAutoFilterColumnHeaderCell)base.Clone();
            cell.filtered = filtered;
            cell.FilterEnabled = FilterEnabled;
            return cell;
        }

        private Rectangle ButtonBounds(Rectangle cellBounds)
        {
            return new Rectangle(cellBounds.Right - ButtonSize - 3, cellBounds.Top + (cellBounds.Height - ButtonSize) / 2, ButtonSize, ButtonSize);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (!FilterEnabled) return;
            Rectangle button = ButtonBounds(cellBounds);
            graphics.FillRectangle(filtered ? Brushes.LightSkyBlue : Brushes.WhiteSmoke, button);
            graphics.DrawRectangle(Pens.Gray, button);
            // A funnel: wide at the top, narrowing to a stem.
            int cx = button.Left + ButtonSize / 2;
            graphics.FillPolygon(filtered ? Brushes.RoyalBlue : Brushes.DimGray, new Point[] {
                new Point(button.Left + 3, button.Top + 3), new Point(button.Right - 2, button.Top + 3),
                new Point(cx + 1, button.Top + 7), new Point(cx + 1, button.Bottom - 3),
                new Point(cx - 1, button.Bottom - 3), new Point(cx - 1, button.Top + 7) });
        }

        /// <summary>
        /// Whether a click at e.Location (relative to this header) fell on the filter button.
        /// </summary>
        internal bool FilterButtonHit(DataGridViewCellMouseEventArgs e)
        {
            if (!FilterEnabled || DataGridView == null) return false;
            Rectangle cell = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            return ButtonBounds(new Rectangle(0, 0, cell.Width, cell.Height)).Contains(e.Location);
        }

        /// <summary>
        /// Opens the popup in a drop-down under this header, its right edge on the header's.
        /// </summary>
        public void ShowFilterPopupWindow(FilterPopupForm filter)
        {
            if (filter == null || DataGridView == null) return;
            ToolStripControlHost host = new ToolStripControlHost(filter);
            host.Padding = Padding.Empty;
            host.Margin = Padding.Empty;
            host.AutoSize = false;
            host.Size = filter.Size;
            ToolStripDropDown popup = new ToolStripDropDown();
            popup.Padding = Padding.Empty;
            popup.Items.Add(host);
            filter.Popup = popup;
            Rectangle cell = DataGridView.GetCellDisplayRectangle(ColumnIndex, -1, false);
            popup.Show(DataGridView, new Point(cell.Right - filter.Width, cell.Bottom));
        }
    }
}
