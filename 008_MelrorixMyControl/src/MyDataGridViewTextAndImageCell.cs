/*
 * A DataGridView text cell that, after the normal text painting, draws its owning column's image
 * at the cell's right edge when ShowImage is true, and records where it drew it in ImageLocation.
 * The image is read from the column rather than stored per cell, so every cell in the column
 * shares it. Editing goes through the nested editing control, which the grid creates from
 * EditType. That control hands back its Text as the edited value and marks the grid's current cell
 * dirty on each text change.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Melrorix.MyControl
{
    public class MyDataGridViewTextAndImageCell : DataGridViewTextBoxCell
    {
        private Image imageValue;
        private Size imageSize;

        /// <summary>
        /// Defaults to false, so a new cell paints no image until this is set. Clone carries it to
        /// copies, which matters because the grid clones the column's template cell for each new
        /// row.
        /// </summary>
        private bool showImage = false;

        public bool ShowImage
        {
            get { return showImage; }
            set { showImage = value; }
        }

        /// <summary>
        /// Updated only inside Paint, so it holds the position from the last paint with ShowImage
        /// set and stays at (0,0) before that.
        /// </summary>
        private Point imageLocation = new Point(0,0);

        public Point ImageLocation
        {
            get { return imageLocation; }
        }

        /// <summary>
        /// base.Clone knows nothing of the fields this class adds, so each is copied by hand. A
        /// field added later must be copied here too, or cloned cells lose it.
        /// </summary>
        public override object Clone()
        {
            MyDataGridViewTextAndImageCell cell = base.Clone() as MyDataGridViewTextAndImageCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            cell.showImage = this.showImage;
            return cell;
        }

        /// <summary>
        /// Read through the owning column on every access, so changing the column's image changes
        /// what every cell in it paints.
        /// </summary>
        public Image Image
        {
            get
            {
                return this.OwningTextAndImageColumn.Image;
            }
        }

        public override Type ValueType
        {
            get
            {
                // Values are typed as string, matching the Text the editing control hands back.
                return typeof(string);
            }
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewMyTextAndImageEditingControl);
            }
        }
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, Object value, Object formattedValue, String errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Base painting runs first, so background, borders and text are already drawn and the
            // image goes on top of them.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Cells painted for a negative row index get only the base painting.
            if (rowIndex < 0)
            {
                return;
            }

            if (Image == null) return;
       
            // The container saves the graphics state, so the SetClip below is undone by
            // EndContainer and does not carry over into the painting of other cells.
            GraphicsContainer container = graphics.BeginContainer();

            if (ShowImage)
            {
                // Clipping to the cell keeps an image larger than the cell from drawing into its
                // neighbours.
                graphics.SetClip(cellBounds);
                // Example: a cell at X 100, Y 40, 200 wide and 24 high with a 16x16 image has
                // Right 300, so the image lands at (300 - 16 - 5, 40 + (24 - 16) / 2) = (279, 44).
                imageLocation = new Point(cellBounds.Right - Image.Width - 5, cellBounds.Location.Y + (cellBounds.Height - Image.Height) / 2);
               
                // Drawn at the image's own pixel size, with no scaling to fit the cell.
                graphics.DrawImageUnscaled(Image, imageLocation);
            }
           graphics.EndContainer(container);
        }

        private MyDataGridViewTextAndImageColumn OwningTextAndImageColumn
        {
            get
            {
                return this.OwningColumn as MyDataGridViewTextAndImageColumn;
            }
        }

        /// <summary>
        /// The editing control the grid hosts while a cell is edited. It is a MyTextBox that holds
        /// the grid, row index and changed flag that the IDataGridViewEditingControl contract asks
        /// it to keep.
        /// </summary>
        public class DataGridViewMyTextAndImageEditingControl : MyTextBox, IDataGridViewEditingControl  
        {
            public DataGridViewMyTextAndImageEditingControl()
            {
            }

            #region	IDataGridViewEditingControl Members  
            public object EditingControlFormattedValue
            {
                get
                {
                    return this.Text;
                }
                set
                {
                    // Assigning Text raises OnTextChanged, which flags the value as changed and
                    // marks the grid's cell dirty.
                    this.Text = value.ToString();
                }
            }

            /// <summary>
            /// Left empty, so the cell style's font and colours are not copied onto the control.
            /// </summary>
            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
            {
            }

            public DataGridView EditingControlDataGridView
            {
                get
                {
                    return dataGridView;
                }
                set
                {
                    dataGridView = value;
                }
            }
            public int EditingControlRowIndex
            {
                get
                {
                    return rowIndex;
                }
                set
                {
                    rowIndex = value;
                }
            }
            public bool EditingControlValueChanged
            {
                get
                {
                    return valueChanged;
                }
                set
                {
                    valueChanged = value;
                }
            }
            public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)  
            {
                // Returning true claims every key, so keys the grid would otherwise handle itself,
                // such as arrows, go to the text box instead of moving the current cell.
                return true;
            }
            public Cursor EditingPanelCursor
            {
                get
                {
                    return base.Cursor;
                }
            }
            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                return EditingControlFormattedValue;
            }
            public void PrepareEditingControlForEdit(bool selectAll)
            {
            }
            protected override void OnTextChanged(EventArgs e)
            {
                base.OnTextChanged(e);
                // The flag is set before notifying, so the grid sees a pending edit to commit.
                // Before the grid is assigned, only the flag changes.
                valueChanged = true;
                if (dataGridView != null)
                {
                    dataGridView.NotifyCurrentCellDirty(true);
                }
            }
            public bool RepositionEditingControlOnValueChange
            {
                get
                {
                    // False, so the grid leaves the control where it is when its value changes.
                    return false;
                }
            }  

            private int rowIndex;  
            private DataGridView dataGridView;  
            private bool valueChanged = false;
            #endregion
	    }
    }
}
