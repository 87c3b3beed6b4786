/*
 * Defines an event-args type that carries a checked flag, and a grid column whose cell template is
 * MyDataGridViewRadioButtonCell. The column keeps the grid's own ReadOnly pinned to true and
 * exposes a separate IsReadOnly flag. It also exposes a SingleOn flag, described as unchecking
 * other visible rows in single mode. Clone carries both flags over to the copy.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    #region 说明
    //列RadioButton
    #endregion

	#region RadioButton事件参数
    public class DataGridViewRadioButtonCellEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and only read afterwards, so a given args instance never
        /// changes.
        /// </summary>
        private bool _bChecked;
        public DataGridViewRadioButtonCellEventArgs(bool bChecked)
        {
            this._bChecked = bChecked;
        }
        public Boolean Checked
        {
            get
            {
                return _bChecked;
            }
        }
    }
    #endregion
	
	#region 列
	public class MyDataGridViewRadioButtonColumn : DataGridViewColumn
    {
        private bool _isReadOnly;

        [Category("行为"), Description("是否只读"), DefaultValue(false), Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                _isReadOnly = value;
            }
        }

        /// <summary>是否只读
        /// </summary>
        [Category("行为"), Description("是否只读"), DefaultValue(true), Browsable(false)]
        public new bool ReadOnly
        {
            get
            {
                return true;
            }
            // The assigned value is ignored and base.ReadOnly is forced to true, so assigning
            // false through this type still leaves the column read-only.
            set
            {
                base.ReadOnly = true;
            }
        }

        private bool _isSingleOn = true;
        [Category("行为"), Description("是否启用单行选中，单行模式，会自动控制其他行(不包括隐藏行)的选择"),DefaultValue(true), Browsable(true)]
        public bool SingleOn { get { return _isSingleOn; } set { _isSingleOn = value; } }
        public MyDataGridViewRadioButtonColumn()
        {
            base.ReadOnly = true;
            // New rows in this column get cells copied from this template.
            base.CellTemplate = new MyDataGridViewRadioButtonCell();
        }
        public override object Clone()
        {
            // The base clone does not copy fields added by this subclass, so they are copied one
            // by one below.
            MyDataGridViewRadioButtonColumn column = (MyDataGridViewRadioButtonColumn)base.Clone();
            column.IsReadOnly = this.IsReadOnly;
            column.ReadOnly = true;
            column.SingleOn = this.SingleOn;
            return column;
        }
    }
	#endregion
}
