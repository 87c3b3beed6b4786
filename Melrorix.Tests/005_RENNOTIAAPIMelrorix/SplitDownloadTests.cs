using System.Linq;
using Newtonsoft.Json.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.APIMelrorix
{
    [CollectionDefinition("LocalServer")]
    public class LocalServerCollection
    {
    }

    [Collection("LocalServer")]
    public class SplitDownloadTests
    {
        private const string Path = "/api/v2/accountsplitdownload/";

        public SplitDownloadTests()
        {
            Assert.NotNull(LocalServer.Url);
        }

        private static MyAuthHeader Header()
        {
            return new MyAuthHeader() { UserName = "u1", Password = "pw", MyRole = MyRole.客户 };
        }

        private static JObject Ok(string data)
        {
            return JObject.Parse("{\"status\":0,\"desc\":\"success\",\"failures\":[],\"data\":" + data + "}");
        }

        [Fact]
        public void ControlCalls_SendTheirBodies_AndHandBackTheData()
        {
            var service = new ServiceAccountSplitDownload();
            var type = new DataDownLoadType() { IsKwdDown = true, IsIdeaDown = true };

            LocalServer.Reply(Path + "getAccountFileId", Ok("{\"accountFileId\":\"f1\"}").ToString());
            string fileId = null;
            Assert.False(service.GetAccountFileId(Header(), new long[] { 7, 8 }, type, ref fileId).IsFail);
            Assert.Equal("f1", fileId);
            JObject body = (JObject)JObject.Parse(LocalServer.Requests.Single().Body)["body"];
            Assert.Equal(new long[] { 7, 8 }, body["cpcPlanIds"].ToObject<long[]>());
            Assert.Equal("downloadType", (string)body["opt"]["optString"][0]["key"]);
            Assert.Equal("11000000000000", (string)body["opt"]["optString"][0]["value"]);

            LocalServer.Reply(Path + "getWaitingCount", Ok("{\"waitingCount\":3}").ToString());
            int waitCount = -1;
            service.GetWaitCount(Header(), "f1", ref waitCount);
            Assert.Equal(3, waitCount);
            Assert.Equal("f1", (string)JObject.Parse(LocalServer.Requests.Single().Body)["body"]["accountFileId"]);

            LocalServer.Reply(Path + "getMaterialCount", Ok("{\"materialCount\":\"{\\\"PLAN\\\":2}\"}").ToString());
            string materialCount = null;
            service.GetMetrialCount(Header(), type, new long[] { 7 }, ref materialCount);
            Assert.Equal("{\"PLAN\":2}", materialCount);

            LocalServer.Reply(Path + "getAccountSplitFileStatus", Ok("{\"isGenerated\":1,\"accountFilePath\":\"{\\\"materialList\\\":[]}\"}").ToString());
            string files = null;
            int isGenerated = 0;
            service.GetFilelist(Header(), "f1", ref files, ref isGenerated);
            Assert.Equal(1, isGenerated);
            Assert.Equal("{\"materialList\":[]}", files);

            LocalServer.Reply(Path + "cancelTask", Ok("{\"isCanceled\":true}").ToString());
            bool isCanceled = false;
            service.CancelTask(Header(), "f1", ref isCanceled);
            Assert.True(isCanceled);
        }

        [Fact]
        public void BusinessFailure_IsFail_WithItsCode_AndLeavesTheValue()
        {
            LocalServer.Reply(Path + "getWaitingCount", "{\"status\":1,\"desc\":\"failure\",\"failures\":[{\"code\":56,\"message\":\"busy\"}]}");
            int waitCount = -1;

            MyResHeader header = new ServiceAccountSplitDownload().GetWaitCount(Header(), "f1", ref waitCount);

            Assert.True(header.IsFail);
            Assert.Equal(56, header.failures.Single().code);
            Assert.Equal(-1, waitCount);
        }

        [Fact]
        public void SystemFailure_IsFail()
        {
            LocalServer.Reply(Path + "cancelTask", "{\"status\":100,\"desc\":\"timeout\"}");
            bool isCanceled = false;

            MyResHeader header = new ServiceAccountSplitDownload().CancelTask(Header(), "f1", ref isCanceled);

            Assert.True(header.IsFail);
            Assert.Equal("timeout", header.desc);
        }
    }
}
