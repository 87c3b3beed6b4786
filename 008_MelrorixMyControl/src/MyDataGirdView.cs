using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Grid whose columns carry MyDataGridViewAutoFilterColumnHeaderCell headers. SetFilter shows
    /// or hides their filter buttons, and a click on one raises FilterClicked.
    /// </summary>
    public class MyDataGirdView : DataGridView
    {
        public delegate void FilterClickedEventHandler(object sender, DataGridViewCellMouseEventArgs e);

        public event FilterClickedEventHandler FilterClicked;

        private bool filterEnabled = true;

        public MyDataGirdView()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Shows (true) or hides the filter button of every auto-filter header.
        /// </summary>
        public void SetFilter(bool enabled)
        {
            filterEnabled = enabled;
            foreach (DataGridViewColumn column in Columns)
            {
                MyDataGridViewAutoFilterColumnHeaderCell cell = column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
                if (cell != null) cell.FilterEnabled = enabled;
            }
            Invalidate();
        }

        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell cell = e.Column.HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            if (cell != null) cell.FilterEnabled = filterEnabled;
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// A click on a header's filter button raises FilterClicked instead of the header click.
        /// </summary>
        protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
        {
            MyDataGridViewAutoFilterColumnHeaderCell cell = Columns[e.ColumnIndex].HeaderCell as MyDataGridViewAutoFilterColumnHeaderCell;
            if (cell != null && e.Button == MouseButtons.Left && cell.FilterButtonHit(e))
            {
                if (FilterClicked != null)
                    FilterClicked(this, e);
                return;
            }
            base.OnColumnHeaderMouseClick(e);
        }
    }
}
