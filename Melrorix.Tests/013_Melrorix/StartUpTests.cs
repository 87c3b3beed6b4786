using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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
        [Fact]
        public void ProgramMainOpensTheMainWindowAndEndsWhenItCloses()
        {
            // The exe's files in a folder of its own: other tests rewrite Setting.xml and 20180209.XMl beside them.
            string exeDir = Path.Combine(Path.GetTempPath(), "melrorix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(exeDir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(exeDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(exeDir, "Setting.xml"), "<Config><VersionCode>1.0.0.0</VersionCode><SystemSetting><CloseType>radio_Close</CloseType></SystemSetting></Config>");
            File.WriteAllText(Path.Combine(exeDir, "20180209.XMl"), "<cfg><P4PUri>http://127.0.0.1:9</P4PUri><MobileUri>http://127.0.0.1:9/sdk</MobileUri></cfg>");
            AppDomain domain = AppDomain.CreateDomain("melrorix", null, new AppDomainSetup { ApplicationBase = exeDir, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile });
            try
            {
                var runner = (ProgramRunner)domain.CreateInstanceAndUnwrap(typeof(ProgramRunner).Assembly.FullName, typeof(ProgramRunner).FullName);
                runner.Start();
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
    }
}
