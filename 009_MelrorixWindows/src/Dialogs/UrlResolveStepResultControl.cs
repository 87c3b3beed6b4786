using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows.MyClass;

namespace Melrorix.Windows
{
    /// <summary>
    /// Step 2 of 链接自助解析: how many URLs resolved and failed, and the first 1000 of each
    /// (failures first, with their reason).
    /// </summary>
    public partial class UrlResolveStepResultControl : UserControl
    {
        private const int SHOW_MAX = 1000;

        public UrlResolveStepResultControl()
        {
            InitializeComponent();
        }

        public void SetData(List<MyURLModel> urls, List<MyURLModel> errors)
        {
            lbSummary.Text = string.Format("解析成功{0}条，解析失败{1}条", urls.Count, errors.Count);
            dgvResult.Rows.Clear();
            foreach (MyURLModel url in errors.Take(SHOW_MAX).Concat(urls.Take(SHOW_MAX)))
            {
                dgvResult.Rows.Add(url.URL, url.Count, string.IsNullOrEmpty(url.Reason) ? "成功" : url.Reason);
            }
        }
    }
}
