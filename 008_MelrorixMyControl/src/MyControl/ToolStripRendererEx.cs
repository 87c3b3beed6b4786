using System.Windows.Forms;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// The one renderer that the drop-down menus of FormMenu and FormState share.
    /// </summary>
    public class ToolStripRendererEx : ToolStripProfessionalRenderer
    {
        private static ToolStripRendererEx instance;

        public static ToolStripRendererEx GetInstance()
        {
            if (instance == null)
                instance = new ToolStripRendererEx();
            return instance;
        }
    }
}
