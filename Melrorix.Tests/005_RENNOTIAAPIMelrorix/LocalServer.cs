using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AdPlatformStandIn;
using RENNOTIA.API.Melrorix.Common;

namespace Melrorix.Tests.APIMelrorix
{
    /// <summary>
    /// One HttpListener on 127.0.0.1 (a free port) for the whole run. It becomes the P4P host
    /// before anything reads MyConfig, answers /getkey.do itself and every other request with the
    /// reply the running test set for its path.
    /// </summary>
    public static class LocalServer
    {
        public class Request
        {
            public string Path, Body, SoapAction, ClientVersion;
        }

        public static readonly string Url;
        public static readonly List<Request> Requests = new List<Request>();
        private static readonly Dictionary<string, string> replies = new Dictionary<string, string>();
        private static readonly HttpListener listener = new HttpListener();

        static LocalServer()
        {
            Url = "http://127.0.0.1:" + StandIn.FreePort();
            URLConsts.DAPHNE_URL = Url;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Sets the reply for a path and clears the recorded requests.
        /// </summary>
        public static void Reply(string path, string body)
        {
            lock (replies)
            {
                replies[path] = body;
                Requests.Clear();
            }
        }

        private static void Serve()
        {
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string path = context.Request.Url.AbsolutePath;
                string reply;
                lock (replies)
                {
                    if (path == "/getkey.do")
                    {
                        reply = "k";
                    }
                    else
                    {
                        Requests.Add(new Request() { Path = path, Body = body, SoapAction = context.Request.Headers["SOAPAction"], ClientVersion = context.Request.Headers["ClientVersion"] });
                        replies.TryGetValue(path, out reply);
                    }
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply ?? string.Empty);
                context.Response.ContentType = body.StartsWith("<") ? "text/xml; charset=utf-8" : "application/json;charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// A SOAP 1.1 reply with the given ResHeader content and body content.
        /// </summary>
        public static string Soap(string resHeader, string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<soap:Header><ResHeader xmlns=\"http://api.melrorix.com/sem/common/v1\">" + resHeader + "</ResHeader></soap:Header>"
                + "<soap:Body>" + body + "</soap:Body></soap:Envelope>";
        }
    }

    /// <summary>The ad platform stand-in (stubs/AdPlatformStandIn) on a free port of 127.0.0.1.</summary>
    public static class StandIn
    {
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>What the data file beside the tests holds.</summary>
        public static Store Data()
        {
            return Store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.json"));
        }

        /// <summary>Starts the stand-in on store; with pointClient, the client's address file beside the tests names it.</summary>
        public static StandInServer Start(Store store, bool pointClient)
        {
            var server = new StandInServer(FreePort(), store);
            if (pointClient)
            {
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl"),
                    "<cfg><P4PUri>" + server.BaseUrl + "</P4PUri><MobileUri>" + server.BaseUrl + "/sdk</MobileUri></cfg>");
            }
            server.Start();
            return server;
        }
    }
}
