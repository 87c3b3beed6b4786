using System.Drawing;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl
{
    /// <summary>
    /// 左侧账户树上方的标题栏
    /// </summary>
    public class MyAccountHeader : Label
    {
        public MyAccountHeader()
        {
            this.Height = 25;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Padding = new Padding(5, 0, 0, 0);
            this.BackColor = RENNOTIA.Common.MyColor.TreeViewBackground;
            this.Text = Melrorix.Language.AppLanguage.Left_Title;
        }
    }
}
