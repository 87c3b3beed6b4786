using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows;
using Xunit;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// 链接自助解析 (J25): the pasted "转化URL,转化个数" lines are checked as the dialog checks them. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class UrlResolveTests
    {
        [Fact]
        public void PastedLine_KeepsItsConversionCount_OutOfTheUrl()
        {
            UiThread.Run(() =>
            {
                Tabs.TabAccount.Seed(8002501);
                var import = new UrlResolveStepImportControl();
                import.Controls.Find("tbUrls", true)[0].Text = "http://www.example.com/a?kw=1&id=2,5";

                var checking = new MyUrlAddsChecking(import.UrlInputs, string.Empty, "kw", "id");
                checking.ShowDialog();

                var row = checking.Urls_Add_List.Concat(checking.Error_List).Single();
                Assert.Equal("http://www.example.com/a?kw=1&id=2", row.URL);
                Assert.Equal("5", row.Count);
            });
        }
    }
}
