/*
 * A column header cell that first paints the standard header and then draws an image. The image is
 * drawn unscaled at the cell's right edge and centred vertically. The image is read from the
 * owning column, so the cell must belong to a MyDataGridViewTextAndImageHeaderColumn. Without one,
 * reading Image dereferences null. Clipping is changed only inside a graphics container, so the
 * rest of the grid paints as before.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    /// <summary>
    /// 用textbox绘制
    /// </summary>
    public class MyDataGridViewTextAndImageHeaderCell : DataGridViewColumnHeaderCell
    {

        private Image imageValue;//列头加载图片
        private Size imageSize;
        private Point imageLocation;//列头加载图片位置
        private int height;
        private int width;
        #region
        /// <summary>
        /// override the clone method to copy the custom property
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {

            // The base clone creates an instance of this same type but does not copy the custom
            // fields, so they are assigned here.
            MyDataGridViewTextAndImageHeaderCell dgvtaihc = base.Clone() as MyDataGridViewTextAndImageHeaderCell;

            dgvtaihc.imageValue = this.imageValue;
            dgvtaihc.imageSize = this.imageSize;

            return dgvtaihc;

        }
        #endregion

        /// <summary>
        /// get the image 
        /// </summary>
        public Image Image
        {
            get
            {
                return OwningTextAndImageHeaderColumn.Image;
            }
        }

        /// <summary>
        /// get the owning cell 
        /// </summary>
        private MyDataGridViewTextAndImageHeaderColumn OwningTextAndImageHeaderColumn        //得到继承列
        {
            get
            {
                // The as-cast gives null when there is no owning column or it is a different
                // column type.
                return this.OwningColumn as MyDataGridViewTextAndImageHeaderColumn;
            }
        }


        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)        //绘制列头
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // With no image, only the standard header painted above is shown.
            if (this.Image == null)
            {

                return;
            }

            // The container saves the graphics state, so EndContainer restores the clip set on the
            // next line.
            System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
            graphics.SetClip(cellBounds);

            // For example, a cell at X=100, Y=0 that is 120 wide and 24 tall, with a 16×16 image,
            // gives X = 220−16−5 = 199 and Y = (24−16)/2 = 4. An odd leftover height rounds the
            // offset down.
            this.imageLocation = new Point(cellBounds.Right - this.Image.Width - 5, cellBounds.Location.Y + (cellBounds.Height - this.Image.Height) / 2);
            graphics.DrawImageUnscaled(this.Image, this.imageLocation);
            graphics.EndContainer(container);

            // Records the size of the image last drawn.
            this.height = Image.Height;
            this.width = Image.Width;

        }

    }
}
