using System.Windows.Forms;

namespace Melrorix.MyControl
{
    public class MyToolStripMenuItem : ToolStripMenuItem
    {
    }
}
