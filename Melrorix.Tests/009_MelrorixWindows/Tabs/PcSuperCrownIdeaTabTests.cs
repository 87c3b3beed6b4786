using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows.MyClass;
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
    /// The PC (and mobile) super crown idea tab on a test database (TabAccount), driven through its 删除 and 还原 buttons. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class PcSuperCrownIdeaTabTests
    {
        /// <summary>
        /// 删除 of an uploaded idea and a new one, on the PC and the mobile tab: the new one leaves the store, the uploaded one
        /// stays tagged Delete for the upload, and 还原 brings it back unchanged; the mouse then on its text links (where the
        /// confirmation's OK lay) logs no error, and the text links', list columns' and activities' tooltips list the links' names and URLs.
        /// </summary>
        [Fact]
        public void Delete_RemovesTheNewIdeaAndMarksTheUploadedOne_RestoreBringsItBack()
        {
            var errors = new log4net.Appender.MemoryAppender { Threshold = log4net.Core.Level.Error };
            log4net.Config.BasicConfigurator.Configure(errors);
            foreach (DeviceType device in new[] { DeviceType.PC, DeviceType.Mobile })
            {
                UiThread.Run(() =>
                {
                    bool pc = device == DeviceType.PC;
                    DBKey key = TabAccount.Seed(pc ? 8000072 : 8000073);
                    Func<string, MSuperCrownidea> stored = uuid => pc ? BSuperCrownidea.GetExtraideaByID(key, uuid) : BMobileSuperCrownidea.GetExtraideaByID(key, uuid);
                    Func<SupercrownideaSubchainRank, string, string, MSuperCrownideaSubchain> link = (rank, name, path) =>
                        new MSuperCrownideaSubchain { Rank = rank, Name = name, NameBackup = name, Url = "http://www.example.com/" + path, UrlBackup = "http://www.example.com/" + path };
                    Func<long, OnlineType, MSuperCrownidea> idea = (id, tag) => new MSuperCrownidea
                    {
                        Extraideauuid = BSuperCrownidea.NewUUID(key), ExtraideaId = id, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                        DeviceType = (int)device, Style = SuperCrownideaStyle.NormalStyle, Tag = tag, Description = "鲜花速递当日送达", DescriptionBackup = "鲜花速递当日送达",
                        SubchainList = new List<MSuperCrownideaSubchain> { link((SupercrownideaSubchainRank)1, "玫瑰", "rose") }
                            .Concat(pc ? new[] { link(SupercrownideaSubchainRank.Activity1, "鲜花活动", "event"), link(SupercrownideaSubchainRank.Row2Column3, "百合", "lily") } : new MSuperCrownideaSubchain[0]).ToList(),
                        PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { PicUrl = "http://www.example.com/pic", PicUrlBackup = "http://www.example.com/pic" } }
                    };
                    MSuperCrownidea uploaded = idea(41, OnlineType.None), added = idea(0, OnlineType.Add);
                    BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { uploaded, added });

                    MyApplication.EditModel = new MyEdit();
                    MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
                    Control tab = pc ? (Control)(MyApplication.C_PCSuperCrownidea = new MySuperCrownidea()) : MyApplication.C_MobileSuperCrownidea = new MyMobileSuperCrownidea();
                    tab.Dock = DockStyle.Fill;
                    var grid = (DataGridView)tab.Controls.Find(pc ? "myDGV_superCrownidea" : "myDGV_mobileSuperCrownidea", true)[0];
                    Form form = TabAccount.Show(tab);
                    form.Controls.Add(MyApplication.C_TabBar);
                    MyApplication.C_Account.LoadingMain();
                    System.Windows.Forms.Timer answer = TabHandlerTests.AnswerDialogs();
                    (pc ? (Action)((MySuperCrownidea)tab).Loading : ((MyMobileSuperCrownidea)tab).Loading)();
                    WaitFor(() => grid.RowCount == 2);
                    grid.SelectAll();
                    Application.DoEvents();
                    tab.Controls.Find("btDel", true).OfType<Button>().Single().PerformClick();

                    Assert.Null(stored(added.Extraideauuid));
                    Assert.Equal(OnlineType.Delete, stored(uploaded.Extraideauuid).Tag);

                    WaitFor(() => grid.RowCount == 1);
                    grid.SelectAll();
                    Application.DoEvents();
                    tab.Controls.Find("btRestore", true).OfType<Button>().Single().PerformClick();
                    answer.Stop();
                    MSuperCrownidea restored = stored(uploaded.Extraideauuid);
                    Assert.Equal(OnlineType.None, restored.Tag);
                    Assert.Equal("鲜花速递当日送达", restored.Description);
                    Func<string, string> hover = column =>
                    {
                        typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid,
                            new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, 0) });
                        return grid[column, 0].ToolTipText;
                    };
                    if (pc)
                    {
                        hover("C_SubchainName");
                        Assert.Equal("百合 http://www.example.com/lily\r\n", hover("C_Column3Name"));
                        Assert.Equal("鲜花活动 http://www.example.com/event\r\n", hover("C_ActivityName"));
                    }
                    else
                    {
                        Assert.Equal("玫瑰 http://www.example.com/rose\r\n", hover("C_TextSubchains"));
                    }
                    Assert.Empty(errors.GetEvents().Select(e => e.RenderedMessage));
                    grid.ClearSelection();
                    form.Dispose();
                });
            }
        }

        /// <summary>
        /// Selecting a PC idea that has no picture fills the edit area with a blank picture URL.
        /// </summary>
        [Fact]
        public void SelectingAnIdeaWithoutAPicture_FillsTheEditArea()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000074);
                BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = BSuperCrownidea.NewUUID(key), ExtraideaId = 42, Planuuid = "p1", CpcPlanId = 11,
                    Groupuuid = "g1", GroupId = 21, DeviceType = (int)DeviceType.PC, Style = SuperCrownideaStyle.NormalStyle, Tag = OnlineType.None, Description = "鲜花速递当日送达",
                    DescriptionBackup = "鲜花速递当日送达", SubchainList = new List<MSuperCrownideaSubchain>() } });
                MyApplication.EditModel = new MyEdit();
                MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
                MySuperCrownidea tab = MyApplication.C_PCSuperCrownidea = new MySuperCrownidea { Dock = DockStyle.Fill };
                var grid = (DataGridView)tab.Controls.Find("myDGV_superCrownidea", true)[0];
                Form form = TabAccount.Show(tab);
                form.Controls.Add(MyApplication.C_TabBar);
                MyApplication.C_Account.LoadingMain();
                tab.Loading();
                WaitFor(() => grid.RowCount == 1);
                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                Application.DoEvents();
                Assert.Equal(string.Empty, tab.Controls.Find("tbPicUrl", true)[0].Text);
                grid.ClearSelection();
                form.Dispose();
            });
        }
    }
}
