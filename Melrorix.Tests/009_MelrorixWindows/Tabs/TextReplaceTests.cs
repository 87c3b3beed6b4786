using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.MyControl.MyControl;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownCommonKey;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// 文字替换 opened by a tab's own replace handler on a test database (seeded as
    /// TabHandlerTests does). Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class TextReplaceTests
    {
        /// <summary>
        /// The tab in a window of its own with the account tree, as the tab tests show one.
        /// </summary>
        internal static Form Show(Control tab)
        {
            var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
            GC.SuppressFinalize(main);
            main.SearchCondition = "全部物料";
            main.SearchText = string.Empty;
            MyApplication.C_MainForm = main;
            MyApplication.EditModel = new MyEdit();
            MyApplication.C_Search = new MySearch();
            MyApplication.C_Account = new MyAccount { Dock = DockStyle.Left };
            MyApplication.C_TabBar = new TabControlBar { Dock = DockStyle.Top };
            tab.Dock = DockStyle.Fill;
            var form = new Form();
            form.Controls.Add(tab);
            form.Controls.Add(MyApplication.C_TabBar);
            form.Controls.Add(MyApplication.C_Account);
            form.Show();
            MyApplication.C_Account.LoadingMain();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Runs the tab's replace handler: in the dialog it opens, 鲜花 -> 玫瑰 in the first field, and
        /// each message answered OK. Returns the messages' texts.
        /// </summary>
        private static List<string> Replace(Action handler)
        {
            var messages = new List<string>();
            bool filled = false;
            var answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (open is MyMessageDialog)
                    {
                        messages.Add(open.Controls.Find("label_Text", true)[0].Text);
                        open.Controls.Find("OK", true).OfType<Button>().First().PerformClick();
                    }
                    else if (open is MyTextReplace && !filled)
                    {
                        filled = true;
                        open.Controls.Find("tbSearch", true)[0].Text = "鲜花";
                        open.Controls.Find("tbReplace", true)[0].Text = "玫瑰";
                        Button replace = open.Controls.Find("button_Replace", true).OfType<Button>().First();
                        // Clicked from the message loop (Mono's timer does not tick again while a handler of it runs).
                        // A refused replace leaves it open: it is closed then, so that the test fails rather than waits.
                        open.BeginInvoke(new Action(() =>
                        {
                            replace.PerformClick();
                            if (open.Visible)
                            {
                                open.Close();
                            }
                        }));
                    }
                }
            };
            answer.Start();
            handler();
            answer.Dispose();
            Assert.True(filled);
            return messages;
        }

        [Fact]
        public void ExtraideaReplace_ChangesSelectedSubchainNamesAndTagsThem()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000093);
                // An uploaded extra idea and a locally added one, each with five subchains, the first 鲜花….
                Func<string, long, OnlineType, string, MExtraidea> extraidea = (uuid, id, tag, first) => new MExtraidea
                {
                    Extraideauuid = uuid, ExtraideaId = id, Planuuid = "p1", Groupuuid = "g1", DeviceType = 1, Tag = tag,
                    SubchainList = Enumerable.Range(1, 5).Select(r => new MExtraideaSubchain
                    {
                        Extraideauuid = uuid, Subchainuuid = uuid + r, Rank = r, Name = r == 1 ? first : "子链" + r, NameBackup = r == 1 ? first : "子链" + r,
                        Url = "http://www.example.com/" + r, UrlBackup = "http://www.example.com/" + r
                    }).ToList(),
                    PicList = new List<MExtraideaPic> { new MExtraideaPic { Extraideauuid = uuid } }
                };
                BExtraidea.Insert(key, extraidea("e1", 51, OnlineType.Normal, "鲜花速递"));
                BExtraidea.Insert(key, extraidea("e2", 0, OnlineType.Added, "鲜花预订"));
                var tab = new MyExtraidea();
                MyApplication.C_Extraidea = tab;
                Form form = Show(tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_extraIdea.RowCount == 2);
                tab.myDGV_extraIdea.SelectAll();
                Application.DoEvents();

                Assert.Equal(new[] { Melrorix.Language.AppErrors.MyTextReplace_EnsureIsReplace_Content }, Replace(() => tab.button_Replace_Click(tab, EventArgs.Empty)));

                MExtraidea uploaded = BExtraidea.GetExtraideaByID(key, "e1");
                Assert.Equal(OnlineType.Updated, uploaded.Tag);
                Assert.Equal("玫瑰速递", uploaded.SubchainList.Single(sc => sc.Rank == 1).Name);
                Assert.Equal(ColumnState.Updated, uploaded.SubchainList.Single(sc => sc.Rank == 1).NameTag);
                Assert.Equal(ColumnState.Default, uploaded.SubchainList.Single(sc => sc.Rank == 2).NameTag);
                MExtraidea added = BExtraidea.GetExtraideaByID(key, "e2");
                Assert.Equal(OnlineType.Added, added.Tag);
                Assert.Equal("玫瑰预订", added.SubchainList.Single(sc => sc.Rank == 1).Name);
                form.Dispose();
            });
        }

        [Fact]
        public void PcCrownCommonKeyReplace_RowTitleFieldLeavesOtherSubchains()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000094);
                // Four row titles, the first 鲜花标题, and a first-row subchain 鲜花速递.
                var ranks = new[] { CrownCommonKeySubchainRank.PC_ROW1_TITLE, CrownCommonKeySubchainRank.PC_ROW2_TITLE, CrownCommonKeySubchainRank.PC_ROW3_TITLE, CrownCommonKeySubchainRank.PC_ROW4_TITLE, CrownCommonKeySubchainRank.Row1Subchain1 };
                var names = new[] { "鲜花标题", "行标题二", "行标题三", "行标题四", "鲜花速递" };
                BCrownCommonKey.Insert(key, new List<MCrownCommonKey>
                {
                    new MCrownCommonKey
                    {
                        Extraideauuid = "c1", ExtraideaId = 31, Planuuid = "p1", Groupuuid = "g1", CpcPlanId = 11, GroupId = 21, DeviceType = (int)DeviceType.CPC, Tag = OnlineType.Normal,
                        CreateTime = DateTime.Now, UpdateTime = DateTime.Now, PicList = new List<MCrownCommonKeyPic>(),
                        SubchainList = ranks.Select((rank, i) => new MCrownCommonKeySubchain { Extraideauuid = "c1", Subchainuuid = "c1" + i, Rank = rank, Name = names[i], NameBackup = names[i] }).ToList()
                    }
                });
                var tab = new MyPCCrownCommonKeyword();
                MyApplication.C_PCCrownCommonKey = tab;
                Form form = Show(tab);
                tab.Loading();
                Application.DoEvents();
                tab.myDGV_PCCommonKeywords.SelectAll();
                Application.DoEvents();

                MethodInfo handler = typeof(MyPCCrownCommonKeyword).GetMethod("button_Replace_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.Single(Replace(() => handler.Invoke(tab, new object[] { tab, EventArgs.Empty })));

                MCrownCommonKey changed = BCrownCommonKey.GetExtraideaByID(key, "c1");
                Assert.Equal(OnlineType.Updated, changed.Tag);
                Assert.Equal("玫瑰标题", changed.SubchainList.Single(sc => sc.Rank == CrownCommonKeySubchainRank.PC_ROW1_TITLE).Name);
                Assert.Equal("鲜花速递", changed.SubchainList.Single(sc => sc.Rank == CrownCommonKeySubchainRank.Row1Subchain1).Name);
                form.Dispose();
            });
        }

        [Fact]
        public void IdeaReplace_TheUploadSendsTheNewTitle()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8000095);
                BIdea.Insert(key, new MIdea { Ideauuid = "i1", IdeaID = 41, Planuuid = "p1", Groupuuid = "g1", Title = "鲜花速递", TitleBackup = "鲜花速递", Description1 = "同城配送", Description1Backup = "同城配送",
                    VisitUrl = "http://www.example.com", VisitUrlBackup = "http://www.example.com", ShowUrl = "www.example.com", ShowUrlBackup = "www.example.com" }, null);
                var tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Form form = Show(tab);
                tab.Loading();
                WaitFor(() => tab.myDGV_idea.RowCount == 1);
                tab.myDGV_idea.SelectAll();
                Application.DoEvents();

                Replace(() => tab.button_Replace_Click(tab, EventArgs.Empty));

                // The idea upload's request, made from the stored idea.
                Assert.Equal("玫瑰速递", MyModelConvert.ModelIdeaToCpcIdeaType(new List<MIdea> { BIdea.GetIdeaByID(key, "i1") }).Single().title);
                form.Dispose();
            });
        }
    }
}
