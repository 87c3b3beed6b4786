using System.Windows.Forms;

namespace Melrorix.MyControl
{
    public class MyRadioButton : RadioButton
    {
    }
}
