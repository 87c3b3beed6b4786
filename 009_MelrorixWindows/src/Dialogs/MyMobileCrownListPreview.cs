using System.Net;
using System.Windows.Forms;
using Melrorix.Language;
using Melrorix.MyControl;
using RENNOTIA.Model;

namespace Melrorix.Windows.MyControl.CrownList
{
    /// <summary>
    /// 列表预览: the crown list (or its shadow) drawn into the list template in a browser. The
    /// first two rows fill {MobileCrownList}, the rest {MobileCrownListExtend}; a cell is found
    /// by its rank (6 × (row - 1) + column).
    /// </summary>
    public partial class MyMobileCrownListPreview : MyDialogForm
    {
        public MyMobileCrownListPreview(MCrownList crownList)
            : this(crownList, AppSetting.MobileCrownListPreview)
        {
        }

        protected MyMobileCrownListPreview(MCrownList crownList, string template)
        {
            InitializeComponent();
            if (crownList == null)
            {
                return;
            }
            SetPreview(crownList, template);
            if (crownList.IsShadow)
            {
                HeaderText = "列表影子创意";
            }
        }

        private void SetPreview(MCrownList crownList, string html)
        {
            string linkFormat = "\t      <a href=\"javascript:void(0)\">{0}</a>";
            string topRows = string.Empty;
            string extendRows = string.Empty;
            for (int row = 1; row <= crownList.RowCount; row++)
            {
                string line = "\t\t\t<div>";
                for (int col = 1; col <= crownList.ColCount; col++)
                {
                    MCrownListSubchain chain = crownList.SubchainList == null ? null
                        : crownList.SubchainList.Find(c => (int)c.Rank == (row - 1) * MCrownListSubchain.SUBCHAIN_COUNT_ONE_ROW + col);
                    line += string.Format(linkFormat, chain == null ? string.Empty : WebUtility.HtmlEncode(chain.Name));
                }
                line += "\t\t\t</div>";
                if (row <= 2)
                {
                    topRows += line;
                }
                else
                {
                    extendRows += line;
                }
            }
            html = (html ?? string.Empty).Replace("ApplicationPath", MyMainForm.INSTALL_DIRECTORY)
                .Replace("{MobileCrownList}", topRows)
                .Replace("{MobileCrownListExtend}", extendRows);
            webBrowser1.DocumentText = html.Replace("\\", "/");
        }
    }

    /// <summary>
    /// 计算机皇冠列表预览: the same drawing with the PC list template.
    /// </summary>
    public class MyPCCrownListPreview : MyMobileCrownListPreview
    {
        public MyPCCrownListPreview(MCrownList crownList)
            : base(crownList, AppSetting.PCCrownListPreview)
        {
        }
    }
}
