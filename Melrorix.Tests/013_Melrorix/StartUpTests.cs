using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Tests.APIMelrorix;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Melrorix.Tests.StartUp
{
    /// <summary>
    /// Runs Melrorix.exe's Program.Main in an application domain of its own (it configures log4net and
    /// the static registry of the screens), on an STA thread as the exe does.
    /// </summary>
    public class ProgramRunner : MarshalByRefObject
    {
        private Thread thread;
        private Exception error;

        public void Start()
        {
            MethodInfo main = Assembly.Load("Melrorix").GetType("Melrorix.StartUp.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            thread = new Thread(() =>
            {
                try { main.Invoke(null, new object[] { new string[0] }); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Waits for the shown main window; returns its title bar text and the tabs' count.</summary>
        public string WaitForMainWindow(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end && thread.IsAlive)
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MyMainForm" && f.Visible);
                if (form != null)
                {
                    // The start is done once the data loading that Shown starts has run (closing the window from
                    // within Shown's own DoEvents is no user's step).
                    var worker = (System.ComponentModel.BackgroundWorker)form.GetType().GetField("worker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    DateTime busyBy = DateTime.Now.AddSeconds(10);
                    while (!worker.IsBusy && DateTime.Now < busyBy)
                        Thread.Sleep(20);
                    while (worker.IsBusy && DateTime.Now < end)
                        Thread.Sleep(100);
                    return form.GetType().Name + ":" + (Caliburn.Micro.IoC.Get<Melrorix.Framework.ILogService>() != null);
                }
                Thread.Sleep(200);
            }
            return "not shown" + (error == null ? "" : ": " + error);
        }

        /// <summary>Answers 确定 to the splash's update offer; returns what ended Main ("ended", or the error, or the forms left open, then closed).</summary>
        public string AcceptUpdate(int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Form offer = null;
            while (offer == null && DateTime.Now < end && thread.IsAlive)
            {
                Thread.Sleep(200);
                offer = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MyMessageDialog" && f.Visible);
            }
            if (offer == null)
                return "no offer" + (error == null ? "" : ": " + error);
            offer.Invoke(new Action(() => offer.Controls.Find("OK", true).OfType<Button>().First().PerformClick()));
            if (thread.Join(seconds * 1000))
                return error == null ? "ended" : error.ToString();
            Form[] open = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form form in open)
                form.Invoke(new Action(form.Close));
            thread.Join(seconds * 1000);
            return "running: " + string.Join(",", open.Select(f => f.GetType().Name + " " + f.Size));
        }

        /// <summary>Closes the main window; returns what ended Main ("ended", or the error, or "running").</summary>
        public string CloseMainWindow(int seconds)
        {
            Form form = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MyMainForm");
            form.Invoke(new Action(form.Close));
            return !thread.Join(seconds * 1000) ? "running" : error == null ? "ended" : error.ToString();
        }
    }

    public class StartUpTests
    {
        /// <summary>The exe's files in a folder of their own (other tests rewrite Setting.xml and 20180209.XMl beside them), its addresses at url.</summary>
        private static string ExeDir(string url)
        {
            string exeDir = Path.Combine(Path.GetTempPath(), "melrorix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(exeDir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(exeDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(exeDir, "Setting.xml"), "<Config><VersionCode>1.0.0.0</VersionCode><SystemSetting><CloseType>radio_Close</CloseType></SystemSetting></Config>");
            File.WriteAllText(Path.Combine(exeDir, "20180209.XMl"), "<cfg><P4PUri>" + url + "</P4PUri><MobileUri>" + url + "/sdk</MobileUri></cfg>");
            return exeDir;
        }

        private static ProgramRunner Start(string exeDir, out AppDomain domain)
        {
            domain = AppDomain.CreateDomain("melrorix", null, new AppDomainSetup { ApplicationBase = exeDir, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile });
            var runner = (ProgramRunner)domain.CreateInstanceAndUnwrap(typeof(ProgramRunner).Assembly.FullName, typeof(ProgramRunner).FullName);
            runner.Start();
            return runner;
        }

        [Fact]
        public void ProgramMainOpensTheMainWindowAndEndsWhenItCloses()
        {
            string exeDir = ExeDir("http://127.0.0.1:9");
            AppDomain domain = null;
            try
            {
                var runner = Start(exeDir, out domain);
                Assert.Equal("MyMainForm:True", runner.WaitForMainWindow(120));
                Assert.Equal("ended", runner.CloseMainWindow(60));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            Assert.True(File.Exists(Path.Combine(exeDir, "Log", "info.log")));
            Assert.True(File.Exists(Path.Combine(exeDir, "DB", "Template", "批量新增.xlsx")));
            Assert.False(File.Exists(Path.Combine(exeDir, "批量新增.xlsx")));
        }

        [Fact]
        public void AcceptingTheUpdateOfferedAtStartEndsMainAndStartsTheUpdater()
        {
            var store = StandIn.Data();
            AppDomain domain = null;
            string ended;
            Process started = null;
            using (var server = StandIn.Start(store, false))
            {
                store.Data["release"] = new JObject { ["appVersion"] = "1.0.0.1", ["versionCode"] = 1, ["releaseNote"] = "notes", ["downloadUrl"] = server.BaseUrl + "/melrorix.cab" };
                string exeDir = ExeDir(server.BaseUrl);
                string updater = Path.Combine(exeDir, "Update.exe");
                try
                {
                    ended = Start(exeDir, out domain).AcceptUpdate(60);
                }
                finally
                {
                    AppDomain.Unload(domain);
                }
                // Main starts Update.exe beside it; under Mono it runs as "mono <exeDir>/Update.exe".
                for (int i = 0; i < 100 && started == null; i++)
                {
                    Thread.Sleep(100);
                    started = Process.GetProcesses().FirstOrDefault(p => { try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(updater); } catch (Exception) { return false; } });
                }
                if (started != null)
                    started.Kill();
            }
            Assert.Equal("ended", ended);
            Assert.NotNull(started);
        }
    }
}
