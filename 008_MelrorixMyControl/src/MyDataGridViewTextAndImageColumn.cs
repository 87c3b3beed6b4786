using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Text column whose cells (MyDataGridViewTextAndImageCell) can show Image at their right edge,
    /// with the grid's filter button in the header.
    /// </summary>
    public class MyDataGridViewTextAndImageColumn : DataGridViewColumn
    {
        public MyDataGridViewTextAndImageColumn() : base(new MyDataGridViewTextAndImageCell())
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
            MyDataGridViewTextAndImageColumn column = (MyDataGridViewTextAndImageColumn)base.Clone();
            column.Image = Image;
            column.ImageLocation = ImageLocation;
            return column;
        }
    }
}
