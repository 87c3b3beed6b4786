// Tests of the ad platform stand-in (stubs/AdPlatformStandIn, not the real service): a split
// account download through the client's own API classes, and an upload that the next download returns.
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
    /// <summary>Starts the stand-in on a free port of 127.0.0.1 and points the client's address file at it.</summary>
    public class StandInFixture : IDisposable
    {
        public StandInServer Server { get; private set; }

        public StandInFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port;
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "20180209.XMl"),
                "<cfg><P4PUri>" + url + "</P4PUri><MobileUri>" + url + "/sdk</MobileUri></cfg>");
            Server = new StandInServer(port, Store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-data.json")));
            Server.Start();
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public class StandInDownloadTests : IClassFixture<StandInFixture>
    {
        public StandInDownloadTests(StandInFixture fixture)
        {
        }

        private static MyAuthHeader User(string password)
        {
            return new MyAuthHeader { UserName = "user01", Password = password, RememberPassword = true, MyRole = MyRole.客户 };
        }

        /// <summary>Runs the client's split download and returns the unzipped CSV of each file type.</summary>
        private static Dictionary<ServiceAccountSplitDownload.DownType, string> Download(MyAuthHeader header)
        {
            var files = new Dictionary<ServiceAccountSplitDownload.DownType, string>();
            var done = new ManualResetEvent(false);
            MyResHeader result = null;
            var service = new ServiceAccountSplitDownload();
            service.AsyncDownCallback += (res, args) =>
            {
                if (args.ProgressType == EnumProgressType.SINGLE_SET_END)
                {
                    var file = (ServiceAccountSplitDownload.UnzipedFile)args.Data;
                    files[file.Type] = File.ReadAllText(file.FileName, Encoding.GetEncoding("GB2312"));
                }
                if (args.ProgressType == EnumProgressType.COMPLETE)
                {
                    result = res;
                    done.Set();
                }
            };
            service.BeginFileDownLoad(header, new long[0], new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true });
            Assert.True(done.WaitOne(60000));
            Assert.False(result.IsFail);
            return files;
        }

        private static string[] Row(string csv, string id)
        {
            return csv.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(',')).First(r => r.Contains(id));
        }

        [Fact]
        public void Download_carries_the_account_and_returns_an_uploaded_keyword_price()
        {
            var files = Download(User("user-pass"));
            Assert.Contains("8000001", files[ServiceAccountSplitDownload.DownType.Account]);
            string[] header = files[ServiceAccountSplitDownload.DownType.KeyWord].Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(',');
            int price = Array.IndexOf(header, "关键词出价");
            Assert.Equal("2.1", Row(files[ServiceAccountSplitDownload.DownType.KeyWord], "110111")[price]);

            var keywords = new[] { new CpcType { cpcId = 110111, cpcIdSpecified = true, price = 3.3, priceSpecified = true } };
            Assert.False(new ServiceCpc().UpdateCpc(User("user-pass"), ref keywords).IsFail);

            files = Download(User("user-pass"));
            Assert.Equal("3.3", Row(files[ServiceAccountSplitDownload.DownType.KeyWord], "110111")[price]);
        }

        [Fact]
        public void A_wrong_password_gets_the_password_error()
        {
            string fileId = null;
            var res = new ServiceAccountSplitDownload().GetAccountFileId(User("wrong"), new long[0], new DataDownLoadType { IsKwdDown = true }, ref fileId);
            Assert.True(res.IsFail);
            Assert.Equal(8, res.failures[0].code);
        }
    }
}
