using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using Melrorix.Windows;
using Melrorix.Windows.MyControl;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Model;
using Xunit;
using static Melrorix.Tests.Windows.UiThread;

namespace Melrorix.Tests.Windows.Tabs
{
    /// <summary>
    /// The group binds of the mobile crown common keyword tab: what the bind dialog hands back is stored
    /// through the business and counted in the grid's GroupCount cell. Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class MobileCrownCommonKeyBindTests
    {
        [Fact]
        public void UpdateBind_StoresTheGroupAndCountsIt()
        {
            UiThread.Run(() =>
            {
                const long accountId = 8000031;
                // The container that Program.Main sets up (the tab asks it for the mobile crown common key business).
                var container = Melrorix.StartUp.ContainerConfig.Build(typeof(Melrorix.StartUp.ContainerConfig).Assembly);
                Caliburn.Micro.IoC.GetInstance = (service, name) => string.IsNullOrWhiteSpace(name) ? container.Resolve(service) : container.ResolveKeyed(name, service);
                DBKey key = TabAccount.Seed(accountId);
                Caliburn.Micro.IoC.Get<ICrownCommonKeyMobileBusiness>().InsertList(key, new[] { new CrownCommonKey { UUID = "k1", Id = 31, Planuuid = "p1", Groupuuid = "g1",
                    DeviceType = RENNOTIA.Model.MelrorixEnum.DeviceType.Mobile, SubchainList = new List<CrownCommonKeySubchain>(), PicList = new List<CrownCommonKeyPic>() } });

                // The state the account tree and the main window give the tab.
                var main = (MyMainForm)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(MyMainForm));
                GC.SuppressFinalize(main);
                main.SearchCondition = "全部物料";
                main.SearchText = string.Empty;
                MyApplication.C_MainForm = main;
                MyApplication.C_Search = new MySearch();
                var tab = new MyMobileCrownCommonKeyword { Dock = DockStyle.Fill };
                // Wide enough for all the columns: Mono's grid scrolling to its first cell can wait on the X server forever.
                var form = new Form { Width = 3000, Height = 600 };
                form.Controls.Add(tab);
                MyApplication.C_TabBar = new Melrorix.MyControl.MyControl.TabControlBar { Dock = DockStyle.Top };
                form.Controls.Add(MyApplication.C_TabBar);
                form.Show();
                tab.Loading();
                DataGridView grid = tab.myDGV_CommonKeywords;
                WaitFor(() => grid.RowCount == 1);
                grid.Rows[0].Selected = true;
                Application.DoEvents();
                Assert.Equal("0个推广组", grid["C_GroupCount", 0].FormattedValue);

                // What the bind dialog hands back when 品牌词 is chosen.
                tab.GetType().GetMethod("UpdateBind", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab,
                    new object[] { new[] { new BinderModel { Level = MaterialStyleGrpLevel.Group, Id = 21, UUID = "g1" } } });

                Assert.Equal("1个推广组", grid["C_GroupCount", 0].FormattedValue);
                Assert.Equal("1个推广组", tab.Controls.Find("btBind", true).Single().Text);
                // The dialog opens again with that group chosen.
                var bound = (IEnumerable<string>)tab.GetType().GetMethod("GetGroupUUIDs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tab, new object[] { null });
                Assert.Equal(new[] { "g1" }, bound.ToArray());
                grid.ClearSelection();
                form.Dispose();
            });
        }
    }
}
