/*
 * Column for MyDataGridViewRadioButtonCell cells that holds two settings its cells read.
 * IsReadOnly is copied into a cell the first time that cell's own IsReadOnly is read. SingleOn is
 * checked whenever a cell becomes checked, to clear the other rows. ReadOnly is forced to true.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Melrorix.MyControl.MyControl.DataGridView
{
    public class MyDataGridViewRadioButtonColumn : DataGridViewColumn
    {
        private bool _isReadOnly = false;

        [Category("行为"), DefaultValue(false), Description("是否只读"),
        RefreshProperties(RefreshProperties.Repaint),Browsable(true)]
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

        [Browsable(false), Category("行为"), DefaultValue(true)
        , Description("是否只读")]
        public new bool ReadOnly
        {
            get { return true; }
            // The setter ignores the value and always stores true.
            set { base.ReadOnly = true; }
        }

        [Category("行为"),DefaultValue(true),Description("是否启用单行选中，单行模式，会自动控制其他行(不包括隐藏行)的选择"),Browsable(true)]
        public bool SingleOn
        {
            get
            {
                return _isSingleOn;
            }
            set
            {
                _isSingleOn = value;
            }
        }

        private bool _isSingleOn = true;

        public MyDataGridViewRadioButtonColumn()
            : base()
        {
            this.ReadOnly = true;
            this.CellTemplate = new MyDataGridViewRadioButtonCell();
        }

        public override object Clone()
        {
            // The custom settings are copied by hand; without this the clone would keep its field
            // initializer values.
            MyDataGridViewRadioButtonColumn clone = (MyDataGridViewRadioButtonColumn)base.Clone();
            clone.IsReadOnly = this.IsReadOnly;
            clone.ReadOnly = true;
            clone.SingleOn = this.SingleOn;
            return clone;
        }
    }
}
