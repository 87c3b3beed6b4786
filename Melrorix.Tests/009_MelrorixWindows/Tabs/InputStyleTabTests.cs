using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Windows;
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

        [Fact]
        public void PauseCell_EditedTwice_CommitsOnce()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002633);
                BInputStyle.Insert(key, new List<MInputStyle> { new MInputStyle { Styleuuid = "s1", StyleId = 51, MainTitle = "鲜花速递", SubTitle = "同城送达", PicList = new List<MInputStylePic>() } });
                BInputStyleBind.Insert(key, new List<MInputStyleBind> { new MInputStyleBind { Binduuid = "b1", BindId = 61, Styleuuid = "s1", StyleId = 51, Planuuid = "p1", PlanId = 11, Groupuuid = "g1", GroupId = 21 } });
                var tab = new MyInputStyleGroup { Dock = DockStyle.Fill };
                Form form = TabAccount.Show(tab);
                MyApplication.C_TabBar = new Melrorix.MyControl.MyControl.TabControlBar { Dock = DockStyle.Top };
                form.Controls.Add(MyApplication.C_TabBar);
                tab.Loading();
                WaitFor(() => tab.myDGV_InputStyleBind.RowCount == 1);
                tab.myDGV_InputStyleBind.Rows[0].Selected = true;

                // The pause cell is opened twice, and the grid hands its one editor to EditingControlShowing each time (as
                // .NET's grid does: Mono's text box cell swaps in a text box editor), then 暂停 is picked once.
                tab.myDGV_InputStyleBind.CurrentCell = tab.myDGV_InputStyleBind.Rows[0].Cells["C_Pause"];
                var editor = new Melrorix.MyControl.DataGridViewMyImageDropDownEditingControl();
                MethodInfo showing = typeof(MyInputStyleGroup).GetMethod("myDGV_GroupBrowsing_EditingControlShowing", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 0; i < 2; i++)
                {
                    showing.Invoke(tab, new object[] { tab.myDGV_InputStyleBind, new DataGridViewEditingControlShowingEventArgs(editor, tab.myDGV_InputStyleBind.DefaultCellStyle) });
                }
                editor.SelectedIndex = 1;
                // Each run of the update shows its wait window, whose messages pass the filter.
                var waits = new WaitWindows();
                Application.AddMessageFilter(waits);
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { EventArgs.Empty });
                Application.RemoveMessageFilter(waits);

                Assert.Single(waits.Shown);
                Assert.True(BInputStyleBind.GetInputStyleBindByUuids(key, new List<string> { "b1" }).Single().Pause);
                form.Close();
            });
        }

        /// <summary>
        /// The wait windows (ShowStateProgress) that messages are sent to.
        /// </summary>
        private class WaitWindows : IMessageFilter
        {
            public readonly HashSet<Form> Shown = new HashSet<Form>();

            public bool PreFilterMessage(ref Message m)
            {
                var wait = Control.FromHandle(m.HWnd)?.FindForm() as ShowStateProgress;
                if (wait != null)
                {
                    Shown.Add(wait);
                }
                return false;
            }
        }
    }
}
