/*
 * Starts the desktop application as a single instance guarded by a named mutex; a second launch
 * only shows a message box. The first instance sets up log4net, HTTP defaults and a certificate
 * policy, and installs the VC++ 10 runtime if it is missing. It then starts tracing and push
 * binding, registers two SQLite functions, and moves staged files into place: native DLLs into the
 * x86/x64 folders, Update.exe, and the Excel templates into DB\Template. Next it builds the IoC
 * container and runs the main form. Afterward it stops tracing and, if an update was requested,
 * launches Update.exe; the finally block closes the mutex whether or not startup throws.
 */
using Autofac;
using log4net;
using log4net.Config;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Common;
using Melrorix.Framework;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using TraceFramework;

namespace Melrorix.StartUp
{
    static class Program
    {
        /// <summary>
        /// Set by the Mutex constructor in the static initializer below: true only if this process
        /// created the named mutex, which decides first-instance behaviour in Main.
        /// </summary>
        private static bool createdNew;

        /// <summary>
        /// Created with initiallyOwned true during static initialization, before Main runs; the
        /// name is system-wide, so a process that opens an existing mutex gets createdNew false.
        /// </summary>
        private static Mutex instance = new Mutex(true, "2921a201-f54f-4c9c-a647-bd3998232086", out createdNew);

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // Logging is configured first so every later step, including the failure paths of
                // InstallVCRedist and InitTrace, can write through MyApplication.logError; the
                // config file is read from the executable's directory, not the working directory.
                XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Melrorix.LogConfig.xml")));
                MyApplication.logError = LogManager.GetLogger("errorLog");
                MyApplication.logInfo = LogManager.GetLogger("infoLog");

                // These process-wide HTTP settings must be in place before any request below (the
                // VC++ download and service calls), since they apply to connections created
                // afterward.
                ServicePointManager.DefaultConnectionLimit = 1000;
                ServicePointManager.Expect100Continue = false;
                CertificateUtils.SetCertificatePolicy();

                if (createdNew)
                {
                    InstallVCRedist();
                    InitTrace();

                    SQLiteFunction.RegisterFunction(typeof(SQLiteCollation_PinYin));
                    SQLiteFunction.RegisterFunction(typeof(SQLiteCollation_CpcLength));


                    // Clears leftover files from the application root; CheckAndMoveDLL below
                    // places the current SG.Security.dll in the architecture-specific folders
                    // instead.
                    DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SG.Security.dll"));
                    DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SG.Security.lib"));
                    DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp\\melrorix.cab"));

                    // Each staged file with an 86_ or 64_ prefix moves into x86 or x64 with the
                    // prefix stripped, replacing any existing copy; a file that is not staged
                    // leaves the folder untouched.
                    CheckAndMoveDLL("86_SG.Security.dll", "x86");
                    CheckAndMoveDLL("64_SG.Security.dll", "x64");
                    CheckAndMoveDLL("86_SQLite.Interop.dll", "x86");
                    CheckAndMoveDLL("64_SQLite.Interop.dll", "x64");

                    // A staged Temp\Update.exe replaces the root Update.exe; file_cur_name is kept
                    // because the same file is launched after the form closes when an update is
                    // requested.
                    var file_tmp = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp\\Update.exe"));
                    var file_cur_name = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.exe");
                    if (file_tmp.Exists)
                    {
                        var file_cur = new FileInfo(file_cur_name);
                        if (file_cur.Exists)
                        {
                            file_cur.Delete();
                        }
                        file_tmp.MoveTo(file_cur_name);
                    }

                    CheckImportTempFiles();

                    MyApplication.DownUser = new System.Collections.Generic.List<long>();
                    MyApplication.EditModel = new MyEdit();

                    // Hooked before any form exists: ThreadException with CatchException mode
                    // catches UI-thread exceptions so they are logged instead of ending the app,
                    // while UnhandledException covers other threads.
                    Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

                    // The container that IoC.Get resolves from (Bootstrapper fills the same one for the WPF shell).
                    var container = ContainerConfig.Build(typeof(Program).Assembly);
                    container.Resolve<IAPIService>().HostUrl = URLConsts.DAPHNE_URL;
                    // Caliburn.Micro lookups go to the Autofac container: a null or whitespace key
                    // resolves by service type, and any other key uses a keyed registration.
                    Caliburn.Micro.IoC.GetInstance = (service, key) => string.IsNullOrWhiteSpace(key) ? container.Resolve(service) : container.ResolveKeyed(key, service);

                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    var mf = new MyMainForm(args);
                    // An update accepted on the splash ends the form's construction before its window is built.
                    if (!mf.RunUpdate)
                    {
                        Application.Run(mf);
                    }
                    // Runs whether the form ran or construction stopped for an update, so the push
                    // binding made by InitTrace is removed in both cases.
                    StopTrace();
                    if (mf.RunUpdate)
                    {
                        var file = new FileInfo(file_cur_name);
                        if (file.Exists)
                        {
                            Process.Start(file_cur_name);
                        }
                    }
                }
                else
                {
                    // Reached when another process already holds the named mutex; nothing else
                    // starts, and the process exits through finally.
                    MessageBox.Show("该软件同时只能运行一个", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            finally
            {
                // Runs for first and second instances alike and closes this process's handle to
                // the mutex.
                instance.Close();
                instance = null;
            }
        }

        static void CheckAndMoveDLL(string fileName, string dirName)
        {
            var file_tmp = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
            if (file_tmp.Exists)
            {
                var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dirName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // Strips the three-character prefix, e.g. 86_SQLite.Interop.dll becomes
                // SQLite.Interop.dll inside x86; a name shorter than three characters would throw
                // here.
                var file_cur_name = fileName.Substring(3);
                DeleteFile(Path.Combine(path, file_cur_name));
                file_tmp.MoveTo(Path.Combine(path, file_cur_name));
            }
        }
        static void DeleteFile(string fileName)
        {
            var file = new FileInfo(fileName);
            if (file.Exists)
            {
                file.Delete();
            }
        }

        /// <summary>
        /// Ensures DB and DB\Template exist, then moves both Excel templates from the application
        /// root into DB\Template, overwriting older copies; a template absent from the root is
        /// skipped.
        /// </summary>
        static void CheckImportTempFiles()
        {
            var dbpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB");
            var DBfile = new DirectoryInfo(dbpath);
            if (!DBfile.Exists)
                DBfile.Create();
            var path = Path.Combine(dbpath, "Template");
            var folder = new DirectoryInfo(path);
            if (!folder.Exists)
            {
                folder.Create();
            }
            MoveTempFile(path, "批量新增.xlsx");
            MoveTempFile(path, "批量修改.xlsx");
        }

        static void MoveTempFile(string tempPath, string filename)
        {
            var filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
            var file = new FileInfo(filepath);
            if (!file.Exists)
                return;

            var filetemppath = Path.Combine(tempPath, filename);
            var filetemp = new FileInfo(filetemppath);
            if (filetemp.Exists)
            {
                filetemp.Delete();
            }
            File.Move(filepath, filetemppath);
        }

        private static void StopTrace()
        {
            try
            {
                // Unbinds with the device id in both arguments, as Bind does in InitTrace;
                // failures are only logged so tracing still stops.
                var dv = TraceUtil.GetDeviceId();
                if (!string.IsNullOrEmpty(dv))
                {
                    new ServiceNotify().UnBind(dv, dv);
                }
            }
            catch (Exception e)
            {
                MyApplication.logError.ErrorFormat("消息推送取消绑定失败，错误：{0}", e.Message);
            }
            // Closes the UseTime measurement begun by TracePerformanceReStart in InitTrace before
            // the trace session itself ends.
            TraceUtil.TracePerformanceOver("UseTime");
            TraceUtil.Stop();
        }

        private static void InitTrace()
        {
            // The version code from the local config feeds both the trace session and the push
            // binding below.
            var cfg = Setting.ReadConfig();
            TraceUtil.Start("YOUR_TRACE_APP_KEY", 3, cfg.VersionCode, "RalveDor", MyConfig.UrlGetPara, MyConfig.TraceConfigUrl);
            TraceUtil.TracePerformanceReStart("UseTime");
            try
            {
                var dv = TraceUtil.GetDeviceId();
                if (!string.IsNullOrEmpty(dv))
                {
                    new ServiceNotify().Bind(dv, dv, cfg.VersionCode);
                }
            }
            catch (Exception e)
            {
                MyApplication.logError.ErrorFormat("消息推送绑定失败，错误：{0}", e.Message);
            }
        }



        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            var ex = e.ExceptionObject as Exception;
            // Records the crash in tracing and the error log; this handler does not otherwise
            // respond to the exception.
            TraceUtil.TraceCrash(ex);
            if (MyApplication.logError.IsErrorEnabled)
                MyApplication.logError.ErrorFormat("未捕获的Non-UI异常:{0}-O:{1}-M:{2}-S:{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var ex = e.Exception;
            // UI-thread exceptions are traced as exceptions rather than crashes, because
            // CatchException mode lets the application continue after this handler.
            TraceUtil.TraceException("未处理的UI异常", ex);
            if (MyApplication.logError.IsErrorEnabled)
                MyApplication.logError.ErrorFormat("未捕获的UI异常:{0}-O:{1}-M:{2}-S:{3}", ex.Message, ex.Source, ex.TargetSite, ex.StackTrace);
        }
        #region VC++ Redistribution

        static bool IfVC10Installed()
        {
            // Chooses the subkey from the running process's bitness, e.g. a 32-bit process checks
            // ...\VCRedist\x86.
            var regKey = string.Format("SOFTWARE\\Microsoft\\VisualStudio\\10.0\\VC\\VCRedist\\x{0}",
                                       Environment.Is64BitProcess ? 64 : 86);
            // Opens the 32-bit registry view so the same key location is read whatever the process
            // bitness.
            using (var localMachine = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                                                              Microsoft.Win32.RegistryView.Registry32))
            using (var vc10Key = localMachine.OpenSubKey(regKey))
            {
                // Returns true only when the Installed value exists and equals 1; a missing key or
                // value means not installed.
                if (vc10Key != null && vc10Key.GetValue("Installed") != null)
                {
                    var installed = (int) vc10Key.GetValue("Installed");
                    return installed == 1;
                }
                return false;
            }
        }

        private static void InstallVCRedist()
        {
            var vcRedistInstalled = IfVC10Installed();
            if (vcRedistInstalled)
            {
                return;
            }
            try
            {
                var fileName = string.Format("vcredist_x{0}.exe", Environment.Is64BitProcess ? 64 : 86);

                // Each run downloads into a new GUID-named folder under the temp path, so an
                // earlier download never collides with this one.
                var destPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(destPath);
                var dest = Path.Combine(destPath, fileName);
                using (var wc = new WebClient())
                    wc.DownloadFile("http://redist.example/guanjia/soft/" + fileName, dest);
                // Runs the installer quietly without restart and blocks until it finishes; a
                // non-zero exit code or any exception is only logged, and startup carries on.
                using (Process proc = Process.Start(dest, "/install /quiet /norestart"))
                {
                    proc.WaitForExit();

                    int exitCode = proc.ExitCode;

                    if (exitCode != 0)
                        MyApplication.logError.ErrorFormat("VC++ Runtime 安装失败，错误码：{0}", exitCode);
                }
            }
            catch (Exception ex)
            {
                MyApplication.logError.ErrorFormat("VC++ Runtime 安装失败，错误信息：{0}", ex.Message);
            }
        }

        #endregion
    }
}
