/*
 * Caliburn.Micro bootstrapper that uses an Autofac container as the framework's service locator
 * and does startup housekeeping before showing MainViewModel. Configure builds the container
 * first, then resolves the log service and sets the API host URL. Later steps depend on both:
 * InitTrace appends to _hostUrl, and every failure path logs through _logService. OnStartup runs
 * these steps in order: the instance check, the runtime install, tracing, file moves in the base
 * directory, exception hooks, the ShowLogo dialog and finally the root view. CleanUpdate sets
 * _updatePath, the dialog's update event sets RunUpdate on the resolved MelrorixContext, and
 * OnExit reads both to launch Update.exe before ending the process.
 */
using Autofac;

using Caliburn.Micro;
using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;
using Newtonsoft.Json;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.API.Melrorix.CpcGrpService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Controls;
using Melrorix.Controls.Extensions;
using Melrorix.Framework;
using Melrorix.StartUp.Interfaces;
using Melrorix.StartUp.Messages;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using TraceFramework;

namespace Melrorix.StartUp
{
    public class Bootstrapper : BootstrapperBase
    {
        /// <summary>
        /// Passed to TraceUtil.Start and ClientStateMonitor.Start; APP_NAME is also the process
        /// name used to find other running instances.
        /// </summary>
        private const string APP_KEY = "YOUR_APP_KEY";
        private const string APP_NAME = "RalveDor";
        private const int PLATFORM = 3;

        private IContainer _container;
        private ILogService _logService;
        /// <summary>
        /// Set by CleanUpdate to Update.exe in the base directory and read by OnExit; it stays null
        /// until CleanUpdate has run.
        /// </summary>
        private string _updatePath;
        /// <summary>
        /// Set in ConfigureAPI; InitTrace builds its client info address from it, so Configure must
        /// have run first.
        /// </summary>
        private string _hostUrl;

        public Bootstrapper()
            : base(true)
        {
            Initialize();
        }

        protected override void Configure()
        {
            // ConfigureLog and ConfigureAPI both resolve services from _container, so the
            // container has to be built before them.
            ConfigureIoc();
            ConfigureLog();
            ConfigureAPI();
        }

        private void ConfigureLog()
        {
            // Loads log4net settings from the application configuration before the log service is
            // resolved.
            log4net.Config.XmlConfigurator.Configure();
            _logService = _container.Resolve<ILogService>();
        }

        private void ConfigureAPI()
        {
            IAPIService apiService = _container.Resolve<IAPIService>();
            _hostUrl = URLConsts.DAPHNE_URL;
            apiService.HostUrl = _hostUrl;
        }

        private void ConfigureIoc()
        {
            // Builds the container from the assemblies Caliburn.Micro lists in AssemblySource, the
            // same set it searches for views and view models.
            _container = ContainerConfig.Build(AssemblySource.Instance.ToArray());
        }

        /// <summary>
        /// Caliburn.Micro's lookup hook: a blank key resolves by type alone, otherwise by key and
        /// type. Anything unregistered throws instead of returning null, and the message names the
        /// key, or the type name when the key is null.
        /// </summary>
        protected override object GetInstance(Type service, string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                if (_container.IsRegistered(service))
                    return _container.Resolve(service);
            }
            else
            {
                if (_container.IsRegisteredWithKey(key, service))
                    return _container.ResolveKeyed(key, service);
            }

            throw new Exception(string.Format("不能根据该规则解析任何对象 {0}.", key ?? service.Name));
        }

        protected override IEnumerable<object> GetAllInstances(Type service)
        {
            // Autofac answers a request for IEnumerable<service> with every registration of that
            // type, or an empty sequence when there are none.
            return _container.Resolve(typeof(IEnumerable<>).MakeGenericType(service)) as IEnumerable<object>;
        }

        protected override void BuildUp(object instance)
        {
            // Fills the settable properties of an instance that was created outside the container.
            _container.InjectProperties(instance);
        }

        protected override void OnStartup(object sender, StartupEventArgs e)
        {
            try
            {
                // These steps run in a fixed order; any exception skips the rest and lands in the
                // catch, which logs it, shows the message and stack, and exits.
                KillExistProcess();
                InstallVCRedist();
                InitTrace();
                InitClientStateMonitor();
                CleanNativeDLL();
                CleanUpdate();
                CheckImportTempFiles();
                HandleWinformException();

                // ShowDialog blocks until the dialog closes. An OK result goes through OnExit,
                // which ends the process with Environment.Exit, so the root view is then never
                // shown.
                using (ShowLogo logo = new ShowLogo())
                {
                    logo.UpdateEvent += new EventHandler(UpdateEventHandler);
                    if(logo.ShowDialog()==System.Windows.Forms.DialogResult.OK)
                    {
                        this.OnExit(this, EventArgs.Empty);
                    }
                }

                // Command-line arguments reach the main view model through a static property set
                // before the view is displayed.
                MainViewModel.Args = e.Args;
                DisplayRootViewFor<MainViewModel>();
            }
            catch (Exception ex)
            {
                _logService.Error("程序启动失败", ex);
                MessageBox.Show("程序启动失败:" + ex.Message + "\r\n错误堆栈:" + ex.StackTrace);
                OnExit(this, EventArgs.Empty);
            }
        }

        private void KillExistProcess()
        {
            // GetProcessesByName also returns this process, so a count above one means another
            // instance is running. For example, with two found, Yes kills the one whose Id differs
            // from ours, and No exits this process with code 0.
            Process[] processes = Process.GetProcessesByName(APP_NAME);
            if (processes.Count() > 1)
            {
                var result = System.Windows.MessageBox.Show("您的推广管家正在运行，是否重新启动？", "提示", MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (result == MessageBoxResult.Yes)
                {   //关闭全部另外的推广管家
                    foreach (var p in processes)
                    {
                        if (p.Id != Process.GetCurrentProcess().Id)
                        {
                            p.Kill();
                        }
                    }
                }
                else
                {
                    Environment.Exit(0);
                }
            }
        }

        private void UpdateEventHandler(object sender,EventArgs args)
        {
            // The update flag is set only when Update.exe already sits in the base directory,
            // which is where CleanUpdate moves a staged copy.
            FileInfo fileInfo = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.exe"));
            if (fileInfo.Exists)
            {
                MelrorixContext _context = _container.Resolve<MelrorixContext>();
                _context.RunUpdate = true;
            }
        }

        protected override void OnExit(object sender, EventArgs e)
        {
            // Notification unbinding and trace shutdown happen before the updater starts and the
            // process ends.
            StopTrace();

            //退出时启动升级程序
            MelrorixContext _context = _container.Resolve<MelrorixContext>();
            // The updater starts only when both the flag is set and the file exists;
            // Environment.Exit follows in every case.
            if(_context.RunUpdate && new FileInfo(_updatePath).Exists)
                Process.Start(_updatePath);

            Environment.Exit(0);
        }

        private void HandleWinformException()
        {
            // WinForms thread exceptions go to Application_ThreadException instead of the default
            // error dialog, and the AppDomain hook logs exceptions not caught on any thread.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        private void InitTrace()
        {
            // The same configured version code is used for tracing and for the notification
            // binding.
            var cfg = Setting.ReadConfig();
            string paraInfo = _hostUrl + "/clientInfo.do";
            TraceUtil.Start(APP_KEY, PLATFORM, cfg.VersionCode, APP_NAME, paraInfo, "https://fuwu.example/guanjia/TraceConfig.json");
            // Starts the UseTime timer that StopTrace closes and reports in minutes.
            TraceUtil.TracePerformanceReStart("UseTime");
            // A binding failure is logged and does not stop startup; the device Id is passed as
            // both identifiers to Bind.
            try
            {
                string deviceId = TraceUtil.GetDeviceId();
                if (!string.IsNullOrEmpty(deviceId))
                {
                    ServiceNotify sn = new ServiceNotify();
                    sn.Bind(deviceId, deviceId, cfg.VersionCode);
                }
            }
            catch (Exception ex)
            {
                _logService.Error("消息推送绑定失败", ex);
            }
        }

        private void InitClientStateMonitor()
        {
            // Gives the monitor the command executor's ExcecuteCommand method as its callback.
            TraceFramework.ClientStateMonitor.Start(APP_KEY, 3, RENNOTIA.API.Melrorix.MyConfig.ClientVersion, APP_NAME, RENNOTIA.API.Melrorix.MyConfig.ClientStateReportUrl, Core.ServerCommandExecutor.GetInstance().ExcecuteCommand);
        }

        private void StopTrace()
        {
            // Mirrors the binding in InitTrace; a failure is only logged, so tracing still stops
            // afterwards.
            try
            {
                string deviceId = TraceUtil.GetDeviceId();
                if (!string.IsNullOrEmpty(deviceId))
                {
                    ServiceNotify sn = new ServiceNotify();
                    sn.UnBind(deviceId, deviceId);
                }
            }
            catch (Exception ex)
            {
                _logService.Error("消息推送取消绑定失败", ex);
            }
            TraceUtil.TracePerformanceOver("UseTime", TimeTypes.Minute);
            TraceUtil.Stop();
        }

        protected override void OnUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            //标记为处理
            e.Handled = true;

            var exeception = e.Exception;
            TraceUtil.TraceException("未处理系统异常[WPF]", exeception);
            _logService.Error("未处理系统异常[WPF]:", e.Exception);
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, and in that case the cast yields null.
            var exeception = e.ExceptionObject as Exception;
            TraceUtil.TraceCrash(exeception);
            _logService.Error("未处理系统异常[DOMAIN]:", exeception);
        }

        void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            var exeception = e.Exception;
            TraceUtil.TraceException("未处理系统异常[Winform]", exeception);
            _logService.Error("未处理系统异常[Winform]:", exeception);
        }

        private void CheckImportTempFiles()
        {
            // Creates DB and DB\Template under the base directory if they are missing, then moves
            // the two Excel templates into Template.
            var dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB");
            var dbPathInfo = new DirectoryInfo(dbPath);
            if (!dbPathInfo.Exists)
            {
                dbPathInfo.Create();
            }

            var tempPath = Path.Combine(dbPath, "Template");
            var tempPathInfo = new DirectoryInfo(tempPath);
            if (!tempPathInfo.Exists)
            {
                tempPathInfo.Create();
            }

            MoveTempFile(tempPath, "批量新增.xlsx");
            MoveTempFile(tempPath, "批量修改.xlsx");
        }

        private void MoveTempFile(string tempPath, string filename)
        {
            // Does nothing when the source is missing. An existing copy at the destination is
            // deleted first because File.Move throws when the target exists.
            var oldAddFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
            if (!new FileInfo(oldAddFile).Exists) return;

            var newAddfFile = Path.Combine(tempPath, filename);
            var newFileInfo = new FileInfo(newAddfFile);
            if (newFileInfo.Exists)
            {
                newFileInfo.Delete();
            }
            File.Move(oldAddFile, newAddfFile);
        }

        private void CleanUpdate()
        {
            // A staged Temp\Update.exe replaces Update.exe in the base directory. _updatePath is
            // set whether or not a staged file exists, and move errors are logged rather than
            // thrown.
            FileInfo tempUpdateInfo = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp\\Update.exe"));  //临时保存的路径
            _updatePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Update.exe");  //移动到的新路径
            if (tempUpdateInfo.Exists)
            {
                try
                {
                    FileInfo updateInfo = new FileInfo(_updatePath);
                    if (updateInfo.Exists)
                        updateInfo.Delete();

                    tempUpdateInfo.MoveTo(_updatePath);
                }
                catch (Exception ex)
                {
                    _logService.Error(ex);
                }
            }
        }

        private void CleanNativeDLL()
        {
            // Removes leftover files first, then moves the prefixed native DLLs into x86 or x64
            // folders under the base directory.
            DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SG.Security.dll"));
            DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SG.Security.lib"));
            DeleteFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Temp\\melrorix.cab"));

            CheckAndMoveDLL("86_SG.Security.dll", "x86");
            CheckAndMoveDLL("64_SG.Security.dll", "x64");
            CheckAndMoveDLL("86_SQLite.Interop.dll", "x86");
            CheckAndMoveDLL("64_SQLite.Interop.dll", "x64");

        }

        private void CheckAndMoveDLL(string fileName, string dirName)
        {
            FileInfo fileInfo = new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName));
            if (!fileInfo.Exists) return;

            string dirPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dirName);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            // Both prefixes are three characters long, so Substring(3) removes them; for example,
            // 86_SQLite.Interop.dll becomes x86\SQLite.Interop.dll.
            var newFile = fileName.Substring(3);
            // Any existing target is cleared first because FileInfo.MoveTo fails when the
            // destination exists.
            DeleteFile(Path.Combine(dirPath, newFile));
            fileInfo.MoveTo(Path.Combine(dirPath, newFile));
        }

        private void DeleteFile(string fileName)
        {
            // A missing file is ignored and a failed delete is only logged, so one locked file
            // does not stop startup.
            var fileInfo = new FileInfo(fileName);
            if (fileInfo.Exists)
            {
                try
                {
                    fileInfo.Delete();
                }
                catch (Exception ex)
                {
                    _logService.Error("删除文件失败，fileName:" + fileName, ex);
                }
            }
        }

        private void InstallVCRedist()
        {
            // Runs only when the registry check finds no runtime for this process's bitness; for
            // example, a 64-bit process downloads vcredist_x64.exe.
            if (!IfVC10Installed())
            {
                try
                {
                    var vc10Name = string.Format("vcredist_x{0}.exe", System.Environment.Is64BitProcess ? 64 : 86);
                    // A new GUID-named folder under the temp path keeps this download apart from
                    // any earlier files.
                    var tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                    Directory.CreateDirectory(tempPath);
                    var tempFilePath = Path.Combine(tempPath, vc10Name);
                    HttpUtil.DownloadFile("https://fuwu.example/guanjia/soft/" + vc10Name, tempFilePath);
                    // Startup waits for the quiet install to finish. A non-zero exit code is
                    // logged only, and any exception is caught, so startup continues either way.
                    var installProcess = Process.Start(tempFilePath, "/install /quiet /norestart");  //启动外部程序
                    installProcess.WaitForExit();
                    var errorCode = installProcess.ExitCode;
                    if (errorCode != 0)
                    {
                        _logService.ErrorFormat("VC++ Runtime 安装失败，错误码：{0}", errorCode);
                    }
                }
                catch (Exception ex)
                {
                    _logService.Error("VC++ Runtime 安装失败", ex);
                }
            }
        }

        private bool IfVC10Installed()
        {
            // Reads the 32-bit registry view at the path for the process's bitness; the result is
            // true only when an Installed value exists and equals 1.
            var key = string.Format(@"SOFTWARE\Microsoft\VisualStudio\10.0\VC\VCRedist\x{0}", System.Environment.Is64BitProcess ? 64 : 86);
            using (var localKey = RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(key))
            {
                if (localKey != null && localKey.GetValue("Installed") != null)
                {
                    return (int)localKey.GetValue("Installed") == 1;
                }
            }
            return false;
        }

    }
}
