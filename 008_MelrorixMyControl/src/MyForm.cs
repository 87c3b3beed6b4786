using System.Windows.Forms;

namespace Melrorix.MyControl
{
    /// <summary>
    /// Borderless main window; its FormHeader child draws the title bar and its buttons.
    /// </summary>
    public class MyForm : Form
    {
        public MyForm()
        {
            FormBorderStyle = FormBorderStyle.None;
        }
    }
}
