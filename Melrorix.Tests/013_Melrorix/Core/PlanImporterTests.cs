using System;
using System.IO;
using System.Linq;
using Caliburn.Micro;
using Melrorix.StartUp.Core.Models;
using Melrorix.StartUp.Core.Transfer.Import.Importer;
using NPOI.XSSF.UserModel;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using Xunit;

namespace Melrorix.Tests.StartUp.Core
{
    /// <summary>
    /// Adding plans from the bulk-add workbook: the sheet is read as the import view reads it (checked against
    /// the template the program ships) and the plan importer stores its rows in the account.
    /// </summary>
    [Collection("LocalServer")]
    public class PlanImporterTests
    {
        [Fact]
        public void PlanRowOfTheWorkbookIsAddedToTheAccount()
        {
            const long AccountId = 8000151;
            DBKey key = DownIncrementCheckerTests.Seed(AccountId);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "批量新增.xlsx");
            string file = Path.Combine(Path.GetTempPath(), "plans013_" + Guid.NewGuid().ToString("N") + ".xlsx");
            XSSFWorkbook workbook;
            using (var stream = File.OpenRead(template))
                workbook = new XSSFWorkbook(stream);
            var row = workbook.GetSheet("添加新计划").CreateRow(1);
            row.CreateCell(0).SetCellValue("夏季计划");
            row.CreateCell(1).SetCellValue("200");
            using (var stream = File.Create(file))
                workbook.Write(stream);

            var model = new ImportMaterialModel { DbKey = key, OpType = "新增", DataSet = new MyExcel().GetExcelData(file, template) };
            var result = new ImportResultDTO { AccountID = AccountId.ToString() };
            new PlanImporter(model) { Import_Callback = progress => { } }.ImportMaterialFromExcel(key, ref result);

            Assert.Equal("导入成功", result.OpResult);
            var plan = IoC.Get<IPlanBusiness>().GetPlansByName(key, new[] { "夏季计划" }).Single();
            Assert.Equal(200, plan.Budget);
        }

        [Fact]
        public void ModifyRowWithTheAccountRegionsKeepsThePlanOnThem()
        {
            const long AccountId = 8000152;
            DBKey key = DownIncrementCheckerTests.Seed(AccountId);
            var plans = IoC.Get<IPlanBusiness>();
            var downloaded = new RENNOTIA.Model.Entity.PlanEntity { UUID = "p1", IsAccountRegions = 1, Regions = "[]", RegionsBackup = "[]", Schedule = "[]", ScheduleBackup = "[]" };
            plans.UpdateList(key, new[] { downloaded }, m => new { m.IsAccountRegions, m.Regions, m.RegionsBackup, m.Schedule, m.ScheduleBackup });

            Assert.Equal("导入成功", ModifySpringPlanBudgetTo300(key, AccountId).OpResult);
            var plan = plans.GetPlansByName(key, new[] { "春季计划" }).Single();
            Assert.Equal(300, plan.Budget);
            Assert.Equal(1, plan.IsAccountRegions);
        }

        [Fact]
        public void ModifyRowForAPlanNotYetUploadedSavesItsBudget()
        {
            const long AccountId = 8000154;
            DBKey key = DownIncrementCheckerTests.Seed(AccountId);
            var plans = IoC.Get<IPlanBusiness>();
            var added = new RENNOTIA.Model.Entity.PlanEntity { UUID = "p1", Tag = RENNOTIA.Model.MelrorixEnum.OnlineType.ADD, Regions = "[]", RegionsBackup = "[]", Schedule = "[]", ScheduleBackup = "[]" };
            plans.UpdateList(key, new[] { added }, m => new { m.Tag, m.Regions, m.RegionsBackup, m.Schedule, m.ScheduleBackup });

            Assert.Equal("导入成功", ModifySpringPlanBudgetTo300(key, AccountId).OpResult);
            var plan = plans.GetPlansByName(key, new[] { "春季计划" }).Single();
            Assert.Equal(300, plan.Budget);
            Assert.Equal(RENNOTIA.Model.MelrorixEnum.OnlineType.ADD, plan.Tag);
        }

        /// <summary>Imports 批量修改's plan row 春季计划 with budget 300 and the account's regions.</summary>
        private static ImportResultDTO ModifySpringPlanBudgetTo300(DBKey key, long accountId)
        {
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "批量修改.xlsx");
            string file = Path.Combine(Path.GetTempPath(), "plans013_" + Guid.NewGuid().ToString("N") + ".xlsx");
            XSSFWorkbook workbook;
            using (var stream = File.OpenRead(template))
                workbook = new XSSFWorkbook(stream);
            var row = workbook.GetSheet("修改推广计划设置").CreateRow(1);
            row.CreateCell(0).SetCellValue("春季计划");
            row.CreateCell(1).SetCellValue("300");
            row.CreateCell(2).SetCellValue("使用账户投放地区");
            using (var stream = File.Create(file))
                workbook.Write(stream);

            var model = new ImportMaterialModel { DbKey = key, OpType = "修改", DataSet = new MyExcel().GetExcelData(file, template) };
            var result = new ImportResultDTO { AccountID = accountId.ToString() };
            new PlanImporter(model) { Import_Callback = progress => { } }.ModifyMaterialFromExcel(key, ref result);
            return result;
        }
    }

    /// <summary>
    /// Deleting a plan (PlanUploader.Delete): a delete that the platform answers with a system failure and no failure
    /// list deletes nothing, so the plan stays in the account and is counted failed.
    /// </summary>
    [Collection("LocalServer")]
    public class PlanUploaderTests
    {
        [Fact]
        public void DeleteAnsweredWithASystemFailure_KeepsThePlan()
        {
            const long AccountId = 8000153;
            DBKey key = DownIncrementCheckerTests.Seed(AccountId);
            IoC.Get<Melrorix.Framework.IAPIService>().HostUrl = Melrorix.Tests.APIMelrorix.LocalServer.Url;
            Melrorix.Tests.APIMelrorix.LocalServer.Reply("/api/v2/cpcplan/deleteCpcPlan", "{\"status\":100,\"desc\":\"timeout\"}");
            var plans = IoC.Get<IPlanBusiness>();
            var plan = plans.GetPlansByName(key, new[] { "春季计划" }).Single();
            var uploader = new Melrorix.StartUp.Core.Transfer.Upload.PlanUploader(new MAccountState(AccountId, RENNOTIA.Bll.BAccount.CurrentAdType), plan, false);
            UploadCompleteEventArgs done = null;
            uploader.OnCompleted += (sender, e) => done = e;
            uploader.OnRunTimeFailed += (sender, e) => Assert.Fail(e.ErrMessage);

            uploader.Delete();

            Assert.Equal(1, done.FailedCount);
            Assert.Single(plans.GetPlansByName(key, new[] { "春季计划" }));
        }
    }

    /// <summary>
    /// The platform's answer to an extra idea upload, stored as ExtraideaUploader stores it (MyUploadService.SetUploadExtraIdea):
    /// a returned subchain whose rank the local idea does not hold is skipped, and every idea of the answer is saved.
    /// </summary>
    [Collection("LocalServer")]
    public class ExtraIdeaUploadAnswerTests
    {
        [Fact]
        public void ReturnedSubchainWithNoLocalRank_IsSkippedAndEveryIdeaIsSaved()
        {
            string dir = Path.Combine(Path.GetTempPath(), "upload013_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            var key = new DBKey { Type = DBType.Account, Key = Guid.NewGuid().ToString("N") };
            Func<string, long, MExtraidea> idea = (uuid, groupId) => new MExtraidea
            {
                Extraideauuid = uuid, Planuuid = "p1", Groupuuid = "g" + groupId, GroupId = groupId, DeviceType = 1,
                SubchainList = new System.Collections.Generic.List<MExtraideaSubchain> { new MExtraideaSubchain { Extraideauuid = uuid, Subchainuuid = uuid + "s1", Rank = 1, Name = "玫瑰礼盒", Url = "http://www.example.com/box" } },
                PicList = new System.Collections.Generic.List<MExtraideaPic>()
            };
            var ideas = new System.Collections.Generic.List<MExtraidea> { idea("e1", 21), idea("e2", 22) };
            RENNOTIA.Bll.BExtraidea.Insert(key, ideas);
            var answer = new[]
            {
                new RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType { cpcExtraIdeaId = 51, cpcGrpId = 21, cpcExtraIdeaDeviceType = 1, exIdeaSubChains = new[]
                {
                    new RENNOTIA.API.Melrorix.CpcExtraIdeaService.ExIdeaSubChainType { exIdeaSubChainId = 601, rank = 1 },
                    new RENNOTIA.API.Melrorix.CpcExtraIdeaService.ExIdeaSubChainType { exIdeaSubChainId = 602, rank = 2 }
                } },
                new RENNOTIA.API.Melrorix.CpcExtraIdeaService.CpcExIdeaType { cpcExtraIdeaId = 52, cpcGrpId = 22, cpcExtraIdeaDeviceType = 1 }
            };

            Melrorix.Windows.MyUploadService.SetUploadExtraIdea(key, answer, ideas, false, null);

            MExtraidea first = RENNOTIA.Bll.BExtraidea.GetExtraideaByID(key, "e1");
            Assert.Equal(51, first.ExtraideaId);
            Assert.Equal(601, first.SubchainList.Single().SubchainId);
            Assert.Equal(52, RENNOTIA.Bll.BExtraidea.GetExtraideaByID(key, "e2").ExtraideaId);
        }
    }
}
