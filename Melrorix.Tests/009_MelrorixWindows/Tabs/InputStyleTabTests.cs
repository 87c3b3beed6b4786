using System.Collections.Generic;
using System.Windows.Forms;
using Melrorix.Windows.InputStyle;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The 输入与搜索生态推广 platform's input style tab on a test database. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class InputStyleTabTests
    {
        [Fact]
        public void StyleBindList_LoadsTheGroupsBoundToAStyle()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002631);
                BInputStyle.Insert(key, new List<MInputStyle> { new MInputStyle { Styleuuid = "s1", StyleId = 51, MainTitle = "鲜花速递", SubTitle = "同城送达", PicList = new List<MInputStylePic>() } });
                BInputStyleBind.Insert(key, new List<MInputStyleBind> { new MInputStyleBind { Binduuid = "b1", BindId = 61, Styleuuid = "s1", StyleId = 51, Planuuid = "p1", PlanId = 11, Groupuuid = "g1", GroupId = 21 } });
                var tab = new MyInputStyleGroup { Dock = DockStyle.Fill };
                Form form = TabAccount.Show(tab);

                // 样式绑定 lists the bindings that the search bar's query selects.
                tab.Loading();
                WaitFor(() => tab.myDGV_InputStyleBind.RowCount == 1);
                Assert.Equal(new[] { "b1" }, BInputStyleBind.inputStyleBindIndexList);
                form.Close();
            });
        }
    }
}
