/*
 * Column header cell that paints the normal header and then draws an image, taken from its owning
 * MyDataGridViewTextAndImageHeaderColumn, right-aligned with a 5-pixel margin and centered
 * vertically. The column sets DefaultHeaderCellType so its header cells are of this type, and it
 * keeps the image and its size. The cell reads the image through OwningColumn on every paint
 * rather than holding its own copy. Setting an image on the column resets the column's default
 * cell padding.
 */
using System.Windows.Forms;

using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    public class MyDataGridViewTextAndImageHeaderCell : DataGridViewColumnHeaderCell
    {
        private Image imageValue;
        private Size imageSize;
        private Point imageLocation;
        private int height;
        private int width;
        public Image Image
        {
            get
            {
                // Read from the owning column each time it is used; the cell's own imageValue
                // field is not consulted here.
                return this.OwningTextAndImageHeaderColumn.Image;
            }
        }

        public MyDataGridViewTextAndImageHeaderCell()
            : base()
        {
        }

        public override object Clone()
        {
            MyDataGridViewTextAndImageHeaderCell newCell =
                base.Clone() as MyDataGridViewTextAndImageHeaderCell;
            newCell.imageValue = this.imageValue;
            newCell.imageSize = this.imageSize;
            return newCell;
        }

        private MyDataGridViewTextAndImageHeaderColumn OwningTextAndImageHeaderColumn
        {
            get
            {
                return this.OwningColumn as MyDataGridViewTextAndImageHeaderColumn;
            }
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value,
            object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // With no image the header stays the plain base rendering.
            if (Image == null)
                return;

            // The container and SetClip keep the image inside this cell; EndContainer restores the
            // previous clip for whatever paints next.
            System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();
            graphics.SetClip(cellBounds);

            // Example: cell Right=200 and image 16 wide give X=179; cell height 24 and image
            // height 16 give Y = top + 4. An image taller than the cell gets a negative offset and
            // is clipped.
            imageLocation = new Point(cellBounds.Right - Image.Width - 5, cellBounds.Location.Y + (cellBounds.Height - Image.Height) / 2);

            graphics.DrawImageUnscaled(Image, imageLocation);

            graphics.EndContainer(container);


            height = Image.Height;
            width = Image.Width;
        }
    }

    public class MyDataGridViewTextAndImageHeaderColumn : DataGridViewTextBoxColumn
    {
        #region attributes

        private Image imageValue;
        private Size imageSize;
        private Point imageLocation;

        #endregion
        #region properties
        public Point ImageLocation
        {
            get { return imageLocation; }
            set { imageLocation = value; }
        }
        #endregion
        public MyDataGridViewTextAndImageHeaderColumn()
            : base()
        {
            // Makes new header cells of this column MyDataGridViewTextAndImageHeaderCell, which
            // reads Image back from this column.
            base.DefaultHeaderCellType = typeof(MyDataGridViewTextAndImageHeaderCell);
        }

        public override object Clone()
        {
            MyDataGridViewTextAndImageHeaderColumn c =
                base.Clone() as MyDataGridViewTextAndImageHeaderColumn;
            c.imageValue = this.imageValue;
            c.imageSize = this.imageSize;
            return c;
        }

        public Image Image
        {
            get
            {
                return this.imageValue;
            }
            set
            {
                // Reference comparison, so assigning the same image again does nothing.
                if (this.Image != value)
                {
                    this.imageValue = value;
                    // A null image records Size.Empty.
                    this.imageSize = value == null ? Size.Empty : value.Size;
                    if (this.InheritedStyle != null)
                    {
                        Padding inheritedPadding = this.InheritedStyle.Padding;
                        // Whenever the image changes and an inherited style exists, the column's
                        // DefaultCellStyle padding is reset to empty.
                        this.DefaultCellStyle.Padding = Padding.Empty;
                    }
                }
            }
        }

        private MyDataGridViewTextAndImageHeaderCell TextAndImageCellTemplate
        {
            get
            {
                return this.CellTemplate as MyDataGridViewTextAndImageHeaderCell;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        new public System.Type DefaultHeaderCellType
        {
            // The getter always reports the header cell type, whatever the setter passed to the
            // base.
            get { return typeof(MyDataGridViewTextAndImageHeaderCell); }
            set
            {
                base.DefaultHeaderCellType = value;
            }
        }

        internal Size ImageSize
        {
            get
            {
                return this.imageSize;
            }
        }
    }
}
