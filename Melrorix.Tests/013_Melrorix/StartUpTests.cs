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
                    return form.GetType().Name + ":" + (Caliburn.Micro.IoC.Get<Melrorix.Framework.ILogService>() != null);
                Thread.Sleep(200);
            }
            return "not shown" + (error == null ? "" : ": " + error);
        }

        public bool CloseMainWindow(int seconds)
        {
            Form form = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MyMainForm");
            form.Invoke(new Action(form.Close));
            return thread.Join(seconds * 1000) && error == null;
        }
    }

    public class StartUpTests
    {
        [Fact]
        public void ProgramMainOpensTheMainWindowAndEndsWhenItCloses()
        {
            AppDomain domain = AppDomain.CreateDomain("melrorix", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var runner = (ProgramRunner)domain.CreateInstanceAndUnwrap(typeof(ProgramRunner).Assembly.FullName, typeof(ProgramRunner).FullName);
                runner.Start();
                Assert.Equal("MyMainForm:True", runner.WaitForMainWindow(120));
                Assert.True(runner.CloseMainWindow(60));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Assert.True(File.Exists(Path.Combine(baseDir, "Log", "info.log")));
            Assert.True(File.Exists(Path.Combine(baseDir, "DB", "Template", "批量新增.xlsx")));
        }
    }
}
