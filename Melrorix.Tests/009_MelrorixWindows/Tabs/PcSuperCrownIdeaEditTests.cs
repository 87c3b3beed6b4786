using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The PC super crown idea tab's 文字子链 and 修改列表 edits of an uploaded idea, opened by the tab's buttons and answered
    /// as the user does: a name emptied and 确定 (refused, the dialog names the link), then a new name and 确定 (saved). Runs
    /// under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class PcSuperCrownIdeaEditTests
    {
        [Fact]
        public void SubchainEdit_RefusesAnEmptiedName_SavesAChangedOne()
        {
            string refusal = EditThroughTab<MySupercrownideaSubchainEdit>(8007201, "btSubchain", "tbSubchainName2", "郁金香花", 2, "百合花束");
            Assert.Contains("子链2 名称", refusal);
        }

        [Fact]
        public void ColumnEdit_RefusesAnEmptiedName_SavesAChangedCell()
        {
            string refusal = EditThroughTab<MySpercrownideaColumnEdit>(8007202, "btColumn2Edit", "tbName3x", "郁金香花", 18, "鲜花18");
            Assert.Contains("第3行第2列", refusal);
        }

        /// <summary>
        /// Opens the dialog by the tab's button, empties the box and presses 确定, then types the new name and presses 确定;
        /// checks the stored link of the rank took the name, tagged for the upload, and returns the refusal's text.
        /// </summary>
        private static string EditThroughTab<T>(long accountId, string button, string box, string name, int rank, string oldName) where T : Form
        {
            string refusal = null;
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(accountId);
                MSuperCrownidea idea = Uploaded(key);
                BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { idea });
                var tab = new MySuperCrownidea();
                MyApplication.C_PCSuperCrownidea = tab;
                Form form = TextReplaceTests.Show(tab);
                var grid = (DataGridView)tab.Controls.Find("myDGV_superCrownidea", true)[0];
                tab.Loading();
                WaitFor(() => grid.RowCount == 1);
                grid.Rows[0].Selected = true;
                Application.DoEvents();

                string shown = null;
                bool refusedOpen = false, savedOpen = true;
                using (TabHandlerTests.FillWhenOpen<T>(dialog =>
                {
                    Control text = dialog.Controls.Find(box, true)[0];
                    shown = text.Text;
                    text.Text = string.Empty;
                    dialog.Controls.Find("btOK", true).OfType<Button>().Single().PerformClick();
                    refusedOpen = dialog.Visible;
                    refusal = dialog.Controls.Find("lbError", true)[0].Text;
                    text.Text = name;
                    dialog.Controls.Find("btOK", true).OfType<Button>().Single().PerformClick();
                    savedOpen = dialog.Visible;
                }))
                {
                    tab.Controls.Find(button, true).OfType<Button>().Single().PerformClick();
                }

                Assert.Equal(oldName, shown);
                Assert.True(refusedOpen);
                Assert.False(savedOpen);
                MSuperCrownidea stored = BSuperCrownidea.GetExtraideaByID(key, idea.Extraideauuid);
                MSuperCrownideaSubchain link = stored.SubchainList.Single(r => (int)r.Rank == rank);
                Assert.Equal(name, link.Name);
                Assert.Equal(ColumnState.Updated, link.NameTag);
                Assert.Equal(OnlineType.LocalUpdate, stored.Tag);
                grid.ClearSelection();
                form.Dispose();
            });
            return refusal;
        }

        /// <summary>An uploaded PC idea (id 41) with its four sub-links, two activities and the 4 x 5 list cells.</summary>
        private static MSuperCrownidea Uploaded(DBKey key)
        {
            string[] subchains = { "玫瑰花束", "百合花束", "康乃馨花", "向日葵花" };
            var links = new List<MSuperCrownideaSubchain>();
            for (int r = 1; r <= 26; r++)
            {
                string linkName = r <= 4 ? subchains[r - 1] : r <= 6 ? "活动" + r + "鲜花" : "鲜花" + r;
                string url = r < 7 || r > 11 ? "http://www.example.com/s" + r : null;
                links.Add(new MSuperCrownideaSubchain { Rank = (SupercrownideaSubchainRank)r, Name = linkName, NameBackup = linkName, Url = url, UrlBackup = url });
            }
            return new MSuperCrownidea
            {
                Extraideauuid = BSuperCrownidea.NewUUID(key), ExtraideaId = 41, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                DeviceType = (int)DeviceType.PC, Style = SuperCrownideaStyle.NormalStyle, Tag = OnlineType.Normal,
                Description = "鲜花速递当日送达", DescriptionBackup = "鲜花速递当日送达", SubchainList = links,
                PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { PicUrl = "http://www.example.com/pic", PicUrlBackup = "http://www.example.com/pic" } }
            };
        }
    }
}
