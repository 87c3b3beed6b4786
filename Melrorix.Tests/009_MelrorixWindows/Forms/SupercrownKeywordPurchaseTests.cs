using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Tests.APIMelrorix;
using Melrorix.Windows.MyControl;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// 超级皇冠关键词 购买 (J37): the dialog lists the account's recommended keywords from the ad platform, the user
    /// ticks some and adds them to the list to buy. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class SupercrownKeywordPurchaseTests
    {
        [Fact]
        public void SelectAll_TicksEveryKeyword_AddMovesThemToTheList_AndDeleteUnlocksOne()
        {
            UiThread.Run(() =>
            {
                Tabs.TabAccount.Seed(8003701);
                string keyword = "<cpcSuperCrownKeyTypes><cpcId>{0}</cpcId><cpc>{1}</cpc><cpcGrpId>21</cpcGrpId><cpcPlanId>11</cpcPlanId>"
                    + "<maxPrice>1.5</maxPrice><suggestPrice>2</suggestPrice><mobilePriceRate>1</mobilePriceRate></cpcSuperCrownKeyTypes>";
                LocalServer.Reply("/sem/sms/v1/SuperCrownKeyService", LocalServer.Soap("<desc>success</desc><status>0</status>",
                    "<ns:getRecomKeysByAccountIdResponse xmlns:ns=\"https://api.melrorix.com/sem/sms/v1\">"
                    + string.Format(keyword, 501, "鲜花") + string.Format(keyword, 502, "蛋糕") + "</ns:getRecomKeysByAccountIdResponse>"));
                var purchase = new MySupercrownKeywordPurchase(DeviceType.PC);
                purchase.Show();
                var grid = (DataGridView)purchase.Controls.Find("myCustomWordDataGV", true)[0];
                UiThread.WaitFor(() => grid.Rows.Count == 2);

                // A click on the select-all box, as CheckBox takes it (it toggles, then raises Click).
                var selectAll = (CheckBox)purchase.Controls.Find("ckbSelectAll", true)[0];
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selectAll, new object[] { EventArgs.Empty });
                purchase.Controls.Find("myButton_Add", true).OfType<Button>().Single().PerformClick();

                var added = (DataGridView)purchase.Controls.Find("myDgvAddedKeywords", true)[0];
                Assert.Equal(new[] { "鲜花", "蛋糕" }, added.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C_AddedKeywords"].Value.ToString()));
                Assert.True(grid.Rows[0].Cells["C_CheckBox"].ReadOnly);

                // 删除 on the first added keyword gives its box back, so that it can be ticked again.
                typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(added, new object[]
                    { new DataGridViewCellMouseEventArgs(added.Columns["Column_Delete"].Index, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                Assert.Equal(new[] { "蛋糕" }, added.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C_AddedKeywords"].Value.ToString()));
                Assert.False(grid.Rows[0].Cells["C_CheckBox"].ReadOnly);
                Assert.True(grid.Rows[1].Cells["C_CheckBox"].ReadOnly);
                purchase.Close();
            });
        }
    }
}
