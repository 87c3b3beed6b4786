using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownList;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The PC crown list tab on a test database, driven through its own handlers. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class PcCrownListTabTests
    {
        private static void Click(Control tab, string handler)
        {
            tab.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { tab, EventArgs.Empty });
        }

        [Fact]
        public void DeleteThenRestore_BringsDownloadedListBack()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002611);
                // A downloaded list of 4 rows of 3 cells.
                var cells = Enumerable.Range(0, 36).Select(i => new MCrownListSubchain
                {
                    Extraideauuid = "c1", Subchainuuid = "c1-" + i, Rank = (CrownListSubchainRank)(i + 1),
                    Name = i / 6 < 4 && i % 6 < 3 ? "flower-shop-" + i : string.Empty
                }).ToList();
                cells.ForEach(c => c.NameBackup = c.Name);
                BCrownList.Insert(key, new List<MCrownList> { new MCrownList
                {
                    Extraideauuid = "c1", ExtraideaId = 41, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, GroupId = 21, DeviceType = (int)DeviceType.PC,
                    Tag = OnlineType.Default, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, SubchainList = cells
                } });
                var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
                GC.SuppressFinalize(main);
                main.SearchCondition = "全部物料";
                main.SearchText = string.Empty;
                MyApplication.C_MainForm = main;
                MyApplication.C_Search = new MySearch();
                MyApplication.C_Account = new MyAccount { Dock = DockStyle.Left };
                var tab = new MyPCCrownList { Dock = DockStyle.Fill };
                MyApplication.C_PCCrownList = tab;
                var form = new Form();
                MyApplication.C_TabBar = new Melrorix.MyControl.MyControl.TabControlBar { Dock = DockStyle.Top };
                form.Controls.Add(tab);
                form.Controls.Add(MyApplication.C_TabBar);
                form.Controls.Add(MyApplication.C_Account);
                form.Show();
                MyApplication.C_Account.LoadingMain();
                tab.Loading();
                UiThread.WaitFor(() => tab.myDGV_PCCrownList.RowCount == 1);

                // Confirmations are answered OK as they open.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog dialog in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        dialog.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                };
                timer.Start();
                tab.myDGV_PCCrownList.Rows[0].Selected = true;
                Application.DoEvents();
                Click(tab, "button_delete_Click");
                Assert.Equal(OnlineType.Del, BCrownList.GetExtraideaByID(key, "c1").Tag);
                tab.myDGV_PCCrownList.Rows[0].Selected = true;
                Application.DoEvents();
                Click(tab, "button_restore_Click");
                timer.Stop();

                MCrownList restored = BCrownList.GetExtraideaByID(key, "c1");
                Assert.Equal(OnlineType.Default, restored.Tag);
                Assert.Equal("flower-shop-8", restored.SubchainList.Single(c => c.Rank == CrownListSubchainRank.Row2Subchain3).Name);
                form.Close();
            });
        }
    }
}
