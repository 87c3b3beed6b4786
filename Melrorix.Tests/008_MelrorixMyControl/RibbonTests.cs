using System.Linq;
using System.Windows.Forms;
using Melrorix.MyControl.Ribbon;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.MyControls
{
    public class RibbonTests
    {
        private static MyRibbonButton Find(Control root, string text)
        {
            return root.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<MyRibbonButton>().First(b => b.Text == text);
        }

        [Fact]
        public void UserPicksAPlatformTabAndACommand()
        {
            MelrorixAdTypes adType = BAccount.CurrentAdType;
            using (var form = new Form { Width = 1024 })
            try
            {
                var ribbon = new MyRibbon { Dock = DockStyle.Top, Height = 92 };
                form.Controls.Add(ribbon);
                int searchTab = 0, importNew = 0, accountTab = 0;
                ribbon.TabSearchActivitedEvent += (s, e) => searchTab++;
                ribbon.TabAccountActivitedEvent += (s, e) => accountTab++;
                ribbon.ImportNewEvent += (s, e) => importNew++;
                form.Show();
                Application.DoEvents();

                BaseControlsTests.Click(Find(ribbon, "输入与搜索生态推广"), 5, 5);
                Assert.Equal(MelrorixAdTypes.CPS, BAccount.CurrentAdType);
                Assert.Equal(1, searchTab);

                BaseControlsTests.Click(Find(ribbon, "批量新增"), 5, 5);
                Assert.Equal(1, importNew);

                BaseControlsTests.Click(Find(ribbon, "账户"), 5, 5);
                Assert.Equal(1, accountTab);
                Assert.False(Find(ribbon, "批量新增").Visible);

                ribbon.SwitchAdType(MelrorixAdTypes.CPCAD);
                Assert.Equal(MelrorixAdTypes.CPCAD, BAccount.CurrentAdType);
                Assert.Equal(2, searchTab);
                Assert.True(Find(ribbon, "网页搜索推广").Selected);
            }
            finally
            {
                BAccount.CurrentAdType = adType;
            }
        }

        [Fact]
        public void ErrorListShowsEachMessageOnceAndGrowsItsPanel()
        {
            var panel = new Panel { Height = 151 };
            var list = new MyErrorMessagecs { ParentControl = panel, ParentControlHeight = 151 };
            list.ErrorMessageAdd(ErrorCode.Success);
            list.RefreshErrorMessage();
            Assert.Equal(151, panel.Height);

            ErrorCode withText = System.Enum.GetValues(typeof(ErrorCode)).Cast<ErrorCode>()
                .First(c => !string.IsNullOrEmpty(RENNOTIA.Bll.ModelService.ErrorCodeMessage.GetMessage(c)));
            list.ErrorMessageAdd(withText);
            list.ErrorMessageAdd(withText);
            list.RefreshErrorMessage();
            Assert.Equal(171, panel.Height);

            list.ListMessageClear();
            list.RefreshErrorMessage();
            Assert.Equal(151, panel.Height);
        }
    }
}
