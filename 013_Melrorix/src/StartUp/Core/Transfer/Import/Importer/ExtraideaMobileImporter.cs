/*
 * Reads rows from a spreadsheet and uses them to add or modify mobile extraidea records, each
 * holding up to four subchains and one picture, then builds a result table for export. The
 * constructor resolves the business services from the Caliburn.Micro IoC container and maps
 * property names to column indices according to ImportMaterialModel.OpType; the row readers and
 * IsImport both depend on that map. ImportMaterialFromExcel and ModifyMaterialFromExcel store
 * their row DTOs on ImportMaterialModel.MaterialDTOContainer. They look up plans by name and
 * groups per plan in batches, check each row, report progress through ImportCallback, and record
 * group state and tag counts that are saved at the end. GetResultDataTable then reads that same
 * DTO list, which now carries each row's result, turns it into a DataTable, and empties the list.
 */
using Melrorix.Framework;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System.IO;
using static Melrorix.StartUp.Core.Common;
using Caliburn.Micro;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// Handles the mobile extraidea sheet for both the add and the modify operations; the OpType
    /// given to the constructor decides which column layout IsImport and the row readers expect.
    /// </summary>
    public class ExtraideaMobileImporter : BaseImporter, IImporter
    {
        /// <summary>
        /// Used by both import paths when the account check on "extraidea_industry_sample" fails;
        /// it becomes the overall FailedReason and every row's reason.
        /// </summary>
        private const string SAMPLE_IMPORT_ERROR_INFO = "限制行业的用户无法导入该样式";

        #region Member

        /// <summary>
        /// Used only to log the timing lines after parsing and saving.
        /// </summary>
        private ILogService _log;
        /// <summary>
        /// Gives the account whose domainsArray is passed to each row as DomainUrls before
        /// validation.
        /// </summary>
        private IAccountBusiness _accountBusiness;
        /// <summary>
        /// Looks up every plan named in the sheet with a single call per import.
        /// </summary>
        private IPlanBusiness _planBusiness;
        /// <summary>
        /// Looks up groups once per found plan, by the group names collected for that plan.
        /// </summary>
        private IGroupBusiness _groupBusiness;
        /// <summary>
        /// Runs the duplicate check per group, the lookup by id for modify rows, and the insert and
        /// update writes.
        /// </summary>
        private IExtraideaBusiness _extraideaBusiness;

        #endregion

        #region Constructor
        /// <summary>
        /// ImportMaterialModel has to be set before InitPropertyColumnMaps runs, because the map is
        /// chosen from its OpType.
        /// </summary>
        public ExtraideaMobileImporter(ImportMaterialModel importMaterialModel)
        {
            // These names identify the material and its add and modify sheets.
            MaterialTypeName = "移动皇冠样式";
            AddSheetName = "添加移动皇冠样式";
            UpdateSheetName = "修改移动皇冠样式";
            ImportMaterialModel = importMaterialModel;

            // Every service is resolved once here and kept for the importer's lifetime;
            // IOtherBusiness is the exception and is fetched at the point of use.
            _log = IoC.Get<ILogService>();
            _accountBusiness = IoC.Get<IAccountBusiness>();
            _planBusiness = IoC.Get<IPlanBusiness>();
            _groupBusiness = IoC.Get<IGroupBusiness>();
            _extraideaBusiness = IoC.Get<IExtraideaBusiness>();

            // Must run after ImportMaterialModel is assigned above, since it reads OpType; a type
            // other than "新增" or "修改" leaves the map empty after it has been cleared.
            InitPropertyColumnMaps();
        }
        #endregion

        #region Import
        #region ImportAddXX
        /// <summary>
        /// 从Excel导入添加的样式
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            // When OpType is "其他" the DTO list is taken from the container as it already stands;
            // for any other type it is reread from the sheet, which replaces what the container
            // held.
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpMobileExtraideaDTOs = GetMobileExtraideaImportDTO();
            }

            // Becomes false as soon as any row fails, so OpResult reports "导入失败" for a partial
            // import.
            var result = true;
            var extraideaImportDTOs = ImportMaterialModel.MaterialDTOContainer.ModelImpMobileExtraideaDTOs;
            // A null list returns at once with a failure result and sends no progress callback at
            // all, not even the final one.
            if (extraideaImportDTOs == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return;
            }

            // Totality is the number of sheet rows; CurrentNumber below moves forward by one for
            // each row, whether it passes or fails.
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult
            {
                Totality = extraideaImportDTOs.Count
            };

            // liExtraidea buffers accepted records until they are written. hsTempData1 holds a
            // "planUUID|groupUUID" key for each group that has already taken a row in this run.
            var liExtraidea         = new List<Extraidea>();
            var hsTempData1         = new HashSet<string>();

            // key.Key is converted to Int64 to act as the account id for the lookup.
            var accountInfo         = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key));
            var domains             = accountInfo.domainsArray;

            var sw = new Stopwatch();
            sw.Reset();
            sw.Start();

            // When the account check fails, every row is marked failed and reported with
            // ImportCallback(0, 1, false), and a closing ImportCallback(0, 0, true) follows;
            // nothing is written.
            if (!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                foreach (var extraideaImportDTO in extraideaImportDTOs)
                {
                    extraideaImportDTO.ImportResult = false;
                    extraideaImportDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                    ImportCallback(0, 1, false);
                }

                ImportCallback(0, 0, true);
                return;
            }

            // Gives CurrentNumber a 1-based row position.
            var impCount = 0;

            // liPlanName keeps the distinct plan names in order. dicPlanNameAndGroupNames maps
            // each plan name to its distinct group names, and dicPlanUUIDAndGroups maps a found
            // plan's UUID to the groups fetched for it.
            var liPlanName = new List<string>();
            var tmpPlanName = new List<string>();
            var dicPlanNameAndGroupNames = new Dictionary<string, List<string>>();
            var dicPlanUUIDAndGroups = new Dictionary<string, List<Group>>();

            // This first pass lets plans and groups be fetched in batches rather than row by row.
            // For example, rows (P1,G1), (P1,G2), (P1,G1) and (P2,G1) give liPlanName [P1,P2],
            // with P1 mapped to [G1,G2] and P2 to [G1].
            foreach (var extraideaImport in extraideaImportDTOs)
            {
                if (!liPlanName.Contains(extraideaImport.PlanName))
                {
                    liPlanName.Add(extraideaImport.PlanName);
                }

                if (!dicPlanNameAndGroupNames.Keys.Contains(extraideaImport.PlanName))
                {
                    dicPlanNameAndGroupNames.Add(extraideaImport.PlanName, new List<string>());
                }

                List<string> tmpName = dicPlanNameAndGroupNames[extraideaImport.PlanName];

                if (!tmpName.Contains(extraideaImport.GroupName))
                {
                    tmpName.Add(extraideaImport.GroupName);
                }

            }

            // A single call covers every distinct plan name; names that match no plan are simply
            // absent from the result.
            var plans = _planBusiness.GetPlansByName(key, liPlanName.ToArray());

            var tmpPlans = new HashSet<string>();
            // tmpPlans collects the names that were found, so the row loop can test plan existence
            // by set lookup.
            foreach (var item in plans)
            {
                if (!tmpPlans.Contains(item.CpcPlanName))
                {
                    tmpPlans.Add(item.CpcPlanName);
                }

                if (!dicPlanUUIDAndGroups.ContainsKey(item.UUID))
                {
                    // Each returned CpcPlanName must be one of the requested names, because this
                    // indexer throws KeyNotFoundException for a key it does not hold.
                    List<string> addNameTemp = dicPlanNameAndGroupNames[item.CpcPlanName];
                    var tmpGroups = _groupBusiness.GetGroupsByName(key, addNameTemp.ToArray(), item.UUID);
                    dicPlanUUIDAndGroups.Add(item.UUID, tmpGroups.ToList());
                }

            }

            // For each row the checks run in this order: field validation, plan, group, one
            // extraidea per group, subchain pairs, picture. The first check that fails sets the
            // row's reason and moves on to the next row.
            foreach (ModelImpMobileExtraideaDTO extraideaImp in extraideaImportDTOs)
            {
                // Cancelling stops reading further rows. The rows gathered so far are still
                // inserted and the group counters persisted below.
                if (IsCancel)
                {
                    break;
                }
                PlanEntity plan = null;
                Group group = null;
                // This is set before any check, so failed rows also move the progress position
                // forward.
                CallbackEvnetResult.CurrentNumber = ++impCount;

                List<string> errorFieldList = new List<string>();
                // Every row receives the account's domain list before InsertValidate runs.
                extraideaImp.DomainUrls = domains;

                // The failing field messages are joined with ";", so ["A","B"] becomes "A;B" on
                // the row. The same text is appended to imp.FailedReason with no separator from
                // the text of earlier rows.
                if (!extraideaImp.InsertValidate(ref errorFieldList))//校验错误
                {
                    result = false;
                    imp.FailedReason += string.Join(";", errorFieldList.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", errorFieldList.ToArray());
                    ImportCallback(0, 1, false);
                    continue;
                }

                // This covers both an empty plan name and a name the batch lookup did not return.
                if (!tmpPlans.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }
                // The tmpPlans check above guarantees a match, so First cannot throw; if several
                // plans share the name, the first one is used.
                plan = plans.First<PlanEntity>(m => m.CpcPlanName == extraideaImp.PlanName);
                if (dicPlanUUIDAndGroups.ContainsKey(plan.UUID))
                {
                    // Groups are matched by exact, case-sensitive name within the chosen plan; no
                    // match leaves group null.
                    group = dicPlanUUIDAndGroups[plan.UUID].FirstOrDefault(m => m.GroupName.Equals(extraideaImp.GroupName));
                }
                // Group stays null when the plan had no group list or when no group in it had this
                // name.
                if (group == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }
                //生成validFlag（为空或重复）
                string validFlag = string.Format("{0}|{1}", plan.UUID, group.UUID);
                // The row is rejected if the store already has a mobile extraidea in this group,
                // or if an earlier row in this run took the group. For plan UUID "p1" and group
                // UUID "g1" the key is "p1|g1".
                if (_extraideaBusiness.IsHaveSameIdeaInOneGroup(key, plan.UUID, group.UUID, DeviceType.Mobile)
                    || hsTempData1.Contains(validFlag))
                {
                    imp.FailedReason += "每一个推广组下最多添加1个移动皇冠样式;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "每一个推广组下最多添加1个移动皇冠样式";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // The key is recorded before the subchain and picture checks, so it stays recorded
                // even if this row then fails one of them.
                hsTempData1.Add(validFlag);

                //创建Extraidea
                Extraidea idear = new Extraidea
                {
                    Extraideauuid       = BExtraidea.NewUUID(key),
                    ExtraideaId         = 0,
                    CpcPlanId           = plan.CpcPlanId,
                    Planuuid            = plan.UUID,
                    Groupuuid           = group.UUID,
                    GroupId             = group.GroupId,
                    Tag                 = OnlineType.Add,
                    LocalState          = ErrorCode.Normal,
                    Pause               = extraideaImp.Pause,
                    PauseTag            = ColumnState.Normal,
                    CreateTime          = DateTime.Now,
                    UpdateTime          = DateTime.Now,
                    DeviceType          = (int)DeviceType.Mobile,
                    SubchainList        = new List<ExtraideaSubchain>(),
                };

                // IsImport is asked about column names only, never about the row's values. If both
                // columns of a pair are imported, a subchain with that pair's Rank (1 to 4) is
                // added; if only one is, the row fails with "子链信息不完整"; if neither is, no subchain
                // is added for that rank.
                if (IsImport("SubchainName1") && IsImport("SubchainUrl1"))
                {
                    var subchain1 = new ExtraideaSubchain
                    {
                        Extraideauuid = idear.Extraideauuid,
                        Name = extraideaImp.SubchainName1,
                        NameBackup = extraideaImp.SubchainName1,
                        NameTag = ColumnState.Normal,
                        Url = extraideaImp.SubchainUrl1,
                        UrlBackup = extraideaImp.SubchainUrl1,
                        UrlTag = ColumnState.Normal,
                        Rank = 1
                    };
                    // The Backup fields start with the same values as the live fields, and both
                    // tags start as Normal.
                    idear.SubchainList.Add(subchain1);
                }
                else if (IsImport("SubchainName1") || IsImport("SubchainUrl1"))
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "子链信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // Pairs 2 to 4 follow the same rule as pair 1, each with its own Rank.
                if (IsImport("SubchainName2") && IsImport("SubchainUrl2"))
                {
                    var subchain2 = new ExtraideaSubchain
                    {
                        Extraideauuid = idear.Extraideauuid,
                        Name = extraideaImp.SubchainName2,
                        NameBackup = extraideaImp.SubchainName2,
                        NameTag = ColumnState.Normal,
                        Url = extraideaImp.SubchainUrl2,
                        UrlBackup = extraideaImp.SubchainUrl2,
                        UrlTag = ColumnState.Normal,
                        Rank = 2
                    };
                    idear.SubchainList.Add(subchain2);
                }
                else if (IsImport("SubchainName2") || IsImport("SubchainUrl2"))
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "子链信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }

                if (IsImport("SubchainName3") && IsImport("SubchainUrl3"))
                {
                    var subchain3 = new ExtraideaSubchain
                    {
                        Extraideauuid = idear.Extraideauuid,
                        Name = extraideaImp.SubchainName3,
                        NameBackup = extraideaImp.SubchainName3,
                        NameTag = ColumnState.Normal,
                        Url = extraideaImp.SubchainUrl3,
                        UrlBackup = extraideaImp.SubchainUrl3,
                        UrlTag = ColumnState.Normal,
                        Rank = 3
                    };
                    idear.SubchainList.Add(subchain3);
                }
                else if (IsImport("SubchainName3") || IsImport("SubchainUrl3"))
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "子链信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }

                if (IsImport("SubchainName4") && IsImport("SubchainUrl4"))
                {
                    var subchain4 = new ExtraideaSubchain
                    {
                        Extraideauuid = idear.Extraideauuid,
                        Name = extraideaImp.SubchainName4,
                        NameBackup = extraideaImp.SubchainName4,
                        NameTag = ColumnState.Normal,
                        Url = extraideaImp.SubchainUrl4,
                        UrlBackup = extraideaImp.SubchainUrl4,
                        UrlTag = ColumnState.Normal,
                        Rank = 4
                    };
                    idear.SubchainList.Add(subchain4);
                }
                else if (IsImport("SubchainName4") || IsImport("SubchainUrl4"))
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "子链信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // The picture file is copied to a local path named "{uuid}_{file name}". For uuid
                // "u1" and Pic "C:\a\b.jpg", the name passed to BAccount.GetLocalPath is
                // "u1_b.jpg", and the value returned by the copy is stored as Pic.
                if (IsImport("Pic") && IsImport("PicUrl"))
                {
                    var extraideaPic = new ExtraideaPic
                    {
                        Extraideauuid = idear.Extraideauuid,
                        Pic = MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic,
                            BAccount.GetLocalPath(string.Format("{0}_{1}", idear.Extraideauuid, Path.GetFileName(extraideaImp.Pic))), true),
                        PicTag = ColumnState.Normal,
                        PicUrl = extraideaImp.PicUrl,
                        PicUrlBackup = extraideaImp.PicUrl,
                        PicUrlTag = ColumnState.Normal
                    };
                    // PicList is only assigned when both picture columns are imported; otherwise
                    // the initializer above leaves it unset.
                    idear.PicList = new List<ExtraideaPic>() { extraideaPic };

                }
                else if (IsImport("Pic") || IsImport("PicUrl"))
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "图片信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // A record reaches here only after every check has passed.
                liExtraidea.Add(idear);
                //更新组修改标记和状态,不放在List<Extraidea>中处理是为了能够及时反馈“导入失败”的消息
                UpdateGroupLocalState(idear.Groupuuid, ErrorCode.Normal, idear.LocalState);
                UpdateGroupTag(idear.Groupuuid, OnlineType.Normal, idear.Tag);

                // Count is at least 1 right after Add, so the flush happens each time the buffer
                // reaches exactly 10000. With 25000 accepted rows there are two writes of 10000
                // here and one of 5000 after the loop. Accepted rows are reported as a batch count
                // at each write, not one at a time.
                if (liExtraidea.Count % 10000 == 0)
                {
                    _extraideaBusiness.InsertList(key, liExtraidea);
                    ImportCallback(liExtraidea.Count, 0, false);
                    liExtraidea.Clear();
                }
            }

            // Writes whatever is left after the last full batch, including the rows gathered
            // before a cancel.
            if (liExtraidea.Count > 0)
            {
                _extraideaBusiness.InsertList(key, liExtraidea);
                ImportCallback(liExtraidea.Count, 0, false);
                liExtraidea.Clear();
            }

            // The group state and tag counters are saved only after all inserts.
            IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
            IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);

            // Tells the listener the import has finished, after the counters are saved.
            ImportCallback(0, 0, true);
            sw.Stop();
            // The logged count is the number of sheet rows, not the number inserted.
            _log.Info(string.Format("入库新增的移动皇冠样式：{0}个，{1}毫秒", extraideaImportDTOs.Count, sw.ElapsedMilliseconds));
            // A cancelled run with no failures up to that point still reports "导入成功".
            imp.OpResult = result ? "导入成功" : "导入失败";

        }
        #endregion
        #region ImportModifyXX
        /// <summary>
        /// 从Excel导入修改的样式
        /// </summary>
        public void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            var result = true;
            // Unlike the add path, the modify path always rereads the sheet and replaces the
            // container's list, whatever the OpType.
            var extraideaImportDTOs = ImportMaterialModel.MaterialDTOContainer.ModelImpMobileExtraideaDTOs
                = GetMobileExtraideaImportUpdateDTO();
            if (extraideaImportDTOs == null)
            {
                result = false;
                imp.OpResult = result ? "导入成功" : "导入失败";
                return;
            }

            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult
            {
                Totality = extraideaImportDTOs.Count
            };

            var liExtraidea = new List<Extraidea>();
            // Distinct ids from the sheet; a repeated id is looked up only once.
            var hsExtraideaIdTempData = new HashSet<string>();
            // Starts empty, so lookups just fail when no ids were collected.
            var dicExtraideaTempData = new Dictionary<string, Extraidea>();

            var sw = new Stopwatch();
            // The account's domain list is later passed both to each row's validation and to
            // ExtraideaValue.Validate.
            var accountInfo = _accountBusiness.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key));
            var url = accountInfo.domainsArray;

            sw.Reset();
            sw.Start();

            // The id lookup happens before the account check below, so it runs even when every row
            // is then rejected.
            foreach (var extraideaImp in extraideaImportDTOs)
            {
                hsExtraideaIdTempData.Add(extraideaImp.ExtraIdeaId);
            }
            if (hsExtraideaIdTempData.Count > 0)
            {
                // A single query fetches every stored extraidea the sheet names; ids it does not
                // find are absent from the dictionary.
                dicExtraideaTempData = _extraideaBusiness.GetExtraideaByExtraideaIds(key, new List<string>(hsExtraideaIdTempData).ToArray());
            }

            // Same account check and failure reporting as the add path; nothing is updated.
            if (!BAccount.IsSmallAccountOrFullAccount(BUser.CurrentUser.AccountID, "extraidea_industry_sample"))
            {
                imp.OpResult = "导入失败";
                imp.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                foreach (var extraideaImportDTO in extraideaImportDTOs)
                {
                    extraideaImportDTO.ImportResult = false;
                    extraideaImportDTO.FailedReason = SAMPLE_IMPORT_ERROR_INFO;
                    ImportCallback(0, 1, false);
                }

                ImportCallback(0, 0, true);
                return;
            }

            // Gives CurrentNumber a 1-based row position.
            var impCount = 0;

            var liPlanName = new List<string>();
            var tmpPlanName = new List<string>();
            var dicPlanNameAndGroupNames = new Dictionary<string, List<string>>();
            var dicPlanUUIDAndGroups = new Dictionary<string, List<Group>>();

            foreach (var extraideaImport in extraideaImportDTOs)
            {
                if (!liPlanName.Contains(extraideaImport.PlanName))
                {
                    liPlanName.Add(extraideaImport.PlanName);
                }

                if (!dicPlanNameAndGroupNames.Keys.Contains(extraideaImport.PlanName))
                {
                    dicPlanNameAndGroupNames.Add(extraideaImport.PlanName, new List<string>());
                }

                List<string> tmpName = dicPlanNameAndGroupNames[extraideaImport.PlanName];

                if (!tmpName.Contains(extraideaImport.GroupName))
                {
                    tmpName.Add(extraideaImport.GroupName);
                }

            }

            var plans = _planBusiness.GetPlansByName(key, liPlanName.ToArray());

            var tmpPlans = new HashSet<string>();
            foreach (var item in plans)
            {
                if (!tmpPlans.Contains(item.CpcPlanName))
                {
                    tmpPlans.Add(item.CpcPlanName);
                }

                if (!dicPlanUUIDAndGroups.ContainsKey(item.UUID))
                {
                    List<string> addNameTemp = dicPlanNameAndGroupNames[item.CpcPlanName];
                    var tmpGroups = _groupBusiness.GetGroupsByName(key, addNameTemp.ToArray(), item.UUID);
                    dicPlanUUIDAndGroups.Add(item.UUID, tmpGroups.ToList());
                }

            }

            // Check order per row: id present, id found, plan, group, field validation, subchain
            // names, picture, and finally whether anything changed. This is not the add path's
            // order, so the same bad row can report a different reason here.
            foreach (var extraideaImp in extraideaImportDTOs)
            {
                // Unlike the add path, a cancel here returns straight away: nothing is written,
                // the group counters are not saved, no closing callback is sent and OpResult is
                // left unset.
                if (IsCancel) { return; }

                PlanEntity plan = null;
                Group group = null;
                CallbackEvnetResult.CurrentNumber = ++impCount;

                // An empty or null id fails the row before any lookup is made.
                if (string.IsNullOrEmpty(extraideaImp.ExtraIdeaId)) //皇冠ID是否为空
                {
                    imp.FailedReason += "移动皇冠样式ID未填写";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID未填写";
                    ImportCallback(0, 1, false);
                    continue;
                }

                Extraidea extraidea = null;
                // An id of "0" always fails. Any other id fails when the batch lookup did not
                // return it, so "0" and an unknown "123" both report "移动皇冠样式ID不存在".
                if ((!extraideaImp.ExtraIdeaId.Equals("0") && !dicExtraideaTempData.TryGetValue(extraideaImp.ExtraIdeaId, out extraidea)) || extraideaImp.ExtraIdeaId.Equals("0"))
                {
                    imp.FailedReason += "移动皇冠样式ID不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // Also covers an id that was found but stored with a null value.
                if(extraidea == null)
                {
                    imp.FailedReason += "移动皇冠样式ID不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "移动皇冠样式ID不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }

                //推广计划名为空或计划名不存在
                if (!tmpPlans.Contains(extraideaImp.PlanName))
                {
                    imp.FailedReason += "推广计划不存在";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广计划不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // The plan and group are only checked to exist; the update keeps the stored
                // extraidea's own plan and group.
                plan = plans.First<PlanEntity>(m => m.CpcPlanName == extraideaImp.PlanName);
                if (dicPlanUUIDAndGroups.ContainsKey(plan.UUID))
                {
                    group = dicPlanUUIDAndGroups[plan.UUID].FirstOrDefault(m => m.GroupName.Equals(extraideaImp.GroupName));
                }
                // A group name that exists only under another plan fails here as well.
                if (group == null)
                {
                    imp.FailedReason += "推广组不存在;";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "推广组不存在";
                    ImportCallback(0, 1, false);
                    continue;
                }

                List<string> errorFieldList = new List<string>();
                extraideaImp.DomainUrls = url;

                // UpdateValidate sees the sheet values, while the rules on the merged subchain
                // names are checked further down.
                if (!extraideaImp.UpdateValidate(ref errorFieldList))//模型验证
                {
                    result = false;
                    imp.FailedReason += string.Join(";", errorFieldList.ToArray());
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = string.Join(";", errorFieldList.ToArray());
                    ImportCallback(0, 1, false);
                    continue;
                }

                #region 修改皇冠的其余标志
                // names holds the distinct non-empty subchain names after the edits;
                // subchainNameTotalLength adds up their byte counts.
                var names = new List<string>();
                var subchainNameTotalLength = 0;
                var hasSameSubchainName = false;
                // Only subchains that already exist are edited, each by its Rank; a sheet value
                // for a rank with no stored subchain is dropped. An empty cell leaves the stored
                // value unchanged, and the edits are made directly on the fetched instance.
                foreach (var subchainItem in extraidea.SubchainList)
                {
                    switch (subchainItem.Rank)
                    {
                        case 1:
                            // Rank 1 takes the cell text as it is; only ranks 2 to 4 turn "删除"
                            // into an empty string.
                            if (IsImport("SubchainName1") && !string.IsNullOrEmpty(extraideaImp.SubchainName1))
                            {
                                subchainItem.Name = extraideaImp.SubchainName1;
                            }

                            if (IsImport("SubchainUrl1") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl1))
                            {
                                subchainItem.Url = extraideaImp.SubchainUrl1;
                            }

                            break;
                        case 2:
                            // "删除" clears the field to an empty string; any other non-empty text
                            // replaces it.
                            if (IsImport("SubchainName2") && !string.IsNullOrEmpty(extraideaImp.SubchainName2))
                            {
                                subchainItem.Name = extraideaImp.SubchainName2.Equals("删除") ? "" : extraideaImp.SubchainName2;
                            }

                            if (IsImport("SubchainUrl2") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl2))
                            {
                                subchainItem.Url = extraideaImp.SubchainUrl2.Equals("删除") ? "" : extraideaImp.SubchainUrl2;
                            }

                            break;
                        case 3:
                            if (IsImport("SubchainName3") && !string.IsNullOrEmpty(extraideaImp.SubchainName3))
                            {
                                subchainItem.Name = extraideaImp.SubchainName3.Equals("删除") ? "" : extraideaImp.SubchainName3;
                            }

                            if (IsImport("SubchainUrl3") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl3))
                            {
                                subchainItem.Url = extraideaImp.SubchainUrl3.Equals("删除") ? "" : extraideaImp.SubchainUrl3;
                            }

                            break;
                        case 4:
                            if (IsImport("SubchainName4") && !string.IsNullOrEmpty(extraideaImp.SubchainName4))
                            {
                                subchainItem.Name = extraideaImp.SubchainName4.Equals("删除") ? "" : extraideaImp.SubchainName4;
                            }

                            if (IsImport("SubchainUrl4") && !string.IsNullOrEmpty(extraideaImp.SubchainUrl4))
                            {
                                subchainItem.Url = extraideaImp.SubchainUrl4.Equals("删除") ? "" : extraideaImp.SubchainUrl4;
                            }

                            break;
                    }

                    // A name already seen marks the row as having duplicates; for example, names
                    // "a", "b", "a" set hasSameSubchainName. Empty names are skipped, so cleared
                    // subchains never clash.
                    if (!string.IsNullOrEmpty(subchainItem.Name))
                    {
                        if (!names.Contains(subchainItem.Name))
                        {
                            names.Add(subchainItem.Name);
                        }
                        else
                        {
                            hasSameSubchainName = true;
                        }
                    }

                    if (!string.IsNullOrEmpty(subchainItem.Name))
                    {
                        // Bytes are counted with Encoding.Default, so the count depends on the
                        // platform default encoding. With ASCII-only names, lengths of 10, 10, 10
                        // and 13 letters give 43 bytes and the row fails the 42 limit below.
                        subchainNameTotalLength += Encoding.Default.GetBytes(subchainItem.Name).Length;
                    }
                }

                // Any repeated name rejects the row even when the byte total would pass.
                if(hasSameSubchainName)
                {
                    imp.FailedReason += "同个皇冠样式下的子链名称不允许重复";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "同个皇冠样式下的子链名称不允许重复";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // Example: a total of 42 passes and 43 fails.
                if (subchainNameTotalLength > 42)
                {
                    imp.FailedReason += "皇冠的子链名称总字节数不超过42字节";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠的子链名称总字节数不超过42字节";
                    ImportCallback(0, 1, false);
                    continue;
                }

                // A row that sets a picture fails when the stored extension has no picture entry.
                // Otherwise only the first entry is edited, and "删除" clears it.
                if (((IsImport("Pic") && !string.IsNullOrEmpty(extraideaImp.Pic)) || (IsImport("PicUrl") && !string.IsNullOrEmpty(extraideaImp.PicUrl)))
                    && (extraidea.PicList == null || extraidea.PicList.Count == 0))
                {
                    imp.FailedReason += "图片信息不完整";
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "图片信息不完整";
                    ImportCallback(0, 1, false);
                    continue;
                }
                // The check above ensures PicList holds at least one entry when Pic is set, so
                // index 0 is present.
                if (IsImport("Pic") && !string.IsNullOrEmpty(extraideaImp.Pic))
                {
                    // A replacement file is copied under "{stored uuid}_{file name}", the same
                    // naming the add path uses.
                    extraidea.PicList[0].Pic = extraideaImp.Pic.Equals("删除") ? "" : MyPicUtils.CopyPicWithMobileEnabled(extraideaImp.Pic,
                        BAccount.GetLocalPath(string.Format("{0}_{1}", extraidea.Extraideauuid, Path.GetFileName(extraideaImp.Pic))), true);
                }
                if (IsImport("PicUrl") && !string.IsNullOrEmpty(extraideaImp.PicUrl))
                {
                    // "删除" clears the URL; any other non-empty text replaces it.
                    extraidea.PicList[0].PicUrl = extraideaImp.PicUrl.Equals("删除") ? "" : extraideaImp.PicUrl;
                }

                // The fetched instance is shared through dicExtraideaTempData, so a repeated id
                // edits the same object and a row that passes adds it to liExtraidea again.
                extraidea.UpdateTime = DateTime.Now;

                // The error code is taken from the merged values and the account domains.
                ErrorCode tempErrorCode = ExtraideaValue.Validate(extraidea, url);

                // Must come before the next assignment, because the group counter is moved from
                // the old LocalState to the new one.
                UpdateGroupLocalState(extraidea.Groupuuid, extraidea.LocalState, tempErrorCode);
                extraidea.LocalState = tempErrorCode;

                //更新是否要修改
                if (OnlineType.Add != extraidea.Tag)
                {
                    // The old tag is saved before UpdateTag changes it through ref, so the group's
                    // tag counter can move from old to new. Records still tagged Add are left as
                    // Add.
                    var lastTag = extraidea.Tag;
                    ExtraideaValue.UpdateTag(ref extraidea);
                    UpdateGroupTag(extraidea.Groupuuid, lastTag, extraidea.Tag);
                }

                // Only extensions ending with Tag Update, or still tagged Add, are saved. Unchanged
                // ones are reported as failed with "皇冠没有修改".
                if (extraidea.Tag != OnlineType.Update && extraidea.Tag != OnlineType.Add) //到没需要修改
                {
                    result = false;
                    extraideaImp.ImportResult = false;
                    extraideaImp.FailedReason = "皇冠没有修改";
                    ImportCallback(0, 1, false);
                    continue;
                }
                #endregion

                // Only records that changed or are still tagged Add are queued for the single
                // update below.
                liExtraidea.Add(extraidea);
                //解决修改不重新加载计划/推广组下的皇冠缓存数据问题
                if (BExtraidea.bindingDataKey.ContainsKey(extraidea.Extraideauuid))
                {
                    BExtraidea.bindingDataKey.Remove(extraidea.Extraideauuid);
                }

                extraideaImp.ImportResult = true;
                // Unlike the add path, each accepted row is reported as a success straight away
                // rather than in batches.
                ImportCallback(1, 0, false);
            }

            sw.Stop();
            _log.Info(string.Format("解析修改的移动皇冠样式：{0}个，{1}毫秒", extraideaImportDTOs.Count, sw.ElapsedMilliseconds));

            //更新到数据库
            sw.Reset();
            sw.Start();

            // A cancel that lands after the loop also skips every write and the closing callback.
            if (IsCancel) { return; }

            // All changed records are written in one call with no batching; the counters are saved
            // after that write.
            _extraideaBusiness.UpdateList(key, liExtraidea);
            IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
            IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);

            ImportCallback(0, 0, true);
            sw.Stop();
            _log.Info(string.Format("入库修改的移动皇冠样式：{0}个，{1}毫秒", liExtraidea.Count, sw.ElapsedMilliseconds));

            sw = null;

            // OpResult is "导入成功" only when no row failed, including rows rejected as unchanged.
            imp.OpResult = result ? "导入成功" : "导入失败";
        }
        #endregion

        #endregion

        /// <summary>
        /// 将导入结果转换为DataTable（导出结果使用）
        /// </summary>
        public DataTable GetResultDataTable()
        {
            // The list read here is the one filled by whichever import method ran last.
            var liExtraideaProvOneImpDTOs = ImportMaterialModel.MaterialDTOContainer.ModelImpMobileExtraideaDTOs;

            if (liExtraideaProvOneImpDTOs != null)
            {
                // A cancel returns null without touching the list.
                if (IsCancel) { return null; }

                DataTable dataTable = ConvertImpMobileDTOToDataTable(liExtraideaProvOneImpDTOs);
                OR.MobileExtraideaTotal = liExtraideaProvOneImpDTOs.Count;
                // Success and failure are counted from each row's ImportResult flag.
                OR.MobileExtraideaSuccess = liExtraideaProvOneImpDTOs.Count(r => r.ImportResult);
                OR.MobileExtraideaFail = liExtraideaProvOneImpDTOs.Count(r => !r.ImportResult);

                // Clear empties the same list object the container still refers to; setting the
                // local to null does not detach it. A later call therefore returns a table with
                // headers and no rows instead of null.
                liExtraideaProvOneImpDTOs.Clear();
                liExtraideaProvOneImpDTOs = null;
                // Memory is released for the DbKey after the results have been copied into the
                // table.
                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);

                return dataTable;
            }
            // Null when the container never received a DTO list.
            return null;
        }

        #region 获取Excel中的添加行数据DTO
        /// <summary>
        /// 获取Excel中添加的皇冠行数据DTO
        /// </summary>
        private List<ModelImpMobileExtraideaDTO> GetMobileExtraideaImportDTO()
        {
            // Columns 0 to 11 follow the "新增" map set in InitPropertyColumnMaps, so the two must
            // be changed together.
            DataTable dt = GetDataTable();
            var liExtraideaByOneImpDTOs = new List<ModelImpMobileExtraideaDTO>();
            // Every sheet row produces one DTO, which starts with ImportResult true and an empty
            // FailedReason until the checks update it.
            foreach (DataRow row in dt.Rows)
            {
                liExtraideaByOneImpDTOs.Add(new ModelImpMobileExtraideaDTO
                {
                    PlanName            = MyConvert.ReplaceChar(GetCellValue(row, 0).Trim().ReplaceSpace()),
                    GroupName           = MyConvert.ReplaceChar(GetCellValue(row, 1).Trim().ReplaceSpace()),
                    SubchainName1       = MyConvert.ReplaceChar(GetCellValue(row, 2).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl1        = MyConvert.ReplaceChar(GetCellValue(row, 3).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName2       = MyConvert.ReplaceChar(GetCellValue(row, 4).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl2        = MyConvert.ReplaceChar(GetCellValue(row, 5).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName3       = MyConvert.ReplaceChar(GetCellValue(row, 6).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl3        = MyConvert.ReplaceChar(GetCellValue(row, 7).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName4       = MyConvert.ReplaceChar(GetCellValue(row, 8).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl4        = MyConvert.ReplaceChar(GetCellValue(row, 9).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    Pic                 = GetCellValue(row, 10).ToString().Trim(),
                    PicUrl              = MyConvert.ReplaceChar(GetCellValue(row, 11).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    FailedReason        = string.Empty,
                    ImportResult        = true,
                    Pause               = false,
                });

            }

            return liExtraideaByOneImpDTOs;
        }
        #endregion

        #region 获取Excel中的修改行数据DTO
        /// <summary>
        /// 获取Excel中修改的修改行数据DTO
        /// </summary>
        private List<ModelImpMobileExtraideaDTO> GetMobileExtraideaImportUpdateDTO()
        {
            // Columns 0 to 13 follow the "修改" map: the id comes first and PreviewPicUrl sits at
            // 11, so every later column is shifted from the add layout.
            DataTable            dt = GetDataTable();
            var liExtraideaByOneImpDTOs = new List<ModelImpMobileExtraideaDTO>();

            foreach (DataRow row in dt.Rows)
            {
                liExtraideaByOneImpDTOs.Add(new ModelImpMobileExtraideaDTO
                {
                    ExtraIdeaId         = MyConvert.ReplaceChar(GetCellValue(row, 0)),
                    PlanName            = MyConvert.ReplaceChar(GetCellValue(row, 1).Trim().ReplaceSpace()),
                    GroupName           = MyConvert.ReplaceChar(GetCellValue(row, 2).Trim().ReplaceSpace()),
                    SubchainName1       = MyConvert.ReplaceChar(GetCellValue(row, 3).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl1        = MyConvert.ReplaceChar(GetCellValue(row, 4).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName2       = MyConvert.ReplaceChar(GetCellValue(row, 5).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl2        = MyConvert.ReplaceChar(GetCellValue(row, 6).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName3       = MyConvert.ReplaceChar(GetCellValue(row, 7).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl3        = MyConvert.ReplaceChar(GetCellValue(row, 8).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    SubchainName4       = MyConvert.ReplaceChar(GetCellValue(row, 9).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS()),
                    SubchainUrl4        = MyConvert.ReplaceChar(GetCellValue(row, 10).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    PreviewPicUrl       = MyConvert.ReplaceChar(GetCellValue(row, 11).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    Pic                 = GetCellValue(row, 12).Trim(),
                    PicUrl              = MyConvert.ReplaceChar(GetCellValue(row, 13).Trim().ReplaceSpace().ConvertFullToHalf()).Replace('。', '.'),
                    FailedReason        = string.Empty,
                    ImportResult        = true,
                    Pause               = false,
                });
            }
            return liExtraideaByOneImpDTOs;
        }
        #endregion

        #region 类私有方法
        /// <summary>
        /// 初始化标识列属性与导入文件列的对应关系
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            // The map is cleared before being filled, so a second call cannot leave stale entries;
            // an OpType other than "新增" or "修改" ends with an empty map.
            ClearPropertyColumnMap();

            // These indices must match the column numbers that GetMobileExtraideaImportDTO reads.
            if (ImportMaterialModel.OpType == "新增")
            {
                AddPropertyColumnMap("PlanName",        0);
                AddPropertyColumnMap("GroupName",       1);
                AddPropertyColumnMap("SubchainName1",   2);
                AddPropertyColumnMap("SubchainUrl1",    3);
                AddPropertyColumnMap("SubchainName2",   4);
                AddPropertyColumnMap("SubchainUrl2",    5);
                AddPropertyColumnMap("SubchainName3",   6);
                AddPropertyColumnMap("SubchainUrl3",    7);
                AddPropertyColumnMap("SubchainName4",   8);
                AddPropertyColumnMap("SubchainUrl4",    9);
                AddPropertyColumnMap("Pic",             10);
                AddPropertyColumnMap("PicUrl",          11);
            }
            else if (ImportMaterialModel.OpType == "修改")
            {
                // These indices must match the column numbers that
                // GetMobileExtraideaImportUpdateDTO reads.
                AddPropertyColumnMap("ExtraIdeaId",         0);
                AddPropertyColumnMap("PlanName",            1);
                AddPropertyColumnMap("GroupName",           2);
                AddPropertyColumnMap("SubchainName1",       3);
                AddPropertyColumnMap("SubchainUrl1",        4);
                AddPropertyColumnMap("SubchainName2",       5);
                AddPropertyColumnMap("SubchainUrl2",        6);
                AddPropertyColumnMap("SubchainName3",       7);
                AddPropertyColumnMap("SubchainUrl3",        8);
                AddPropertyColumnMap("SubchainName4",       9);
                AddPropertyColumnMap("SubchainUrl4",        10);
                AddPropertyColumnMap("PreviewPicUrl",       11);
                AddPropertyColumnMap("Pic",                 12);
                AddPropertyColumnMap("PicUrl",              13);
            }
        }

        /// <summary>
        /// 将导入的DTO列表转换为DataTable
        /// （导出结果使用）
        /// </summary>
        private DataTable ConvertImpMobileDTOToDataTable(List<ModelImpMobileExtraideaDTO> liExtraidea)
        {
            // The result table always uses the add layout with two result columns appended, even
            // after a modify import, so ExtraIdeaId and PreviewPicUrl do not appear in it.
            var  dt = new DataTable("移动皇冠样式");

            // Each row below is filled by these header names, so any change to a header must be
            // made in both places.
            dt.Columns.Add("推广计划名称（必填）",                    typeof(string));
            dt.Columns.Add("推广组（必填）",                          typeof(string));
            dt.Columns.Add("子链1移动名称（选填）",                     typeof(string));
            dt.Columns.Add("子链1移动访问URL（选填）",                  typeof(string));
            dt.Columns.Add("子链2移动名称（选填）",                     typeof(string));
            dt.Columns.Add("子链2移动访问URL（选填）",                  typeof(string));
            dt.Columns.Add("子链3移动名称（选填）",                     typeof(string));
            dt.Columns.Add("子链3移动访问URL（选填）",                  typeof(string));
            dt.Columns.Add("子链4移动名称（选填）",                     typeof(string));
            dt.Columns.Add("子链4移动访问URL（选填）",                  typeof(string));
            dt.Columns.Add("移动图片（选填）",                          typeof(string));
            dt.Columns.Add("图片移动访问URL（选填）",                    typeof(string));

            // The two result columns come from each DTO's ImportResult and FailedReason.
            dt.Columns.Add("导入结果",                                 typeof(string));
            dt.Columns.Add("失败原因",                                 typeof(string));

            // GetResultDataTable only calls this with a non-null list, so the null branch only
            // matters for other callers.
            if (liExtraidea != null)
            {
                foreach (var ImpDto in liExtraidea)
                {
                    DataRow row = dt.NewRow();
                    row["推广计划名称（必填）"]                          = ImpDto.PlanName;
                    row["推广组（必填）"]                                = ImpDto.GroupName;
                    row["子链1移动名称（选填）"]                         = ImpDto.SubchainName1;
                    row["子链1移动访问URL（选填）"]                      = ImpDto.SubchainUrl1;
                    row["子链2移动名称（选填）"]                         = ImpDto.SubchainName2;
                    row["子链2移动访问URL（选填）"]                      = ImpDto.SubchainUrl2;
                    row["子链3移动名称（选填）"]                         = ImpDto.SubchainName3;
                    row["子链3移动访问URL（选填）"]                      = ImpDto.SubchainUrl3;
                    row["子链4移动名称（选填）"]                         = ImpDto.SubchainName4;
                    row["子链4移动访问URL（选填）"]                      = ImpDto.SubchainUrl4;

                    row["移动图片（选填）"]                              = ImpDto.Pic;
                    row["图片移动访问URL（选填）"]                        = ImpDto.PicUrl;

                    // The result texts are the same ones the import methods use for OpResult.
                    row["导入结果"]                                     = ImpDto.ImportResult ? "导入成功" : "导入失败";
                    // Successful rows show an empty reason even if FailedReason holds text.
                    row["失败原因"]                                     = ImpDto.ImportResult ? "" : ImpDto.FailedReason;
                    dt.Rows.Add(row);
                }
            }
            else
            {
                // A null list gives no table at all, not an empty one with headers.
                return null;
            }
            return dt;
        }
        #endregion
    }
}
