using System.Windows.Forms;

namespace Melrorix.MyControl
{
    public class MyDataGridViewColumnCheckBox : DataGridViewCheckBoxColumn
    {
    }
}
