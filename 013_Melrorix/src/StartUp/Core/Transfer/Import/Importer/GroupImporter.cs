/*
 * Reads promotion-group rows from an imported spreadsheet, checks them against the plans and
 * groups already stored under a database key, and then either inserts new groups or updates the
 * bids of existing ones. Both import paths first load the plans, and the groups under them, for
 * all names in the sheet in a few bulk queries, then walk the rows, marking each one with
 * ImportResult and FailedReason and reporting progress through ImportCallback. The constructor
 * must run first because it sets the column map that GetGroupImportDTO reads. GetResultDataTable
 * then turns the marked rows into a result table and clears the shared row list, so it belongs
 * after an import.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Models;
using MelrorixEnum = RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// Fills the per-row DTO list in ImportMaterialModel.MaterialDTOContainer, which
    /// ImportMaterialFromExcel, ModifyMaterialFromExcel, GetResultDataTable and
    /// GetImportResultModel all share.
    /// </summary>
    public class GroupImporter : BaseImporter, IImporter
    {
        /// <summary>
        /// Services resolved once from the Caliburn.Micro IoC container in the constructor.
        /// </summary>
        private ILogService _log;
        private IAccountBusiness _accountBusiness;
        private IPlanBusiness _planBusiness;
        private IGroupBusiness _groupBusiness;
        private IExtraideaBusiness _extraideaBusiness;
        /// <summary>
        /// ImportMaterialModel is assigned before InitPropertyColumnMaps is called because that
        /// method reads its OpType.
        /// </summary>
        public GroupImporter(ImportMaterialModel importMaterialModel)
        {
            MaterialTypeName = "推广组";
            AddSheetName = "添加新推广组";
            UpdateSheetName = "修改推广组设置";
            ImportMaterialModel = importMaterialModel;
            _log = IoC.Get<ILogService>();
            _accountBusiness =IoC.Get<IAccountBusiness>();
            _planBusiness = IoC.Get<IPlanBusiness>();
            _groupBusiness = IoC.Get<IGroupBusiness>();
            _extraideaBusiness = IoC.Get<IExtraideaBusiness>();
            InitPropertyColumnMaps();
        }
        /// <summary>
        /// Inserts new groups. When OpType is the "other" value, the rows already in the container
        /// are used instead of re-reading the sheet.
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            //获取表格
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs = GetGroupImportDTO();
            }
            var listModelImp = ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs;

            bool result = true;
            // A null row list gives the failure text at once, with no progress totals and no
            // callback.
            if (listModelImp == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return;
            }
            Stopwatch sw = new Stopwatch();
            var listGroup = new List<Group>(); 
            sw.Reset();
            sw.Start();
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult()
            {
                Totality = listModelImp.Count
            };
            int number = 0;

            // Distinct plan names, and the group names asked for under each plan, are gathered so
            // the database is queried once per plan instead of once per row.
            HashSet<string> planNames = new HashSet<string>();
            Dictionary<string, HashSet<string>> groupNames = new Dictionary<string, HashSet<string>>();
            foreach (var groupImp in listModelImp)
            {
                planNames.Add(groupImp.PlanName);
                if (!groupNames.ContainsKey(groupImp.PlanName))
                {
                    groupNames[groupImp.PlanName] = new HashSet<string>();
                }
                groupNames[groupImp.PlanName].Add(groupImp.GroupName);
            }
            // One query loads all named plans. dictPlan maps each plan name to its entity for the
            // row loop.
            var plans = _planBusiness.GetPlansByName(key, planNames.ToArray());
            var dictPlan = plans.ToDictionary(p => p.CpcPlanName, p => p);
            HashSet<string> existsPlanNames = new HashSet<string>();
            Dictionary<string, List<string>> dictExistsGroups = new Dictionary<string, List<string>>();
            foreach (var plan in plans)
            {
                existsPlanNames.Add(plan.CpcPlanName);
                // Only the group names this import asks for are checked under each plan, and the
                // result is keyed by the plan UUID.
                var existsGroups = _groupBusiness.GetGroupNamesByName(key, groupNames[plan.CpcPlanName].ToArray(), plan.UUID);
                dictExistsGroups.Add(plan.UUID, existsGroups.Select(g => g.GroupName).ToList());
            }
            foreach (var groupImp in listModelImp)
            {
                // On cancel, the method returns at once: groups gathered since the last batch are
                // not inserted and no completion callback is raised.
                if (IsCancel)
                {
                    return;
                }
                PlanEntity plan = new PlanEntity();
                // CurrentNumber is 1-based, so the first row reports 1 of Totality.
                CallbackEvnetResult.CurrentNumber = ++number;
                /*
                 *  1.验证推广计划是否存在?已添加逻辑
                    2.验证推广组是否已存在?已添加逻辑
                    3.验证本次导入中，推广计划名称相同的情况下，推广组是否重复。已添加逻辑
                 */
                if (!string.IsNullOrEmpty(groupImp.PlanName) && !string.IsNullOrEmpty(groupImp.GroupName))
                {
                    plan = new PlanEntity();
                    if (!existsPlanNames.Contains(groupImp.PlanName))
                    {
                        groupImp.ImportResult = false;
                        groupImp.FailedReason = string.Format("推广计划[{0}]不存在", groupImp.PlanName);
                        ImportCallback(0, 1);
                        continue;
                    }

                    // This lookup finds the plan because existsPlanNames and dictPlan are both
                    // built from the same plans list.
                    plan = dictPlan[groupImp.PlanName];
                    if (plan != null)
                    {
                        if (dictExistsGroups != null && dictExistsGroups.ContainsKey(plan.UUID)
                            && dictExistsGroups[plan.UUID].Contains(groupImp.GroupName))
                        {
                            groupImp.ImportResult = false;
                            groupImp.FailedReason = ("推广组已存在");
                            ImportCallback(0, 1);
                            continue;
                        }
                        // Catches a second row with the same plan and group name in this upload,
                        // by comparing it with the groups already queued in listGroup.
                        if(listGroup.Exists(model =>
                            {return model.Planuuid.Equals(plan.UUID) && model.GroupName.Equals(groupImp.GroupName);}))
                        {
                            groupImp.ImportResult = false;
                            groupImp.FailedReason = ("推广组名称与本次上传名称重复");
                            ImportCallback(0, 1);
                            continue;
                        }
                    }
                
                }
                List<string> insertValidateMessages = new List<string>();

                // InsertValidate fills the message list, and the messages are joined with ";" into
                // the row's failure reason.
                if (!groupImp.InsertValidate(ref insertValidateMessages))
                {
                    groupImp.ImportResult = false;
                    groupImp.FailedReason = (string.Join(";", insertValidateMessages.ToArray()));
                    ImportCallback(0, 1);
                }
                else
                {
                    // An empty price leaves the bid at 0.
                    double maxPrice = 0;
                    if (!string.IsNullOrEmpty(groupImp.GroupPrice))
                    {
                        maxPrice = Convert.ToDouble(groupImp.GroupPrice);
                    }
                    // For the PC ad type the bid is scaled by the plan's MobilePriceRate, e.g. a
                    // price of 2.0 with a rate of 1.5 stores 3.0.
                    if (BAccount.CurrentAdType == MelrorixAdTypes.PC)
                    {
                        maxPrice *= plan.MobilePriceRate;
                    }
                    // New groups get GroupId 0 and a locally generated UUID, and are tagged as
                    // additions.
                    var group = new Group()
                    {
                        CreateTime = DateTime.Now,
                        GroupName = groupImp.GroupName,
                        GroupId = 0,
                        UUID = BGroup.NewUUID(key),
                        Planuuid = plan.UUID,
                        MaxPrice = maxPrice,
                        Pause = groupImp.Pause,
                        NegativeWordsArray = groupImp.NegativeWords,
                        ExactNegativeWordsArray = groupImp.ExactNegativeWords,
                        CpcPlanId = plan.CpcPlanId,
                        Status = MelrorixEnum.StatusAll.下线 | MelrorixEnum.StatusAll.暂停 | MelrorixEnum.StatusAll.推广,
                        Tag = MelrorixEnum.OnlineType.添加,
                        UpdateTime = DateTime.Now,
                        LocalState = MelrorixEnum.ErrorCode.成功,
                        RepeatTag = GroupValue.GetGroupRepeatTag(plan.UUID, groupImp.GroupName),
                        DeepLink = ""
                    };
                    listGroup.Add(group);
                    // Writes in batches of 10000. For example, 25000 valid rows flush twice inside
                    // the loop and the last 5000 after it.
                    if (listGroup.Count % 10000 == 0)
                    {
                        _groupBusiness.InsertList(key, listGroup);
                        // Success progress is reported per batch, with the batch size as the
                        // count.
                        ImportCallback(listGroup.Count, 0);
                        listGroup.Clear();
                    }
                }
            }
            if (listGroup.Count > 0)
            {
                _groupBusiness.InsertList(key, listGroup);
                ImportCallback(listGroup.Count, 0);
                listGroup.Clear();
            }
            // The final callback marks the import as complete.
            ImportCallback(0, 0, true);
            sw.Stop();
            // The logged count is every row read, not only the rows inserted.
            _log.Info(string.Format("入库新增的推广组：{0}个，{1}毫秒", listModelImp.Count, sw.ElapsedMilliseconds));
            // The overall result follows the per-row ImportResult flags.
            if (listModelImp.All(r => r.ImportResult))
            {
                // ImportResult starts true in GetGroupImportDTO and only rejected rows set it
                // false, so every inserted row counts as a success here.
                imp.OpResult = "导入成功";
            }
            else if (!listModelImp.Any(r => r.ImportResult))
            {
                imp.OpResult = "导入失败";
            }
            else
            {
                imp.OpResult = "部分失败";
            }

        }
        /// <summary>
        /// Updates only the bid of existing groups. Unlike the insert path, it always re-reads the
        /// sheet into the container.
        /// </summary>
        public void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            var listModelImp = ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs = this.GetGroupImportDTO();

            bool result = true;
            if (listModelImp == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return;
            }
            Stopwatch sw = new Stopwatch();
            List<Group> listGroup = new List<Group>();
            sw.Reset();
            sw.Start();
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult()
            {
                Totality = listModelImp.Count
            };
            int number = 0;

            // Distinct plan and group names, kept in order and deduplicated with List.Contains.
            List<string> allPlan = new List<string>();
            List<string> allGroup = new List<string>();
            Dictionary<string, List<Group>> dictGroup = new Dictionary<string, List<Group>>();
            foreach (var groupImp in listModelImp)
            {
                if (!allPlan.Contains(groupImp.PlanName))
                {
                    allPlan.Add(groupImp.PlanName);
                }
                if (!allGroup.Contains(groupImp.GroupName))
                {
                    allGroup.Add(groupImp.GroupName);
                }
            }
            var plans = _planBusiness.GetPlansByName(key, allPlan.ToArray());
            HashSet<string> existsPlanNames=new HashSet<string>();
            foreach (var plan in plans)
            {
                if (!existsPlanNames.Contains(plan.CpcPlanName))
                {
                    existsPlanNames.Add(plan.CpcPlanName);
                }
                if (!dictGroup.ContainsKey(plan.UUID))
                {
                    // Loads every group under this plan whose name appears anywhere in the sheet.
                    // The exact plan and group pairing is resolved per row below.
                    var groups = _groupBusiness.GetGroupsByName(key, allGroup.ToArray(), plan.UUID);
                    dictGroup.Add(plan.UUID, groups.ToList());
                }
            }
            foreach (var groupImp in listModelImp)
            {
                if (IsCancel)
                {
                    return;
                }
                PlanEntity plan = null;
                Group group = null;
                CallbackEvnetResult.CurrentNumber = ++number;
                #region 过滤逻辑
                /*
                     修改的推广计划和推广组名称匹配则加入待修改的队列，如果不匹配则忽略并提示
                    1.修改的推广计划是否存在?已添加逻辑
                    2.修改的推广组是否存在?已添加逻辑
                 */
                if (!string.IsNullOrEmpty(groupImp.PlanName))
                {
                    if (!existsPlanNames.Contains(groupImp.PlanName)|| plans.Count() == 0)
                    {
                        result = false;
                        groupImp.ImportResult = false;
                        groupImp.FailedReason = (string.Format("推广计划[{0}]不存在", groupImp.PlanName));
                        ImportCallback(0, 1);
                        continue;
                    }
                    else
                    {
                        
                        // First finds a match here because existsPlanNames holds exactly the names
                        // of the loaded plans.
                        plan = plans.First(m => m.CpcPlanName == groupImp.PlanName);
                        if (!string.IsNullOrEmpty(groupImp.GroupName))
                        {
                                                       
                            if (dictGroup != null && dictGroup.ContainsKey(plan.UUID))
                            {
                                // Group names are matched with case-sensitive Equals within the
                                // row's own plan.
                                group = dictGroup[plan.UUID].FirstOrDefault(m => m.GroupName.Equals(groupImp.GroupName));
                            }
                            if (group == null)
                            {
                                result = false;
                                groupImp.ImportResult = false;
                                groupImp.FailedReason = ("推广组不存在");
                                ImportCallback(0, 1);
                                continue;
                            }
                        }
                    }
                }
                #endregion

                List<string> updateValidateMessages = new List<string>();

                // Update rows go through the same InsertValidate rules. The messages are also
                // appended to imp.FailedReason, with no separator between rows.
                if (!groupImp.InsertValidate(ref updateValidateMessages ))
                {
                    imp.FailedReason += string.Join(";", updateValidateMessages.ToArray());
                    result = false;
                    groupImp.ImportResult = false;
                    groupImp.FailedReason = string.Join(";", updateValidateMessages.ToArray());
                    ImportCallback(0, 1);
                }
                else
                {
                    // Unlike the insert path, the bid is stored as given, with no MobilePriceRate
                    // scaling.
                    group.MaxPrice = Convert.ToDouble(groupImp.GroupPrice);
                    // MaxPriceBackup holds the stored bid, so an unchanged price leaves
                    // MaxPriceTag alone.
                    if (group.MaxPrice != group.MaxPriceBackup)
                    {
                        group.MaxPriceTag=MelrorixEnum.ColumnState.有更改;
                    }
                    group.UpdateTime = DateTime.Now;
                    // Groups still tagged as additions keep that tag. They are queued below when
                    // their bid changed.
                    if (MelrorixEnum.OnlineType.添加 != group.Tag)
                    {
                        group.Tag = GroupValue.ValidateTag(group);
                    }

                    // A row is queued if its tag is now an update, or if it is still an addition
                    // and its bid changed. An addition with the same bid, e.g. 1.5 against a
                    // backup of 1.5, is reported as not modified.
                    if (group.Tag != MelrorixEnum.OnlineType.更新
                        && !(group.Tag == MelrorixEnum.OnlineType.添加 && group.MaxPrice != group.MaxPriceBackup))
                    {
                        result = false;
                        groupImp.ImportResult = false;
                        groupImp.FailedReason = "推广组没有修改";
                        ImportCallback(0, 1);
                    }
                    else
                    {
                        listGroup.Add(group);
                        // Progress here counts one success per queued row instead of per batch.
                        ImportCallback(1, 0);
                        groupImp.ImportResult = true;
                    }
                }
            }

            sw.Stop();
            _log.Info(string.Format("解析修改的推广组：{0}个，{1}毫秒", listModelImp.Count, sw.ElapsedMilliseconds));
            sw.Reset();
            sw.Start();
            // A cancel after parsing skips the database write, so no group is changed.
            if (IsCancel)
            {
                return;
            }
            // Only the four projected columns are written back for the queued groups.
            _groupBusiness.UpdateList(key, listGroup, m=>new
            {
                m.MaxPrice,
                m.MaxPriceTag,
                m.UpdateTime,m.Tag
            }, true);
            ImportCallback(0,0,true);
            sw.Stop();
            _log.Info(string.Format("解析修改的推广组：{0}个，{1}毫秒", listGroup.Count, sw.ElapsedMilliseconds));
            sw = null;
            // Any rejected row, including an unmodified one, turns the whole result into the
            // failure text. This path has no partial-failure text.
            imp.OpResult = result ? "导入成功" : "导入失败";
        }
        /// <summary>
        /// Builds the result table and fills the OR group counts, then clears the shared row list
        /// and releases the key's memory. A second call therefore gives an empty table and zero
        /// counts.
        /// </summary>
        public DataTable GetResultDataTable()
        {
            var liGroup = ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs;

            if (liGroup != null)
            {
                if (IsCancel)
                {
                    return null;
                }
                var dtResult = this.ConvertImpDTOToDataTable(liGroup as List<ModelImpGroupDTO>);

                // Success and failure are counted from each row's ImportResult, so GroupSuccess +
                // GroupFail always equals GroupTotal.
                OR.GroupTotal = liGroup.Count;
                OR.GroupSuccess = liGroup.Count(r => r.ImportResult);
                OR.GroupFail = liGroup.Count(r => !r.ImportResult);

                liGroup.Clear();
                liGroup = null;
                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);

                return dtResult;
            }

            return null;
        }

        /// <summary>
        /// For the "other" OpType only the row total is reported; success and failure stay 0
        /// because no import ran on this path.
        /// </summary>
        public override ImportResultModel GetImportResultModel()
        {
            if (ImportMaterialModel.OpType != "其他")
            {
                return base.GetImportResultModel();
            }

            int modelImpDTOCount = ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs == null ? 0 : ImportMaterialModel.MaterialDTOContainer.ModelImpGroupDTOs.Count;
            var resultModel = new ImportResultModel(MaterialTypeName)
            {
                TotalCount = modelImpDTOCount,
                SuccessCount = 0,
                FailCount = 0
            };
            return resultModel;
        }

        #region 私有

        /// <summary>
        /// Mirrors the three input columns and adds a result column and a failure-reason column.
        /// The failure reason is blank for successful rows. A null list gives null instead of an
        /// empty table.
        /// </summary>
        private DataTable ConvertImpDTOToDataTable(List<ModelImpGroupDTO> liGroup)
        {
            var dtUpload = new DataTable("推广组");
            dtUpload.Columns.Add("推广计划名称(必填)", typeof(string));
            dtUpload.Columns.Add("推广组(必填)", typeof(string));
            dtUpload.Columns.Add("推广组出价(必填)", typeof(double));

            dtUpload.Columns.Add("导入结果", typeof(string));
            dtUpload.Columns.Add("失败原因", typeof(string));

            if (liGroup != null)
                foreach (var r in liGroup)
                {
                    DataRow drResult = dtUpload.NewRow();

                    drResult["推广计划名称(必填)"] = r.PlanName;
                    drResult["推广组(必填)"] = r.GroupName;
                    // The price column is typed double, so the text price goes through
                    // MyTools.MyToDouble here.
                    drResult["推广组出价(必填)"] = MyTools.MyToDouble(r.GroupPrice);


                    drResult["导入结果"] = r.ImportResult ? "导入成功" : "导入失败";
                    drResult["失败原因"] = r.ImportResult ? "" : r.FailedReason;

                    dtUpload.Rows.Add(drResult);
                }
            else
                return null;

            return dtUpload;
        }

        /// <summary>
        /// Sheet columns 0, 1 and 2 hold the plan name, group name and price. The group name is
        /// trimmed and its spaces replaced, and full-width characters in the price are converted to
        /// half-width. Every row starts as a success and not paused.
        /// </summary>
        private List<ModelImpGroupDTO> GetGroupImportDTO()
        {
            var dtMateria = GetDataTable();
            var groupImportDTOs = new List<ModelImpGroupDTO>();
            foreach (DataRow drrow in dtMateria.Rows)
            {

                groupImportDTOs.Add(new ModelImpGroupDTO()
                {
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(GetCellValue(drrow, 1).Trim())),
                    GroupPrice = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(drrow, 2))),
                    PlanName = MyConvert.ReplaceChar(GetCellValue(drrow, 0)),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                }
                );
            }
            return groupImportDTOs;
        }

        /// <summary>
        /// Only the add and modify operation types reset the map, to plan name, group name and
        /// price in columns 0 to 2. Other types keep whatever map the base class holds.
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            if (ImportMaterialModel.OpType == "新增" ||
            ImportMaterialModel.OpType == "修改")
            {
                ClearPropertyColumnMap();
                AddPropertyColumnMap("PlanName", 0);
                AddPropertyColumnMap("GroupName", 1);
                AddPropertyColumnMap("GroupPrice", 2);
            }
        }

        #endregion
    }
}
