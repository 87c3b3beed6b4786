/*
 * DataGridView column whose cells must be MyDataGridViewImageAndButtonCell. It carries an image
 * and a ButtonColumnClicked event, raised with a row index through the public
 * OnButtonColumnClicked. The CellTemplate override enforces the cell type on every assignment. A
 * nested editing control adapts MyTextBox to IDataGridViewEditingControl: it exposes Text as the
 * formatted value and claims every key. ButtonColumnClickedEventArgs carries the row index to
 * handlers.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Drawing;

namespace Melrorix.MyControl
{
    public class MyDataGridViewImageAndButtonColumn : DataGridViewColumn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and only if it was created;
            // the base then disposes the column.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// One template instance goes to the base constructor and a second is set through the
        /// overridden setter; both pass its type check.
        /// </summary>
        public MyDataGridViewImageAndButtonColumn() : base(new MyDataGridViewImageAndButtonCell())
        {
            this.CellTemplate = new MyDataGridViewImageAndButtonCell();
        }

        public event EventHandler<ButtonColumnClickedEventArgs> ButtonColumnClicked;

        /// <summary>
        /// With no handlers attached nothing happens; the row index is passed through unchanged.
        /// </summary>
        public void OnButtonColumnClicked(int rowIndex)
        {
            if (ButtonColumnClicked != null)
            {
                ButtonColumnClicked(this, new ButtonColumnClickedEventArgs(rowIndex));
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Null is accepted. Any other template must be MyDataGridViewImageAndButtonCell or
                // a subclass, otherwise an InvalidCastException is thrown.
                if (value != null && !typeof(MyDataGridViewImageAndButtonCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("必须不能为空");
                }
                base.CellTemplate = value;
            }
        }
        private Image imageValue;
        private Size imageSize;
        public Image Image
        {
            get
            {
                return this.imageValue;
            }
            set
            {
                // Reference comparison. A new image also records its size, or Size.Empty for null.
                if (this.Image != value)
                {
                    this.imageValue = value;
                    this.imageSize = value == null ? Size.Empty : value.Size;
                    if (this.InheritedStyle != null)
                    {
                        System.Windows.Forms.Padding inheritedPadding = this.InheritedStyle.Padding;
                        // Whenever the image changes and an inherited style exists, the column's
                        // DefaultCellStyle padding is reset to empty.
                        this.DefaultCellStyle.Padding = System.Windows.Forms.Padding.Empty;
                    }
                }
            }
        }

        public override object Clone()
        {
            // The image fields are copied by hand onto the clone created by the base.
            MyDataGridViewImageAndButtonColumn myButtonColumn = (MyDataGridViewImageAndButtonColumn)base.Clone();
            myButtonColumn.imageValue = this.imageValue;
            myButtonColumn.imageSize = this.imageSize;
            return myButtonColumn;
        }

        public class DataGridViewMyTextBoxEditingControl : MyTextBox, IDataGridViewEditingControl
        {
            private int rowIndex;
            private DataGridView dataGridView;
            private bool valueChanged;

            public DataGridViewMyTextBoxEditingControl() : base()
            {
            }

            public object EditingControlFormattedValue
            {
                get
                {
                    return this.Text;
                }
                set
                {
                    // ToString is called on the value, so it must be non-null; a null raises
                    // NullReferenceException.
                    this.Text = value.ToString();
                }
            }

            /// <summary>
            /// Empty, so the grid's cell style (font, colors) is not applied to the control.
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
                    this.dataGridView = value;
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
                // Both branches return true, so while editing the control keeps every key,
                // navigation keys included, and the grid never handles them.
                switch (keyData & Keys.KeyCode)
                {
                    case Keys.Prior:
                    case Keys.Next:
                    case Keys.End:
                    case Keys.Home:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                        return true;
                    default:
                        return true;
                }
            }

            public Cursor EditingPanelCursor
            {
                get { return base.Cursor; }
            }

            public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
            {
                // The context is ignored; the result is always the current Text.
                return EditingControlFormattedValue;
            }

            /// <summary>
            /// Empty, so selectAll has no effect.
            /// </summary>
            public void PrepareEditingControlForEdit(bool selectAll)
            {
            }

            public bool RepositionEditingControlOnValueChange
            {
                // False, so the grid does not reposition the control when its value changes.
                get { return false; }
            }

        }
    }

    public class ButtonColumnClickedEventArgs : EventArgs
    {
        public ButtonColumnClickedEventArgs(int rowIndex)
        {
            // RowIndex can still be reassigned after construction.
            this.RowIndex = rowIndex;
        }
        public int RowIndex { get; set; }
    }
}
