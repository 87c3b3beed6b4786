// The client's own API and start classes against the ad platform stand-in (stubs/AdPlatformStandIn, not the real
// service): a split account download, an upload that the next download returns, keyword research, a feedback picture,
// the region table the start loads, and a refused password.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AdPlatformStandIn;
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
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port;
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl"),
                "<cfg><P4PUri>" + url + "</P4PUri><MobileUri>" + url + "/sdk</MobileUri></cfg>");
            Store = Store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.json"));
            Server = new StandInServer(port, Store);
            Server.Start();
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

        /// <summary>Uploads a feedback picture and fetches it back from the address the upload gives.</summary>
        public byte[] FeedbackPicture(byte[] picture)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            File.WriteAllBytes(file, picture);
            var result = new ServiceFeedback().UploadFeedbackPic(file);
            using (var web = new WebClient())
            {
                return result.success ? web.DownloadData(result.data.cdnUrl) : null;
            }
        }

        /// <summary>The region table as the start loads it: provinces with their cities, and two codes by name.</summary>
        public string Regions()
        {
            global::Melrorix.Windows.MyClass.UpdateConfig.LoadingCityCode();
            return string.Join(";", RegionService.GetProvinceStrCityStrDic().Select(p => p.Key + ":" + string.Join(",", p.Value))) + " " + RegionService.GetAreaToString(new[] { 1000, 2002 });
        }

        public int FileIdFailureCode(string password)
        {
            string fileId = null;
            var res = new ServiceAccountSplitDownload().GetAccountFileId(User(password), new long[0], new DataDownLoadType { IsKwdDown = true }, ref fileId);
            return res.IsFail ? res.failures[0].code : 0;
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
        public void An_uploaded_feedback_picture_is_served_at_its_address()
        {
            var picture = new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x00, 0xFF };
            Assert.Equal(picture, client.FeedbackPicture(picture));
        }

        [Fact]
        public void The_region_table_is_loaded_from_the_region_service()
        {
            Assert.Equal("浙江:杭州,宁波,温州;广东:广州,深圳,珠海;四川:成都,绵阳;北京: 浙江,深圳", client.Regions());
        }

        [Fact]
        public void A_wrong_password_gets_the_password_error()
        {
            Assert.Equal(8, client.FileIdFailureCode("wrong"));
        }
    }
}
