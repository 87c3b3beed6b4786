using System.IO;
using System.Net;
using System.Net.Sockets;
using AdPlatformStandIn;

namespace Melrorix.Tests.Windows
{
    /// <summary>
    /// Points the client's API address at the stand-in on 127.0.0.1 for the window tests (adding an
    /// account asks the API for the account's sample types). The client reads 20180209.XMl once per
    /// AppDomain; when another test has already fixed it on 127.0.0.1, the stand-in takes that port.
    /// </summary>
    internal static class LocalApi
    {
        private static StandInServer server;

        public static void Start()
        {
            lock (typeof(LocalApi))
            {
                if (server != null)
                {
                    return;
                }
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                File.WriteAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl"),
                    "<cfg><P4PUri>" + url + "</P4PUri><MobileUri>" + url + "/sdk</MobileUri></cfg>");
                url = RENNOTIA.API.Melrorix.MyConfig.Uri;
                server = new StandInServer(new System.Uri(url).Port, Store.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "standin-data.json")));
                server.Start();
            }
        }
    }
}
