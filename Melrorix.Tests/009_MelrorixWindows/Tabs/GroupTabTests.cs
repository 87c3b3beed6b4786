using System;
using System.Collections.Generic;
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
                DBKey key;
                MyGroup tab = OpenWithNewGroups(8002621, 2, out key);
                Assert.Equal(3, tab.myDGV_group.RowCount);

                using (TabHandlerTests.AnswerDialogs())
                {
                    SelectGroup(tab, key, "新建推广组2");
                    // The second button of the edit panel: 删除.
                    tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ElementAt(1).PerformClick();
                }

                Assert.Equal(new[] { "品牌词", "新建推广组1" }, BGroup.GetGroupByPlanuuid(key, "p1").Select(g => g.GroupName).OrderBy(n => n).ToArray());
                tab.FindForm().Close();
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
                Leave(price);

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
                DBKey key;
                MyGroup tab = OpenWithNewGroups(8002623, 1, out key);
                string added = SelectGroup(tab, key, "新建推广组1");
                Application.DoEvents();

                var messages = new System.Collections.Generic.List<string>();
                using (TabHandlerTests.AnswerDialogs(messages))
                {
                    // 推广组名称 typed into the edit panel and left, as the user does, before any price is set.
                    TextBox name = tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().First();
                    name.Text = "鲜花礼盒";
                    Leave(name);
                }

                Assert.Empty(messages);
                Assert.Equal("鲜花礼盒", BGroup.GetGroupByID(key, added).GroupName);
                tab.FindForm().Close();
            });
        }

        [Fact]
        public void NameThenPriceOfOneGroup_BothLandOnIt()
        {
            UiThread.Run(() =>
            {
                DBKey key;
                MyGroup tab = OpenWithNewGroups(8002624, 2, out key);
                string edited = SelectGroup(tab, key, "新建推广组2");
                Application.DoEvents();

                // 推广组名称, then 最高出价, each typed into the edit panel and left, as the user does.
                TextBox[] boxes = tab.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<TextBox>().ToArray();
                boxes[0].Text = "鲜花礼盒";
                Leave(boxes[0]);
                boxes[1].Text = "2.5";
                Leave(boxes[1]);

                MGroup group = BGroup.GetGroupByID(key, edited);
                Assert.Equal("鲜花礼盒", group.GroupName);
                Assert.Equal(2.5, group.MaxPrice);
                tab.FindForm().Close();
            });
        }

        [Fact]
        public void PasteOfACutPlan_PastesTheKeywordsOfItsGroup()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002625);
                // 春季计划 (id 11) cut with its group 品牌词 (id 21) and one keyword of it: sources and copies tagged deleted, as Cut leaves them.
                MPlan plan = BPlan.GetPlanByID(key, "p1");
                MGroup oldGroup = BGroup.GetGroupByPlanuuid(key, "p1").Single();
                oldGroup.Tag = OnlineType.Deleted;
                var newGroup = new MGroup { Groupuuid = "g2", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词", Tag = OnlineType.Deleted };
                var oldKey = new MKeyWord { KeyWorduuid = 1, CpcPlanId = 11, GroupID = 21, Tag = OnlineType.Deleted };
                var newKey = new MKeyWord { KeyWorduuid = 2, CpcPlanId = 11, GroupID = 21, Tag = OnlineType.Deleted };

                new MyPlanEdit(new List<MPlan> { plan }).Paste(new List<MPlan> { plan }, new List<MGroup> { oldGroup }, new List<MKeyWord> { oldKey }, new List<MIdea>(),
                    new List<MGroup> { newGroup }, new List<MKeyWord> { newKey }, new List<MIdea>(), null, null, null, null);

                Assert.Equal(OnlineType.NewAdd, newGroup.Tag);
                Assert.Equal(OnlineType.NewAdd, newKey.Tag);
            });
        }

        /// <summary>The tab on a seeded account, with groups added to plan p1 by its 添加 and the grid reloaded.</summary>
        private static MyGroup OpenWithNewGroups(int accountId, int added, out DBKey key)
        {
            key = TabAccount.Seed(accountId);
            var tab = new MyGroup { Dock = DockStyle.Fill };
            MyApplication.C_Group = tab;
            TabAccount.Show(tab);
            MyApplication.C_Account.LoadingMain();
            BPlan.CurrentPlan = BPlan.GetPlanByID(key, "p1");
            for (int i = 0; i < added; i++)
            {
                Assert.True(tab.GroupAdd(false));
            }
            BGroup.CurrentGroup = null;
            tab.Loading();
            return tab;
        }

        /// <summary>Selects the named group's row alone; its uuid.</summary>
        private static string SelectGroup(MyGroup tab, DBKey key, string name)
        {
            string uuid = BGroup.GetGroupByPlanuuid(key, "p1").Single(g => g.GroupName == name).Groupuuid;
            tab.myDGV_group.ClearSelection();
            tab.myDGV_group.Rows[BGroup.groupIndexList.IndexOf(uuid)].Selected = true;
            return uuid;
        }

        /// <summary>Leaving the box, as the user does.</summary>
        private static void Leave(TextBox box)
        {
            typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        }
    }
}
