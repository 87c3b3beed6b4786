using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using TraceFramework;
using Xunit;

namespace Melrorix.Tests.Trace
{
    public class TraceUtilTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void DeviceId_StaysTheSameBetweenCalls()
        {
            string id = TraceUtil.GetDeviceId();

            Assert.Matches("^[0-9A-F]{32}$", id);
            Assert.Equal(id, TraceUtil.GetDeviceId());
        }

        [Fact]
        public void StartEventPerformanceStop_ArePostedToTheTraceUrl_AndAFailedSendDoesNotStopTheProgram()
        {
            int port = FreePort();
            var bodies = new List<string>();
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = http.GetContext();
                        lock (bodies)
                        {
                            bodies.Add(WebUtility.UrlDecode(new StreamReader(c.Request.InputStream).ReadToEnd()));
                        }
                        c.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true };
            server.Start();

            TraceUtil.Start("key", 3, "1.0.0.1", "app", "http://127.0.0.1:" + port + "/clientInfo.do", null);
            TraceUtil.TraceEvent(2001, 5);
            TraceUtil.TracePerformanceStart("Import");
            TraceUtil.TracePerformanceOver("Import", TimeTypes.S, 12);
            TraceUtil.Stop();
            http.Stop();

            Assert.Equal(4, bodies.Count);
            Assert.StartsWith("traceInfo=", bodies[0]);
            Assert.Contains("\"TraceType\":\"start\"", bodies[0]);
            Assert.Contains("\"DeviceId\":\"" + TraceUtil.GetDeviceId() + "\"", bodies[0]);
            Assert.Contains("\"Name\":\"2001\",\"Value\":5.0", bodies[1]);
            Assert.Contains("\"Name\":\"Import\"", bodies[2]);
            Assert.Contains("\"Unit\":\"S\",\"Extend\":12", bodies[2]);
            Assert.Contains("\"TraceType\":\"stop\"", bodies[3]);

            TraceUtil.Start("key", 3, "1.0.0.1", "app", "http://127.0.0.1:" + FreePort() + "/clientInfo.do", null);
            TraceUtil.TraceException("未处理的UI异常", new InvalidOperationException("x"));
            TraceUtil.Stop();
        }
    }
}
