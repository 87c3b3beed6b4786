using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownCommonKey;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The PC crown common keyword tab on a test database, driven through its own handlers. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class PcCrownCommonKeyTabTests
    {
        /// <summary>
        /// A PC crown common key with its four row titles; the first title's name is given with its backup.
        /// </summary>
        private static MCrownCommonKey Key(string uuid, long id, OnlineType tag, string name, string nameBackup)
        {
            var titles = new[] { CrownCommonKeySubchainRank.PC_ROW1_TITLE, CrownCommonKeySubchainRank.PC_ROW2_TITLE, CrownCommonKeySubchainRank.PC_ROW3_TITLE, CrownCommonKeySubchainRank.PC_ROW4_TITLE };
            return new MCrownCommonKey
            {
                Extraideauuid = uuid, ExtraideaId = id, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, GroupId = 21,
                DeviceType = (int)DeviceType.CPC, Tag = tag, Pause = true, PauseBackup = false, CreateTime = DateTime.Now, UpdateTime = DateTime.Now, PicList = new List<MCrownCommonKeyPic>(),
                SubchainList = titles.Select((rank, i) => new MCrownCommonKeySubchain
                {
                    Extraideauuid = uuid, Subchainuuid = uuid + i, Rank = rank, Name = i == 0 ? name : "行标题" + i, NameBackup = i == 0 ? nameBackup : "行标题" + i
                }).ToList()
            };
        }

        [Fact]
        public void Restore_RevertsEditedKeyAndRemovesAddedOne()
        {
            UiThread.Run(() =>
            {
                long accountId = 8000071;
                DBKey key = TabAccount.Seed(accountId);
                // 已上线后改过的（暂停、子链名称）和本地新增的
                BCrownCommonKey.Insert(key, new List<MCrownCommonKey> { Key("c1", 31, OnlineType.Update, "新的名称", "原来名称"), Key("c2", 0, OnlineType.Add, "新增", "新增") });
                var tab = new MyPCCrownCommonKeyword { Dock = DockStyle.Fill };
                MyApplication.C_PCCrownCommonKey = tab;
                var form = TabAccount.Show(tab);
                MyApplication.C_Account.LoadingMain();
                tab.Loading();
                Application.DoEvents();
                Assert.Equal(2, tab.myDGV_PCCommonKeywords.RowCount);
                // 暂停列显示文字（c1 已暂停）
                Assert.Contains("暂停", tab.myDGV_PCCommonKeywords.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C_Pause"].Value));
                tab.myDGV_PCCommonKeywords.SelectAll();
                Application.DoEvents();
                Button restore = (Button)typeof(MyPCCrownCommonKeyword).GetField("button_restore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tab);
                Assert.True(restore.Enabled);

                // 确认框按确定
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog dialog in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        dialog.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                };
                timer.Start();
                restore.PerformClick();
                timer.Stop();

                MCrownCommonKey restored = BCrownCommonKey.GetExtraideaByID(key, "c1");
                Assert.Equal(OnlineType.EMPTY, restored.Tag);
                Assert.False(restored.Pause);
                Assert.Equal("原来名称", restored.SubchainList.Single(c => c.Rank == CrownCommonKeySubchainRank.PC_ROW1_TITLE).Name);
                Assert.Null(BCrownCommonKey.GetExtraideaByID(key, "c2"));
                Assert.Equal(new[] { "c1" }, BCrownCommonKey.extraIdeaIndexList);
                form.Close();
            });
        }
    }
}
