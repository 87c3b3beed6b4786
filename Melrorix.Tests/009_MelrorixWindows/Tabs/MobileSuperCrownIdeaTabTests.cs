using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The mobile super crown idea tab on a test database (as TabHandlerTests seeds and opens a tab),
    /// driven through the handler its shadow delete button runs. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class MobileSuperCrownIdeaTabTests
    {
        [Fact]
        public void ShadowDelete_MarksShadowForDeleteAndIdeaForUpdate()
        {
            UiThread.Run(() =>
            {
                const long accountId = 8000071;
                DBKey key = TabAccount.Seed(accountId);
                // An uploaded idea (id 41) and the shadow of its pending edit, which shares the id.
                MSuperCrownidea online = Uploaded(key, 0), shadowIdea = Uploaded(key, 1);
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { online, shadowIdea });

                MyMobileSuperCrownidea tab = Open();
                Form form = tab.FindForm();

                // Confirmations are answered OK as they open.
                var answer = new System.Windows.Forms.Timer { Interval = 50 };
                answer.Tick += (s, e) =>
                {
                    foreach (MyMessageDialog open in Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList())
                    {
                        open.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick();
                    }
                };
                answer.Start();
                tab.myDGV_mobileSuperCrownidea.ClearSelection();
                tab.myDGV_mobileSuperCrownidea.Rows[BMobileSuperCrownidea.superCrownIdeaIndexList.IndexOf(online.Extraideauuid)].Selected = true;
                Application.DoEvents();

                typeof(MyMobileSuperCrownidea).GetMethod("btDeleleShadow_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { tab, EventArgs.Empty });
                answer.Stop();

                Assert.Equal(OnlineType.NEED_DELETE, BMobileSuperCrownidea.GetSuperCrownideaShadowByUuid(key, online.Extraideauuid).Tag);
                Assert.Equal(OnlineType.NEED_UPDATE, BMobileSuperCrownidea.GetExtraideaByID(key, online.Extraideauuid).Tag);
                tab.myDGV_mobileSuperCrownidea.ClearSelection();
                form.Dispose();
            });
        }

        [Fact]
        public void Pause_OfAnUploadedIdea_TagsItForUpdate()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000073);
                MSuperCrownidea online = Uploaded(key, 0);
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { online });
                MyMobileSuperCrownidea tab = Open();
                tab.myDGV_mobileSuperCrownidea.Rows[0].Selected = true;
                Application.DoEvents();

                // 启用/暂停: 暂停 chosen.
                var cbPause = (ComboBox)tab.Controls.Find("cbPause", true).Single();
                cbPause.SelectedItem = cbPause.Items.OfType<MyItem>().Single(i => true.Equals(i.Value));
                typeof(MyMobileSuperCrownidea).GetMethod("cbPause_SelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { cbPause, EventArgs.Empty });
                Assert.Equal(OnlineType.Update, BMobileSuperCrownidea.GetExtraideaByID(key, online.Extraideauuid).Tag);
                tab.myDGV_mobileSuperCrownidea.ClearSelection();
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void LocalError_OfAnUploadedIdea_TintsItsRow()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000076);
                MSuperCrownidea online = Uploaded(key, 0);
                online.LocalState = ErrorCode.Hk_Mb_Activity_HaveText_Not_HaveUrl;
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { online });
                MyMobileSuperCrownidea tab = Open();
                DataGridViewRow row = tab.myDGV_mobileSuperCrownidea.Rows[0];
                // The unchanged state (C_Img) resets the cells' styles, the error (C_LocalState) tints the row.
                Assert.NotNull(row.Cells["C_Img"].FormattedValue);
                Assert.NotNull(row.Cells["C_LocalState"].FormattedValue);
                Assert.Equal(System.Drawing.Color.LightCoral, row.Cells["C_Style"].InheritedStyle.ForeColor);
                tab.myDGV_mobileSuperCrownidea.ClearSelection();
                tab.FindForm().Dispose();
            });
        }

        [Fact]
        public void ActivityEdit_ShowsTheSubLinksOfAWizardSavedIdea()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000072);
                // As the wizard saves it: 加强样式, activity 1 with its sub-link, main and activity pictures.
                string u = BMobileSuperCrownidea.NewUUID(key);
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = u, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                    DeviceType = (int)DeviceType.Mobile, Style = SuperCrownideaStyle.Strengthen, Tag = OnlineType.Add,
                    SubchainList = new List<MSuperCrownideaSubchain> { new MSuperCrownideaSubchain { Rank = SupercrownideaSubchainRank.ActionLink1, Name = "玫瑰", Url = "http://www.example.com/a" },
                        new MSuperCrownideaSubchain { Rank = SupercrownideaSubchainRank.ActivityLink1, Name = "红玫", Url = "http://www.example.com/r" } },
                    PicList = Enumerable.Range(0, 3).Select(t => new MSuperCrownideaPic { PicType = t, Pic = t + ".png", PicUrl = "http://www.example.com/p" + t }).ToList() } });
                // The tab's activity 编辑 (ModifyActivity) passes the selection's style as isHaveOtherStyle gives it.
                SuperCrownideaStyle style = SuperCrownideaStyle.Gif;
                Assert.False(BMobileSuperCrownidea.isHaveOtherStyle(key, new List<string> { u }, ref style));
                MyApplication.C_PCSuperCrownidea = new MySuperCrownidea(); // its length hints
                using (var edit = new MyMobileSupercrownideaActivityEdit(style, BMobileSuperCrownidea.GetExtraideaByIDs(key, new List<string> { u }), 1))
                {
                    edit.Show();
                    Func<string, Control> field = name => TabHandlerTests.Field<Control>(edit, name);
                    Assert.Equal("红玫", field("tbSubchainName2").Text);
                    // A refused PC check leaves its detail (描述) behind; the emptied activity text is named by the mobile check.
                    RENNOTIA.Bll.ModelService.SuperCrownideaValue.ValidateDescription(new MSuperCrownidea());
                    field("tbSubchainName1").Text = "";
                    ((Button)field("btOK")).PerformClick();
                    Assert.EndsWith("活动1 名称", field("lbError").Text);
                }
            });
        }

        [Fact]
        public void CellValue_WaitsForTheRowCacheARestoreHolds()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000077);
                BMobileSuperCrownidea.Insert(key, new List<MSuperCrownidea> { Uploaded(key, 0) });
                MyMobileSuperCrownidea tab = Open();
                var cache = BMobileSuperCrownidea.bindingDataKey;
                cache.Clear();

                // A restore on the progress dialog's worker holds the row cache while it drops rows; the grid asks for row 0 meanwhile.
                int cachedWhileHeld = -1;
                var held = new System.Threading.ManualResetEvent(false);
                var worker = new System.Threading.Thread(() => { lock (cache) { held.Set(); System.Threading.Thread.Sleep(500); cachedWhileHeld = cache.Count; } });
                worker.Start();
                held.WaitOne();
                typeof(MyMobileSuperCrownidea).GetMethod("myDGV_mobileSuperCrownidea_CellValueNeeded", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tab, new object[] { tab.myDGV_mobileSuperCrownidea, new DataGridViewCellValueEventArgs(0, 0) });
                worker.Join();

                Assert.Equal(0, cachedWhileHeld);
                Assert.Single(cache);
                tab.myDGV_mobileSuperCrownidea.ClearSelection();
                tab.FindForm().Dispose();
            });
        }

        /// <summary>An uploaded mobile idea (id 41) or its shadow.</summary>
        private static MSuperCrownidea Uploaded(DBKey key, short shadow)
        {
            return new MSuperCrownidea
            {
                Extraideauuid = BMobileSuperCrownidea.NewUUID(key), ExtraideaId = 41, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                IsShadow = shadow, DeviceType = (int)DeviceType.Mobile, Tag = OnlineType.Normal,
                SubchainList = new List<MSuperCrownideaSubchain> { new MSuperCrownideaSubchain { Rank = SupercrownideaSubchainRank.C5, Name = "玫瑰", Url = "http://www.example.com/s1" } },
                PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { PicType = (int)SupercrownideaPicRank.Pic, Pic = "m.png", PicUrl = "http://www.example.com/m" } }
            };
        }

        /// <summary>The tab on a form with the main window's parts it reads, loaded with the seeded ideas.</summary>
        private static MyMobileSuperCrownidea Open()
        {
            var tab = new MyMobileSuperCrownidea();
            MyApplication.C_MobileSuperCrownidea = tab;
            TextReplaceTests.Show(tab);
            tab.Loading();
            WaitFor(() => tab.myDGV_mobileSuperCrownidea.RowCount > 0);
            return tab;
        }
    }
}
