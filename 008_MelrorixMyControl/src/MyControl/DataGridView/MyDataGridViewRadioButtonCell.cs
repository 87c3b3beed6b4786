/*
 * Draws one centered radio-button glyph in a DataGridView cell and toggles it when the glyph is
 * clicked or Space is released. Paint works out the glyph rectangle on every paint and stores it
 * in fields, and OnMouseClick later hit-tests against those fields, so a click is judged against
 * the latest paint. Each toggle goes through Checked. Checked writes "1" or "0" into Value and,
 * when the owning MyDataGridViewRadioButtonColumn has SingleOn, clears the same column in the
 * other rows; it then raises OnRadioButtonClicked and repaints. Whether the user may toggle
 * depends on IsReadOnly, Display and Enabled, not on ReadOnly, which is always true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    public class MyDataGridViewRadioButtonCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Top-left corner of the cell bounds at the last paint, in grid coordinates; OnMouseClick
        /// adds it to the cell-relative mouse position.
        /// </summary>
        private Point _cellLocation = new Point();
        private Point radioButtonLocation;
        private Size radioButtonSize;
        /// <summary>
        /// Chosen again from Checked and Enabled on every paint that draws the glyph.
        /// </summary>
        private RadioButtonState _cbState = RadioButtonState.UncheckedNormal;

        /// <summary>
        /// NotSet means the value has not yet been taken from the owning column.
        /// </summary>
        private DataGridViewTriState _isReadOnly = DataGridViewTriState.NotSet;

        [Description("是否只读"), DefaultValue(DataGridViewTriState.NotSet),
        Category("行为"),Browsable(false)]
        public DataGridViewTriState IsReadOnly
        {
            get
            {
                // The column value is read lazily and once. The first read while NotSet copies the
                // column's IsReadOnly and caches it, so later changes on the column do not reach
                // this cell. If there is no owning radio column the value stays NotSet, and the
                // click and key handlers treat that as editable because they test only for True.
                if (_isReadOnly == DataGridViewTriState.NotSet && this.OwningColumn != null && (this.OwningColumn as MyDataGridViewRadioButtonColumn) != null)
                {
                    _isReadOnly = (this.OwningColumn as MyDataGridViewRadioButtonColumn).IsReadOnly ? DataGridViewTriState.True : DataGridViewTriState.False;
                }
                return _isReadOnly;
            }
            set
            {
                // NotSet becomes False, so an explicit assignment is never replaced later by the
                // column lookup.
                if (value == DataGridViewTriState.NotSet)
                {
                    value = DataGridViewTriState.False;
                }
                _isReadOnly = value;
            }
        }

        private bool _isChecked = false;

        /// <summary>
        /// Fixed at true both ways, and the setter ignores the value. Whether the user may toggle
        /// is expressed by IsReadOnly instead.
        /// </summary>
        [Browsable(false),DefaultValue(true)]
        public override bool ReadOnly
        {
            get { return true; }
            set { base.ReadOnly = true; }
        }

        [RefreshProperties(RefreshProperties.Repaint), DefaultValue(false), Description("是否选中"),
        Category("行为")]
        public bool Checked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                // Value is written on every assignment, even when nothing changes, so the cell
                // value always reads "1" or "0". The code below runs only on a real change.
                this.Value = value ? "1" : "0";
                if (_isChecked != value)
                {
                    _isChecked = value;
                    // Single-selection mode: checking this cell clears the same column in every
                    // other row. Each clear calls back into this setter with false. That changes
                    // only rows that were checked, raises their events and repaints them, and
                    // never cascades because false skips this branch. Unchecking a cell checks no
                    // other, so a column can end up with none checked.
                    if (value && this.OwningColumn != null && this.DataGridView != null && (this.OwningColumn as MyDataGridViewRadioButtonColumn) != null &&
                        (this.OwningColumn as MyDataGridViewRadioButtonColumn).SingleOn)
                    {
                        foreach (DataGridViewRow row in this.DataGridView.Rows)
                        {
                            if (row.Index != this.RowIndex)
                            {
                                (row.Cells[this.ColumnIndex] as MyDataGridViewRadioButtonCell).Checked = false;
                            }
                        }
                    }
                    // Handlers get the new state only after the other rows have already been
                    // cleared.
                    if (OnRadioButtonClicked != null)
                    {
                        OnRadioButtonClicked(this, Checked);
                    }
                    if (this.DataGridView != null)
                    {
                        this.DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        [RefreshProperties(RefreshProperties.Repaint), Description("是否可用"), DefaultValue(true), Category("行为")]
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    if (this.DataGridView != null)
                    {
                        this.DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        bool _isDefault = false;

        [DefaultValue(false), RefreshProperties(RefreshProperties.Repaint),
        Description("是否是默认行"), Category("行为")]
        public bool IsDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                if (_isDefault != value)
                {
                    _isDefault = value;
                }
            }
        }
        bool _enabled = true;

        private bool _display = true;

        [Category("外观"), Description("是否可见"),
        DefaultValue(true), RefreshProperties(RefreshProperties.Repaint)]
        public bool Display
        {
            get
            {
                return _display;
            }
            set
            {
                if (_display != value)
                {
                    _display = value;
                    if (this.DataGridView != null)
                    {
                        this.DataGridView.InvalidateCell(this);
                    }
                }
            }
        }

        public event RadioButtonClickedHandler OnRadioButtonClicked;

        /// <summary>
        /// 是否有挂接事件
        /// </summary>
        [Browsable(false), DefaultValue(true)]
        public bool EventIsNull
        {
            get
            {
                return OnRadioButtonClicked == null;
            }
        }


        public MyDataGridViewRadioButtonCell()
            : base()
        {

            this.ReadOnly = true;
        }

        protected override void Paint(System.Drawing.Graphics graphics,
            System.Drawing.Rectangle clipBounds, System.Drawing.Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value,
            object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // The base gets a null value and formatted value, so no cell text is drawn; only the
            // other requested paint parts appear.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex,
                dataGridViewElementState, null, null, errorText, cellStyle,
                advancedBorderStyle, paintParts);

            if (Display)
            {
                // 计算图标和图标显示位置
                Point _radioButtonLocation = new Point();
                Size _choiceSize = RadioButtonRenderer.GetGlyphSize(graphics,   
                 RadioButtonState.UncheckedNormal);
                Point CellLocation = cellBounds.Location;
                // Integer centering. For a cell at X=100 with Width=60 and a glyph 13 wide: 100 +
                // 30 - 6 = 124. Y is computed the same way from the height.
                _radioButtonLocation.X = CellLocation.X + (cellBounds.Width / 2) - (_choiceSize.Width / 2);
                _radioButtonLocation.Y = cellBounds.Location.Y + (cellBounds.Height / 2) - (_choiceSize.Height / 2);

                // These fields are saved only for the hit test in OnMouseClick.
                _cellLocation = cellBounds.Location;
                this.radioButtonLocation = _radioButtonLocation;
                this.radioButtonSize = _choiceSize;

                if (Checked)
                {
                    if (Enabled)
                    {
                        _cbState = RadioButtonState.CheckedNormal;
                    }
                    else
                    {
                        _cbState = RadioButtonState.CheckedDisabled;
                    }
                }
                else if (Enabled)
                {
                    _cbState = RadioButtonState.UncheckedNormal;
                }
                else
                {
                    _cbState = RadioButtonState.UncheckedDisabled;
                }
                // Draw the radio button.
                RadioButtonRenderer.DrawRadioButton(graphics, _radioButtonLocation, _cbState);
            }
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // Only an explicit True blocks toggling; NotSet and False both allow it.
            if (this.IsReadOnly != DataGridViewTriState.True && this.Display && this.Enabled)
            {
                // The event coordinates are relative to the cell, so the cell origin is added to
                // compare them with the glyph location. Both edges are inclusive: a glyph 13 wide
                // at X=124 accepts X from 124 through 137.
                Point FinallyLocation = new Point(e.X + _cellLocation.X, e.Y + _cellLocation.Y);
                if (FinallyLocation.X >= this.radioButtonLocation.X && FinallyLocation.X <= this.radioButtonLocation.X + this.radioButtonSize.Width &&
                    FinallyLocation.Y >= radioButtonLocation.Y && FinallyLocation.Y <= radioButtonLocation.Y + this.radioButtonSize.Height)
                {
                    // This is a toggle, so clicking a checked button unchecks it, even in SingleOn
                    // mode.
                    this.Checked = !this.Checked;
                    this.DataGridView.InvalidateCell(this);
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnKeyUp(KeyEventArgs e, int rowIndex)
        {
            // Space toggles under the same conditions as a click, wherever the mouse is.
            base.OnKeyUp(e, rowIndex);
            //如果是空格键切换选中状态
            if (this.IsReadOnly != DataGridViewTriState.True && this.Display && this.Enabled)
            {
                if (e.KeyCode == Keys.Space)
                {
                    this.Checked = !this.Checked;
                    this.DataGridView.InvalidateCell(this);
                }
            }
        }
    }
    public class DataGridViewRadioButtonCellEventArgs : System.EventArgs
    {
        private bool _bChecked;
        /// <summary>
        /// The checked state is fixed at construction and exposed read-only.
        /// </summary>
        public DataGridViewRadioButtonCellEventArgs(bool bChecked)
        {
            _bChecked = bChecked;
        }

        public bool Checked
        {
            get
            {
                return _bChecked;
            }
        }
    }
}
