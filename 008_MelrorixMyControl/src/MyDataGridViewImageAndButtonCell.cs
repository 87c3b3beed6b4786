/*
 * A text-box grid cell that paints, left to right, the owning column's image, a clickable text
 * label and then the cell value, spaced by _buttonImageOffset. Paint records the image-plus-label
 * rectangle in _buttonBounds. OnMouseClick passes that rectangle to IsMouseHoversButton and
 * reports the row to the owning MyDataGridViewImageAndButtonColumn when it is hit. Both Image and
 * the click notice read the column, so the cell assumes it belongs to that column type. Editing is
 * done through the nested MyTextBox-based editing control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Melrorix.MyControl
{
    // MyDataGridViewImageAndButtonCell是一个带有图片及按钮的单元格
    // 因为这个项目中增加这个控件主要的目的是为了对cell进行编辑，鉴于项目开发的迭代进度，暂时
    // 只添加了对文本的添加，因为别的功能暂时没有用到，所以同样也没有对这块进行扩展。
    // 当前版本只支持重写cell及设置cell的样式
    public class MyDataGridViewImageAndButtonCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Copied by Clone along with imageSize; no other shown code reads either field.
        /// </summary>
        private Image imageValue;
        private Size imageSize;
        /// <summary>
        /// Set during Paint in the grid's coordinates; until the first paint it is empty, so no
        /// click can match it.
        /// </summary>
        private Rectangle _buttonBounds;

        public string Tip { get; set; }
        public string ButtonText { get; set; }

        public MyDataGridViewImageAndButtonCell()
        {

        }
        public override object Clone()
        {
            // The grid clones template cells for new rows, so the custom properties must be copied
            // here; _buttonBounds is left out because Paint rebuilds it.
            MyDataGridViewImageAndButtonCell cell = base.Clone() as MyDataGridViewImageAndButtonCell;
            cell.imageValue = this.imageValue;
            cell.imageSize = this.imageSize;
            cell.Tip = this.Tip;
            cell.ButtonText = this.ButtonText;
            return cell;
        }
        public Image Image
        {
            // Every cell in a column shares the column's image; reading it requires
            // OwningTextAndImageColumn to be non-null.
            get { return this.OwningTextAndImageColumn.Image; }
        }

        public override Type ValueType
        {
            get { return typeof(string); }
        }

        // Return the type of the editing control that
        // DataGridViewImageAndButtonCell uses.
        public override Type EditType
        {
            get
            {
                // The grid hosts an instance of this type while the cell is being edited.
                return typeof(DataGridViewMyTextAndImageEditingControl);
            }
        }

        // Paint the cell.
        protected override void Paint(System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Paint the background and the border if required.
            if ((paintParts & DataGridViewPaintParts.Background) ==
            DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                // Disposed immediately because a new brush is made on every paint.
                cellBackground.Dispose();
            }
            if ((paintParts & DataGridViewPaintParts.Border) ==
                    DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle,
                  advancedBorderStyle);
            }

            if (this.Image == null)
            {
                // With no column image, only the background and border are painted: no label and
                // no value, and _buttonBounds keeps its old value.
                return;
            }

            // The container scopes the SetClip below, so EndContainer restores the previous clip
            // before other cells paint.
            System.Drawing.Drawing2D.GraphicsContainer container = graphics.BeginContainer();

            // Now paint the text.
            Rectangle rect = cellBounds;
            // Shrinking by the border widths keeps the image and text inside the borders.
            Rectangle borders = this.BorderWidths(advancedBorderStyle);
            rect.X += borders.X;
            rect.Y += borders.Y;
            rect.Height -= borders.Height;
            rect.Width -= borders.Width;
            graphics.SetClip(rect);

            if (String.IsNullOrEmpty(this.ButtonText))
            {
                // The default label is stored on the cell, so later paints and Clone see it too.
                this.ButtonText = "刷新";
            }
            Size buttonSize = TextRenderer.MeasureText(this.ButtonText, cellStyle.Font);
            Point pt = new Point(rect.X, rect.Y);
            // For an interior at (0,0) that is 30px high with a 16x16 image, the image is drawn at
            // (10,7).
            pt = new Point(pt.X + _buttonImageOffset, rect.Y + (rect.Height - this.Image.Height) / 2);
            // 绘制图片
            graphics.DrawImageUnscaled(this.Image, pt);
            // 绘制按钮的区域
            this._buttonBounds = new Rectangle(pt.X, pt.Y, this.Image.Width + _buttonImageOffset + buttonSize.Width, Math.Max(buttonSize.Height, this.Image.Height));
            // 绘制按钮
            pt = new Point(pt.X + this.Image.Width + _buttonImageOffset, rect.Y + (rect.Height - buttonSize.Height) / 2);
            // A single brush draws both the label and the value, both in the cell's fore colour.
            SolidBrush textBrush = new SolidBrush(cellStyle.ForeColor);
            graphics.DrawString(this.ButtonText, cellStyle.Font, textBrush, pt);
            // 为了绘制单元格的值，对位置进行更新
            pt = new Point(pt.X + buttonSize.Width + _buttonImageOffset, pt.Y);

            // With a null value, only the image and the label appear.
            if (value != null)
            {
                graphics.DrawString(value.ToString(), cellStyle.Font, textBrush, pt);
            }
            textBrush.Dispose();
            graphics.EndContainer(container);
        }

        /// <summary>
        /// Converts cell-relative mouse coordinates to grid coordinates by adding the cell's
        /// display Left and Top; a click at (15,10) in a cell shown at (200,40) is tested as
        /// (215,50).
        /// </summary>
        public bool IsMouseHoversButton(int columnIndex, int rowIndex, int mouseX, int mouseY, Rectangle buttonBounds)
        {
            int xOffset = 0;
            Rectangle rect = this.DataGridView.GetCellDisplayRectangle(columnIndex, rowIndex, false);
            // Corrects only in left-to-right grids when this column is the first scrolled one and
            // is partly hidden, where the display rectangle starts at the visible part.
            if (this.DataGridView.RightToLeft == RightToLeft.No && this.DataGridView.FirstDisplayedScrollingColumnIndex == this.ColumnIndex)
            {
                xOffset = this.DataGridView.FirstDisplayedScrollingColumnHiddenWidth;
            }
            if (buttonBounds.Contains(mouseX + rect.Left - xOffset, mouseY + rect.Top))
            {
                return true;
            }
            return false;
        }

        // Handles the MouseClick event to determine whether the button on the cell was clicked.  If it was,
        // raise the ButtonClicked event.
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The base call comes first so normal click handling such as selection still runs
            // before the button check.
            base.OnMouseClick(e);

            if (this.IsMouseHoversButton(e.ColumnIndex, e.RowIndex, e.X, e.Y, this._buttonBounds))
            {
                // Passes only the row index; the column decides what a button click does.
                OwningTextAndImageColumn.OnButtonColumnClicked(e.RowIndex);
            }
        }

        private MyDataGridViewImageAndButtonColumn OwningTextAndImageColumn
        {
            // The as-cast gives null when the column is any other type.
            get { return this.OwningColumn as MyDataGridViewImageAndButtonColumn; }
        }

        // Used to make custom cell consistent with a DataGridViewTextBoxCell
        public class DataGridViewMyTextAndImageEditingControl : MyTextBox, IDataGridViewEditingControl
        {
            public DataGridViewMyTextAndImageEditingControl()
            {

            }

            protected override void OnTextChanged(EventArgs e)
            {
                // Marking the current cell dirty makes the grid treat the typed text as a pending
                // edit to commit.
                valueChanged = true;
                if (dataGridView != null)
                {
                    dataGridView.NotifyCurrentCellDirty(true);
                }
                base.OnTextChanged(e);
            }


            public object EditingControlFormattedValue
            {
                get
                {
                    return this.Text;
                }
                set
                {
                    // Calls ToString so any formatted value can be assigned.
                    this.Text = value.ToString();
                }
            }

            /// <summary>
            /// Left empty, so the cell style's font and colours are not applied to the text box.
            /// </summary>
            public void ApplyCellStyleToEditingControl(DataGridViewCellStyle
            dataGridViewCellStyle)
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

            /// <summary>
            /// Both the listed keys and the default case return true, so the text box receives
            /// every key, arrows and paging included, and the grid does not navigate on them while
            /// editing.
            /// </summary>
            public bool EditingControlWantsInputKey(Keys keyData,
            bool dataGridViewWantsInputKey)
            {
                // Let the text box handle the keys listed.
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Right:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.PageDown:
                    case Keys.PageUp:
                        return true;
                    default:
                        return true;
                }
            }


            public Cursor EditingPanelCursor
            {
                get { return base.Cursor; }
            }


            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts
            context)
            {
                return EditingControlFormattedValue;
            }


            /// <summary>
            /// Nothing is prepared, so selectAll has no effect.
            /// </summary>
            public void PrepareEditingControlForEdit(bool selectAll)
            {

            }


            public bool RepositionEditingControlOnValueChange
            {
                // False tells the grid not to move the editing control when its value changes.
                get { return false; }
            }

            // Implements the IDataGridViewEditingControl interface.
            private int rowIndex;
            private DataGridView dataGridView;

            private bool valueChanged = false;
        }
        /// <summary>
        /// A 10px gap used as the left margin before the image, between the image and the label,
        /// and between the label and the value.
        /// </summary>
        private int _buttonImageOffset = 10;
    }
}
