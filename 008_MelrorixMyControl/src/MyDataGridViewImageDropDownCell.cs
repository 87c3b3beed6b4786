using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    public class MyDataGridViewImageDropDownCell : DataGridViewDropDownCell
    {
        private Image imageValue;
        private Size imageSize;
        private bool showImage;

        /// <summary>
        /// When false, Paint draws no image and leaves ImageLocation at its previous value.
        /// </summary>
        public bool ShowImage
        {
            get { return showImage; }
            set { showImage = value; }
        }
        /// <summary>
        /// Top-left corner of the image from the last Paint that drew it, in the graphics
        /// coordinates Paint was given.
        /// </summary>
        private Point imageLocation;
        public Point ImageLocation
        {
            get
            {
                return imageLocation;
            }
        }
        // Override the Clone method so that the image fields are copied.
        public override object Clone()
        {
            MyDataGridViewImageDropDownCell cell = base.Clone() as MyDataGridViewImageDropDownCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            cell.showImage = this.showImage;
            return cell;
        }

        public Image Image
        {
            get
            {
                // The image belongs to the owning column, so every cell in that column draws the
                // same one.
                return this.OwningImageDropDownColumn.Image;
            }
        }

        private MyDataGridViewImageDropDownColumn OwningImageDropDownColumn
        {
            get
            {
                return this.OwningColumn as MyDataGridViewImageDropDownColumn;
            }
        }

        // Override the ValueType property because the values of the
        // underlying cell type are different than those of its owning
        // contorl type.
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        // Override the EditType property
        public override Type EditType
        {
            // The cell uses the DataGridViewMyImageDropDownEditingControl.
            get
            {
                return typeof(DataGridViewMyImageDropDownEditingControl);
            }
        }

        protected override void Paint(Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // First paint the borders and background
            // of the cell using the base calss.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState,
                value, formattedValue, errorText, cellStyle,
                advancedBorderStyle, paintParts);
            // A cell painted without a valid row index (-1) gets only the base painting.
            if (rowIndex < 0)
                return;

            if (this.Image == null)
                return;

        
            #region image
            // Save the state of the graphics object so it
            // can be restored after drawing.
            GraphicsContainer container = graphics.BeginContainer();

            // The image is drawn at the right edge of the cell,
            // vertically centered.
     
            if (ShowImage)
            {
                // Clipping keeps the image inside this cell; EndContainer restores the earlier
                // clip.
                graphics.SetClip(cellBounds);
                // 5 pixels in from the right edge, centred with integer division: Right 220, Y 40,
                // height 22 and a 16x16 image give (199, 43).
                imageLocation =
                    new Point(cellBounds.Right - this.Image.Width - 5,
                    cellBounds.Location.Y + (cellBounds.Height - this.Image.Height) / 2);

                graphics.DrawImageUnscaled(this.Image, imageLocation);
            }

            // End the graphics container.
            graphics.EndContainer(container);
            #endregion
        }
    }
}
