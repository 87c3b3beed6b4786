// A stand-in for the ad platform's remote API and its mobile SDK host, for runs on this machine.
// It is not the real service: one HttpListener on 127.0.0.1:<port>, data held in memory and loaded
// from standin-data.json, every reply built from what it holds.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace AdPlatformStandIn
{
    public class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.json");
            using (var server = new StandInServer(port, Store.Load(data)))
            {
                server.Start();
                Console.WriteLine("ad platform stand-in listening on " + server.BaseUrl);
                new ManualResetEvent(false).WaitOne();
            }
        }
    }

    /// <summary>Routes each request to the plain endpoints, the SOAP services, the JSON API, the files or the SDK host.</summary>
    public class StandInServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Store store;
        private readonly Api api;

        public string BaseUrl { get; private set; }

        public StandInServer(int port, Store store)
        {
            this.store = store;
            this.api = new Api(store);
            BaseUrl = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(BaseUrl + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            ctx.Response.KeepAlive = false;
            string path = req.Url.AbsolutePath;
            var raw = new MemoryStream();
            req.InputStream.CopyTo(raw);
            string body = Encoding.UTF8.GetString(raw.ToArray());
            string host = "http://" + req.Url.Authority;
            try
            {
                lock (store)
                {
                    if (path.StartsWith("/sem/sms/v1/"))
                    {
                        Reply(ctx, "text/xml; charset=utf-8", Soap.Handle(api, host, path.Substring(12), req.Headers["SOAPAction"], body));
                    }
                    else if (path.StartsWith("/api/v2/"))
                    {
                        Reply(ctx, "application/json;charset=utf-8", api.HandleJson(host, path.Substring(8), body));
                    }
                    else if (path == "/sdk/util/upload.do")
                    {
                        Reply(ctx, "application/json;charset=utf-8", Sdk.Upload(store, host, req.ContentType, raw.ToArray()));
                    }
                    else if (path.StartsWith("/sdk/"))
                    {
                        Reply(ctx, "application/json;charset=utf-8", Sdk.Handle(store, path.Substring(4), body));
                    }
                    else if (path == "/files")
                    {
                        byte[] zip = store.GetFile(req.QueryString["fileId"], req.QueryString["fid"]);
                        if (zip == null) { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
                        Reply(ctx, "application/octet-stream", zip);
                    }
                    else if (path == "/redirect")
                    {
                        Reply(ctx, "text/html; charset=utf-8", api.BackOffice(req.QueryString["account"], req.QueryString["agent"]));
                    }
                    else if (path.StartsWith("/app/a/"))
                    {
                        byte[] pic;
                        if (!store.Pictures.TryGetValue(path.Substring(7), out pic)) { ctx.Response.StatusCode = 404; ctx.Response.Close(); return; }
                        Reply(ctx, "image/jpeg", pic);
                    }
                    else
                    {
                        Reply(ctx, "text/plain; charset=utf-8", Plain(path, req));
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(path + ": " + ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
            }
        }

        /// <summary>The plain HTTP endpoints of the API host.</summary>
        private string Plain(string path, HttpListenerRequest req)
        {
            switch (path)
            {
                case "/getkey.do":
                    return store.IssueKey(req.QueryString["username"] ?? "");
                case "/getSampleType.do":
                    {
                        var all = new JObject();
                        foreach (string id in (req.QueryString["accountids"] ?? "").Split(','))
                        {
                            var account = store.FindAccount(id);
                            if (account != null) all[id] = account["features"] ?? new JObject();
                        }
                        return new JArray(all).ToString();
                    }
                case "/accountLevelInfo.do":
                    // The limits of each kind (type) by star level, as the data file holds them.
                    return new JObject((store.Data["levelLimits"] ?? new JArray()).Select(l => new JProperty((string)l["type"], l))).ToString();
                case "/getAllRegionCityDesc.do":
                    {
                        // The data file nests cities in their provinces; the reply is flat: a province's parent is its area, a city's its province.
                        Func<JToken, JToken, JObject> region = (r, parent) => new JObject { ["id"] = r["code"], ["parentId"] = parent, ["code"] = r["code"], ["name"] = r["name"] };
                        return new JArray((store.Data["regions"] ?? new JArray()).SelectMany(p => new[] { region(p, p["area"]) }
                            .Concat((p["cities"] ?? new JArray()).Select(c => region(c, p["code"]))))).ToString();
                    }
                case "/accountLevelByIds.do":
                    {
                        var levels = new JObject();
                        foreach (string id in (req.QueryString["accountIds"] ?? "").Split(','))
                        {
                            var account = store.FindAccount(id);
                            if (account != null) levels[id] = (int)account["accountLevel"];
                        }
                        return levels.ToString();
                    }
                case "/getDynamicTime":
                    return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
                case "/clientInfo.do":
                    return "{}";
                default:
                    return "";
            }
        }

        private static void Reply(HttpListenerContext ctx, string type, string text)
        {
            Reply(ctx, type, Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext ctx, string type, byte[] bytes)
        {
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }
    }
}
