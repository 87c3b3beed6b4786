using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Melrorix.Windows;
using Melrorix.Windows.InputStyle;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The input style tab's 删除 on a test database. Runs under Xvfb, in a process of its own: after InputStyleTabTests'
    /// test, whose style tabs load behind a progress dialog shown from a pool thread, a second account's seeding in the
    /// same process now and then waits out its web request's 100 s timeout under Mono.
    /// </summary>
    [Collection("LocalServer")]
    public class InputStyleDeleteTests
    {
        [Fact]
        public void DownloadedStyle_IsDeleted()
        {
            UiThread.Run(() =>
            {
                DBKey key = TabAccount.Seed(8002632);
                // A style as the download stores it: unchanged (0), with its picture entry.
                BInputStyle.Insert(key, new List<MInputStyle> { new MInputStyle { Styleuuid = "s1", StyleId = 51, MainTitle = "鲜花速递", MainTitleBackup = "鲜花速递", SubTitle = "同城送达",
                    SubTitleBackup = "同城送达", Tag = OnlineType.NoChange, PicList = new List<MInputStylePic> { new MInputStylePic { Styleuuid = "s1" } } } });
                var tab = new MyInputStyle { Dock = DockStyle.Fill };
                Form form = TabAccount.Show(tab);
                // The tab bar, whose error mark a delete updates.
                MyApplication.C_TabBar = new Melrorix.MyControl.MyControl.TabControlBar { Dock = DockStyle.Top };
                form.Controls.Add(MyApplication.C_TabBar);
                var answer = new Timer { Interval = 50 };
                answer.Tick += (s, e) => Application.OpenForms.OfType<MyMessageDialog>().Where(f => f.Visible).ToList()
                    .ForEach(f => f.Controls.Find("OK", true).OfType<Button>().FirstOrDefault()?.PerformClick());
                answer.Start();
                tab.Loading();
                WaitFor(() => tab.myDGV_InputStyle.RowCount == 1);
                tab.myDGV_InputStyle.Rows[0].Selected = true;

                // 删除 is offered (the tab took Online, 4, for unchanged) and marks the style deleted.
                WaitFor(() => tab.btDel.Enabled);
                tab.btDel.PerformClick();
                Assert.Equal(OnlineType.Delete, BInputStyle.GetInputStyleByUuids(key, new List<string> { "s1" }).Single().Tag);
                answer.Dispose();
                form.Close();
            });
        }
    }
}
