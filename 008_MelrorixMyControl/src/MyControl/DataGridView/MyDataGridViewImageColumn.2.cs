/*
 * A DataGridView image column whose header cells are MyDataGridViewAutoFilterColumnHeaderCell. The
 * constructor sets that type on the base column, and a hidden shadowing property returns the same
 * type to code that reads it through this class.
 */
using System;
using System.ComponentModel;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    public class MyDataGridViewImageColumn:System.Windows.Forms.DataGridViewImageColumn 
    {
        #region MyDataGridViewImageColumn 构造函数

        public MyDataGridViewImageColumn()
        {
            // Headers are created from the base DefaultHeaderCellType, so this assignment is what
            // takes effect; the shadowing property below only reports it.
            base.DefaultHeaderCellType = typeof(MyDataGridViewAutoFilterColumnHeaderCell);
        }

        #endregion

        #region EditorBrowsable属性

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Type DefaultHeaderCellType
        {
            get
            {
                return typeof(MyDataGridViewAutoFilterColumnHeaderCell);
            }
        }

        #endregion
    }
}
