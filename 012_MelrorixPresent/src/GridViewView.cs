/*
 * Applies the cell style given at construction to each DataGridView cell passed to ShowDeleteCell.
 */
using System.Windows.Forms;

namespace Melrorix.Present
{
    public class GridViewView
    {
        private DataGridViewCellStyle _deleteStyle = null;

        public GridViewView(DataGridViewCellStyle style)
        {
            _deleteStyle = style;
        }

        public void ShowDeleteCell(DataGridViewCell cell)
        {
            cell.Style = _deleteStyle;
        }
    }
}
