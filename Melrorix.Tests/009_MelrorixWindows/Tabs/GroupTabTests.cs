using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The group tab (推广组管理) on a test database, driven through its own buttons. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class GroupTabTests
    {
        [Fact]
        public void DeleteOneOfTwoNewGroups_KeepsTheOther()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002621);
                var tab = new MyGroup { Dock = DockStyle.Fill };
                MyApplication.C_Group = tab;
                var form = TabAccount.Show(tab);
                MyApplication.C_Account.LoadingMain();
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                Assert.True(tab.GroupAdd(false));
                Assert.True(tab.GroupAdd(false));
                BGroup.CurrentGroup = null;
                tab.Loading();
                Assert.Equal(3, tab.myDGV_group.RowCount);

                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog dialog in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        dialog.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                };
                timer.Start();
                string deleted = BGroup.GetGroupByPlanuuid(key, "p1").Single(g => g.GroupName == "新建推广组2").Groupuuid;
                tab.myDGV_group.ClearSelection();
                tab.myDGV_group.Rows[BGroup.groupIndexList.IndexOf(deleted)].Selected = true;
                // The second button of the edit panel: 删除.
                tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ElementAt(1).PerformClick();
                timer.Stop();

                Assert.Equal(new[] { "品牌词", "新建推广组1" }, BGroup.GetGroupByPlanuuid(key, "p1").Select(g => g.GroupName).OrderBy(n => n).ToArray());
                form.Close();
            });
        }

        [Fact]
        public void EditMaxPriceOfUploadedGroup_MarksItChanged()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002622);
                var tab = new MyGroup { Dock = DockStyle.Fill };
                MyApplication.C_Group = tab;
                var form = TabAccount.Show(tab);
                tab.Loading();
                tab.myDGV_group.Rows[0].Selected = true;
                Application.DoEvents();

                // 最高出价 typed into the edit panel and left, as the user does.
                TextBox price = tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().ElementAt(1);
                Assert.Equal("0.00", price.Text);
                price.Text = "2.5";
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(price, new object[] { EventArgs.Empty });

                MGroup group = BGroup.GetGroupByPlanuuid(key, "p1").Single();
                Assert.Equal(2.5, group.MaxPrice);
                Assert.Equal(ColumnState.Modified, group.MaxPriceTag);
                Assert.Equal(OnlineType.Update, group.Tag);
                Assert.Equal(ErrorCode.NoError, group.LocalState);
                // The grid words the row as the export does.
                tab.Loading();
                Assert.Equal(new object[] { "2.50", "未设置", "启用" }, new[] { "C_MaxPrice", "C_NegativeWords", "C_Pause" }.Select(c => tab.myDGV_group.Rows[0].Cells[c].Value));
                form.Close();
            });
        }

        [Fact]
        public void RenameANewGroup_StoresTheName()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002623);
                var tab = new MyGroup { Dock = DockStyle.Fill };
                MyApplication.C_Group = tab;
                var form = TabAccount.Show(tab);
                MyApplication.C_Account.LoadingMain();
                BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
                Assert.True(tab.GroupAdd(false));
                BGroup.CurrentGroup = null;
                tab.Loading();
                string added = BGroup.GetGroupByPlanuuid(key, "p1").Single(g => g.GroupName == "新建推广组1").Groupuuid;
                tab.myDGV_group.ClearSelection();
                tab.myDGV_group.Rows[BGroup.groupIndexList.IndexOf(added)].Selected = true;
                Application.DoEvents();

                var messages = new System.Collections.Generic.List<string>();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog dialog in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        messages.Add(dialog.Controls.Find("label_Text", true)[0].Text);
                        dialog.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                };
                timer.Start();
                // 推广组名称 typed into the edit panel and left, as the user does, before any price is set.
                TextBox name = tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().First();
                name.Text = "鲜花礼盒";
                typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(name, new object[] { EventArgs.Empty });
                timer.Stop();

                Assert.Empty(messages);
                Assert.Equal("鲜花礼盒", BGroup.GetGroupByID(key, added).GroupName);
                form.Close();
            });
        }
    }
}
