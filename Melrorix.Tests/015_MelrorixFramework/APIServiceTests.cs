using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Melrorix.Framework;
using Xunit;

namespace Melrorix.Tests.Framework
{
    public class APIServiceTests
    {
        [APIMetadata("/api/v2/cpcplan/getCpcPlanByCpcPlanId")]
        public class PlanRequest : RequestBase
        {
            public PlanBody body { get; set; }
        }

        public class PlanBody
        {
            public long[] cpcPlanIds { get; set; }
        }

        public class PlanData
        {
            public string name { get; set; }
        }

        private static Response<PlanData> Post(string reply, out string path, out string body)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            try
            {
                var served = Task.Run(() =>
                {
                    var context = http.GetContext();
                    var seen = new[] { context.Request.Url.AbsolutePath, new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd() };
                    var bytes = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                    return seen;
                });
                IAPIService api = new APIService { HostUrl = "http://127.0.0.1:" + port };
                var request = new PlanRequest { body = new PlanBody { cpcPlanIds = new long[] { 7 } } };
                request.header.username = "user";
                request.header.adType = 2;
                var response = api.Post<PlanData>(request);
                path = served.Result[0];
                body = served.Result[1];
                return response;
            }
            finally
            {
                http.Close();
            }
        }

        [Fact]
        public void Post_SendsHeaderAndBodyToTheMetadataPath()
        {
            string path, body;
            var response = Post("{\"status\":0,\"desc\":\"success\",\"failures\":[],\"data\":{\"name\":\"春季\"}}", out path, out body);

            Assert.Equal("/api/v2/cpcplan/getCpcPlanByCpcPlanId", path);
            Assert.Contains("\"header\":{\"username\":\"user\",\"adType\":2}", body);
            Assert.Contains("\"body\":{\"cpcPlanIds\":[7]}", body);
            Assert.Equal("春季", response.data.name);
            Assert.False(response.IsSystemFailure || response.IsBizFailure);
        }

        [Fact]
        public void Post_FailureReplies()
        {
            string path, body;
            var biz = Post("{\"status\":1,\"desc\":\"failure\",\"failures\":[{\"code\":\"8\",\"message\":\"wrong password\"}]}", out path, out body);
            Assert.True(biz.IsBizFailure);
            Assert.False(biz.IsSystemFailure);
            Assert.Equal(8, biz.failures[0].code);
            Assert.Equal("wrong password", biz.failures[0].message);

            var system = Post("{\"status\":100,\"desc\":\"busy\"}", out path, out body);
            Assert.True(system.IsSystemFailure);
            Assert.Null(system.data);
        }
    }
}
