using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The PC (and mobile) super crown keyword tab on a test database (TabAccount), driven through its 删除 button. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class SuperCrownKeywordTabTests
    {
        /// <summary>
        /// 删除 of a keyword bought again (it carries the keyword's id) and the uploaded one together, on the PC and the mobile tab:
        /// the bought copy leaves the store, the uploaded one stays tagged Delete for the upload.
        /// </summary>
        [Fact]
        public void Delete_RemovesTheBoughtCopyAndMarksTheUploadedOne()
        {
            foreach (DeviceType device in new[] { DeviceType.PC, DeviceType.Mobile })
            {
                UiThread.Run(() =>
                {
                    bool pc = device == DeviceType.PC;
                    DBKey key = TabAccount.Seed(pc ? 8000074 : 8000075);
                    Func<OnlineType, MSuperCrownkeyword> keyword = tag => new MSuperCrownkeyword
                    {
                        Keyworduuid = BSuperCrownkeyword.NewUUID(key), KeywordId = 501, Cpc = "红玫瑰", Planuuid = "p1", CpcPlanId = 11, Groupuuid = "g1", GroupId = 21,
                        DeviceType = (int)device, Tag = tag, Price = 2, PriceBackup = 2, CreateTime = DateTime.Now, UpdateTime = DateTime.Now
                    };
                    MSuperCrownkeyword uploaded = keyword(OnlineType.None), bought = keyword(OnlineType.Add);
                    BSuperCrownkeyword.Insert(key, new List<MSuperCrownkeyword> { uploaded, bought });
                    Func<string, MSuperCrownkeyword> stored = uuid => (pc ? BSuperCrownkeyword.GetKeywordByUuiDs(key, new List<string> { uuid })
                        : BMobileSuperCrownkeyword.GetKeywordByUuiDs(key, new List<string> { uuid })).SingleOrDefault();

                    var tab = pc ? (MaterialListControl)new MySupercrownkeyword() : new MyMobileSupercrownkeyword();
                    Form form = TextReplaceTests.Show(tab);
                    (pc ? (Action)((MySupercrownkeyword)tab).Loading : ((MyMobileSupercrownkeyword)tab).Loading)();
                    var grid = (DataGridView)tab.Controls.Find(pc ? "myDGV_supercrownkeywords" : "myDGV_MobileSupercrownkeywords", true)[0];
                    WaitFor(() => grid.RowCount == 2);
                    grid.SelectAll();
                    Application.DoEvents();
                    var delete = (Button)tab.GetType().GetField("button_delete", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab);
                    using (TabHandlerTests.AnswerDialogs())
                    {
                        delete.PerformClick();
                    }
                    Assert.Null(stored(bought.Keyworduuid));
                    Assert.Equal(1, grid.RowCount);
                    Assert.EndsWith("/1", ((Label)tab.GetType().GetField("lbCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tab)).Text);
                    Assert.Equal(OnlineType.Delete, stored(uploaded.Keyworduuid).Tag);
                    grid.ClearSelection();
                    form.Dispose();
                });
            }
        }
    }
}
