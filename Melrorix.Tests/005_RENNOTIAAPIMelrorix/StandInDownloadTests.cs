// The client's own API and start classes against the ad platform stand-in (stubs/AdPlatformStandIn, not the real
// service): a split account download, an upload that the next download returns, keyword research and the region
// table the start loads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using AdPlatformStandIn;
using Melrorix.Tests.APIMelrorix;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.CpcService;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;

namespace Melrorix.Tests.Stubs
{
    /// <summary>
    /// Starts the stand-in on a free port of 127.0.0.1, points the client's address file at it, and loads the
    /// client's classes in an application domain of their own, so that they read their addresses from that file
    /// whatever other tests of the run set before.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        public StandInServer Server { get; private set; }
        /// <summary>What the stand-in holds, which a test changes as the platform would.</summary>
        public Store Store { get; private set; }
        public ClientRunner Client { get; private set; }
        private readonly AppDomain domain;

        public StandInFixture()
        {
            Store = StandIn.Data();
            Server = StandIn.Start(Store, true);
            domain = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            Client = (ClientRunner)domain.CreateInstanceAndUnwrap(typeof(ClientRunner).Assembly.FullName, typeof(ClientRunner).FullName);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            Server.Dispose();
        }
    }

    /// <summary>The client's calls, run inside the fixture's application domain.</summary>
    public class ClientRunner : MarshalByRefObject
    {
        private static MyAuthHeader User(string password)
        {
            return new MyAuthHeader { UserName = "user01", Password = password, RememberPassword = true, MyRole = MyRole.客户 };
        }

        /// <summary>Runs the client's split download and returns the unzipped CSV of each file type.</summary>
        public Dictionary<string, string> Download(string password, bool inputStyles = false)
        {
            var files = new Dictionary<string, string>();
            var done = new ManualResetEvent(false);
            MyResHeader result = null;
            var service = new ServiceAccountSplitDownload();
            service.AsyncDownCallback += (res, args) =>
            {
                if (args.ProgressType == EnumProgressType.SINGLE_SET_END)
                {
                    var file = (ServiceAccountSplitDownload.UnzipedFile)args.Data;
                    files[file.Type.ToString()] = File.ReadAllText(file.FileName, Encoding.GetEncoding("GB2312"));
                }
                if (args.ProgressType == EnumProgressType.COMPLETE)
                {
                    result = res;
                    done.Set();
                }
            };
            service.BeginFileDownLoad(User(password), new long[0], new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true, IsInputStyleDown = inputStyles });
            if (!done.WaitOne(60000) || result.IsFail)
            {
                throw new InvalidOperationException("the download did not complete");
            }
            return files;
        }

        public bool UpdatePrice(string password, long cpcId, double price)
        {
            var keywords = new[] { new CpcType { cpcId = cpcId, cpcIdSpecified = true, price = price, priceSpecified = true } };
            return !new ServiceCpc().UpdateCpc(User(password), ref keywords).IsFail;
        }

        /// <summary>The words keyword research by seed word gives, as the recommendation dialog asks for them.</summary>
        public List<string> SeedWords(string seed, string excluded)
        {
            var filter = new RENNOTIA.Model.Common.MyKRQueryModel { ExcludeKeywords = new List<string> { excluded } };
            return new global::Melrorix.Windows.MyClass.SeedWordsKR(User("user-pass"), filter, new List<string> { seed }).GetKRWordsModel().Select(w => w.Word).ToList();
        }

        /// <summary>The region table as the start loads it: provinces with their cities, and two codes by name.</summary>
        public string Regions()
        {
            global::Melrorix.Windows.MyClass.UpdateConfig.LoadingCityCode();
            return string.Join(";", RegionService.GetProvinceStrCityStrDic().Select(p => p.Key + ":" + string.Join(",", p.Value))) + " " + RegionService.GetAreaToString(new[] { 1000, 2002 });
        }
    }

    [Collection("LocalServer")]
    public class StandInDownloadTests : IClassFixture<StandInFixture>
    {
        private readonly ClientRunner client;

        public StandInDownloadTests(StandInFixture fixture)
        {
            client = fixture.Client;
        }

        private static string[] Row(string csv, string id)
        {
            return csv.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(',')).First(r => r.Contains(id));
        }

        [Fact]
        public void Download_carries_the_account_and_returns_an_uploaded_keyword_price()
        {
            var files = client.Download("user-pass");
            Assert.Contains("8000001", files["Account"]);
            string[] header = files["KeyWord"].Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(',');
            int price = Array.IndexOf(header, "关键词出价");
            Assert.Equal("2.1", Row(files["KeyWord"], "110111")[price]);

            Assert.True(client.UpdatePrice("user-pass", 110111, 3.3));

            files = client.Download("user-pass");
            Assert.Equal("3.3", Row(files["KeyWord"], "110111")[price]);
        }

        [Fact]
        public void Seed_word_research_leaves_out_the_excluded_words()
        {
            Assert.Equal(new[] { "玫瑰花速递", "红玫瑰" }, client.SeedWords("玫瑰", "价格"));
        }

        [Fact]
        public void The_region_table_is_loaded_from_the_region_service()
        {
            Assert.Equal("浙江:杭州,宁波,温州;广东:广州,深圳,珠海;四川:成都,绵阳;北京: 浙江,深圳", client.Regions());
        }
    }
}
