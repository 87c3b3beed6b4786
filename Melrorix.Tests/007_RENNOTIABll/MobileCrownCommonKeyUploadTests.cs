using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Xunit;

namespace Melrorix.Tests.Bll
{
    /// <summary>
    /// A mobile crown common key tagged as the download tags it, edited as its tab does it, then selected by the upload.
    /// </summary>
    [Collection("AccountDatabase")]
    public class MobileCrownCommonKeyUploadTests
    {
        [Fact]
        public void EditedKey_IsUploadedAsUpdate_ThenUnchanged()
        {
            // MyUploadService builds the API clients, which keep the P4P host they first see: the local server first.
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            string dir = Path.Combine(Path.GetTempPath(), "bll007mc_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            var key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
            BMobileCrownCommonKey.Insert(key, new MCrownCommonKey
            {
                Extraideauuid = "m1", ExtraideaId = 41, Planuuid = "p1", Groupuuid = "g1", DeviceType = (int)DeviceType.Mobile,
                Tag = OnlineType.LocalCreated, LocalState = ErrorCode.OK, Pause = false, PauseBackup = false, CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = new List<MCrownCommonKeySubchain> { new MCrownCommonKeySubchain { Extraideauuid = "m1", Subchainuuid = "s1", Rank = CrownCommonKeySubchainRank.Page1Name, Name = "鲜花", NameBackup = "鲜花" } },
                PicList = new List<MCrownCommonKeyPic>()
            });

            // the tab's pause edit (UpdatePause)
            MCrownCommonKey edited = BMobileCrownCommonKey.GetExtraideaByID(key, "m1");
            edited.Pause = true;
            edited.PauseTag = (edited.Pause == edited.PauseBackup) ? ColumnState.NORMAL : ColumnState.UPDATE;
            MobileCrownCommonKeyValue.GetTag(edited);
            BMobileCrownCommonKey.Update(key, new List<MCrownCommonKey> { edited });

            var plans = new List<MPlan> { new MPlan { Planuuid = "p1" } };
            Assert.Equal(new[] { "m1" }, BCrownCommonKey.GetUploaduuids(key, new List<string> { "p1" }, new List<string>(), OnlineType.更新, DeviceType.Mobile, 0));
            Assert.Single(BMobileCrownCommonKey.GetUploadExtraideas(key, plans, new List<string>(), new List<string>()));

            Melrorix.Windows.MyUploadService.UpdateCrownCommonKeywordAfterUpload(key, BCrownCommonKey.GetUploadExtraideas(key, new List<string> { "m1" }), DeviceType.Mobile, false);
            Assert.Equal(OnlineType.UNCHANGED, BMobileCrownCommonKey.GetExtraideaByID(key, "m1").Tag);
            Assert.Empty(BMobileCrownCommonKey.GetUploadExtraideas(key, plans, new List<string>(), new List<string>()));
        }

        /// <summary>
        /// The upload sends the picture the mobile crown common key wizard stores for page 2 (its Tab2) in the key's second row.
        /// </summary>
        [Fact]
        public void WizardsPage2Picture_IsSentInRow2()
        {
            var commonKey = new MCrownCommonKey { DeviceType = (int)DeviceType.Mobile, SubchainList = new List<MCrownCommonKeySubchain>(),
                PicList = new List<MCrownCommonKeyPic> { new MCrownCommonKeyPic { PicType = CrownCommonKeyPicType.Tab2, Pic = "p2.jpg", PicUrl = "http://flowers.example/p2" } } };
            var rows = Melrorix.Windows.MyModelConvert.ModelMobileCrownCommonkeyToCrownCommonkeyType(new List<MCrownCommonKey> { commonKey }, false)[0].crownCommonKeyRowList;
            Assert.Equal("http://flowers.example/p2", rows[1].picVisitUrl);
        }

        /// <summary>
        /// A delete that the platform answers with a system failure and no failure list deletes nothing: the key
        /// stays in the local store and is counted failed.
        /// </summary>
        [Fact]
        public void DeleteAnsweredWithASystemFailure_KeepsTheKey()
        {
            DBKey key = Melrorix.Tests.StartUp.MaterialStyle.MaterialStyleAccount.Seed();
            var business = Caliburn.Micro.IoC.Get<RENNOTIA.Bll.Interfaces.ICrownCommonKeyMobileBusiness>();
            business.InsertList(key, new[] { new RENNOTIA.Model.Entity.CrownCommonKey { UUID = "k1", Id = 31, Planuuid = "p1", Groupuuid = "g1", DeviceType = DeviceType.Mobile,
                SubchainList = new List<RENNOTIA.Model.Entity.CrownCommonKeySubchain>(), PicList = new List<RENNOTIA.Model.Entity.CrownCommonKeyPic>() } });
            // The API host that Program.Main points the container's client at.
            Caliburn.Micro.IoC.Get<Melrorix.Framework.IAPIService>().HostUrl = Melrorix.Tests.APIMelrorix.LocalServer.Url;
            Melrorix.Tests.APIMelrorix.LocalServer.Reply("/api/v2/crowncommonkey/deleteCrownCommonKey", "{\"status\":100,\"desc\":\"timeout\"}");
            var uploader = new Melrorix.StartUp.Core.Transfer.Upload.MobileCrownCommonkeyUploader(new MAccountState(Melrorix.Tests.StartUp.MaterialStyle.MaterialStyleAccount.AccountId, BAccount.CurrentAdType),
                business.GetListByUUIDs(key, new[] { "k1" }).Cast<RENNOTIA.Model.Entity.CrownCommonKey>().ToList(), false);
            UploadCompleteEventArgs done = null;
            uploader.OnCompleted += (sender, e) => done = e;
            uploader.OnRunTimeFailed += (sender, e) => Assert.True(false, e.ErrMessage);

            uploader.Delete();

            Assert.Equal("网络或系统错误", done.Failedlist.Single().itemResult);
            Assert.Equal(1, done.FailedCount);
            Assert.Single(business.GetListByUUIDs(key, new[] { "k1" }));
        }
    }
}
