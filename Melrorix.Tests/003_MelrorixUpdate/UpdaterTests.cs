using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Update.Line;
using Xunit;

namespace Melrorix.Tests.Updater
{
    [Collection("LocalServer")]
    public class UpdaterTests
    {
        [Fact]
        public void CheckFindsTheNewVersion_DownloadWritesTheCab_UnpackFailureIsReported()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(Path.Combine(baseDir, "20180209.XMl"), "<Config><MobileUri>http://127.0.0.1:" + port + "/sdk</MobileUri></Config>");
            string settingPath = Path.Combine(baseDir, "Setting.xml");
            string shippedSetting = File.Exists(settingPath) ? File.ReadAllText(settingPath, Encoding.Default) : null;
            File.WriteAllText(settingPath, "<Config><VersionCode>1.0.0.5</VersionCode></Config>", Encoding.Default);
            byte[] package = Encoding.ASCII.GetBytes("MSCF package bytes");
            string form = null;
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    HttpListenerContext c = http.GetContext();
                    byte[] body = package;
                    if (c.Request.Url.AbsolutePath == "/sdk/deploy/release/checkUpdate.do")
                    {
                        form = new StreamReader(c.Request.InputStream).ReadToEnd();
                        body = Encoding.UTF8.GetBytes("{\"success\":true,\"data\":{\"appVersion\":\"1.0.0.6\",\"versionCode\":6,\"releaseNote\":\"notes\",\"downloadUrl\":\"http://127.0.0.1:" + port + "/pkg.cab\"}}");
                    }
                    c.Response.ContentLength64 = body.Length;
                    c.Response.OutputStream.Write(body, 0, body.Length);
                    c.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                UpdateVersion version = UpdateConfig.Load();
                Assert.Contains("code=5", form);
                Assert.Equal("1.0.0.5", version.OldVersion);
                Assert.Equal("1.0.0.6", version.NewVersion);
                Assert.Equal("http://127.0.0.1:" + port + "/pkg.cab", version.UpdateUrl);

                var update = new Melrorix.Update.Update.Update();
                IntPtr handle = update.Handle;
                string error = null;
                update.ErrorEvent += (s, e) => error = e.ErrorInfo;
                var worker = new Thread(update.DownloadInstall);
                worker.Start(null);
                while (worker.IsAlive)
                {
                    Application.DoEvents();
                }
                Assert.Equal(package, File.ReadAllBytes(Path.Combine(baseDir, "Temp", "melrorix.cab")));
                Assert.Contains("setupapi", error);
            }
            finally
            {
                http.Stop();
                if (shippedSetting == null)
                {
                    File.Delete(settingPath);
                }
                else
                {
                    File.WriteAllText(settingPath, shippedSetting, Encoding.Default);
                }
            }
        }

        [Fact]
        public void DownloadCutOffMidway_EndsAndReportsTheError()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The package server sends the headers and part of the body, then the connection drops.
            var server = new Thread(() =>
            {
                using (Socket socket = listener.AcceptSocket())
                {
                    socket.Receive(new byte[4096]);
                    socket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100000\r\n\r\n" + new string('x', 2048)));
                    Thread.Sleep(500);
                    socket.LingerState = new LingerOption(true, 0);
                }
            }) { IsBackground = true };
            server.Start();
            UpdateVersion saved = UpdateConfig.version;
            UpdateConfig.version = new UpdateVersion { UpdateUrl = "http://127.0.0.1:" + port + "/pkg.cab" };
            try
            {
                var update = new Melrorix.Update.Update.Update();
                IntPtr handle = update.Handle;
                string error = null;
                update.ErrorEvent += (s, e) => error = e.ErrorInfo;
                var worker = new Thread(update.DownloadInstall) { IsBackground = true };
                worker.Start(null);
                DateTime end = DateTime.Now.AddSeconds(30);
                while ((worker.IsAlive || error == null) && DateTime.Now < end)
                {
                    Application.DoEvents();
                }
                Assert.False(worker.IsAlive);
                Assert.NotNull(error);
                Assert.DoesNotContain("setupapi", error);
            }
            finally
            {
                UpdateConfig.version = saved;
                listener.Stop();
            }
        }
    }
}
