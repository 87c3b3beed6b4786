using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Melrorix.Tests.Stubs;
using Melrorix.Windows;
using Melrorix.Windows.MyClass;
using Melrorix.Windows.Upload;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Servers;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Newtonsoft.Json.Linq;
using Xunit;
using DataDownLoadType = RENNOTIA.API.Melrorix.DataDownLoadType;
using Store = AdPlatformStandIn.Store;

namespace Melrorix.Tests.Windows.Forms
{
    /// <summary>
    /// The download page (AccountDownPage) and the upload step (Check, then Upload, as UploadForm runs them)
    /// against the ad platform stand-in. The client runs in an application domain of its own per test, whose
    /// address file points at the stand-in (see InClient). Runs under Xvfb.
    /// </summary>
    [Collection("LocalServer")]
    public class TransferPageTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture standIn;

        public TransferPageTests(StandInFixture standIn)
        {
            this.standIn = standIn;
        }

        /// <summary> InClient; the super crown ideas the test added to the stand-in go after it, since another test of this class counts them. </summary>
        private void InClientRemovingNewSuperCrowns(Action<TransferPageRunner> test)
        {
            JObject account = standIn.Store.FindAccount("8000001");
            List<JObject> held = standIn.Store.Items(account, Store.SuperCrown).ToList();
            try
            {
                InClient(test);
            }
            finally
            {
                standIn.Store.Delete(account, Store.SuperCrown, standIn.Store.Items(account, Store.SuperCrown).Except(held).Select(i => (long)i["scId"]).ToList());
            }
        }

        /// <summary>
        /// The client's files in a folder of its own, with the address file of this fixture's stand-in: test runs
        /// of other groups rewrite 20180209.XMl and Setting.xml beside the shared ones, which sent the upload to
        /// another server now and then.
        /// </summary>
        private void InClient(Action<TransferPageRunner> test)
        {
            string clientDir = Path.Combine(Path.GetTempPath(), "transferclient_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(clientDir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                File.Copy(file, Path.Combine(clientDir, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(clientDir, "20180209.XMl"),
                "<cfg><P4PUri>" + standIn.Server.BaseUrl + "</P4PUri><MobileUri>" + standIn.Server.BaseUrl + "/sdk</MobileUri></cfg>");
            AppDomain domain = AppDomain.CreateDomain("transfer", null, new AppDomainSetup { ApplicationBase = clientDir, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile });
            try
            {
                test((TransferPageRunner)domain.CreateInstanceAndUnwrap(typeof(TransferPageRunner).Assembly.FullName, typeof(TransferPageRunner).FullName));
            }
            finally
            {
                AppDomain.Unload(domain);
                Directory.Delete(clientDir, true);
            }
        }

        [Fact]
        public void DownloadPageSavesThePlansGroupsAndKeywordsOfTheAccount()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                Assert.Equal(new[] { "绿植租摆", "鲜花速递" }, client.Plans());
                Assert.Equal(new[] { "办公室绿植", "玫瑰", "百合" }, client.Groups());
                Assert.Contains(client.Keywords(), k => k.StartsWith("110111:玫瑰花速递:"));
            });
        }

        [Fact]
        public void FirstDownloadAfterTheAccountIsAddedStoresTheAccountAndItsPlans()
        {
            InClient(client =>
            {
                Assert.Equal("下载完成", client.AddAndDownload());
                Assert.True(client.AccountStored());
                Assert.Equal(new[] { "绿植租摆", "鲜花速递" }, client.Plans());
                client.AddNewMaterials();
                string[] extraIdeas = client.ExtraIdeas();
                // The same download on the 输入与搜索生态推广 tab also fetches the account's input styles, into a database
                // of its own: the 网页搜索推广 side keeps its materials, the new extra idea too.
                Assert.Equal("下载完成", client.DownloadFromDialog(MelrorixAdTypes.CPS));
                Assert.Contains("玫瑰花束", client.InputStyles());
                Assert.Equal(extraIdeas, client.ExtraIdeas());
            });
        }

        [Fact]
        public void ImportableExportOfTheDownloadedAccountHoldsEveryRow()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                // The rows below each sheet's titles: plans, groups, ideas, keywords, then PC and mobile extra ideas (an
                // upload test of this class adds one to the stand-in).
                int[] rows = client.SheetRows(client.ExportForImport());
                Assert.Equal(new[] { 2, 3, 2, 4 }, rows.Take(4));
                Assert.DoesNotContain(0, rows);
            });
        }

        [Fact]
        public void ModifyWithTheImportableExportKeepsEachPlansRegions()
        {
            InClient(client =>
            {
                client.Seed();
                client.LoadRegions();
                Assert.Equal("下载完成", client.Download());
                string file = client.ExportForImport();
                string[] downloaded = client.PlanRegions();
                Assert.Equal(downloaded, client.ModifyPlans(file));
                // A keyword on group price (its price written as "<group price>") stays on it, unchanged.
                string[] keywords = client.Keywords();
                client.ModifyKeywords(file);
                Assert.Equal(keywords, client.Keywords());
                // A row with other regions stores those.
                client.SetPlanRegions(file, "绿植租摆", "广州,深圳");
                Assert.Contains("绿植租摆:2001,2002:" + (int)OnlineType.Modified, client.ModifyPlans(file));
            });
        }

        [Fact]
        public void UploadStepSendsAChangedKeywordAndClearsItsLocalState()
        {
            InClient(client =>
            {
                client.Seed();
                client.SeedDownloaded();
                client.ChangePrice(110111, 4.4);

                Assert.Equal(1, client.Upload());
                // Uploaded: the tag is cleared and the price is the backup again.
                Assert.Contains("110111:玫瑰花速递:4.4:" + (int)OnlineType.None + ":" + (int)ColumnState.Backup, client.Keywords());
                // The next download brings the new price back from the server.
                Assert.Equal("4.4", client.DownloadedPrice("110111"));
            });
        }

        [Fact]
        public void UploadDialogsBackFromACheckWithNothingToSendLetsNextBePressedAgain()
        {
            InClient(client =>
            {
                client.Seed();
                client.SeedDownloaded();
                // 确定 on the plan tree, the check ends with nothing to send (发布更新 stays off), then 上一步.
                Assert.Equal(new[] { true, false, true }, client.UploadDialogNextCheckBack());
            });
        }

        [Fact]
        public void UploadDialogsCheckOfAChangedKeywordLetsItBePublished()
        {
            InClient(client =>
            {
                client.Seed();
                client.SeedDownloaded();
                client.ChangePrice(110111, 4.4);
                Assert.Equal(new[] { true, true, true }, client.UploadDialogNextCheckBack());
            });
        }

        [Fact]
        public void DownloadedGroupsRenamePauseAndNegativesReachThePlatform()
        {
            JObject account = standIn.Store.FindAccount("8000001");
            List<JObject> held = standIn.Store.Items(account, Store.Group).Select(g => (JObject)g.DeepClone()).ToList();
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.Download());
                    client.EditGroups();
                    client.Upload();
                });
                JObject lily = standIn.Store.Find(account, Store.Group, 11012);
                Assert.Equal("百合花:免费:百合图片", lily["cpcGrpName"] + ":" + string.Join(",", lily["negativeWords"]) + ":" + string.Join(",", lily["exactNegativeWords"]));
                Assert.True((bool)standIn.Store.Find(account, Store.Group, 11011)["pause"]);
            }
            finally
            {
                // Other tests of this class read the groups as the stand-in's data holds them.
                held.ForEach(g => standIn.Store.Find(account, Store.Group, (long)g["cpcGrpId"]).ReplaceAll(g.Properties()));
            }
        }

        [Fact]
        public void PastedPlanUploadsWithItsGroupsKeywordsAndIdeas()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.CopyAndPastePlan(1101);
                // Pasted beside the plan it copies, the plan holds that plan's name: stored with the same-name check's state.
                Assert.Equal("推广计划名称重复", client.RenamePastedPlan("鲜花速递二"));

                client.Upload();
                Assert.Subset(new HashSet<string>(client.UploadedRows()), new HashSet<string> { "推广计划 1/1/0", "推广组 2/2/0", "创意 2/2/0", "关键词 3/3/0" });
                // Each pasted keyword and idea holds the id the platform gave its new group.
                Assert.All(client.PastedGroupIds(), ids => Assert.NotEqual(0L, Assert.Single(ids)));
                // The pasted groups have no negative words (the client sends "$" for none).
                Assert.All(client.PastedGroupIds().Select(ids => standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.Group, ids[0])), g => Assert.Empty(g["negativeWords"].Concat(g["exactNegativeWords"])));
            });
        }

        [Fact]
        public void PlanBudgetChangeUploadsThePlansShowModeAndScheduleAsStored()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.EditPlan(1101, p => { p.Budget = 150; p.BudgetTag = ColumnState.ManuallyUpdate; });
                client.EditPlan(1102, p => { p.Budget = 60; p.BudgetTag = ColumnState.ManuallyUpdate; });

                Assert.Equal(2, client.Upload());
                // 鲜花速递 keeps show mode 1 and its paused hours, 绿植租摆 show mode 2 and no paused hours.
                Assert.Equal(new[] { "1101:150:1:7-0-8", "1102:60:2:" }, client.PlansOnline(1101, 1102));
            });
        }

        [Fact]
        public void PlanMobilePriceRateChangedOnTheWebSearchTabIsUploaded()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.EditPlan(1102, p => { p.MobilePriceRate = 0.8; p.MobilePriceRateTag = ColumnState.ManuallyUpdate; });

                Assert.Equal(1, client.Upload());
                JObject held = standIn.Store.Items(standIn.Store.FindAccount("8000001"), Store.Plan).Single(p => (long)p["cpcPlanId"] == 1102);
                Assert.Equal(0.8, (double)held["mobilePriceRate"]);
            });
        }

        [Fact]
        public void UploadStepListsAndSendsANewExtraIdeaCrownCommonKeyAndInputStyle()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                Assert.Equal("下载完成", client.Download(RENNOTIA.Model.MelrorixAdTypes.CPS));
                client.AddNewMaterials();
                client.AddNewInputStyle();

                // 网页搜索推广: the extra idea and the crown common key; 输入与搜索生态推广: the style and its bind.
                Assert.Equal(2, client.Upload(RENNOTIA.Model.MelrorixAdTypes.CPCAD));
                Assert.Equal(new[] { "皇冠样式 1/0", "计算机皇冠通用词 1/0" }, client.CheckedRows());
                Assert.Equal(new[] { "皇冠样式 1/1/0", "计算机皇冠通用词 1/1/0" }, client.UploadedRows());
                JObject row = (JObject)standIn.Store.Items(standIn.Store.FindAccount("8000001"), Store.CrownCommonKey).Last()["crownCommonKeyRowList"][0];
                Assert.Equal("玫瑰 玫瑰花束 http://flowers.example/bouquet", row["title"] + " " + row["col1Name"] + " " + row["col1Url"]);
                Assert.Equal(2, client.Upload(RENNOTIA.Model.MelrorixAdTypes.CPS));
                Assert.Equal(new[] { "高级样式 1/0", "高级样式绑定 1/0" }, client.CheckedRows());
                Assert.Equal(new[] { "高级样式 1/1/0", "高级样式绑定 1/1/0" }, client.UploadedRows());
            });
        }

        [Fact]
        public void AnExtraIdeaWithOneSubLinkChangedKeepsTheOthersAfterItsUploadAndADownload()
        {
            InClient(client =>
            {
                // The platform holds extra idea 110131 with the 4 sub-links that a PC one needs.
                JArray chains = (JArray)standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.ExtraIdea, 110131)["exIdeaSubChains"];
                foreach (int rank in new[] { 3, 4 })
                    chains.Add(new JObject { ["exIdeaSubChainId"] = 9010 + rank, ["name"] = "花篮" + rank, ["url"] = "http://flowers.example/" + rank, ["rank"] = rank });
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.RenameSubchain(110131, 2, "同城快送");
                client.Upload();
                Assert.Equal("下载完成", client.Download());
                Assert.Contains("110131:1=玫瑰礼盒,2=同城快送,3=花篮3,4=花篮4", client.ExtraIdeaSubchains());
            });
        }

        [Fact]
        public void ADeletedInputStylesBindsAreGoneAfterItsUploadAndADownload()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download(RENNOTIA.Model.MelrorixAdTypes.CPS));
                string style = client.AddNewInputStyle();
                client.Upload(RENNOTIA.Model.MelrorixAdTypes.CPS);
                long styleId = client.DeleteInputStyle(style);
                client.Upload(RENNOTIA.Model.MelrorixAdTypes.CPS);
                Assert.Equal("下载完成", client.DownloadFromDialog(RENNOTIA.Model.MelrorixAdTypes.CPS));
                Assert.DoesNotContain(styleId, client.BoundStyleIds());
            });
        }

        [Fact]
        public void UploadStepSendsANewPcSuperCrownIdeaWithItsSubChainsActivitiesAndList()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.AddSuperCrownidea();

                Assert.Equal(1, client.Upload());
                Assert.Equal(new[] { "计算机超级皇冠创意 1/1/0" }, client.UploadedRows());
                JObject held = standIn.Store.Items(standIn.Store.FindAccount("8000001"), Store.SuperCrown).Single();
                Assert.Equal("花品第1号", (string)held["scTextSubChainType"]["subChain1"]["TextSubChainName"]);
                Assert.Equal("花品第6号", (string)held["scActivityType"][1]["activityDesc"]);
                Assert.Equal("花品第26号", (string)held["scSublistType"][3]["column5"]["colName"]);
                // Paused as the tab's 暂停 does, it uploads as an update, counted too.
                client.PauseSuperCrownidea();
                Assert.Equal(1, client.Upload());
                Assert.Equal(new[] { "计算机超级皇冠创意 1/1/0" }, client.UploadedRows());
                // A second one uploaded beside it, the first deleted as the tab's 删除 does: the upload sends and counts the delete alone.
                client.AddSuperCrownidea(11012);
                client.Upload();
                client.DeleteSuperCrownidea(11011);
                Assert.Equal(1, client.Upload());
                Assert.Equal(new[] { "计算机超级皇冠创意 1/1/0" }, client.UploadedRows());
                Assert.Equal(new long[] { 11012 }, standIn.Store.Items(standIn.Store.FindAccount("8000001"), Store.SuperCrown).Select(i => (long)i["cpcGrpId"]));
            });
        }

        [Fact]
        public void QualitySyncStoresTheKeywordAndExtraIdeaStatesOfThePlatform()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                // The platform reviews keyword 玫瑰花速递 and the picture of extra idea 110131, leaving it 仅图片有效 (4).
                JObject account = standIn.Store.FindAccount("8000001");
                JObject keyword = standIn.Store.Find(account, Store.Keyword, 110111), extra = standIn.Store.Find(account, Store.ExtraIdea, 110131);
                keyword["cpcQuality"] = 5;
                keyword["status"] = 44;
                extra["picCheckStatus"] = 1;
                extra["status"] = 4;

                client.SyncQualityAndStatus();
                Assert.Contains("110111:5:44", client.KeywordStates());
                // picture, sub-links and validity
                Assert.Contains("110131:1:1:4", client.ExtraIdeaStates());
            });
        }

        [Fact]
        public void QualitySyncThatThePlatformRefusesKeepsTheExtraIdeaReviewCopies()
        {
            JObject account = standIn.Store.FindAccount("8000001");
            JToken password = account["password"];
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.Download());
                    client.AddExtraIdeaShadow(110131);
                    // The account's password was changed at the platform: every request comes back failed (密码错误).
                    account["password"] = "changed-pass";

                    client.SyncQualityAndStatus();
                    Assert.Equal(new long[] { 110131 }, client.ExtraIdeaShadowIds());
                });
            }
            finally
            {
                account["password"] = password;
            }
        }

        [Fact]
        public void QualitySyncStoresTheKeywordStatesWhenTheOneWithoutANotFillFlagComesBack()
        {
            JObject keyword = standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.Keyword, 110211);
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.Download());
                    // The platform reviews keyword 绿植租赁 and sends no 不回插 flag for it.
                    keyword["cpcQuality"] = 4;
                    keyword["status"] = 44;
                    keyword["cpcNotFill"] = "";

                    client.SyncQualityAndStatus();
                    Assert.Contains("110211:4:44", client.KeywordStates());
                });
            }
            finally
            {
                keyword["cpcQuality"] = 1;
                keyword["status"] = 35;
                keyword.Remove("cpcNotFill");
            }
        }

        [Fact]
        public void QualitySyncOfIdeasWhoseEditsAreAllUnderReviewLogsNoError()
        {
            JObject idea = standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.Idea, 110201);
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.Download());
                    // The idea's edit, uploaded, is held for review (审核中): no review copy is gone.
                    idea["modi"] = new JObject(idea.Properties()) { ["title"] = "百合花束特惠好", ["status"] = 37 };

                    Assert.Empty(client.SyncIdeas());
                });
            }
            finally
            {
                idea.Remove("modi");
            }
        }

        [Fact]
        public void TwoBoughtSuperCrownKeywordsUploadAndThePlatformHoldsThem()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.BuySuperCrownKeywords(110111, 110112);

                Assert.Equal(2, client.Upload());
                Assert.Equal(new[] { "计算机超级皇冠关键词 2/2/0" }, client.UploadedRows());
                JObject account = standIn.Store.FindAccount("8000001");
                Assert.Equal(new long[] { 110111, 110112 }, standIn.Store.Items(account, Store.SuperCrownKey).Where(k => (long)k["cpcGrpId"] == 11011).Select(k => (long)k["cpcId"]).OrderBy(i => i));
            });
        }

        [Fact]
        public void SecondUploadAfterAnAccountBudgetUploadListsNoAccount()
        {
            JObject account = standIn.Store.FindAccount("8000001");
            JToken budget = account["budget"];
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.Download());
                    Assert.Equal("下载完成", client.Download(MelrorixAdTypes.CPS));
                    client.SaveAccountBudget("600");
                    client.Upload();
                    Assert.Contains("用户账户 1/1/0", client.UploadedRows());
                    client.Upload();
                    Assert.DoesNotContain(client.CheckedRows(), r => r.StartsWith("用户账户"));
                    // 保存预算 wrote the account into each platform's file: the upload marked it unchanged in each.
                    client.Upload(MelrorixAdTypes.CPS);
                    Assert.DoesNotContain(client.CheckedRows(), r => r.StartsWith("用户账户"));
                });
            }
            finally
            {
                account["budget"] = budget;
            }
        }

        [Fact]
        public void SecondUploadListsNoUploadedSuperCrownKeywordOrCrownList()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.BuySuperCrownKeywords(110121);
                client.AddPcCrownList();
                Assert.Equal(2, client.Upload());
                client.Upload();
                Assert.Empty(client.CheckedRows());
            });
        }

        [Fact]
        public void DownloadStoresTheSuperCrownKeywordAndCrownListOfThePlatform()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.DownloadCrowns());
                Assert.Contains("110211:11021", client.SuperCrownKeywords());
                Assert.Contains("110141:香水百合,百合花束,同城配送,节日花礼", client.PcCrownLists());
                // A keyword bought or a list added next takes a uuid of its own.
                Assert.Equal(new[] { false, false }, client.NewUuidsTaken());
            });
        }

        [Fact]
        public void FullDownloadBringsBackTheUploadedCrownMaterialsAndAGroupPriceKeyword()
        {
            InClientRemovingNewSuperCrowns(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.AddSuperCrownidea();
                client.AddMobileSuperCrownidea();
                client.AddNewMaterials();
                client.AddPcCrownList(DeviceType.Mobile);
                // 红玫瑰 uses its group's price (1.5); paused, it uploads as an update.
                client.PauseKeyword(110112);
                client.Upload();
                string[] uploaded = client.CrownMaterials();

                Assert.Equal("下载完成", client.DownloadCrowns());
                Assert.Subset(new HashSet<string>(client.CrownMaterials()), new HashSet<string>(uploaded));
                Assert.Equal("1.5", client.DownloadedPrice("110112"));
            });
        }

        [Fact]
        public void PausedUploadedSuperCrownIdeasKeepTheirTextLinksAfterTheirUploadAndADownload()
        {
            InClientRemovingNewSuperCrowns(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.AddSuperCrownidea();
                client.AddMobileSuperCrownidea();
                client.Upload();
                Assert.Equal("下载完成", client.DownloadCrowns());
                string[] uploaded = client.CrownMaterials();

                client.PauseSuperCrownidea();
                client.PauseMobileSuperCrownidea();
                Assert.Equal(2, client.Upload());
                Assert.Equal("下载完成", client.DownloadCrowns());
                Assert.Equal(uploaded, client.CrownMaterials());
            });
        }

        [Fact]
        public void UploadStepListsAndSendsANewPcCrownList()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.Download());
                client.AddPcCrownList();

                Assert.Equal(1, client.Upload());
                Assert.Equal(new[] { "计算机皇冠列表 1/0" }, client.CheckedRows());
                Assert.Equal(new[] { "计算机皇冠列表 1/1/0" }, client.UploadedRows());
                JToken rows = standIn.Store.Items(standIn.Store.FindAccount("8000001"), Store.CrownList).Last()["crownListRowList"];
                Assert.Equal("flower-shop-1-1 flower-shop-4-3", rows[0]["col1Name"] + " " + rows[3]["col3Name"]);
            });
        }

        [Fact]
        public void APcCrownListWithColumn3EditedKeepsItsOtherCellsAfterItsUploadAndADownload()
        {
            JObject list = standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.CrownList, 110141);
            JToken rows = list["crownListRowList"].DeepClone();
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.DownloadCrowns());
                    client.EditPcCrownListColumn3(110141, "玫瑰花篮礼盒", "百合花篮礼盒");
                    client.Upload();
                    Assert.Equal("下载完成", client.DownloadCrowns());
                    Assert.Contains("110141:香水百合,百合花束,玫瑰花篮礼盒,同城配送,节日花礼,百合花篮礼盒", client.PcCrownLists());
                });
            }
            finally
            {
                list["crownListRowList"] = rows;
            }
        }

        [Fact]
        public void QualitySyncStoresThePausedPcCrownListOfThePlatform()
        {
            InClient(client =>
            {
                client.Seed();
                Assert.Equal("下载完成", client.DownloadCrowns());
                JObject list = standIn.Store.Find(standIn.Store.FindAccount("8000001"), Store.CrownList, 110141);
                list["isPause"] = 1;
                list["status"] = 4;

                client.SyncPcCrownLists();
                Assert.Contains("110141:True:4", client.PcCrownListStates());
            });
        }

        /// <summary>A PC super crown idea, a mobile crown common key and a mobile super crown idea, downloaded, then paused and refused (审核未通过) at the platform.</summary>
        [Theory]
        [InlineData("superCrowns", "{cpcGrpId:11011,scDeviceType:1}", 71)]
        [InlineData("crownCommonKeys", "{cpcGrpId:11011,deviceType:2}", 94)]
        [InlineData("superCrowns", "{cpcGrpId:11012,scDeviceType:2}", 71)]
        public void QualitySyncStoresAPausedCrownMaterialOfThePlatform(string kindName, string material, int refused)
        {
            JObject account = standIn.Store.FindAccount("8000001");
            AdPlatformStandIn.Kind kind = Store.Kinds.Single(k => k.Name == kindName);
            JObject held = standIn.Store.Add(account, kind, JObject.Parse(material));
            try
            {
                InClient(client =>
                {
                    client.Seed();
                    Assert.Equal("下载完成", client.DownloadCrowns());
                    held["isPause"] = 1;
                    held["status"] = refused;

                    client.SyncCrowns();
                    Assert.Contains(held[kind.IdField] + ":True:" + refused, client.CrownStates());
                });
            }
            finally
            {
                standIn.Store.Delete(account, kind, new[] { (long)held[kind.IdField] });
            }
        }
    }

    /// <summary>The client's windows, run inside the test's application domain.</summary>
    public class TransferPageRunner : MarshalByRefObject
    {
        private const long AccountId = 8000001;
        private MUser user;
        private DBKey key;

        private static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(90);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The account as the login adds it, its user stored with the password.
        /// </summary>
        public void Seed()
        {
            DataFolder();
            user = BAccount.Insert(new DBKey { Type = DBType.Account, Key = AccountId.ToString() },
                new MAccount { AccountID = AccountId, AccountName = "user01" }, MyRole.客户, string.Empty, false, "user-pass", null);
            key = BAccount.GetDBKey(AccountId);
            BUser.CurrentUser = user;
            BAccount.CurrentAccount = BAccount.GetAccountByAccountId(key, AccountId);
        }

        private static void DataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "transfer014_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            if (RENNOTIA.Common.Setting.ReadConfig() == null)
            {
                RENNOTIA.Common.Setting.WriteConfig(new RENNOTIA.Common.Config { SystemSetting = new RENNOTIA.Common.SystemSetting() });
            }
        }

        /// <summary>Plan 鲜花速递, its group 玫瑰 and keyword 玫瑰花速递 as the stand-in holds them, as if downloaded.</summary>
        public void SeedDownloaded()
        {
            BPlan.Insert(key, new List<MPlan> { new MPlan { Planuuid = "p1", CpcPlanId = 1101, Accountuuid = user.Useruuid, AccountID = AccountId, CpcPlanName = "鲜花速递", CpcPlanNameBackup = "鲜花速递", Budget = 100, BudgetBackup = 100 } });
            BGroup.Insert(key, new List<MGroup> { new MGroup { Groupuuid = "g1", GroupID = 11011, CpcPlanId = 1101, Planuuid = "p1", GroupName = "玫瑰", MaxPrice = 1.5 } }, null);
            BKeyWord.Insert(key, new List<MKeyWord> { new MKeyWord { CpcId = 110111, CpcPlanId = 1101, GroupID = 11011, Planuuid = "p1", Groupuuid = "g1", Cpc = "玫瑰花速递", Price = 2.1, PriceBackup = 2.1, VisitUrl = "http://flowers.example/rose" } }, null);
        }

        /// <summary>
        /// 推广组管理 on the downloaded groups: 否定关键词 of 百合 set in its dialog (确定), then 百合 renamed 百合花 and 玫瑰 paused, as the
        /// tab's edit panel hands them to its presenter, then 否定关键词 of the paused 玫瑰 set.
        /// </summary>
        public void EditGroups()
        {
            Negatives(11012, "免费", "百合图片");
            var presenter = new Melrorix.Present.GroupPresenter((Melrorix.Present.ViewInterface.IGroupListView)null, key);
            presenter.UpdateByField(new RENNOTIA.Model.Common.GroupUpdateValue { Type = RENNOTIA.Model.Common.GroupUpdateValue.EType.Name, Value = "百合花",
                SelectedGroups = BGroup.GetListAll(key).Where(g => g.GroupID == 11012).ToList() });
            presenter.UpdateByField(new RENNOTIA.Model.Common.GroupUpdateValue { Type = RENNOTIA.Model.Common.GroupUpdateValue.EType.Pause, Value = true,
                SelectedGroups = BGroup.GetListAll(key).Where(g => g.GroupID == 11011).ToList() });
            Negatives(11011, "玫瑰图片", "");
        }

        private void Negatives(long groupId, string negatives, string exactNegatives)
        {
            using (var dialog = new MyGrpNegativeWordsDlg(new List<string> { BGroup.GetListAll(key).Single(g => g.GroupID == groupId).Groupuuid }))
            {
                dialog.Show();
                dialog.Controls.Find("textBox_negativeWords", true)[0].Text = negatives;
                dialog.Controls.Find("textBox_exactNegativeWords", true)[0].Text = exactNegatives;
                dialog.Controls.Find("btAddOk", true).OfType<Button>().Single().PerformClick();
            }
        }

        /// <summary>The keyword's price in the next split download of the account (the client's own API call).</summary>
        public string DownloadedPrice(string cpcId)
        {
            string[] lines = new ClientRunner().Download("user-pass")["KeyWord"].Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            int price = Array.IndexOf(lines[0].Split(','), "关键词出价");
            return lines.Select(l => l.Split(',')).First(r => r.Contains(cpcId))[price];
        }

        /// <summary>Opens the download page for both plans of the account on the ad type's tab, as MyDownInfo hands it on; returns its end state.</summary>
        public string Download(MelrorixAdTypes adType = MelrorixAdTypes.CPCAD)
        {
            BAccount.CurrentAdType = adType;
            return Download(new DownLoadInfoEventArgs(user, new List<long> { 1101, 1102 }, DataDown.OnLine, true,
                new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true, IsExtraideaDown = true }));
        }

        /// <summary>The download page for both plans with every type of 网页搜索推广 ticked (超级皇冠, 皇冠通用词 and 皇冠列表 too); its end state.</summary>
        public string DownloadCrowns()
        {
            BAccount.CurrentAdType = MelrorixAdTypes.CPCAD;
            return Download(new DownLoadInfoEventArgs(user, new List<long> { 1101, 1102 }, DataDown.OnLine, true, new DataDownLoadType { IsKwdDown = true, IsIdeaDown = true,
                IsExtraideaDown = true, IsSuperCrownDown = true, IsCrownCommonKeyDown = true, IsCrownListDown = true }));
        }

        /// <summary>
        /// Each super crown idea as "device:id:description:rank=name of each typed text:pictures it names:error state", each crown
        /// common key and crown list (whose texts depend on the enums their upload reads) by device and id.
        /// </summary>
        public string[] CrownMaterials()
        {
            string[] groups = BGroup.GetListAll(key).Select(g => g.Groupuuid).ToArray();
            return BSuperCrownidea.GetExtraideaByGroupuuids(key, groups).Concat(BMobileSuperCrownidea.GetExtraideaByGroupuuids(key, groups))
                .Select(i => i.DeviceType + ":" + i.ExtraideaId + ":" + i.Description + ":" + string.Join(",", i.SubchainList.Where(c => !string.IsNullOrEmpty(c.Name)).OrderBy(c => c.Rank).Select(c => (int)c.Rank + "=" + c.Name))
                    + ":" + i.PicList.Count(p => !string.IsNullOrEmpty(p.Pic)) + ":" + (int)i.LocalState)
                .Concat(BCrownCommonKey.GetExtraideaIdsServer(key).Select(id => "皇冠通用词 PC:" + id))
                .Concat(new[] { DeviceType.PC, DeviceType.Mobile }.SelectMany(d => BCrownList.GetExtraideaIdsServer(key, d).Select(id => "皇冠列表 " + d + ":" + id))).ToArray();
        }

        /// <summary>"id:group id" of each super crown keyword.</summary>
        public string[] SuperCrownKeywords()
        {
            return BSuperCrownkeyword.GetListAll(key).Select(k => k.KeywordId + ":" + k.GroupId).ToArray();
        }

        /// <summary>Whether the uuid that a bought keyword and an added crown list take next is held by a stored one.</summary>
        public bool[] NewUuidsTaken()
        {
            string keyword = BSuperCrownkeyword.NewUUID(key), list = BCrownList.NewUUID(key);
            return new[] { BSuperCrownkeyword.GetListAll(key).Any(k => k.Keyworduuid == keyword),
                BCrownList.GetExtraideaByExtraideaIds(key, BCrownList.GetExtraideaIdsServer(key, DeviceType.PC).Select(i => i.ToString()).ToArray()).Values.Any(l => l.Extraideauuid == list) };
        }

        /// <summary>Column 3 of a PC crown list typed in rows 1 and 2, marked as the column edit (MyPCCrownListColumnEdit) marks them, tagged and stored as the tab does.</summary>
        public void EditPcCrownListColumn3(long extraideaId, params string[] names)
        {
            MCrownList list = BCrownList.GetExtraideaByExtraideaIds(key, new[] { extraideaId.ToString() }).Values.Single();
            for (int row = 0; row < names.Length; row++)
            {
                MCrownListSubchain cell = list.SubchainList.Single(c => (int)c.Rank == row * 6 + 3);
                cell.Name = names[row];
                cell.Url = "http://flowers.example/" + row;
                cell.NameTag = cell.UrlTag = ColumnState.Modify;
            }
            RENNOTIA.Bll.ModelService.PcCrownListValue.GetTag(list);
            BCrownList.Update(key, new List<MCrownList> { list }, null);
            BOther.UpdateTagCount(key, new List<string> { list.Groupuuid });
        }

        /// <summary>"id:names by rank" of each PC crown list.</summary>
        public string[] PcCrownLists()
        {
            return BCrownList.GetExtraideaByExtraideaIds(key, BCrownList.GetExtraideaIdsServer(key, DeviceType.PC).Select(i => i.ToString()).ToArray()).Values
                .Select(l => l.ExtraideaId + ":" + string.Join(",", l.SubchainList.Where(c => !string.IsNullOrEmpty(c.Name)).OrderBy(c => c.Rank).Select(c => c.Name))).ToArray();
        }

        /// <summary>
        /// The account added on the account page (its password dialog), then 账户下载 as the main window runs it: MyDownInfo
        /// with 全部 plans, OK and Yes, then the download page with the user the dialog hands on; returns its end state.
        /// </summary>
        public string AddAndDownload()
        {
            DataFolder();
            LoginTests.AddAccount("user01", string.Empty, "user-pass");
            key = BAccount.GetDBKey(AccountId);
            return DownloadFromDialog(MelrorixAdTypes.CPCAD);
        }

        /// <summary>账户下载 on the ad type's tab as the main window runs it: MyDownInfo with 全部 plans, OK and Yes, then the download page.</summary>
        public string DownloadFromDialog(MelrorixAdTypes adType)
        {
            BAccount.CurrentAdType = adType;
            // The dialog first asks to sign in again (the account's password is typed in), then 全部, OK and Yes.
            var messages = new List<string>();
            System.Windows.Forms.Timer signIn = LoginTests.SignIn("user-pass", messages), answer = new System.Windows.Forms.Timer { Interval = 50 };
            bool shown = false, chosen = false;
            answer.Tick += (s, e) =>
            {
                DownloadMessageDialog confirm = Application.OpenForms.OfType<DownloadMessageDialog>().FirstOrDefault(f => f.Visible);
                MyDownInfo info = Application.OpenForms.OfType<MyDownInfo>().FirstOrDefault(f => f.Visible);
                if (confirm != null)
                {
                    confirm.Controls.Find("button_OK", true).OfType<Button>().First().PerformClick();
                }
                else if (shown && !chosen)
                {
                    chosen = true;
                    // After this tick: choosing 全部 loads the plans in a window of its own, OK asks to confirm.
                    info.BeginInvoke(new Action(() =>
                    {
                        ((RadioButton)info.Controls.Find("RB_plans_all", true)[0]).Checked = true;
                        info.Controls.Find("Btn_Ok", true).OfType<Button>().First().PerformClick();
                    }));
                }
            };
            using (var info = new MyDownInfo(BUser.CurrentUser) { DownType = DataDown.OnLine, SelectType = SelectType.Account })
            {
                // Shown once its load (and the sign-in it asks for) is done.
                info.Shown += (s, e) => shown = true;
                answer.Start();
                info.ShowDialog();
                answer.Stop();
                signIn.Stop();
                return Download(info.DownLoadEventArgs);
            }
        }

        public bool AccountStored()
        {
            return BAccount.GetAccountByAccountId(key, AccountId) != null;
        }

        private static string Download(DownLoadInfoEventArgs args)
        {
            using (var page = new AccountDownPage(args))
            {
                page.Show();
                var state = (Label)typeof(AccountDownPage).GetField("label_State", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(page);
                WaitFor(() => state.Text != "正在下载...");
                string text = state.Text;
                page.Close();
                return text;
            }
        }

        /// <summary>The region table, as the program's start loads it.</summary>
        public void LoadRegions()
        {
            UpdateConfig.LoadingCityCode();
        }

        /// <summary>导出账户 of all plans as an importable .xlsx, its save dialog answered with a new file; the file.</summary>
        public string ExportForImport()
        {
            string file = Path.Combine(Path.GetTempPath(), "export_" + Guid.NewGuid().ToString("N") + ".xlsx");
            BUser.CurrentUsers = new List<MUser> { BUser.CurrentUser };
            using (var export = new MyExportAccount())
            using (Tabs.TabHandlerTests.AnswerDialogs())
            using (Tabs.TabHandlerTests.AnswerFileDialog(file))
            {
                export.Show();
                foreach (TreeNode plan in ((TreeView)export.Controls.Find("TV_AccountSummary", true)[0]).Nodes[0].Nodes)
                    plan.Checked = true;
                ((RadioButton)export.Controls.Find("radioButton_ExportImport", true)[0]).Checked = true;
                export.Controls.Find("button_okay", true).OfType<Button>().First().PerformClick();
            }
            return file;
        }

        /// <summary>The rows below each sheet's titles.</summary>
        public int[] SheetRows(string file)
        {
            using (var stream = File.OpenRead(file))
            {
                var workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
                return Enumerable.Range(0, workbook.NumberOfSheets).Select(i => workbook.GetSheetAt(i).LastRowNum).ToArray();
            }
        }

        /// <summary>The region cell of a plan's row in the file.</summary>
        public void SetPlanRegions(string file, string plan, string regions)
        {
            NPOI.XSSF.UserModel.XSSFWorkbook workbook;
            using (var stream = File.OpenRead(file))
                workbook = new NPOI.XSSF.UserModel.XSSFWorkbook(stream);
            NPOI.SS.UserModel.ISheet sheet = workbook.GetSheetAt(0);
            Enumerable.Range(1, sheet.LastRowNum).Select(sheet.GetRow).Single(r => r.GetCell(0).StringCellValue == plan).GetCell(2).SetCellValue(regions);
            using (var stream = File.Create(file))
                workbook.Write(stream);
        }

        /// <summary>批量修改's plan step with the file, as MyImportFrame reads it against its template; the plans' regions.</summary>
        public string[] ModifyPlans(string file)
        {
            System.Data.DataSet read = new RENNOTIA.Common.MyExcel().GetExcelData(file, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "批量修改.xlsx"));
            var imp = new ImportResultDTO { AccountID = AccountId.ToString() };
            BPlan.ModifyPlanFromExcel(key, BPlan.GetPlanImportDTO(read.Tables[Melrorix.Language.AppLanguage.MyImportFrame_Table_UpdateFrame]), ref imp, r => { });
            return PlanRegions();
        }

        /// <summary>批量修改's keyword step with the file.</summary>
        public void ModifyKeywords(string file)
        {
            System.Data.DataSet read = new RENNOTIA.Common.MyExcel().GetExcelData(file, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "批量修改.xlsx"));
            var imp = new ImportResultDTO { AccountID = AccountId.ToString() };
            BKeyWord.ModifyKeywordFromExcel(key, BKeyWord.GetKeywordImportDto(read.Tables[Melrorix.Language.AppLanguage.MyImportFrame_Table_UpdateKeyword]), ref imp, r => { });
        }

        /// <summary>"name:regions:tag" of each plan.</summary>
        public string[] PlanRegions()
        {
            return BPlan.GetPlanByUuids(key, null).OrderBy(p => p.CpcPlanName).Select(p => p.CpcPlanName + ":" + string.Join(",", p.Regions) + ":" + (int)p.Tag).ToArray();
        }

        public string[] InputStyles()
        {
            return BInputStyle.GetTableBySearchText(BAccount.GetDBKey(AccountId), new List<SqlSort>(), string.Empty).Rows.Cast<System.Data.DataRow>().Select(r => r["MainTitle"].ToString()).ToArray();
        }

        public string[] ExtraIdeas()
        {
            return BExtraidea.GetListAll(key).Select(e => e.Extraideauuid).OrderBy(u => u).ToArray();
        }

        public string[] Plans()
        {
            return BPlan.GetListAll(key).Select(p => p.CpcPlanName).OrderBy(n => n).ToArray();
        }

        public string[] Groups()
        {
            return BGroup.GetListAll(key).Select(g => g.GroupName).OrderBy(n => n).ToArray();
        }

        public string[] Keywords()
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            return BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Select(k => k.CpcId + ":" + k.Cpc + ":" + k.Price + ":" + (int)k.Tag + ":" + (int)k.PriceTag).ToArray();
        }

        /// <summary>The price edit of the keyword tab (MyKeyWord.BatchKeywordUpdate): validate the new price, then the batch update marks it changed.</summary>
        public void ChangePrice(long cpcId, double price)
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            MKeyWord keyword = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Single(k => k.CpcId == cpcId);
            keyword.Price = price;
            ErrorCode localState = RENNOTIA.Bll.ModelService.KeywordValue.Validate(keyword, BAccount.CurrentAccount.domains);
            BKeyWord.UpdateByIndexes(key, new Dictionary<string, object> { { "price", price } }, localState, new List<int> { keyword.KeyWorduuid });
            // The group's change count is recounted, as the keyword tab's edit does after it.
            BOther.UpdateTagCount(key, new List<string> { keyword.Groupuuid });
        }

        /// <summary>暂停 of a keyword on the keyword tab (MyKeyWord.BatchKeywordUpdate), as ChangePrice edits its price.</summary>
        public void PauseKeyword(long cpcId)
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            MKeyWord keyword = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Single(k => k.CpcId == cpcId);
            keyword.Pause = true;
            BKeyWord.UpdateByIndexes(key, new Dictionary<string, object> { { "pause", true } }, RENNOTIA.Bll.ModelService.KeywordValue.Validate(keyword, BAccount.CurrentAccount.domains), new List<int> { keyword.KeyWorduuid });
            BOther.UpdateTagCount(key, new List<string> { keyword.Groupuuid });
        }

        /// <summary>The steps of UploadForm on the ad type's tab, with the plans its first step lists; returns the count the upload reports.</summary>
        public int Upload(MelrorixAdTypes adType = MelrorixAdTypes.CPCAD)
        {
            BAccount.CurrentAdType = adType;
            using (var form = new Form())
            {
                // Shown first, as UploadForm's panel is.
                form.Show();
                // The first step lists the changed plans and the 高级样式 node, all checked, when it loads.
                var select = new SelectPlan(BAccount.GetDBKey(AccountId));
                select.AfterCheck += count => { };
                form.Controls.Add(select);
                var check = new Check(select.PlanUUids, select.IfUploadInputStyle);
                bool checkedAll = false;
                check.completeloading += count => checkedAll = true;
                form.Controls.Add(check);
                WaitFor(() => checkedAll);

                int uploaded = -1;
                var upload = new Upload(check.planAllUUids, check.NotInGroupUUids, check.results);
                upload.completeloading += count => uploaded = count;
                form.Controls.Add(upload);
                WaitFor(() => uploaded >= 0);
                checkedRows = check.results.Select(r => r.CpcType + " " + r.PassedCount + "/" + r.FailedCount).ToArray();
                uploadedRows = ((DataGridView)upload.Controls.Find("DGV_Upload", true)[0]).Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells[0].Value + " " + r.Cells[1].Value + "/" + r.Cells[2].Value + "/" + r.Cells[3].Value).ToArray();
                return uploaded;
            }
        }

        /// <summary>UploadForm as 上传更新 opens it: whether 确定 is enabled on the plan tree, whether 发布更新 is when the check has ended, and whether 确定 is after 上一步.</summary>
        public bool[] UploadDialogNextCheckBack()
        {
            BAccount.CurrentAdType = MelrorixAdTypes.CPCAD;
            using (var form = new UploadForm())
            {
                form.Show();
                Func<string, Button> button = name => (Button)typeof(UploadForm).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Application.DoEvents();
                bool[] enabled = new bool[3];
                enabled[0] = button("btn_next").Enabled;
                button("btn_next").PerformClick();
                var check = (Check)typeof(UploadForm).GetField("checkForm", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                bool ended = false;
                check.completeloading += count => ended = true;
                WaitFor(() => ended);
                enabled[1] = button("btn_next").Enabled;
                button("btn_pre").PerformClick();
                enabled[2] = button("btn_next").Enabled;
                return enabled;
            }
        }

        private string[] checkedRows, uploadedRows;

        /// <summary>The rows of the last check step: "type passed/failed".</summary>
        public string[] CheckedRows()
        {
            return checkedRows;
        }

        /// <summary>The rows of the last upload step: "type total/succeeded/failed".</summary>
        public string[] UploadedRows()
        {
            return uploadedRows;
        }

        /// <summary>复制 and 粘贴 of a plan on the plan tab, as MyEdit pastes a copied plan into its account.</summary>
        public void CopyAndPastePlan(long cpcPlanId)
        {
            // The container that Program.Main sets up (the paste copies the plan's style binds through it).
            Melrorix.Tests.StartUp.ProgramContainer.Use();
            BCommon.PlanCopy(key, key, BPlan.GetPlanByUuids(key, null).Where(p => p.CpcPlanId == cpcPlanId).ToList(), AccountId);
        }

        /// <summary>The text of the pasted plan's state, then the plan renamed as the plan panel stores a name no other plan holds.</summary>
        public string RenamePastedPlan(string name)
        {
            MPlan plan = BPlan.GetPlanByUuids(key, null).Single(p => p.CpcPlanId == 0);
            string text = ErrorCodeMessage.GetMessage(plan.LocalState);
            plan.CpcPlanName = name;
            plan.LocalState = ErrorCode.Default;
            BPlan.Update(key, plan);
            return text;
        }

        /// <summary>Of each group of the pasted plan: the distinct ids it and its keywords and ideas hold as its group id.</summary>
        public long[][] PastedGroupIds()
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            List<MKeyWord> keywords = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1);
            var pasted = new HashSet<string>(BPlan.GetPlanByUuids(key, null).Where(p => p.CpcPlanId != 1101 && p.CpcPlanId != 1102).Select(p => p.Planuuid));
            return BGroup.GetListAll(key).Where(g => pasted.Contains(g.Planuuid)).Select(g => new[] { g.GroupID }
                .Concat(keywords.Where(k => k.Groupuuid == g.Groupuuid).Select(k => k.GroupID))
                .Concat(BIdea.GetIdeasByGroupId(key, new[] { g.Groupuuid }).SelectMany(i => i.Value).Select(i => i.GroupID)).Distinct().ToArray()).ToArray();
        }

        /// <summary>An edit of the plan tab: the plan's column changed and marked changed by the edit, the plan tagged for update.</summary>
        public void EditPlan(long cpcPlanId, Action<MPlan> edit)
        {
            MPlan plan = BPlan.GetPlanByUuids(key, null).Single(p => p.CpcPlanId == cpcPlanId);
            edit(plan);
            plan.Tag = OnlineType.Update;
            BPlan.Update(key, plan);
        }

        /// <summary>The plans as the platform holds them (the client's own call): "id:budget:show mode:weekday-start-end".</summary>
        public string[] PlansOnline(params long[] ids)
        {
            var plans = new RENNOTIA.API.Melrorix.CpcPlanService.CpcPlanType[0];
            new ServiceCpcPlan().GetCpcPlanByCpcPlanId(new MyAuthHeader(BUser.LoginUserDicsGet(user)), ids, ref plans);
            return plans.Select(p => p.cpcPlanId + ":" + p.budget + ":" + p.showProb + ":" + string.Join(",", (p.schedule ?? new RENNOTIA.API.Melrorix.CpcPlanService.ScheduleType[0]).Select(h => h.weekDay + "-" + h.startHour + "-" + h.endHour))).ToArray();
        }

        /// <summary>
        /// In group 玫瑰: a PC extra idea as the import adds it, a PC crown common key as its wizard saves it.
        /// </summary>
        public void AddNewMaterials()
        {
            MGroup g = BGroup.GetListAll(key).Single(x => x.GroupID == 11011);
            string e = BExtraidea.NewUUID(key);
            BExtraidea.Insert(key, new List<MExtraidea> { new MExtraidea { Extraideauuid = e, Planuuid = g.Planuuid, Groupuuid = g.Groupuuid, CpcPlanId = g.CpcPlanId, GroupId = g.GroupID,
                DeviceType = (int)DeviceType.PC, Tag = OnlineType.Add, CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = new List<MExtraideaSubchain> { new MExtraideaSubchain { Extraideauuid = e, Subchainuuid = "s1", Rank = 1, Name = "新品", Url = "http://flowers.example/new" } },
                PicList = new List<MExtraideaPic> { new MExtraideaPic { Extraideauuid = e, PicUrl = string.Empty, PicUrlBackup = string.Empty } } } });
            string c = BCrownCommonKey.NewUUID(key);
            BCrownCommonKey.Insert(key, new List<MCrownCommonKey> { new MCrownCommonKey { Extraideauuid = c, Planuuid = g.Planuuid, Groupuuid = g.Groupuuid, CpcPlanId = g.CpcPlanId, GroupId = g.GroupID,
                DeviceType = (int)DeviceType.PC, Tag = OnlineType.Add, CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = new List<MCrownCommonKeySubchain> { new MCrownCommonKeySubchain { Extraideauuid = c, Subchainuuid = "c1", Rank = CrownCommonKeySubchainRank.Tab1NameRank, Name = "玫瑰", NameBackup = "玫瑰", Url = "", UrlBackup = "" },
                    new MCrownCommonKeySubchain { Extraideauuid = c, Subchainuuid = "c2", Rank = CrownCommonKeySubchainRank.Tab1Url1Rank, Name = "玫瑰花束", NameBackup = "玫瑰花束", Url = "http://flowers.example/bouquet", UrlBackup = "http://flowers.example/bouquet" } },
                PicList = new List<MCrownCommonKeyPic> { new MCrownCommonKeyPic { Extraideauuid = c } } } });
        }

        /// <summary>On the 输入与搜索生态推广 side, in group 玫瑰 as downloaded there: an input style with its bind as the style wizard saves them.</summary>
        public string AddNewInputStyle()
        {
            DBKey input = new DBKey { Type = key.Type, Key = key.Key, AdType = MelrorixAdTypes.CPS };
            MGroup g = BGroup.GetListAll(input).Single(x => x.GroupID == 11011);
            string s = BInputStyle.NewUUID(input);
            BInputStyle.Insert(input, new List<MInputStyle> { new MInputStyle { Styleuuid = s, MainTitle = "鲜花", MainTitleBackup = "鲜花", SubTitle = "当日达", SubTitleBackup = "当日达", Tag = OnlineType.New,
                CreateTime = DateTime.Now, UpdateTime = DateTime.Now, PicList = new List<MInputStylePic> { new MInputStylePic() } } });
            BInputStyleBind.Insert(input, new List<MInputStyleBind> { new MInputStyleBind { Binduuid = BInputStyleBind.NewUUID(input), Styleuuid = s, Planuuid = g.Planuuid, PlanId = g.CpcPlanId,
                Groupuuid = g.Groupuuid, GroupId = g.GroupID, Tag = OnlineType.New } });
            return s;
        }

        /// <summary>删除 of an uploaded input style on the 高级样式 tab (MyInputStyle.InputStyleDelete): tagged Delete; its platform id.</summary>
        public long DeleteInputStyle(string styleuuid)
        {
            DBKey input = new DBKey { Type = key.Type, Key = key.Key, AdType = MelrorixAdTypes.CPS };
            MInputStyle style = BInputStyle.GetInputStyleByUuid(input, styleuuid);
            style.Tag = OnlineType.Delete;
            BInputStyle.Update(input, new List<MInputStyle> { style });
            return style.StyleId;
        }

        /// <summary>The style ids of the 输入与搜索生态推广 side's binds.</summary>
        public long[] BoundStyleIds()
        {
            return BInputStyleBind.GetList(new DBKey { Type = key.Type, Key = key.Key, AdType = MelrorixAdTypes.CPS }).Select(b => b.StyleId).ToArray();
        }

        /// <summary>A sub-link's name typed on the 附加创意 tab (MyExtraidea.UpdateSubchainName): marked changed, the idea checked against the account's domains and tagged.</summary>
        public void RenameSubchain(long extraideaId, int rank, string name)
        {
            MExtraidea extra = BExtraidea.GetExtraideaByExtraideaIds(key, new[] { extraideaId.ToString() }).Values.Single();
            MExtraideaSubchain chain = extra.SubchainList.Cast<MExtraideaSubchain>().Single(c => c.Rank == rank);
            chain.Name = name;
            chain.NameTag = ColumnState.Modified;
            extra.LocalState = RENNOTIA.Bll.ModelService.ExtraideaValue.Validate(extra, BAccount.GetAccountByAccountId(key, AccountId).domains);
            RENNOTIA.Bll.ModelService.ExtraideaValue.GetTag(extra);
            BExtraidea.Update(key, new List<MExtraidea> { extra });
            BOther.UpdateTagCount(key, new List<string> { extra.Groupuuid });
        }

        /// <summary>"id:rank=name,..." of each extra idea's named sub-links.</summary>
        public string[] ExtraIdeaSubchains()
        {
            return BExtraidea.GetExtraideaByExtraideaIds(key, BExtraidea.GetExtraideaIdsServer(key).Select(i => i.ToString()).ToArray()).Values
                .Select(e => e.ExtraideaId + ":" + string.Join(",", e.SubchainList.Where(c => !string.IsNullOrEmpty(c.Name)).OrderBy(c => c.Rank).Select(c => c.Rank + "=" + c.Name))).ToArray();
        }

        /// <summary>暂停 of group 玫瑰's PC super crown idea.</summary>
        public void PauseSuperCrownidea()
        {
            MSuperCrownidea paused = BSuperCrownidea.GetListPauseByIndex(key, BSuperCrownidea.GetExtraideaByGroupuuid(key, BGroup.GetListAll(key).Single(x => x.GroupID == 11011).Groupuuid).Select(i => i.Extraideauuid).ToArray(), true).Single();
            paused.Pause = true;
            paused.PauseTag = ColumnState.Edited;
            RENNOTIA.Bll.ModelService.SuperCrownideaValue.GetTag(paused);
            BSuperCrownidea.Update(key, paused, null);
        }

        /// <summary>暂停 of group 百合's mobile super crown idea, as its tab's 启用/暂停 does.</summary>
        public void PauseMobileSuperCrownidea()
        {
            MSuperCrownidea paused = BMobileSuperCrownidea.GetListPauseByIndex(key, BMobileSuperCrownidea.GetExtraideaByGroupuuid(key, BGroup.GetListAll(key).Single(x => x.GroupID == 11012).Groupuuid).Select(i => i.Extraideauuid).ToArray(), true).Single();
            paused.Pause = true;
            paused.PauseTag = ColumnState.Modified;
            paused.LocalState = RENNOTIA.Bll.ModelService.MobileSuperCrownideaValue.Validate(paused, BAccount.CurrentAccount.domains);
            RENNOTIA.Bll.ModelService.MobileSuperCrownideaValue.GetTag(paused);
            BMobileSuperCrownidea.Update(key, new List<MSuperCrownidea> { paused });
        }

        /// <summary>删除 of the group's uploaded PC super crown idea, as the tab does: tagged 删除 for the upload.</summary>
        public void DeleteSuperCrownidea(long groupId)
        {
            BSuperCrownidea.UpdateStateByIDs(key, BSuperCrownidea.GetExtraideaByGroupuuid(key, BGroup.GetListAll(key).Single(x => x.GroupID == groupId).Groupuuid).ToList(), OnlineType.删除);
        }

        /// <summary>In group 玫瑰 (or the given one): a PC super crown idea with the ranks its add wizard gives (1-26: sub-chains, activities, the list's rows), no picture file.</summary>
        public void AddSuperCrownidea(long groupId = 11011)
        {
            MGroup g = BGroup.GetListAll(key).Single(x => x.GroupID == groupId);
            string u = BSuperCrownidea.NewUUID(key);
            BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = u, Planuuid = g.Planuuid, Groupuuid = g.Groupuuid, CpcPlanId = g.CpcPlanId, GroupId = g.GroupID,
                DeviceType = (int)DeviceType.PC, Style = SuperCrownideaStyle.NormalStyle, Tag = OnlineType.Offline, Description = "鲜花速递当日送达品质保证欢迎选购各种鲜花礼品花篮蛋糕", CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = Enumerable.Range(1, 26).Select(i => new MSuperCrownideaSubchain { Extraideauuid = u, Rank = (SupercrownideaSubchainRank)i, Name = "花品第" + i + "号", Url = i >= 7 && i <= 11 ? string.Empty : "http://flowers.example/" + i }).ToList(),
                PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { Extraideauuid = u, PicUrl = "http://flowers.example/pic" } } } });
        }

        /// <summary>In group 百合: a mobile super crown idea as its wizard saves it, its 2 activities, 4 sub-chains and the activities' sub-links typed, with a main picture file.</summary>
        public void AddMobileSuperCrownidea()
        {
            MGroup g = BGroup.GetListAll(key).Single(x => x.GroupID == 11012);
            string u = BSuperCrownidea.NewUUID(key), picture = BAccount.GetLocalPath(key, "lily.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(picture));
            File.WriteAllText(picture, "lily");
            var ranks = new[] { SupercrownideaSubchainRank.ActionLink1, SupercrownideaSubchainRank.ActionLink2, SupercrownideaSubchainRank.SubchainLink1, SupercrownideaSubchainRank.SubchainLink2,
                SupercrownideaSubchainRank.SubchainLink3, SupercrownideaSubchainRank.SubchainLink4, SupercrownideaSubchainRank.ActivityLink1, SupercrownideaSubchainRank.ActivityLink4 };
            BSuperCrownidea.Insert(key, new List<MSuperCrownidea> { new MSuperCrownidea { Extraideauuid = u, Planuuid = g.Planuuid, Groupuuid = g.Groupuuid, CpcPlanId = g.CpcPlanId, GroupId = g.GroupID,
                DeviceType = (int)DeviceType.Mobile, Style = SuperCrownideaStyle.Strengthen, Tag = OnlineType.Add, CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = ranks.Select(r => new MSuperCrownideaSubchain { Extraideauuid = u, Rank = r, Name = "百合" + (int)r, Url = "http://flowers.example/lily" + (int)r }).ToList(),
                PicList = new List<MSuperCrownideaPic> { new MSuperCrownideaPic { Extraideauuid = u, Pic = "lily.jpg", PicUrl = "http://flowers.example/lily" } } } });
        }

        /// <summary>同步质量度和状态 of the keywords and extra ideas, as the ribbon's UpdateQualityStatusSubject runs its updaters.</summary>
        public void SyncQualityAndStatus()
        {
            var director = new UpdateQualityStatusDirector();
            new KeywordUpdateQualityStatus(director).BatchUpdateStatus();
            new ExtraIdeaUpdateQualityStatus(director).BatchUpdateStatus();
        }

        /// <summary>同步质量度和状态 of the ideas, as UpdateQualityStatusSubject runs its updater; the errors it logs.</summary>
        public string[] SyncIdeas()
        {
            var errors = new log4net.Appender.MemoryAppender { Threshold = log4net.Core.Level.Error };
            log4net.Config.BasicConfigurator.Configure(errors);
            new IdeaUpdateQualityStatus(new UpdateQualityStatusDirector()).BatchUpdateStatus();
            return errors.GetEvents().Select(e => e.RenderedMessage).ToArray();
        }

        /// <summary>同步质量度和状态 of the PC crown lists, as the ribbon's UpdateQualityStatusSubject runs its updater.</summary>
        public void SyncPcCrownLists()
        {
            new PcCrownListUpdateQualityStatus(new UpdateQualityStatusDirector()).BatchUpdateStatus();
        }

        /// <summary>同步质量度和状态 of the PC super crown ideas, the mobile crown common keys and the mobile super crown ideas, as UpdateQualityStatusSubject runs their updaters.</summary>
        public void SyncCrowns()
        {
            var director = new UpdateQualityStatusDirector();
            new PcSuperCrownIdeaUpdateQualityStatus(director).BatchUpdateStatus();
            new MobileCrownCommonKeyUpdateQualityStatus(director).BatchUpdateStatus();
            new MobileSuperCrownIdeaUpdateQualityStatus(director).BatchUpdateStatus();
        }

        /// <summary>"id:paused:status" of each PC and mobile super crown idea and mobile crown common key.</summary>
        public string[] CrownStates()
        {
            string[] groups = BGroup.GetListAll(key).Select(g => g.Groupuuid).ToArray();
            return BSuperCrownidea.GetExtraideaByGroupuuids(key, groups).Concat(BMobileSuperCrownidea.GetExtraideaByGroupuuids(key, groups)).Select(i => i.ExtraideaId + ":" + i.Pause + ":" + (int)i.Status)
                .Concat(BMobileCrownCommonKey.GetExtraideaByGroupuuids(key, groups).Select(c => c.ExtraideaId + ":" + c.Pause + ":" + (int)c.Status)).ToArray();
        }

        /// <summary>"id:paused:status" of each PC crown list.</summary>
        public string[] PcCrownListStates()
        {
            return BCrownList.GetExtraideaByExtraideaIds(key, BCrownList.GetExtraideaIdsServer(key, DeviceType.PC).Select(i => i.ToString()).ToArray()).Values
                .Select(l => l.ExtraideaId + ":" + l.Pause + ":" + (int)l.Status).ToArray();
        }

        /// <summary>"id:quality:status" of each keyword.</summary>
        public string[] KeywordStates()
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            return BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Select(k => k.CpcId + ":" + k.CpcQuality + ":" + (int)k.Status).ToArray();
        }

        /// <summary>A review copy of the downloaded extra idea, as the download keeps one while the platform reviews its edit.</summary>
        public void AddExtraIdeaShadow(long extraideaId)
        {
            MExtraidea extra = BExtraidea.GetExtraideaByExtraideaIds(key, new[] { extraideaId.ToString() }).Values.Single();
            BExtraShadowIdea.Insert(key, new List<MExtraShadowIdea> { new MExtraShadowIdea { Extraideauuid = extra.Extraideauuid, ExtraideaId = extraideaId, Planuuid = extra.Planuuid,
                Groupuuid = extra.Groupuuid, SubchainList = new List<MExtraShadowIdeaSubchain>(), PicList = new List<MExtraShadowIdeaPic>() } });
        }

        public long[] ExtraIdeaShadowIds()
        {
            return BExtraShadowIdea.GetShadowIdeaIDs(key).ToArray();
        }

        /// <summary>"id:picture status:sub-link status:validity" of each extra idea.</summary>
        public string[] ExtraIdeaStates()
        {
            return BExtraidea.GetExtraideaByExtraideaIds(key, BExtraidea.GetExtraideaIdsServer(key).Select(i => i.ToString()).ToArray()).Values
                .Select(e => e.ExtraideaId + ":" + (int)e.PicStatus + ":" + (int)e.SubchainStatus + ":" + e.Validity).ToArray();
        }

        /// <summary>超级皇冠关键词 → 购买 of the account's keywords, saved as the purchase dialog saves them.</summary>
        public void BuySuperCrownKeywords(params long[] cpcIds)
        {
            List<string> ids = BKeyWord.GetALlkeywordUUids(key).Select(k => k.KeyWorduuid.ToString()).ToList();
            var bought = BKeyWord.GetKeywordByBatch(key, null, ids, -1, -1).Where(k => cpcIds.Contains(k.CpcId)).Select(k => new MSuperCrownkeyword
            {
                Keyworduuid = BSuperCrownkeyword.NewUUID(key), Cpc = k.Cpc, KeywordId = k.CpcId, CpcPlanId = k.CpcPlanId, Planuuid = k.Planuuid, GroupId = k.GroupID, Groupuuid = k.Groupuuid,
                Tag = OnlineType.WaitAdd, DeviceType = (int)DeviceType.PC, LocalState = ErrorCode.ModelCorrect, PriceTag = ColumnState.NoEdit, PauseTag = ColumnState.NoEdit,
                RepeatTag = RENNOTIA.Bll.ModelService.SuperCrownKeywordValue.GetKeywordRepeatTag(k.CpcId.ToString(), (int)DeviceType.PC), CreateTime = DateTime.Now, UpdateTime = DateTime.Now
            }).ToList();
            BSuperCrownkeyword.Insert(key, bought, null);
            BSuperCrownkeyword.DataValidation(key, bought.Select(k => k.Groupuuid).Distinct().ToArray(), bought.Select(k => k.RepeatTag.ToString()).ToArray());
        }

        /// <summary>账户 settings: the budget typed and 保存预算 clicked on the account tab.</summary>
        public void SaveAccountBudget(string budget)
        {
            using (var form = new Form())
            {
                var tab = new Melrorix.Windows.MyControl.MyTabAccount();
                form.Controls.Add(tab);
                form.Show();
                tab.Loading();
                tab.Controls.Find("tbBudget", true)[0].Text = budget;
                tab.Controls[0].Controls.OfType<Button>().First(b => b.Text == "保存预算").PerformClick();
            }
        }

        /// <summary>In group 玫瑰: a PC (or mobile) crown list of 4 rows of 3 texts, as its wizard saves it.</summary>
        public void AddPcCrownList(DeviceType device = DeviceType.PC)
        {
            MGroup g = BGroup.GetListAll(key).Single(x => x.GroupID == 11011);
            string c = BCrownList.NewUUID(key);
            BCrownList.Insert(key, new List<MCrownList> { new MCrownList { Extraideauuid = c, Planuuid = g.Planuuid, Groupuuid = g.Groupuuid, CpcPlanId = g.CpcPlanId, GroupId = g.GroupID,
                DeviceType = (int)device, Tag = OnlineType.WillOnline, CreateTime = DateTime.Now, UpdateTime = DateTime.Now,
                SubchainList = Enumerable.Range(0, 12).Select(i => new MCrownListSubchain { Extraideauuid = c, Rank = (CrownListSubchainRank)(i / 3 * 6 + i % 3 + 1),
                    Name = "flower-shop-" + (i / 3 + 1) + "-" + (i % 3 + 1), NameBackup = "flower-shop-" + (i / 3 + 1) + "-" + (i % 3 + 1), Url = string.Empty, UrlBackup = string.Empty }).ToList() } });
            BCrownList.DataValidation(key, new[] { g.Groupuuid });
        }
    }
}
