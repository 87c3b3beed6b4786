/*
 * Link column whose header cells are MyDataGridViewAutoFilterColumnHeaderCell and whose cell
 * template must be a MyDataGridViewLinkCell. The link cell sets its own link colors, no underline,
 * blue text on white and no wrapping. The column keeps its template in a private field that the
 * CellTemplate override reads and writes alongside the base.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.MyControl
{
    using System.ComponentModel;

    public class MyDataGridViewLinkColumn : DataGridViewLinkColumn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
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
        /// The CellTemplate getter returns this field, not base.CellTemplate; the setter keeps the
        /// two in step.
        /// </summary>
        DataGridViewCell cellTemplate = new MyDataGridViewLinkCell();

        public MyDataGridViewLinkColumn()
            : base()
        {
            // Sets the header cell type on the base; the new property below only reports it and
            // cannot change it.
            base.DefaultHeaderCellType = typeof(MyDataGridViewAutoFilterColumnHeaderCell);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
        public new System.Type DefaultHeaderCellType
        {
            get
            {
                return (typeof(MyDataGridViewAutoFilterColumnHeaderCell));
            }
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return this.cellTemplate;
            }
            set
            {
                // Null is accepted. Any other template must be MyDataGridViewLinkCell or a
                // subclass, otherwise an InvalidCastException is thrown.
                if (value != null && !typeof(MyDataGridViewLinkCell).IsAssignableFrom(value.GetType()))
                {
                    throw new InvalidCastException("必须不能为空");
                }
                base.CellTemplate = value;
                this.cellTemplate = value;
            }
        }

        public override object Clone()
        {
            MyDataGridViewLinkColumn col = (MyDataGridViewLinkColumn)base.Clone();
            return col;
        }
    }

    public class MyDataGridViewLinkCell : DataGridViewLinkCell
    {
        public MyDataGridViewLinkCell()
        {
            // The colors go on the cell's own Style, which in DataGridView style inheritance takes
            // precedence over column and grid defaults for this cell.
            VisitedLinkColor = Color.Gray;
            ActiveLinkColor = Color.White;
            LinkBehavior = LinkBehavior.NeverUnderline;
            this.Style.ForeColor = Color.Blue;
            this.Style.BackColor = Color.White;
            this.Style.WrapMode = DataGridViewTriState.False;
        }

        public override Type ValueType
        {
            get
            {
                return base.ValueType;
            }
        }

        public override object Clone()
        {
            MyDataGridViewLinkCell cell = (MyDataGridViewLinkCell)base.Clone();
            return cell;
        }
    }
}
