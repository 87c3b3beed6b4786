/*
 * Creates new promotion plans from spreadsheet rows, or changes the budget, regions, union flag
 * and mobile price rate of existing plans, and turns each row's outcome into a result table. Both
 * paths keep their parsed rows as ModelImpPlanDTO objects in the shared material container and
 * look up existing plans by name in one batched query. Each row is then validated, its
 * ImportResult and FailedReason are recorded on its DTO, and progress is reported through
 * ImportCallback. New plans are inserted in batches of 10,000; edited plans are re-tagged in
 * memory and written together by one field-limited UpdateList. GetResultDataTable must follow an
 * import, since it reads the DTO outcomes and then empties the shared list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using Caliburn.Micro;
using static RENNOTIA.Model.MAccount;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Common;
using static RENNOTIA.Model.MPlan;
using RENNOTIA.Model.MelrorixEnum;
using System.Diagnostics;
using Melrorix.Framework;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// 推广计划素材导入
    /// </summary>
    public class PlanImporter : BaseImporter, IImporter
    {
        private ILogService _log;

        private IAccountBusiness _accountBusiness;
        private IPlanBusiness _planBusiness;

        /// <summary>
        /// InitPropertyColumnMaps reads the op type, so ImportMaterialModel must be assigned first.
        /// The two business services are resolved once and reused by both import paths.
        /// </summary>
        public PlanImporter(ImportMaterialModel importMaterialModel)
        {
            MaterialTypeName = "推广计划";

            AddSheetName = "添加新计划";
            UpdateSheetName = "修改推广计划设置";

            ImportMaterialModel = importMaterialModel;

            _log = IoC.Get<ILogService>();
            _accountBusiness = IoC.Get<IAccountBusiness>();
            _planBusiness = IoC.Get<IPlanBusiness>();

            InitPropertyColumnMaps();
        }

        /// <summary>
        /// 从Excel导入推广计划
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key,ref ImportResultDTO imp)
        {
            // Except for "其他", the sheet is re-parsed and replaces the container's list.
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs = GetPlanImportDTO();
            }

            List<ModelImpPlanDTO> listPlanImp = ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs;
            bool opResult = true;

            // GetPlanImportDTO returns an empty list rather than null. An empty list runs through
            // to the end with count 0 equal to Count 0, so it reports "导入成功".
            if (listPlanImp == null)
            {
                opResult = false;
                imp.OpResult = opResult ? "导入成功" : "导入失败";
                return;
            }

            int count = 0;
            Stopwatch totalStopwatch = new Stopwatch();
            List<PlanEntity> listNewPlan = new List<PlanEntity>();

            // The target account comes from imp.AccountID. Its UUID, its regions and the
            // IsSmallAccount check feed every new plan, and if it is missing the import fails
            // before any row is touched.
            Account accountModel = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(imp.AccountID));

            if (accountModel == null)
            {
                opResult = false;
                imp.OpResult = opResult ? "导入成功" : "导入失败";
                return;
            }

            totalStopwatch.Reset();
            totalStopwatch.Start();

            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult()
            {
                Totality = listPlanImp.Count
            };

            int curr = 0;

            // Names from all rows are gathered and looked up in one query. hasnames then holds the
            // names that already exist, so each row's clash check is a set lookup rather than a
            // query.
            HashSet<string> planNames = new HashSet<string>();
            foreach (var item in listPlanImp)
            {
                planNames.Add(item.PlanName);
            }
            var planlist = _planBusiness.GetPlansByName(key, planNames.ToArray());
            HashSet<string> hasnames = new HashSet<string>();
            foreach (var item in planlist)
            {
                hasnames.Add(item.CpcPlanName);
            }
            foreach (var planImp in listPlanImp)
            {
                // Cancelling returns at once: rows still held in listNewPlan are not inserted, no
                // final callback is made and OpResult is not set.
                if (IsCancel) return;
                CallbackEvnetResult.CurrentNumber = ++curr;

                planImp.IsSmallAccount = BAccount.IsSmallAccountOrFullAccount(accountModel.AccountID, "region_city");

                List<string> ErrorMessageList = new List<string>();
                // The name checks run only when a name is given; an empty name goes on to
                // InsertValidate.
                if (!string.IsNullOrEmpty(planImp.PlanName))
                {
                    if (hasnames.Contains(planImp.PlanName))
                    {
                        planImp.ImportResult = false;
                        planImp.FailedReason = "与账户内计划名称重复";
                        ImportCallback(0, 1, false);
                        continue;
                    }

                    // Catches a second row with the same name among the plans already accepted
                    // into the pending list.
                    if (listNewPlan.Exists(model => model.CpcPlanName.Equals(planImp.PlanName)))
                    {
                        planImp.ImportResult = false;
                        planImp.FailedReason = "计划已存在";
                        ImportCallback(0, 1, false);
                        continue;
                    }

                    // An empty budget becomes "不限定额度" before validation.
                    if (string.IsNullOrEmpty(planImp.PlanBudget))
                        planImp.PlanBudget = "不限定额度";
                }
                // "使用账户投放地区" or an empty cell is replaced by the account's own region text.
                // IsAccountRegions below then compares equal and becomes 1.
                if (planImp.PlanRegions == "使用账户投放地区" || planImp.PlanRegions == string.Empty)
                    planImp.PlanRegions = RegionService.GetAreaToString(accountModel.RegionsArray);

                if (!planImp.InsertValidate(ref ErrorMessageList))
                {
                    planImp.ImportResult = false;
                    planImp.FailedReason = string.Join(";", ErrorMessageList.ToArray());
                    ImportCallback(0, 1, false);
                    continue;
                }

                // A new plan starts with tag ADD, CpcPlanId 0, a UUID from BPlan.NewUUID and the
                // account's UUID. Its schedule, offline time and negative words come from the DTO,
                // which GetPlanImportDTO fills with defaults.
                PlanEntity planModel = new PlanEntity()
                {
                    AccountID = Convert.ToInt64(imp.AccountID),
                    Accountuuid = accountModel.UUID,
                    UUID = BPlan.NewUUID(key),
                    CpcPlanName = planImp.PlanName,
                    CreateTime = DateTime.Now,
                    OfflineTimeArray = planImp.BudgetOfflineTime,
                    Pause = planImp.Pause,
                    ScheduleArray = planImp.Schedule,
                    SchedulePriceFactorsArray = planImp.SchedulePriceFactors,
                    ShowProb = 0,
                    Status = (StatusAll)planImp.Status,
                    Tag = OnlineType.ADD,
                    UpdateTime = DateTime.Now,
                    CpcPlanId = 0,
                    UntionPrice = 0,
                    IsAccountRegions = Convert.ToInt16(planImp.PlanRegions.Equals(RegionService.GetAreaToString(accountModel.RegionsArray))),
                    ExactNegativeWordsArray = planImp.ExactNegativeWords,
                    NegativeWordsArray = planImp.NegativeWords,
                    LocalState = ErrorCode.NoError, //暂定所有导入的推广计划状态都为可用
                    RepeatTag = RENNOTIA.Bll.ModelService.PlanValue.GetPlanRepeatTag(planImp.PlanName)
                };

                planModel.Budget = MyTools.MyToDouble(planImp.PlanBudget);
                planModel.RegionsArray = planImp.RegionID.ToArray();
                // Only the exact text "否" gives false; an empty cell or any other text gives true.
                planModel.JoinUnion = planImp.JoinUnion == "否" ? false : true;
                planModel.MobilePriceRate = planImp.MobilePriceRate;

                listNewPlan.Add(planModel);
                planImp.ImportResult = true;

                // listNewPlan is cleared after each insert, so this fires whenever it reaches
                // 10,000. With 25,000 valid rows, inserts run here at 10,000 and 20,000, and the
                // last 5,000 go in after the loop.
                if (listNewPlan.Count % 10000 == 0)
                {
                    _planBusiness.InsertList(key, listNewPlan);
                    count += listNewPlan.Count;
                    listNewPlan.Clear();

                    ImportCallback(count, 0, false);
                }
            }

            // Writes the remainder that did not fill a batch.
            if (listNewPlan.Count > 0)
            {
                _planBusiness.InsertList(key, listNewPlan);
                count += listNewPlan.Count;

                listNewPlan.Clear();
                ImportCallback(count, 0, false);
            }

            ImportCallback(0, 0, true);

            totalStopwatch.Stop();

            _log.Info(string.Format("入库新增的推广计划：{0}个，{1}毫秒", count, totalStopwatch.ElapsedMilliseconds));

            totalStopwatch = null;

            // count holds only inserted plans. For 10 rows, 7 inserted give "部分失败", 0 inserted
            // give "导入失败" and all 10 give "导入成功".
            if (count == listPlanImp.Count)
                imp.OpResult = "导入成功";
            else if (count == 0)
                imp.OpResult = "导入失败";
            else
                imp.OpResult = "部分失败";
        }

        /// <summary>
        /// 从Excel修改推广计划
        /// </summary>
        public void ModifyMaterialFromExcel(DBKey key,ref ImportResultDTO imp)
        {
            // Unlike the insert path, this always re-parses the sheet, whatever the op type, and
            // stores the result in the container.
            List<ModelImpPlanDTO> listPlanImp = ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs = GetPlanImportDTO();

            bool opResult = true;

            if (listPlanImp == null)
            {
                opResult = false;
                imp.OpResult = opResult ? "导入成功" : "导入失败";
                return;
            }

            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult()
            {
                Totality = listPlanImp.Count
            };

            // Two accounts are loaded. The one from imp.AccountID decides the IsSmallAccount flag,
            // while the one from key.Key supplies the regions used for the default and for the
            // IsAccountRegions comparison.
            Account accountModel = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(imp.AccountID));
            Account sessionAccountModel = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key));
            Stopwatch totalStopwatch = new Stopwatch();

            totalStopwatch.Reset();
            totalStopwatch.Start();

            List<PlanEntity> listUpdatePlan = new List<PlanEntity>();

            int curr = 0;
            // Distinct names are fetched in one query, and listModel keeps the stored entities so
            // matching rows can change them in place.
            HashSet<string> planNames = new HashSet<string>();
            foreach (var planImp in listPlanImp)
            {
                if (!planNames.Contains(planImp.PlanName))
                {
                    planNames.Add(planImp.PlanName);
                }
            }
            List<PlanEntity> listModel = _planBusiness.GetPlansByName(key, planNames.ToArray()).ToList();
            HashSet<string> hasnames = new HashSet<string>();
            foreach (var planImp in listModel)
            {
                if (!hasnames.Contains(planImp.CpcPlanName))
                {
                    hasnames.Add(planImp.CpcPlanName);
                }
            }
            foreach (ModelImpPlanDTO planImp in listPlanImp)
            {
                // The progress number is set before the cancel check, so a cancelled run reports
                // the row it stopped on.
                CallbackEvnetResult.CurrentNumber = ++curr;

                if (IsCancel) return;
                planImp.IsSmallAccount = BAccount.IsSmallAccountOrFullAccount(accountModel.AccountID, "region_city");

                if (string.IsNullOrEmpty(planImp.PlanName))
                {
                    opResult = false;
                    planImp.ImportResult = false;
                    planImp.FailedReason = "推广计划未填写";
                    ImportCallback(0, 1, false);
                    continue;
                }

                List<string> ErrorMessageList = new List<string>();

                // Editing needs an existing plan, the reverse of the insert path, which rejects
                // names that already exist.
                if (!hasnames.Contains(planImp.PlanName))
                {
                    opResult = false;
                    planImp.ImportResult = false;
                    planImp.FailedReason = "推广计划不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // Only the exact text is replaced here; an empty regions cell is left empty,
                // unlike in the insert path.
                if (planImp.PlanRegions == "使用账户投放地区")
                    planImp.PlanRegions = RegionService.GetAreaToString(sessionAccountModel.RegionsArray);

                if (!planImp.InsertValidate(ref ErrorMessageList))
                {
                    opResult = false;
                    planImp.ImportResult = false;
                    planImp.FailedReason = string.Join(";", ErrorMessageList.ToArray());

                    ImportCallback(0, 1, false);
                    continue;
                }


                // Find cannot return null here, since hasnames was built from the names in
                // listModel. Rows that share a name all change the same entity.
                PlanEntity planModel = listModel.Find(m => m.CpcPlanName.Equals(planImp.PlanName));
                // Each field is overwritten only when its column is mapped, and "不限定额度" is stored
                // as a budget of 0.
                if (IsImport("PlanBudget"))
                    planModel.Budget = MyTools.MyToDouble(planImp.PlanBudget.Equals("不限定额度") ? "0" : planImp.PlanBudget);

                if (IsImport("PlanRegions"))
                    planModel.RegionsArray = planImp.RegionID.ToArray();

                if (IsImport("JoinUnion"))
                    planModel.JoinUnion = planImp.JoinUnion == "否" ? false : true;

                if (IsImport("MobilePriceRate"))
                    planModel.MobilePriceRate = planImp.MobilePriceRate;

                planModel.UpdateTime = DateTime.Now;
                // Any region value other than the account's regions clears IsAccountRegions, even
                // when the regions column itself is not imported.
                if (planImp.PlanRegions != RegionService.GetAreaToString(sessionAccountModel.RegionsArray))
                    planModel.IsAccountRegions = Convert.ToInt16(false);

                // Plans still tagged ADD keep that tag; any other plan gets its tag recomputed by
                // ValidateTag from the changed entity.
                if (OnlineType.ADD != planModel.Tag)
                {
                    planModel.Tag = RENNOTIA.Bll.ModelService.PlanValue.ValidateTag(planModel);
                }

                // A row is accepted only if the tag ends as UPDATE or stays ADD (not yet uploaded), so
                // plans with no effective change are reported as failed.
                if (planModel.Tag != OnlineType.UPDATE && planModel.Tag != OnlineType.ADD)
                {
                    opResult = false;
                    planImp.ImportResult = false;
                    planImp.FailedReason = "推广计划没有修改";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // Success is reported per row here, but nothing is written until all rows have
                // been checked.
                listUpdatePlan.Add(planModel);
                ImportCallback(1, 0, false);

                planImp.ImportResult = true;

            }

            totalStopwatch.Stop();
            _log.Info(string.Format("解析修改的推广计划：{0}个，{1}毫秒", listPlanImp.Count, totalStopwatch.ElapsedMilliseconds));

            // The stopwatch restarts so the second log line times only the database write.
            totalStopwatch.Reset();
            totalStopwatch.Start();

            // A cancel at this point returns before anything is written.
            if (IsCancel) return;
            // Tags are updated first. UpdateList then writes only the properties named in the
            // projection, both values and their tags, and leaves the plans' other columns as
            // stored.
            _planBusiness.UpdatePlanTag(listUpdatePlan);
            _planBusiness.UpdateList(key, listUpdatePlan,
                m => new
                {
                    Budget = m.Budget,
                    JoinUnion = m.JoinUnion,
                    Regions = m.Regions,
                    MobilePriceRate = m.MobilePriceRate,
                    IsAccountRegions = m.IsAccountRegions,
                    BudgetTag = m.BudgetTag,
                    JoinUnionTag = m.JoinUnionTag,
                    RegionsTag = m.RegionsTag,
                    MobilePriceRateTag = m.MobilePriceRateTag,
                    UpdateTime = m.UpdateTime,
                    Tag = m.Tag
                });

            ImportCallback(0, 0, true);

            totalStopwatch.Stop();

            _log.Info(string.Format("入库修改的推广计划：{0}个，{1}毫秒", listUpdatePlan.Count, totalStopwatch.ElapsedMilliseconds));

            totalStopwatch = null;

            // Any failed row makes the whole result "导入失败", even when other rows were written;
            // this path has no partial result.
            imp.OpResult = opResult ? "导入成功" : "导入失败";
        }

        public override ImportResultModel GetImportResultModel()
        {
            // For "其他" the total is the container's row count, with the success and fail counts
            // both 0; other op types use the base result.
            if (ImportMaterialModel.OpType != "其他")
                return base.GetImportResultModel();

            int totalCount = ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs == null ? 0 : ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs.Count;

            return new ImportResultModel(MaterialTypeName)
                {
                    TotalCount = totalCount,
                    SuccessCount = 0,
                    FailCount = 0
                };
        }

        public DataTable GetResultDataTable()
        {
            // No op type is excluded here. Clear empties the container's list itself, so a second
            // call returns an empty table with zero counts.
            List<ModelImpPlanDTO> listPlanImp = ImportMaterialModel.MaterialDTOContainer.ModelImpPlanDTOs;
            if (listPlanImp != null)
            {
                if (IsCancel) return null;

                DataTable dataTable = ConvertImpDTOToDataTable(listPlanImp);

                OR.PlanTotal = listPlanImp.Count;
                OR.PlanSuccess = listPlanImp.Count(r => r.ImportResult);
                OR.PlanFail = listPlanImp.Count(r => r.ImportResult == false);

                listPlanImp.Clear();
                listPlanImp = null;

                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);
                return dataTable;
            }
            return null;
        }

        private List<ModelImpPlanDTO> GetPlanImportDTO()
        {
            // A null or empty table yields an empty list, never null. The columns are 0 name, 1
            // budget, 2 regions, 3 union flag and 4 mobile price rate. Cell text goes from
            // full-width to half-width and through ReplaceChar, except the name, which is trimmed
            // and put through ReplaceSpace instead. An empty mobile price rate becomes 1.
            DataTable table = GetDataTable();

            List<ModelImpPlanDTO> listPlan = new List<ModelImpPlanDTO>();
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow row in table.Rows)
                {
                    string regions = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(row, 2)));

                    // Every row starts with ImportResult true, not paused, status True, all
                    // schedule price factors, and empty schedules, offline times and negative
                    // words, which the insert path copies onto new plans.
                    listPlan.Add(new ModelImpPlanDTO()
                    {
                        JoinUnion = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(row, 3))),
                        PlanBudget = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(row, 1))),
                        PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(GetCellValue(row, 0).Trim())),
                        PlanRegions = regions,
                        MobilePriceRate = string.IsNullOrEmpty(GetCellValue(row, 4)) ? 1 : MyConvert.ToDouble(MyConvert.ConvertFullToHalf(GetCellValue(row, 4))),

                        BudgetOfflineTime = new List<MOfflineTime>(),
                        ExactNegativeWords = new string[] { },
                        FailedReason = string.Empty,
                        ImportResult = true,
                        NegativeWords = new string[] { },
                        Pause = false,
                        Schedule = new List<RENNOTIA.Model.MPlan.MSchedule>(),
                        SchedulePriceFactors = MSchedulePriceFactors.GetAllSetSchedulePriceFactors(),
                        Status = (int)RENNOTIA.Model.MelrorixEnum.StatusAll.True
                    });
                }
            }
            return listPlan;
        }

        /// <summary>
        /// 初始化属性名称映射（仅在产品新设计的新增和修改中用到）
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            // Only "新增" and "修改" set the column map, and the index order here matches the cells
            // GetPlanImportDTO reads.
            if (ImportMaterialModel.OpType == "新增" || ImportMaterialModel.OpType == "修改")
            {
                ClearPropertyColumnMap();

                AddPropertyColumnMap("PlanName", 0);
                AddPropertyColumnMap("PlanBudget", 1);
                AddPropertyColumnMap("PlanRegions", 2);
                AddPropertyColumnMap("JoinUnion", 3);
                AddPropertyColumnMap("MobilePriceRate", 4);
            }
        }

        /// <summary>
        /// The columns are in a different order from the sheet, with mobile price rate before the
        /// union flag. A null list gives null, and the failure reason is blank for successful rows.
        /// </summary>
        private DataTable ConvertImpDTOToDataTable(List<ModelImpPlanDTO> liPlan)
        {
            DataTable dataTable = new DataTable("推广计划");

            dataTable.Columns.Add("推广计划名称(必填)", typeof(System.String));
            dataTable.Columns.Add("推广计划每日预算(选填)", typeof(System.String));
            dataTable.Columns.Add("推广计划投放地区(选填)", typeof(System.String));
            dataTable.Columns.Add("推广计划移动出价比例(必填)", typeof(System.String));
            dataTable.Columns.Add("是否内容关联(选填)", typeof(System.String));

            dataTable.Columns.Add("导入结果", typeof(System.String));
            dataTable.Columns.Add("失败原因", typeof(System.String));

            if (liPlan != null)
            {
                foreach (ModelImpPlanDTO r in liPlan)
                {
                    DataRow row = dataTable.NewRow();

                    row["推广计划名称(必填)"] = r.PlanName;
                    row["推广计划每日预算(选填)"] = r.PlanBudget;
                    row["推广计划投放地区(选填)"] = r.PlanRegions;
                    row["推广计划移动出价比例(必填)"] = r.MobilePriceRate;
                    row["是否内容关联(选填)"] = r.JoinUnion;

                    row["导入结果"] = r.ImportResult ? "导入成功" : "导入失败";
                    row["失败原因"] = r.ImportResult ? "" : r.FailedReason;

                    dataTable.Rows.Add(row);
                }

                return dataTable;
            }
            return null;
        }
    }
}
