using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Column edited through a drop-down list, whose cells (MyDataGridViewImageDropDownCell) can
    /// show Image at their right edge, with the grid's filter button in the header.
    /// </summary>
    public class MyDataGridViewImageDropDownColumn : DataGridViewColumn
    {
        public MyDataGridViewImageDropDownColumn() : base(new MyDataGridViewImageDropDownCell())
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

        public Image Image { get; set; }

        public Point ImageLocation { get; set; }

        public override object Clone()
        {
            MyDataGridViewImageDropDownColumn column = (MyDataGridViewImageDropDownColumn)base.Clone();
            column.Image = Image;
            column.ImageLocation = ImageLocation;
            return column;
        }
    }
}
