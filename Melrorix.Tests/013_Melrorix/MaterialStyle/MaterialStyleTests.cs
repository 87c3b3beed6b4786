using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp;
using Melrorix.StartUp.Core.Models.Args;
using Melrorix.StartUp.Views.BigImage;
using Melrorix.StartUp.Views.MaterialStyle.ListComponent.Add;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Model.Model;
using Xunit;

namespace Melrorix.Tests.StartUp.MaterialStyle
{
    /// <summary>
    /// One account (plan p1 with groups g1 and g2) in a fresh data folder, signed in, with the container
    /// the program's start fills.
    /// </summary>
    internal static class MaterialStyleAccount
    {
        public const long AccountId = 8000141;

        public static DBKey Seed()
        {
            string dir = Path.Combine(Path.GetTempPath(), "style013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            Assert.NotNull(Melrorix.Tests.APIMelrorix.LocalServer.Url);
            Melrorix.Tests.StartUp.ProgramContainer.Use();

            MUser user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01", Budget = 100, domains = new[] { "example.com" } }, MyRole.User, string.Empty, false, "pwd", null);
            DBKey dbKey = BAccount.GetDBKey(AccountId);
            BPlan.Insert(dbKey, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 11, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "春季计划", CpcPlanNameBackup = "春季计划", Budget = 100, BudgetBackup = 100 } });
            BGroup.Insert(dbKey, new List<MGroup>
            {
                new MGroup { Groupuuid = "g1", GroupID = 21, CpcPlanId = 11, Planuuid = "p1", GroupName = "品牌词" },
                new MGroup { Groupuuid = "g2", GroupID = 22, CpcPlanId = 11, Planuuid = "p1", GroupName = "通用词" }
            }, null);
            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(dbKey, AccountId);
            return dbKey;
        }
    }

    /// <summary>
    /// Pasting in the big image list (ListViewModel.DoPaste): the rows handed to the paste are added to
    /// the account as new local rows.
    /// </summary>
    [Collection("LocalServer")]
    public class BigImagePasteTests
    {
        [Fact]
        public void PastedBigImagesAreAddedAsNewLocalRows()
        {
            DBKey key = MaterialStyleAccount.Seed();
            var business = IoC.Get<IBigImageBusiness>();
            business.InsertList(key, new[] { new BigImageEntity { UUID = "b1", Id = 41, AccountId = MaterialStyleAccount.AccountId, MaterialType = MaterialType.BigImage,
                BigPic = "a.png", PicVisitUrl = "http://example.com/a", Tag = OnlineType.Normal } });
            List<BigImageEntity> copied = business.GetListByUUIDs(key, new[] { "b1" }).Cast<BigImageEntity>().ToList();
            var edit = new MyEdit();
            edit.SetDataValue(copied);

            edit.Paste(copied, MaterialType.BigImage);

            List<BigImageEntity> rows = business.GetListByType(key, new[] { MaterialType.BigImage }).ToList();
            Assert.Equal(2, rows.Count);
            BigImageEntity pasted = rows.Single(m => m.UUID != "b1");
            Assert.Equal(0, pasted.Id);
            Assert.Equal(OnlineType.Ready, pasted.Tag);
            Assert.Equal("http://example.com/a", pasted.PicVisitUrl);
        }

        [Fact]
        public void NothingIsPastedWhileTheClipboardIsEmpty()
        {
            DBKey key = MaterialStyleAccount.Seed();
            var entity = new BigImageEntity { UUID = "b1", AccountId = MaterialStyleAccount.AccountId, MaterialType = MaterialType.BigImage, BigPic = "a.png" };

            new MyEdit().Paste(new List<BigImageEntity> { entity }, MaterialType.BigImage);

            Assert.Empty(IoC.Get<IBigImageBusiness>().GetListByType(key, new[] { MaterialType.BigImage }));
        }
    }
}

namespace Melrorix.Tests.Windows.Forms
{
    using Melrorix.Tests.StartUp.MaterialStyle;

    /// <summary>
    /// Step 2 of the list component add wizard gets the plans and groups bound in its first (WPF) step.
    /// </summary>
    [Collection("LocalServer")]
    public class ListComponentAdds2Tests
    {
        [Fact]
        public void TheGroupsBoundInStepOneAreAddedUnderTheirPlans()
        {
            MaterialStyleAccount.Seed();
            UiThread.Run(() =>
            {
                var arg = new SelecteEffectArg
                {
                    Level = MaterialStyleGrpLevel.Group,
                    Binders = new[]
                    {
                        new BinderModel { Level = MaterialStyleGrpLevel.Group, Id = 21, UUID = "g1" },
                        new BinderModel { Level = MaterialStyleGrpLevel.Group, Id = 22, UUID = "g2" }
                    }
                };
                using (var form = new ListComponentAdds2(arg))
                {
                    Assert.Equal(new[] { "p1" }, form.SelectModel.Planuuids);
                    Assert.Equal(new[] { "g1", "g2" }, form.SelectModel.Groupuuids["p1"].OrderBy(m => m));
                }
            });
        }
    }
}
