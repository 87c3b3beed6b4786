/*
 * Image column whose header is the auto-filter header cell, set both as the default header cell
 * type and as a header cell created in the constructor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Melrorix.MyControl.MyControl.DataGridView 
{
    public class MyDataGridViewImageColumn : DataGridViewImageColumn
    {
        public MyDataGridViewImageColumn()
        {
            base.DefaultHeaderCellType = typeof(MyDataGridViewAutoFilterColumnHeaderCell);
            // Mono makes the header cell up front and never reads DefaultHeaderCellType.
            HeaderCell = new MyDataGridViewAutoFilterColumnHeaderCell();
        }

        /// <summary>
        /// Hides the base property from the designer and editor, and has no setter, so code typed
        /// against this class always reads the auto-filter type.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type DefaultHeaderCellType
        {
            get
            {
                return typeof(MyDataGridViewAutoFilterColumnHeaderCell);
            }
        }
    }
}
