using System;
using System.Collections.Generic;
using System.Linq;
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
    /// The PC super crown idea tab on a test database (TabAccount), driven through its 删除 and 还原 buttons. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class PcSuperCrownIdeaTabTests
    {
        /// <summary>
        /// 删除 of an uploaded idea and a new one: the new one leaves the store, the uploaded one stays tagged Delete for the
        /// upload, and 还原 brings it back unchanged.
        /// </summary>
        [Fact]
        public void Delete_RemovesTheNewIdeaAndMarksTheUploadedOne_RestoreBringsItBack()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000072);
                Func<long, OnlineType, MSuperCrownidea> idea = (id, tag) => new MSuperCrownidea
                {
                    Extraideauuid = BSuperCrownidea.NewUUID(key), ExtraideaId = id, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                    DeviceType = (int)DeviceType.PC, Style = SuperCrownideaStyle.NormalStyle, Tag = tag, Description = "鲜花速递当日送达", DescriptionBackup = "鲜花速递当日送达",
                    SubchainList = new List<MSuperCrownideaSubchain> { new MSuperCrownideaSubchain { Rank = (SupercrownideaSubchainRank)1, Name = "玫瑰", NameBackup = "玫瑰" } },
                    PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { PicUrl = "http://www.example.com/pic", PicUrlBackup = "http://www.example.com/pic" } }
                };
                MSuperCrownidea uploaded = idea(41, OnlineType.None), added = idea(0, OnlineType.Add);
                BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { uploaded, added });

                MyApplication.EditModel = new MyEdit();
                MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
                var tab = new MySuperCrownidea { Dock = DockStyle.Fill };
                MyApplication.C_PCSuperCrownidea = tab;
                Form form = TabAccount.Show(tab);
                form.Controls.Add(MyApplication.C_TabBar);
                MyApplication.C_Account.LoadingMain();
                System.Windows.Forms.Timer answer = TabHandlerTests.AnswerDialogs();
                tab.Loading();
                WaitFor(() => tab.myDGV_superCrownidea.RowCount == 2);
                tab.myDGV_superCrownidea.SelectAll();
                Application.DoEvents();
                tab.Controls.Find("btDel", true).OfType<Button>().Single().PerformClick();

                Assert.Null(BSuperCrownidea.GetExtraideaByID(key, added.Extraideauuid));
                Assert.Equal(OnlineType.Delete, BSuperCrownidea.GetExtraideaByID(key, uploaded.Extraideauuid).Tag);

                WaitFor(() => tab.myDGV_superCrownidea.RowCount == 1);
                tab.myDGV_superCrownidea.SelectAll();
                Application.DoEvents();
                tab.Controls.Find("btRestore", true).OfType<Button>().Single().PerformClick();
                answer.Stop();
                MSuperCrownidea restored = BSuperCrownidea.GetExtraideaByID(key, uploaded.Extraideauuid);
                Assert.Equal(OnlineType.None, restored.Tag);
                Assert.Equal("鲜花速递当日送达", restored.Description);
                tab.myDGV_superCrownidea.ClearSelection();
                form.Dispose();
            });
        }
    }
}
