using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Text column whose header carries the grid's filter button.
    /// </summary>
    public class MyDataGridViewTextBoxColumn : DataGridViewTextBoxColumn
    {
        public MyDataGridViewTextBoxColumn()
        {
            base.DefaultHeaderCellType = typeof(MyDataGridViewAutoFilterColumnHeaderCell);
            // Mono makes the header cell up front and never reads DefaultHeaderCellType.
            HeaderCell = new MyDataGridViewAutoFilterColumnHeaderCell();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Type DefaultHeaderCellType
        {
            get { return typeof(MyDataGridViewAutoFilterColumnHeaderCell); }
        }
    }
}
