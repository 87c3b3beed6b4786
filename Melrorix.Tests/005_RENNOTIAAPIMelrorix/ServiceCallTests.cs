using System.Collections.Generic;
using System.Linq;
using Melrorix.Framework;
using Newtonsoft.Json.Linq;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.API.Melrorix.CpcPlanService;
using RENNOTIA.API.Melrorix.KRService;
using RENNOTIA.API.Melrorix.Request.Account;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.APIMelrorix
{
    [Collection("LocalServer")]
    public class ServiceCallTests
    {
        public ServiceCallTests()
        {
            Assert.NotNull(LocalServer.Url);
        }

        private static MyAuthHeader Header()
        {
            return new MyAuthHeader() { UserName = "u1", Password = "pw", MyRole = MyRole.客户 };
        }

        [Fact]
        public void SoapWrapper_SendsAuthHeader_ParsesResHeaderAndResult()
        {
            LocalServer.Reply("/sem/sms/v1/KRService", LocalServer.Soap(
                "<desc>success</desc><oprs>1</oprs><quota>9</quota><status>0</status>",
                "<ns:getKRBySeedWordsResponse xmlns:ns=\"https://api.melrorix.com/sem/sms/v1\"><seedWordKRResultTypes><seedWord>花</seedWord>"
                + "<krResultTypes><word>鲜花</word><broadPV>120</broadPV><flags>1</flags><flags>3</flags></krResultTypes></seedWordKRResultTypes></ns:getKRBySeedWordsResponse>"));
            SeedWordKRResultType[] result = null;

            MyResHeader header = new ServiceKR().GetKRBySeedWord(Header(), new[] { "花" }, new FilterType() { deviceType = 2 }, ref result);

            Assert.False(header.IsFail);
            Assert.Equal("success", header.desc);
            Assert.Equal(9, header.quota);
            Assert.Equal("鲜花", result[0].krResultTypes[0].word);
            Assert.Equal(new[] { 1, 3 }, result[0].krResultTypes[0].flags);
            LocalServer.Request request = LocalServer.Requests.Single();
            Assert.Equal("\"https://api.melrorix.com/sem/sms/v1/KRService/getKRBySeedWords\"", request.SoapAction);
            Assert.Equal(MyConfig.ClientVersion, request.ClientVersion);
            Assert.Contains("<soap:Header><AuthHeader xmlns=\"http://api.melrorix.com/sem/common/v1\">", request.Body);
            Assert.Contains("<username>u1</username>", request.Body);
            Assert.Contains("<password>" + new ApiGetPassword().GeneratePwd("u1", "pw") + "</password>", request.Body);
            Assert.Contains("<getKRBySeedWordsRequest xmlns=\"https://api.melrorix.com/sem/sms/v1\"><seedWords xmlns=\"\">花</seedWords>", request.Body);
            Assert.Contains("<deviceType>2</deviceType>", request.Body);
        }

        [Fact]
        public void SoapWrapper_FailuresInResHeader_MakeItFail()
        {
            LocalServer.Reply("/sem/sms/v1/KRService", LocalServer.Soap(
                "<desc>failure</desc><failures><code>8</code><message>wrong password</message></failures><status>1</status>",
                "<getKRBySeedWordsResponse xmlns=\"https://api.melrorix.com/sem/sms/v1\" />"));
            SeedWordKRResultType[] result = null;

            MyResHeader header = new ServiceKR().GetKRBySeedWord(Header(), new[] { "花" }, new FilterType(), ref result);

            Assert.True(header.IsFail);
            Assert.Equal(8, header.failures.Single().code);
        }

        [Fact]
        public void JsonApi_PostsHeaderAndBodyToItsPath_ReadsData()
        {
            LocalServer.Reply("/api/v2/account/getAccountInfo", "{\"status\":0,\"desc\":\"success\",\"failures\":[],\"data\":{\"accountInfoType\":{\"accountid\":42,\"balance\":10.5,\"budget\":100}}}");
            IAPIService api = new APIService() { HostUrl = LocalServer.Url };

            var response = new AccountAPI(api, new LogService()).GetAccountInfo(new GetAccountInfoRequest() { header = Header().ConvertRequestHeader() });

            Assert.False(response.IsSystemFailure || response.IsBizFailure);
            Assert.Equal(42, response.data.accountInfoType.accountid);
            Assert.Equal(100, response.data.accountInfoType.budget);
            JObject sent = JObject.Parse(LocalServer.Requests.Single().Body);
            Assert.Equal("u1", (string)sent["header"]["username"]);
            // A header of 网页搜索推广 (Web, the ad type a header holds unset) says 2.
            Assert.Equal(2, (int)sent["header"]["adType"]);
        }
    
        [Fact]
        public void SoapTypedWrapper_SendsOnlySpecifiedValues_AndTakesBackTheReply()
        {
            LocalServer.Reply("/api/v2/cpcplan/updateCpcPlan", "{\"status\":0,\"failures\":[],\"data\":{\"cpcPlanTypes\":[{\"cpcPlanId\":5,\"cpcPlanName\":\"p\",\"budget\":30.5}]}}");
            var plans = new[] { new CpcPlanType() { cpcPlanId = 5, cpcPlanIdSpecified = true, budget = 99, pause = true, pauseSpecified = true } };

            MyResHeader header = new ServiceCpcPlan().UpdatePlan(Header(), ref plans);

            Assert.False(header.IsFail);
            JObject sent = (JObject)JObject.Parse(LocalServer.Requests.Single().Body)["body"]["cpcPlanTypes"][0];
            Assert.Equal(5, (long)sent["cpcPlanId"]);
            Assert.True((bool)sent["pause"]);
            Assert.Null(sent["budget"]);
            Assert.Equal(30.5, plans[0].budget);
            Assert.True(plans[0].budgetSpecified);
        }

        [Fact]
        public void PlanList_CarriesEachPlansPause()
        {
            LocalServer.Reply("/api/v2/cpcplan/getAllCpcPlan", "{\"status\":0,\"failures\":[],\"data\":{\"cpcPlanTypes\":[{\"cpcPlanId\":1,\"cpcPlanName\":\"a\",\"pause\":false},{\"cpcPlanId\":2,\"cpcPlanName\":\"b\",\"pause\":true}]}}");

            new ServiceCpcPlan().GetAllPlan(Header(), out List<MPlan> plans);

            Assert.Equal(new[] { false, true }, plans.Select(p => p.Pause));
        }

        [Fact]
        public void SuperCrownKeysById_SendsTheIds_AndFillsTheKeywords()
        {
            LocalServer.Reply("/api/v2/supercrownkey/getSuperCrownKeysById", "{\"status\":0,\"failures\":[],\"data\":{\"cpcSuperCrownKeyType\":[{\"cpcId\":7}]}}");
            RENNOTIA.API.Melrorix.Request.SuperCrownKey.CpcSuperCrownKeyType[] keywords = null;

            new SuperCrownKeyAPI(new APIService() { HostUrl = LocalServer.Url }, new LogService()).GetSuperCrownKeysById(Header(), new long[] { 7 }, 1, ref keywords);

            Assert.Equal(7, (long)JObject.Parse(LocalServer.Requests.Single().Body)["body"]["cpcIds"][0]);
            Assert.Equal(7, keywords.Single().cpcId);
        }

        [Fact]
        public void AgentAccounts_FailedReply_KeepsTheFailure()
        {
            LocalServer.Reply("/api/v2/admin/getAccountsByAgent", "{\"status\":2,\"desc\":\"密码错误\",\"failures\":[{\"code\":8,\"message\":\"密码错误\"}],\"data\":null}");
            List<MUser> users = null;

            MyResHeader header = new ServiceAdmin().GetUserInfo(new MyAuthHeader() { AgentName = "a1", Password = "pw", MyRole = MyRole.Agent }, ref users);

            Assert.True(header.IsFail);
            Assert.Equal(8, header.failures.Single().code);
        }
    }
}
