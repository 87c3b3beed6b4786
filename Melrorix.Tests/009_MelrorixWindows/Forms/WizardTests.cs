using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.MyControl;
using Melrorix.Windows.MyControl.CrownCommonKey;
using Melrorix.Windows.MyControl.CrownList;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// The two-step add wizards opened by a tab's add button, on a test database: step 1 picks the
    /// group, step 2 is filled and saved as the user does. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class WizardTests
    {
        private static string dir;

        /// <summary>
        /// One account with plan 春季计划 (current in the tree, so step 1 checks it) and group 品牌词,
        /// the tab shown in a window of its own.
        /// </summary>
        private static DBKey Open(long accountId, Control tab)
        {
            DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(accountId);
            dir = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            BPlan.CurrentPlan = BPlan.GetPlanByAccountuuid(key, BUser.CurrentUser.Useruuid).First();
            tab.Dock = DockStyle.Fill;
            Melrorix.Tests.Windows.Tabs.TabAccount.Show(tab);
            MyApplication.C_Account.LoadingMain();
            Application.DoEvents();
            return key;
        }

        /// <summary>
        /// Runs the given steps, each on the first visible form of its type as it opens, while the wizard runs.
        /// The last step ends the wizard (save or cancel): from then on no timer wakes the windows, as on screen,
        /// and the add button's dialog has to return by itself, the first step closed and the main window usable.
        /// </summary>
        private static void RunWizard(Button add, params KeyValuePair<Type, Action<Form>>[] steps)
        {
            // Mono's stand-in browser has one shared state, which the finalizer of any browser an earlier test left behind
            // resets: a step's browser made before that finalizer runs can't navigate. They run here, before the wizard opens.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int next = 0;
            bool returned = false;
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Form seen = null;
            // Closed, so that the test fails rather than waits: a step left modal or disabled takes no Close under Mono.
            Action dispose = () => add.BeginInvoke(new Action(() => Application.OpenForms.Cast<Form>().Except(before).Reverse().ToList().ForEach(f => f.Dispose())));
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType() == steps[next].Key);
                // Taken at the tick after the one that first sees it: a step whose Load pumps messages (hiding step 1)
                // is not in its modal loop yet, and closing it there disposed it before its loop began.
                if (form == null || form != seen)
                {
                    seen = form;
                    return;
                }
                Action<Form> step = steps[next++].Value;
                if (next == steps.Length)
                {
                    timer.Stop();
                    new Thread(() =>
                    {
                        Thread.Sleep(5000);
                        if (!returned)
                        {
                            // Still in a step's loop, the main window disabled.
                            warning = warning ?? "the wizard stayed open";
                            dispose();
                        }
                    }) { IsBackground = true }.Start();
                }
                // Run after this tick, so the timer keeps ticking in the modal loop of the step it opens.
                form.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        step(form);
                    }
                    catch (Exception ex)
                    {
                        warning = ex.ToString();
                        dispose();
                    }
                }));
            };
            warning = null;
            timer.Start();
            add.PerformClick();
            returned = true;
            timer.Stop();
            Assert.Null(warning);
            Assert.Equal(steps.Length, next);
            // No step is left behind, hidden and modal.
            Assert.Empty(Application.OpenForms.Cast<Form>().Except(before));
        }

        private static KeyValuePair<Type, Action<Form>> Step<T>(Action<Form> action)
        {
            return new KeyValuePair<Type, Action<Form>>(typeof(T), action);
        }

        /// <summary>
        /// Types the values into the named boxes (name, value, ...), then gives the picture boxes the
        /// files the user uploads, and presses the button.
        /// </summary>
        private static void Fill(Form dialog, string[] pictures, string button, params string[] boxValues)
        {
            for (int i = 0; i < boxValues.Length; i += 2)
            {
                dialog.Controls.Find(boxValues[i], true)[0].Text = boxValues[i + 1];
            }
            foreach (string picture in pictures)
            {
                string file = Path.Combine(dir, picture + ".png");
                using (var bitmap = new Bitmap(90, 90))
                {
                    bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                }
                ((PictureBox)dialog.Controls.Find(picture, true)[0]).ImageLocation = file;
            }
            dialog.Controls.Find(button, true).OfType<Button>().First().PerformClick();
            if (!dialog.IsDisposed && dialog.Visible)
            {
                // Not saved: the warning it shows fails the test.
                warning = string.Join(" ", dialog.Controls.Find("label_Warning", true).Concat(dialog.Controls.Find("lbWarning", true)).Select(c => c.Text));
                dialog.Close();
            }
        }

        private static string warning;

        private static Button AddButton(Control control)
        {
            return control.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "添加") ?? control.Controls.Cast<Control>().Select(AddButton).FirstOrDefault(b => b != null);
        }

        private static void Next(Form step1)
        {
            step1.Controls.Find("btNext", true).OfType<Button>().First().PerformClick();
        }

        [Fact]
        public void PCCrownCommonKeyword_AddWizard_SavesNewKeywordForGroup()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownCommonKeyword();
                MyApplication.C_PCCrownCommonKey = tab;
                DBKey key = Open(8000061, tab);
                var boxes = new List<string> { "tbPicUrl", "http://www.example.com/pic" };
                string[] titles = { "鲜花", "蛋糕", "礼品", "绿植" };
                for (int row = 1; row <= 4; row++)
                {
                    boxes.AddRange(new[] { "tbTab" + row + "Name", titles[row - 1] });
                    for (int link = 1; link <= 3; link++)
                    {
                        boxes.AddRange(new[] { "tbTab" + row + "Text" + link, titles[row - 1] + link, "tbTab" + row + "Url" + link, "http://www.example.com/" + row + "/" + link });
                    }
                }

                RunWizard(AddButton(tab),
                    Step<MyPCCrownCommonKeywordAdds>(Next),
                    Step<MyPCCrownCommonKeywordAdds2>(f => Fill(f, new[] { "pbPic" }, "btOK", boxes.ToArray())));

                MCrownCommonKey added = BCrownCommonKey.GetExtraideaByGroupuuid(key, "g1").Single();
                Assert.Equal(OnlineType.Add, added.Tag);
                Assert.Contains(added.Extraideauuid, BCrownCommonKey.extraIdeaIndexList);
                tab.FindForm().Close();
            });
        }

        [Fact]
        public void MobileSuperCrownidea_AddWizard_SavesNewIdeaForGroup()
        {
            UiThread.Run(() =>
            {
                var tab = new MyMobileSuperCrownidea();
                MyApplication.C_MobileSuperCrownidea = tab;
                MyApplication.C_PCSuperCrownidea = new MySuperCrownidea();
                DBKey key = Open(8000062, tab);
                var boxes = new List<string>
                {
                    "tbActionName1", "春季鲜花限时特惠", "tbActionUrl1", "http://www.example.com/a1",
                    "tbActionName2", "生日蛋糕全城配送", "tbActionUrl2", "http://www.example.com/a2",
                    "tbMainImgUrl", "http://www.example.com/m", "tbActivity1ImgUrl", "http://www.example.com/p1", "tbActivity2ImgUrl", "http://www.example.com/p2"
                };
                string[] names = { "玫瑰", "百合", "郁金", "康乃" };
                for (int i = 1; i <= 4; i++)
                {
                    boxes.AddRange(new[] { "tbSubchainName" + i, names[i - 1], "tbSubchainUrl" + i, "http://www.example.com/s" + i });
                }
                for (int a = 1; a <= 2; a++)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        boxes.AddRange(new[] { "tbActivity" + a + "Subchain" + i + "Name", names[i] + a, "tbActivity" + a + "Subchain" + i + "Url", "http://www.example.com/a" + a + "s" + i });
                    }
                }

                RunWizard(tab.Controls.Find("btAdd", true).OfType<Button>().Single(),
                    Step<MyMobileSuperextraideaAdds>(Next),
                    Step<MyMobileSupercrownideaStrengthenAdd>(f => Fill(f, new[] { "pbMainImg", "pbActivity1Img", "pbActivity2Img" }, "btOK", boxes.ToArray())));

                // GetListAll reads a few columns and no uuid, so its rows have no key: the group's ideas are read whole.
                MSuperCrownidea added = BMobileSuperCrownidea.GetExtraideaByGroupuuid(key, "g1").Single();
                Assert.Equal("g1", added.Groupuuid);
                Assert.Equal(OnlineType.Add, added.Tag);
                tab.FindForm().Close();
            });
        }

        [Fact]
        public void PcCrownList_AddWizard_SavesFourRowsOfThreeCells()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownList();
                MyApplication.C_PCCrownList = tab;
                DBKey key = Open(8002601, tab);

                RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(),
                    Step<MyPcCrownListAdds>(Next),
                    Step<MyPcCrownListAdds2>(f => Fill(f, new string[0], "btOK", CrownListCells())));

                MCrownList added = BCrownList.GetExtraideaByGroupuuid(key, "g1", DeviceType.PC).Single();
                Assert.Equal(4, added.RowCount);
                Assert.Equal(3, added.ColCount);
                Assert.Equal("flower-shop-2-3", added.SubchainList.Single(c => c.Rank == CrownListSubchainRank.Row2Subchain3).Name);
                Assert.Equal(OnlineType.Add, added.Tag);
                tab.FindForm().Close();
            });
        }

        /// <summary> Rows of 48 bytes (40 to 60 are allowed): the boxes and their texts. </summary>
        private static string[] CrownListCells()
        {
            var boxes = new List<string>();
            for (int row = 1; row <= 4; row++)
            {
                for (int col = 1; col <= 3; col++)
                {
                    boxes.AddRange(new[] { "tbText" + row + col, "flower-shop-" + row + "-" + col });
                }
            }
            return boxes.ToArray();
        }

        /// <summary>
        /// 上一步 in step 2 brings step 1 back usable with its choice; its 下一步 shows step 2 again with what was typed
        /// there, twice over, and the save ends the wizard.
        /// </summary>
        [Fact]
        public void PcCrownList_AddWizard_BackThenNextThenSaves()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownList();
                MyApplication.C_PCCrownList = tab;
                DBKey key = Open(8002613, tab);

                RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(), BackThenNextTwice<MyPcCrownListAdds, MyPcCrownListAdds2>(
                    f => f.Controls.Find("tbText11", true)[0].Text = "flower-shop-1-1",
                    f => Fill(f, new string[0], "btOK", CrownListCells().Skip(2).ToArray())));

                MCrownList added = BCrownList.GetExtraideaByGroupuuid(key, "g1", DeviceType.PC).Single();
                Assert.Equal("flower-shop-1-1", added.SubchainList.Single(c => c.Rank == CrownListSubchainRank.Row1Subchain1).Name);
                tab.FindForm().Close();
            });
        }

        /// <summary>
        /// Step 1's 下一步, <paramref name="type"/> in step 2, then 上一步 and step 1's 下一步 twice (step 1 each time
        /// usable with group g1 chosen), then <paramref name="last"/> in step 2.
        /// </summary>
        private static KeyValuePair<Type, Action<Form>>[] BackThenNextTwice<TStep1, TStep2>(Action<Form> type, Action<Form> last)
        {
            Action<Form> back = f => f.Controls.Find("btPriv", true).OfType<Button>().First().PerformClick();
            var steps = new List<KeyValuePair<Type, Action<Form>>> { Step<TStep1>(Next), Step<TStep2>(f => { type(f); back(f); }) };
            for (int i = 0; i < 2; i++)
            {
                steps.Add(Step<TStep1>(f =>
                {
                    Assert.True(f.Enabled);
                    Assert.Contains("g1", ((MySuperExtraExportTreeView)f.Controls.Find("ExTreeViewAccount", true)[0]).GetModel().Groupuuids.Values.SelectMany(g => g));
                    Next(f);
                }));
                steps.Add(Step<TStep2>(i == 0 ? back : last));
            }
            return steps.ToArray();
        }

        [Fact]
        public void InputStyle_AddWizard_SavesNewStyleThatCanBeDeleted()
        {
            UiThread.Run(() =>
            {
                var tab = new Melrorix.Windows.InputStyle.MyInputStyle();
                MyApplication.C_InputStyle = tab;
                DBKey key = Open(8003206, tab);
                string picture = Path.Combine(dir, "style.png");
                using (var bitmap = new Bitmap(330, 330))
                {
                    bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                }

                RunWizard(tab.Controls.Find("btAdd", true).OfType<Button>().First(), Step<Melrorix.Windows.InputStyle.MyInputStyleAdd>(f =>
                {
                    ((PictureBox)f.Controls.Find("pictureBox", true)[0]).ImageLocation = picture;
                    f.Controls.Find("textBox_MainTitle", true)[0].Text = "鲜花速递";
                    f.Controls.Find("textBox_SubTitle", true)[0].Text = "同城鲜花当日送达";
                    f.Controls.Find("btnCommit", true).OfType<Button>().First().PerformClick();
                    Fill(f, new string[0], "btnSave");
                }));

                tab.Loading();
                UiThread.WaitFor(() => tab.myDGV_InputStyle.RowCount == 1);
                MInputStyle added = BInputStyle.GetInputStyleByUuids(key, BInputStyle.inputStyleIndexList).Single();
                Assert.Equal(ErrorCode.Success, added.LocalState);
                tab.myDGV_InputStyle.Rows[0].Selected = true;
                tab.UpdateButtonState();
                Application.DoEvents();
                Assert.True(tab.btDel.Enabled);
                tab.FindForm().Close();
            });
        }

        /// <summary>
        /// Mono's WebBrowser keeps no page (README): its engine is swapped for one that keeps what the screen writes.
        /// </summary>
        private class PageKeeper : RealProxy
        {
            public string Page;
            private readonly PageKeeper root;

            private PageKeeper(Type type, PageKeeper root) : base(type)
            {
                this.root = root ?? this;
            }

            public static PageKeeper Into(Control browser)
            {
                FieldInfo host = typeof(WebBrowserBase).GetField("webHost", BindingFlags.Instance | BindingFlags.NonPublic);
                var keeper = new PageKeeper(host.FieldType, null);
                host.SetValue(browser, keeper.GetTransparentProxy());
                return keeper;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type type = ((MethodInfo)call.MethodBase).ReturnType;
                object value = null;
                if (call.MethodName == "set_OuterHTML" || call.MethodName == "Write")
                {
                    root.Page = (string)call.Args[0];
                }
                else if (type.IsInterface)
                {
                    value = new PageKeeper(type, root).GetTransparentProxy();
                }
                else if (type.IsValueType && type != typeof(void))
                {
                    value = Activator.CreateInstance(type);
                }
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// The preview beside the boxes: the typed title, the default texts of the empty boxes, no placeholder left.
        /// </summary>
        [Fact]
        public void IdeaAdd_PreviewPageHoldsTypedTitleAndDefaultTexts()
        {
            UiThread.Run(() =>
            {
                var tab = new MyIdea();
                MyApplication.C_Idea = tab;
                Open(8002606, tab);
                string page = null;
                RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(), Step<MyIdeaAdd>(f =>
                {
                    PageKeeper preview = PageKeeper.Into(f.Controls.Find("webBrowser_ideahtml", true)[0]);
                    f.Controls.Find("textBox_IdeaName", true)[0].Text = "同城鲜花";
                    page = preview.Page;
                    f.Controls.Find("btn_Cancel", true).OfType<Button>().First().PerformClick();
                }));
                Assert.Contains(">同城鲜花<", page);
                Assert.Contains(">创意描述1<", page);
                Assert.DoesNotContain("{", page);
                tab.FindForm().Close();
            });
        }

        [Fact]
        public void PcCrownList_AddWizard_PreviewPageHoldsTypedCells()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownList();
                MyApplication.C_PCCrownList = tab;
                Open(8002607, tab);
                string page = null;
                RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(), Step<MyPcCrownListAdds>(Next), Step<MyPcCrownListAdds2>(f =>
                {
                    PageKeeper preview = PageKeeper.Into(f.Controls.Find("webBrowser1", true)[0]);
                    f.Controls.Find("tbText11", true)[0].Text = "鲜花速递";
                    page = preview.Page;
                    Cancel(f);
                }));
                Assert.Contains(">鲜花速递</a>", page);
                Assert.DoesNotContain("{", page);
                tab.FindForm().Close();
            });
        }

        private static void Cancel(Form step2)
        {
            step2.Controls.Find("btCancel", true).OfType<Button>().First().PerformClick();
        }

        /// <summary>
        /// 取消 in step 2 (上一步 in the extra idea import's review) ends the wizard: step 1 closes and the tab's add button returns.
        /// </summary>
        [Fact]
        public void AddWizards_CancelInStep2EndsStep1()
        {
            UiThread.Run(() =>
            {
                var crownList = new MyPCCrownList();
                MyApplication.C_PCCrownList = crownList;
                Open(8002602, crownList);
                RunWizard(crownList.Controls.Find("button_add", true).OfType<Button>().First(), Step<MyPcCrownListAdds>(Next), Step<MyPcCrownListAdds2>(Cancel));
                crownList.FindForm().Close();

                var commonKeyword = new MyMobileCrownCommonKeyword();
                MyApplication.C_MobileCrownCommonKey = commonKeyword;
                Open(8002603, commonKeyword);
                RunWizard(commonKeyword.Controls.Find("button_add", true).OfType<Button>().First(), Step<MyMobileCrownCommonKeywordAdds>(Next), Step<MyCrownCommonKeywordAdds2>(Cancel));
                commonKeyword.FindForm().Close();

                var superCrown = new MySuperCrownidea();
                MyApplication.C_PCSuperCrownidea = superCrown;
                Open(8002604, superCrown);
                RunWizard(superCrown.Controls.Find("btAdd", true).OfType<Button>().First(), Step<MySuperextraideaAdds>(Next), Step<MySuperextraideaAdds2>(Cancel));
                superCrown.FindForm().Close();

                // 附加创意 import: the checking page, then the review, whose 上一步 goes back to the tab's file choice.
                var page = new Panel();
                Open(8002605, page);
                var import = new Button();
                import.Click += (s, e) => new MyExtraideasChecking(true, new List<string> { "p1" }, new List<string> { "g1" },
                    new List<string> { "春季计划♥品牌词♥礼盒♥http://www.example.com/1♥♥♥♥♥♥♥♥♥♥♥启用♥计算机" }, false, null).ShowDialog();
                page.Controls.Add(import);
                RunWizard(import, Step<Melrorix.Windows.MyControl.MyExtraideaAdds2>(f => f.Controls.Find("button_previous", true).OfType<Button>().First().PerformClick()));
                page.FindForm().Close();
            });
        }

        /// <summary>
        /// 附加创意 import with plan and group on each line: a line holding only a plan name is refused, and the line
        /// after it is still checked.
        /// </summary>
        [Fact]
        public void ExtraideaImport_LineWithOnlyAPlanLeavesTheNextLineChecked()
        {
            UiThread.Run(() =>
            {
                var page = new Panel();
                Open(8002608, page);
                var import = new Button();
                import.Click += (s, e) => new MyExtraideasChecking(false, new List<string>(), new List<string>(),
                    new List<string> { "春季计划", "春季计划♥品牌词♥礼盒♥http://www.example.com/1♥♥♥♥♥♥♥♥♥♥♥启用♥计算机" }, false, null).ShowDialog();
                page.Controls.Add(import);
                int checkedRows = -1;
                RunWizard(import, Step<Melrorix.Windows.MyControl.MyExtraideaAdds2>(f =>
                {
                    checkedRows = Melrorix.Tests.Windows.Tabs.TabHandlerTests.Field<List<MyExtraideaModel>>(f, "_success_List").Count
                        + Melrorix.Tests.Windows.Tabs.TabHandlerTests.Field<List<MyExtraideaModel>>(f, "_error_List").Count;
                    f.Controls.Find("button_previous", true).OfType<Button>().First().PerformClick();
                }));
                Assert.Equal(2, checkedRows);
                page.FindForm().Close();
            });
        }

        /// <summary>
        /// The mobile crown list wizard saves and closes, and the tab's reload draws the new row's texts.
        /// </summary>
        [Fact]
        public void MobileCrownList_AddWizard_SavesAndTheTabShowsTheTexts()
        {
            UiThread.Run(() =>
            {
                var tab = new MyMobileCrownList();
                MyApplication.C_MobileCrownList = tab;
                DBKey key = Open(8004603, tab);
                // Rows of 39 bytes: 20 to 40 are allowed.
                var boxes = new List<string>();
                for (int row = 1; row <= 3; row++)
                {
                    for (int col = 1; col <= 3; col++)
                    {
                        boxes.AddRange(new[] { "tbText" + row + col, "rose-shop-" + row + "-" + col });
                    }
                }

                RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(),
                    Step<MyMobileCrownListAdds>(Next),
                    Step<MyMobileCrownListAdds2>(f => Fill(f, new string[0], "btOK", boxes.ToArray())));

                Assert.Equal(OnlineType.Add, BCrownList.GetExtraideaByGroupuuid(key, "g1", DeviceType.Mobile).Single().Tag);
                List<string> shown = BCrownList.extraIdeaIndexList;
                tab.Loading();
                // A reload that ends gives the tab a new index.
                UiThread.WaitFor(() => BCrownList.extraIdeaIndexList != shown && tab.myDGV_MobileCrownList.RowCount == 1);
                Assert.StartsWith("rose-shop-1-1", (string)tab.myDGV_MobileCrownList.Rows[0].Cells["C_Col1"].Value);
                tab.FindForm().Close();
            });
        }

        /// <summary>
        /// The mobile crown list's column edit, opened for the list's second column as a click on that column opens it,
        /// shows the name and URL the list holds in row 3 of that column; 确定 with that name emptied shows its check's sentence.
        /// </summary>
        [Fact]
        public void MobileCrownList_ColumnEdit_ShowsTheColumnsTexts()
        {
            UiThread.Run(() =>
            {
                DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(8004604);
                string uuid = BCrownList.NewUUID(key);
                BCrownList.Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = uuid, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                    DeviceType = (int)DeviceType.Mobile, Tag = OnlineType.Add, SubchainList = new List<MCrownListSubchain> { new MCrownListSubchain { Extraideauuid = uuid,
                        Subchainuuid = "s1", Rank = CrownListSubchainRank.Row3Subchain2, Name = "rose-shop-3-2", Url = "http://flowers.example/3-2" } } } });
                using (var edit = new MyMobileCrownListColumnEdit(CrownListPageType.IdeaCol2, BCrownList.GetExtraideaByIDs(key, new List<string> { uuid })))
                {
                    edit.Show();
                    Assert.Equal("rose-shop-3-2 http://flowers.example/3-2", edit.Controls.Find("tbSubchain3Name", true)[0].Text + " " + edit.Controls.Find("tbSubchain3Url", true)[0].Text);
                    edit.Controls.Find("tbSubchain3Name", true)[0].Text = "";
                    edit.Controls.Find("btOK", true).OfType<Button>().Single().PerformClick();
                    Assert.Equal("请填写文字部分", edit.Controls.Find("lbError", true)[0].Text);
                }
            });
        }

        /// <summary>
        /// The mobile crown list's column edit of two lists, the first with the name of row 3 of the column empty and the second
        /// with one: the box shows <各异>, and 确定 leaves the second list's name as it was.
        /// </summary>
        [Fact]
        public void MobileCrownList_ColumnEditOfTwoListsKeepsTheNameOnlyTheSecondHolds()
        {
            UiThread.Run(() =>
            {
                DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(8004607);
                var lists = new List<MCrownList>();
                foreach (string name in new[] { "", "rose-shop-3-2" })
                {
                    string uuid = BCrownList.NewUUID(key);
                    BCrownList.Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = uuid, Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                        DeviceType = (int)DeviceType.Mobile, Tag = OnlineType.Add, SubchainList = new List<MCrownListSubchain> { new MCrownListSubchain { Extraideauuid = uuid,
                            Subchainuuid = "s" + lists.Count, Rank = CrownListSubchainRank.Row3Subchain2, Name = name, Url = "" } } } });
                    lists.AddRange(BCrownList.GetExtraideaByIDs(key, new List<string> { uuid }));
                }
                using (var edit = new MyMobileCrownListColumnEdit(CrownListPageType.IdeaCol2, lists))
                {
                    edit.Show();
                    Assert.Equal("<各异>", edit.Controls.Find("tbSubchain3Name", true)[0].Text);
                    edit.Controls.Find("btOK", true).OfType<Button>().Single().PerformClick();
                }
                Assert.Equal("rose-shop-3-2", lists[1].SubchainList.Single(r => r.Rank == CrownListSubchainRank.Row3Subchain2).Name);
            });
        }

        /// <summary>
        /// A PC crown list as the download stores it: row 1 and row 2 of columns 1 and 2, completed by PcCrownListValue.CompleteChain.
        /// </summary>
        private static string DownloadedPcCrownList(DBKey key)
        {
            string uuid = BCrownList.NewUUID(key);
            var cells = new[] { CrownListSubchainRank.Row1Subchain1, CrownListSubchainRank.Row1Subchain2, CrownListSubchainRank.Row2Subchain1, CrownListSubchainRank.Row2Subchain2 };
            BCrownList.Insert(key, new List<MCrownList> { RENNOTIA.Bll.ModelService.PcCrownListValue.CompleteChain(new MCrownList { Extraideauuid = uuid, ExtraideaId = 110141, Planuuid = "p1",
                CpcPlanId = 11, Groupuuid = "g1", GroupId = 21, DeviceType = (int)DeviceType.CPC, SubchainList = cells.Select(r => new MCrownListSubchain { Extraideauuid = uuid,
                    Rank = r, Name = "rose-" + (int)r, Url = "http://www.example.com/" + (int)r }).ToList() }) }, null);
            return uuid;
        }

        /// <summary>
        /// The mouse on a PC crown list's column 1 cell gives it the column's names and URLs as its tooltip.
        /// </summary>
        [Fact]
        public void PcCrownList_CellTooltipShowsTheColumnsLinks()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownList();
                MyApplication.C_PCCrownList = tab;
                DownloadedPcCrownList(Open(8004605, tab));
                tab.Loading();
                UiThread.WaitFor(() => tab.myDGV_PCCrownList.RowCount == 1);
                typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tab.myDGV_PCCrownList,
                    new object[] { new DataGridViewCellEventArgs(tab.myDGV_PCCrownList.Columns["C_Col1"].Index, 0) });
                string tip = tab.myDGV_PCCrownList["C_Col1", 0].ToolTipText;
                tab.FindForm().Close();
                Assert.Equal("rose-1 http://www.example.com/1\r\nrose-7 http://www.example.com/7\r\n", tip);
            });
        }

        /// <summary>
        /// The PC crown list's column edit of column 3 of a downloaded list keeps the names and URLs typed in rows 1 and 2, for the upload.
        /// </summary>
        [Fact]
        public void PcCrownList_ColumnEditOfADownloadedListKeepsRow2()
        {
            UiThread.Run(() =>
            {
                DBKey key = Melrorix.Tests.Windows.Tabs.TabAccount.Seed(8004606);
                List<MCrownList> lists = BCrownList.GetExtraideaByIDs(key, new List<string> { DownloadedPcCrownList(key) });
                using (var edit = new MyPCCrownListColumnEdit(CrownListPageType.Column3, lists))
                {
                    edit.Show();
                    edit.Controls.Find("rdTextAndUrl", true).OfType<RadioButton>().Single().Checked = true;
                    foreach (string box in new[] { "1Name", "1Url", "2Name", "2Url" })
                    {
                        edit.Controls.Find("tbSubchain" + box, true)[0].Text = box.EndsWith("Url") ? "http://www.example.com/3-" + box : "rose-3-" + box;
                    }
                    edit.Controls.Find("btOK", true).OfType<Button>().Single().PerformClick();
                }
                Assert.Equal("rose-3-2Name http://www.example.com/3-2Url", string.Join(" ", lists[0].SubchainList.Where(r => r.Rank == CrownListSubchainRank.Row2Subchain3).Select(r => r.Name + " " + r.Url)));
                // Tagged for the upload as the tab tags it, which sends the cell.
                RENNOTIA.Bll.ModelService.PcCrownListValue.GetTag(lists[0]);
                Assert.Equal(OnlineType.Update, lists[0].Tag);
                Assert.Equal("rose-3-2Name", MyModelConvert.ModelCrownListToCrownListType(lists, true)[0].crownListRowList[1].col3Name);
            });
        }

        /// <summary>
        /// 确定 on an empty step 2: the refusal's text (and whether its label may grow as wide as it), read before the step is cancelled.
        /// </summary>
        private static (string Text, bool Fits) Refusal(Control tab, Button add, KeyValuePair<Type, Action<Form>> step1, Type step2)
        {
            (string Text, bool Fits) shown = (null, false);
            RunWizard(add, step1, new KeyValuePair<Type, Action<Form>>(step2, f =>
            {
                f.Controls.Find("btOK", true).OfType<Button>().First().PerformClick();
                Control label = f.Controls.Find("label_Warning", true)[0];
                shown = (label.Text, TextRenderer.MeasureText(label.Text, label.Font).Width <= label.MaximumSize.Width);
                Cancel(f);
            }));
            tab.FindForm().Close();
            return shown;
        }

        [Fact]
        public void PCCrownCommonKeyword_AddWizard_RefusalShowsItsMessage()
        {
            UiThread.Run(() =>
            {
                var tab = new MyPCCrownCommonKeyword();
                MyApplication.C_PCCrownCommonKey = tab;
                Open(8002606, tab);
                var refusal = Refusal(tab, AddButton(tab), Step<MyPCCrownCommonKeywordAdds>(Next), typeof(MyPCCrownCommonKeywordAdds2));
                Assert.StartsWith("行名称不能为空，请填写。 出错处:第1行名称", refusal.Text);
                Assert.True(refusal.Fits);
            });
        }

        [Fact]
        public void MobileCrownList_AddWizard_RefusalShowsItsMessage()
        {
            UiThread.Run(() =>
            {
                var tab = new MyMobileCrownList();
                MyApplication.C_MobileCrownList = tab;
                Open(8002607, tab);
                Assert.StartsWith("请填写文字部分 出错处:", Refusal(tab, tab.Controls.Find("button_add", true).OfType<Button>().First(), Step<MyMobileCrownListAdds>(Next), typeof(MyMobileCrownListAdds2)).Text);
            });
        }

        /// <summary>
        /// Step 1 of the PC and the mobile idea wizard leaves out the groups that hold an idea of its device: plan 春季计划,
        /// whose one group has one, is not offered.
        /// </summary>
        [Fact]
        public void SuperCrownidea_AddWizards_Step1LeaveOutGroupsWithAnIdea()
        {
            foreach (DeviceType device in new[] { DeviceType.PC, DeviceType.Mobile })
            {
                UiThread.Run(() =>
                {
                    Control tab = device == DeviceType.PC ? (Control)(MyApplication.C_PCSuperCrownidea = new MySuperCrownidea()) : MyApplication.C_MobileSuperCrownidea = new MyMobileSuperCrownidea();
                    DBKey key = Open(device == DeviceType.PC ? 8002609 : 8002610, tab);
                    BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = BSuperCrownidea.NewUUID(key), Planuuid = "p1", CpcPlanId = 11,
                        Groupuuid = "g1", GroupId = 21, DeviceType = (int)device, Style = SuperCrownideaStyle.NormalStyle, Tag = OnlineType.Add,
                        SubchainList = new List<MSuperCrownideaSubchain>(), PicList = new List<MSuperCrownideaPic>() } });
                    int plans = -1;
                    Action<Form> step1 = f =>
                    {
                        plans = ((TreeView)f.Controls.Find("TV_AccountSummary", true)[0]).Nodes[0].Nodes.Count;
                        Cancel(f);
                    };
                    RunWizard(tab.Controls.Find("btAdd", true).OfType<Button>().Single(), device == DeviceType.PC ? Step<MySuperextraideaAdds>(step1) : Step<MyMobileSuperextraideaAdds>(step1));
                    Assert.Equal(0, plans);
                    tab.FindForm().Close();
                });
            }
        }

        /// <summary>
        /// Step 1 of the PC and the mobile crown list wizard leaves out the groups that hold a list of its device: plan
        /// 春季计划, whose one group has one, is not offered.
        /// </summary>
        [Fact]
        public void CrownList_AddWizards_Step1LeaveOutGroupsWithAList()
        {
            foreach (DeviceType device in new[] { DeviceType.PC, DeviceType.Mobile })
            {
                UiThread.Run(() =>
                {
                    Control tab = device == DeviceType.PC ? (Control)(MyApplication.C_PCCrownList = new MyPCCrownList()) : MyApplication.C_MobileCrownList = new MyMobileCrownList();
                    DBKey key = Open(device == DeviceType.PC ? 8002611 : 8002612, tab);
                    BCrownList.Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = BCrownList.NewUUID(key), Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                        DeviceType = (int)device, Tag = OnlineType.Add, SubchainList = new List<MCrownListSubchain>() } });
                    int plans = -1;
                    Action<Form> step1 = f =>
                    {
                        plans = ((TreeView)f.Controls.Find("TV_AccountSummary", true)[0]).Nodes[0].Nodes.Count;
                        Cancel(f);
                    };
                    RunWizard(tab.Controls.Find("button_add", true).OfType<Button>().First(), device == DeviceType.PC ? Step<MyPcCrownListAdds>(step1) : Step<MyMobileCrownListAdds>(step1));
                    Assert.Equal(0, plans);
                    tab.FindForm().Close();
                });
            }
        }

        /// <summary>
        /// A complete PC idea as the check wants it: a description of at least 72 bytes, sub-chains 1-3 (4 may stay empty)
        /// and both activities with name and URL, the list's first row names only, rows 2-4 name and URL, the picture and
        /// its URL. Saved, and its grid row shows its texts.
        /// </summary>
        [Fact]
        public void PcSuperCrownidea_AddWizard_SavesCompleteIdeaTheGridShows()
        {
            UiThread.Run(() =>
            {
                var tab = new MySuperCrownidea();
                MyApplication.C_PCSuperCrownidea = tab;
                DBKey key = Open(8002608, tab);

                RunWizard(tab.Controls.Find("btAdd", true).OfType<Button>().Single(),
                    Step<MySuperextraideaAdds>(Next),
                    Step<MySuperextraideaAdds2>(f => Fill(f, new[] { "pbPic" }, "btOK", SuperCrownBoxes(true))));

                Assert.Single(BSuperCrownidea.GetExtraideaByGroupuuid(key, "g1"));
                tab.FindForm().Close();

                // The tab opened again loads it into its grid.
                var grid = new MySuperCrownidea();
                MyApplication.C_PCSuperCrownidea = grid;
                Melrorix.Tests.Windows.Tabs.TabAccount.Show(grid);
                grid.Loading();
                UiThread.WaitFor(() => grid.myDGV_superCrownidea.RowCount == 1);
                System.Data.DataRow row = BSuperCrownidea.GetTableALL(key, new List<SqlSort>(), BSuperCrownidea.superCrownIdeaIndexList.ToArray()).Rows[0];
                Assert.Equal("花品第1号", row["Subchain1Name"]);
                Assert.Equal("花品第6号", row["Activity2Name"]);
                Assert.Equal("花品第26号", row["Row4Column5Name"]);
                grid.FindForm().Close();
            });
        }

        /// <summary> The PC idea's boxes and texts, as the check wants them (with the description or without). </summary>
        private static string[] SuperCrownBoxes(bool description)
        {
            var boxes = new List<string> { "tbPicUrl", "http://www.example.com/pic" };
            if (description)
            {
                boxes.AddRange(new[] { "tbDescription", SuperCrownDescription });
            }
            for (int i = 1; i <= 26; i++)
            {
                boxes.AddRange(new[] { "tbName" + i, "花品第" + i + "号", "tbUrl" + i, i >= 7 && i <= 11 ? string.Empty : "http://www.example.com/" + i });
            }
            return boxes.ToArray();
        }

        private const string SuperCrownDescription = "鲜花速递当日送达品质保证欢迎选购各种鲜花礼品花篮蛋糕";

        /// <summary>
        /// The PC idea's 描述 typed in step 2 stays through 上一步 and 下一步 twice, and is saved.
        /// </summary>
        [Fact]
        public void PcSuperCrownidea_AddWizard_BackThenNextTwiceKeepsTheDescription()
        {
            UiThread.Run(() =>
            {
                var tab = new MySuperCrownidea();
                MyApplication.C_PCSuperCrownidea = tab;
                DBKey key = Open(8002614, tab);

                RunWizard(tab.Controls.Find("btAdd", true).OfType<Button>().Single(), BackThenNextTwice<MySuperextraideaAdds, MySuperextraideaAdds2>(
                    f => f.Controls.Find("tbDescription", true)[0].Text = SuperCrownDescription,
                    f => Fill(f, new[] { "pbPic" }, "btOK", SuperCrownBoxes(false))));

                Assert.Equal(SuperCrownDescription, BSuperCrownidea.GetExtraideaByGroupuuid(key, "g1").Single().Description);
                tab.FindForm().Close();
            });
        }
    }
}
