/*
 * Imports ideas (创意) from a spreadsheet sheet, either adding new ones or changing stored ones, and
 * then builds a result table that marks each row as succeeded or failed. Rows are read into
 * ModelImpIdeaDTO objects and checked against plans and groups that are fetched in bulk up front.
 * Accepted rows become Idea entities written through IIdeaBusiness: new ideas in batches, changed
 * ideas in one update call at the end. Per-group counters of local state and tag are adjusted row
 * by row and persisted once after the loop. ImportMaterialFromExcel or ModifyMaterialFromExcel
 * must run before GetResultDataTable, which reads the DTO list they leave in ImportMaterialModel
 * and then empties it.
 */
using Caliburn.Micro;
using Melrorix.Framework;
using Melrorix.Language;
using Melrorix.StartUp.Core.Models;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Windows;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// Implements IImporter for ideas. Members used here but not declared here, such as
    /// GetDataTable, IsCancel, ImportCallback, IsImport and the group counter dictionaries, come
    /// from BaseImporter.
    /// </summary>
    public class IdeaImporter : BaseImporter, IImporter
    {
        /// <summary>
        /// The services are resolved once from the Caliburn.Micro IoC container in the constructor
        /// and reused by every call.
        /// </summary>
        ILogService _log;
        private IPlanBusiness _planBusiness;
        private IGroupBusiness _groupBusiness;
        private IIdeaBusiness _ideaBusiness;

        #region 构造函数

        /// <summary>
        /// Sets the display and sheet names, keeps the import model, resolves the services and then
        /// builds the column map. InitPropertyColumnMaps reads ImportMaterialModel.OpType, so it
        /// has to come after the model is assigned.
        /// </summary>
        public IdeaImporter(ImportMaterialModel importMaterialModel)
        {
            MaterialTypeName = "创意";
            AddSheetName = "添加新创意";
            UpdateSheetName = "修改创意设置";
            ImportMaterialModel = importMaterialModel;
            _log = IoC.Get<ILogService>();
            _planBusiness = IoC.Get<IPlanBusiness>();
            _groupBusiness = IoC.Get<IGroupBusiness>();
            _ideaBusiness = IoC.Get<IIdeaBusiness>();
            InitPropertyColumnMaps();
        }
        #endregion

        /// <summary>
        /// Adds new ideas. For each row the plan and group are resolved from caches, the preference
        /// is checked or defaulted, and duplicates are rejected by repeat tag. Accepted ideas are
        /// inserted in batches. imp.OpResult ends as "导入成功" only if no row failed.
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            // For the "其他" operation the DTO list is expected to be filled in the container
            // already. For any other operation it is rebuilt from the sheet here, replacing
            // whatever the container held.
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs = GetIdeaImportDTO();
            }
            List<ModelImpIdeaDTO> liIdeaImp = ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs;
            var isSuccess = true;
            // GetIdeaImportDTO always returns a list, so null can only come from a container left
            // unfilled in the "其他" case. Then nothing is imported and the result is "导入失败".
            if (liIdeaImp == null)
            {
                isSuccess = false;
                imp.OpResult = isSuccess ? "导入成功" : "导入失败";
                return;
            }

            List<Idea> liIdeaNew = new List<Idea>();
            // These are the domains of the account identified by key. They are copied onto each
            // accepted DTO and passed to IdeaValue.Validate for each new idea.
            var domains = BAccount.GetAccountByAccountId(key, MyTools.MyToInt64(key.Key)).domains;
            Stopwatch totalTime = new Stopwatch();
            totalTime.Reset();
            totalTime.Start();

            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = liIdeaImp.Count };

            var i = 0;

            // The first pass collects the distinct plan names and, for each plan name, the group
            // names used with it. This lets the lookups below run as one plan query plus one group
            // query per plan, rather than one query per row.
            HashSet<string> planNames = new HashSet<string>();
            Dictionary<string, List<Group>> planUUID2GroupsDic = new Dictionary<string, List<Group>>();
            Dictionary<string, HashSet<string>> planName2GroupNamesDic = new Dictionary<string, HashSet<string>>();
            foreach (var ideaImp in liIdeaImp)
            {
                planNames.Add(ideaImp.PlanName);
                if (!planName2GroupNamesDic.ContainsKey(ideaImp.PlanName))
                {
                    planName2GroupNamesDic[ideaImp.PlanName] = new HashSet<string>();
                }
                planName2GroupNamesDic[ideaImp.PlanName].Add(ideaImp.GroupName);
            }
            var cachePlans = _planBusiness.GetPlansByName(key, planNames.ToArray());
            // ToDictionary throws on a repeated key, so this relies on GetPlansByName returning at
            // most one plan per name.
            var cachePlanDic = cachePlans
                .ToDictionary(
                p => p.CpcPlanName, p => p);
            var planNameSet = new HashSet<string>();
            foreach (var tmpPlan in cachePlans)
            {
                planNameSet.Add(tmpPlan.CpcPlanName);
                // Only the groups named under this plan in the sheet are fetched. The indexer
                // expects each returned CpcPlanName to be one of the names collected in the first
                // pass.
                var cacheGroups = _groupBusiness.GetGroupsByName(key, planName2GroupNamesDic[tmpPlan.CpcPlanName].ToArray(), tmpPlan.UUID);
                planUUID2GroupsDic.Add(tmpPlan.UUID, cacheGroups.ToList());
            }

            // eightCriterion turns on the preference check below, but only together with ad type
            // 电脑山寨.
            var eightCriterion = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");
            // These are the repeat tags of all ideas already stored. Each accepted row adds its
            // own tag, so a second identical row for the same group within the sheet also fails as
            // a duplicate.
            var existRepeatTag = new HashSet<int>(BIdea.GetAllRepeatTags(key));

            foreach (var ideaImp in liIdeaImp)
            {
                // Cancelling stops reading further rows. The rows gathered so far are still
                // inserted and the group counters persisted below.
                if (IsCancel)
                {
                    break;
                }
                PlanEntity planDb = new PlanEntity();
                Group groupDb = new Group();
                // CurrentNumber counts every row visited, whether it fails or not, against
                // Totality.
                CallbackEvnetResult.CurrentNumber = ++i;

                // Each failed row sets ImportResult to false, records a reason, calls
                // ImportCallback(0, 1, false) and clears isSuccess. One bad row therefore turns
                // the whole result into "导入失败", while the later rows are still processed.
                if (!planNameSet.Contains(ideaImp.PlanName))
                {
                    isSuccess = false;
                    ideaImp.ImportResult = false;
                    ideaImp.FailedReason = string.Format("推广计划不存在");
                    ImportCallback(0, 1, false);
                    continue;
                }
                else
                {
                    planDb = cachePlanDic[ideaImp.PlanName];
                    ideaImp.DomainUrls = domains;
                    // Only when eightCriterion holds and the ad type is 电脑山寨 must the preference
                    // be exactly one of the two AppSetting strings. In every other case the cell
                    // is ignored and replaced by IdeaValue.PreferenceStr of 普通创意.
                    if (eightCriterion && BAccount.CurrentAdType == MelrorixAdTypes.电脑山寨)
                    {
                        if (string.IsNullOrEmpty(ideaImp.Preference))
                        {
                            isSuccess = false;
                            ideaImp.ImportResult = false;
                            ideaImp.FailedReason = "创意偏好填写不符合规范，请填写八准创意或普通创意。";
                            ImportCallback(0, 1, false);
                            continue;
                        }
                        else if (!(ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) ||
                            ideaImp.Preference.Equals(AppSetting.IdeaNormalString)))
                        {
                            isSuccess = false;
                            ideaImp.ImportResult = false;
                            ideaImp.FailedReason = "创意偏好填写不符合规范，仅支持八准创意和普通创意。";
                            ImportCallback(0, 1, false);
                            continue;
                        }
                    }
                    else
                    {
                        ideaImp.Preference = IdeaValue.PreferenceStr(IdeaPreferenceType.普通创意);
                    }

                    // planDb comes from cachePlanDic, which is built from the same cachePlans as
                    // planUUID2GroupsDic, so this key is present. Find returns null when no group
                    // of that name was fetched, and that row fails below.
                    if (planUUID2GroupsDic.ContainsKey(planDb.UUID))
                    { groupDb = planUUID2GroupsDic[planDb.UUID].Find(g => g.GroupName.Equals(ideaImp.GroupName)); }
                    if (groupDb == null)
                    {
                        isSuccess = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = "推广组不存在";
                        ImportCallback(0, 1, false);
                        continue;
                    }
                    else
                    {
                        // For 平台山寨 the mobile URLs are cleared before the idea is built, so such
                        // ideas are stored with empty mobile URLs.
                        if (RENNOTIA.Bll.BAccount.CurrentAdType == RENNOTIA.Model.MelrorixAdTypes.平台山寨)
                        {//平台山寨
                            ideaImp.MobileNavigateUrl = string.Empty;
                            ideaImp.MobileDisplayUrl = string.Empty;
                        }

                        // The repeat tag is derived from the group UUID, the title, both
                        // descriptions, the display URL and the navigate URL. The mobile URLs and
                        // the preference play no part in it.
                        int repeatTag = IdeaValue.GetIdeaRepeatTag(groupDb.UUID, ideaImp.IdeaTitle, ideaImp.IdeaDescp1, ideaImp.IdeaDescp2, ideaImp.DisplayUrl, ideaImp.NavigateUrl);
                        if (existRepeatTag.Contains(repeatTag))
                        {
                            isSuccess = false;
                            ideaImp.ImportResult = false;
                            ideaImp.FailedReason = "同组内创意已经存在";
                            ImportCallback(0, 1, false);
                            continue;
                        }
                        else
                        {
                            // A new idea gets Id 0 and Tag 新建, a UUID from BIdea.NewUUID for this
                            // key, and plan and group ids copied from the cached entities.
                            Idea ideaNew = new Idea()
                            {
                                UUID = BIdea.NewUUID(key),
                                Planuuid = planDb.UUID,
                                Groupuuid = groupDb.UUID,
                                CreateTime = DateTime.Now,
                                Description1 = ideaImp.IdeaDescp1,
                                GroupId = groupDb.GroupId,
                                Id = 0,
                                Pause = ideaImp.Pause,
                                CpcPlanId = planDb.CpcPlanId,
                                Tag = OnlineType.新建,
                                Name = ideaImp.IdeaTitle,
                                UpdateTime = DateTime.Now,
                                RepeatTag = repeatTag
                            };
                            ideaNew.Description2 = ideaImp.IdeaDescp2;
                            ideaNew.VisitUrl = ideaImp.NavigateUrl;
                            ideaNew.ShowUrl = ideaImp.DisplayUrl;
                            ideaNew.MobileVisitUrl = ideaImp.MobileNavigateUrl;
                            ideaNew.MobileShowUrl = ideaImp.MobileDisplayUrl;
                            // Any preference other than the 八准 string maps to 普通创意, which also
                            // covers the defaulted case above.
                            ideaNew.Preference = ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) ? IdeaPreferenceType.八准创意 : IdeaPreferenceType.普通创意;
                            // LocalState is computed against the account domains only after all
                            // fields are set, because it validates the finished entity.
                            ideaNew.LocalState = IdeaValue.Validate(ideaNew, domains);
                            liIdeaNew.Add(ideaNew);
                            existRepeatTag.Add(repeatTag);

                            // Each new idea is passed to the group counters with 成功 and 在线 as the
                            // old values and with its own state and tag as the new values. The
                            // dictionaries are persisted only after the loop.
                            UpdateGroupLocalState(ideaNew.Groupuuid, ErrorCode.成功, ideaNew.LocalState);
                            UpdateGroupTag(ideaNew.Groupuuid, OnlineType.在线, ideaNew.Tag);

                            // Accepted ideas are inserted every 10000. With 25000 accepted rows,
                            // two batches of 10000 are inserted here and the last 5000 after the
                            // loop. Successes are reported per batch, not per row.
                            if ((liIdeaNew.Count % 10000) == 0)
                            {
                                _ideaBusiness.InsertList(key, liIdeaNew);
                                ImportCallback(liIdeaNew.Count, 0, false);
                                liIdeaNew.Clear();
                            }
                        }
                    }
                }

            }
            //剩余的数据
            if (liIdeaNew.Count > 0)
            {
                // Inserts what remains below a full batch, including everything gathered before a
                // cancel.
                _ideaBusiness.InsertList(key, liIdeaNew);
                ImportCallback(liIdeaNew.Count, 0, false);
                liIdeaNew.Clear();
            }

            // The counter changes gathered in the loop are written once, for all groups touched.
            IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
            IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);

            // The final ImportCallback call, with true, comes after every batch has been reported.
            ImportCallback(0, 0, true);

            totalTime.Stop();
            // The logged count covers every row in the sheet, failed rows included.
            _log.Info(string.Format("入库新增的推广创意：{0}个，{1}毫秒", liIdeaImp.Count, totalTime.ElapsedMilliseconds));

            imp.OpResult = isSuccess ? "导入成功" : "导入失败";
        }

        /// <summary>
        /// Changes stored ideas. Rows are always read from the sheet. Each row is matched to a
        /// stored idea by id or, when the id is "0", by content within the named group; it is then
        /// validated, merged field by field and collected. All collected ideas are written in one
        /// UpdateList call at the end.
        /// </summary>
        public void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            // The parsed list is also stored in the container, so GetResultDataTable can later
            // report per-row results.
            List<ModelImpIdeaDTO> liIdeaImp = ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs = GetIdeaImportUpdateDTO();
            var isSuccess = true;
            if (liIdeaImp == null)
            {
                isSuccess = false;
                imp.OpResult = isSuccess ? "导入成功" : "导入失败";
                return;
            }

            LogHelper.Debug(string.Format("{0}入库开始 ", MaterialTypeName));
            Stopwatch copysw = new Stopwatch();

            copysw.Reset();
            copysw.Start();
            List<Idea> liIdeaUpdate = new List<Idea>();
            // The distinct, non-empty ids that parse as long are fetched in one query. An id that
            // doesn't parse is left out here and later fails as "创意ID不存在".
            var ideaIDs = liIdeaImp
                .Where(m => !string.IsNullOrEmpty(m.IdeaId))
                .Select(m => m.IdeaId)
                .Distinct();
            List<long> liIdeaId = new List<long>();
            foreach (var tmpId in ideaIDs)
            {
                long currentId = 0;
                if(long.TryParse(tmpId, out currentId))
                {
                    liIdeaId.Add(currentId);
                }
            }
            // The keys are the stored ids as decimal text, while rows look them up with the sheet
            // text as read, so the cell must match exactly. For example, "00123" parses to 123 and
            // that idea is fetched, but the lookup under "00123" finds nothing.
            Dictionary<string, Idea> dicIdeaDB = _ideaBusiness.GetListByIds(key,liIdeaId)
                .ToDictionary(m => m.Id.ToString(), m => (Idea)m);
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = liIdeaImp.Count };

            var iTotal = 0;

            var eightCriterion = BAccount.IsSmallAccountOrFullAccount(BAccount.CurrentAccount.AccountID, "normal_idea_sample");
            LogHelper.Debug(string.Format("{0}解析开始计时 ", MaterialTypeName));
            // Unlike the add path, group names are not tied to plans here: every group name in the
            // sheet is requested for every plan found.
            List<string> listPlanNames = new List<string>();
            List<string> listGroupNames = new List<string>();
            Dictionary<string, List<Group>> DictGroups = new Dictionary<string, List<Group>>();
            foreach (var ideaImp in liIdeaImp)
            {
                if (!listPlanNames.Contains(ideaImp.PlanName))
                {
                    listPlanNames.Add(ideaImp.PlanName);
                }
                if (!listGroupNames.Contains(ideaImp.GroupName))
                {
                    listGroupNames.Add(ideaImp.GroupName);
                }
            }
            var listPlans= _planBusiness.GetPlansByName(key, listPlanNames.ToArray()).ToList();
            var planNameIdSet = new HashSet<string>();
            foreach (var tmpPlan in listPlans)
            {
                if (!planNameIdSet.Contains(tmpPlan.CpcPlanName))
                {
                    planNameIdSet.Add(tmpPlan.CpcPlanName);
                }
                if (!DictGroups.ContainsKey(tmpPlan.UUID))
                {
                    var planGroups = _groupBusiness.GetGroupsByName(key, listGroupNames.ToArray(),tmpPlan.UUID);
                    DictGroups.Add(tmpPlan.UUID, planGroups.ToList());
                }
            }
            foreach (var ideaImp in liIdeaImp)
            {
                // A cancel here returns before any update is written, so the ideas already
                // prepared are dropped and imp.OpResult is left unset.
                if (IsCancel)
                {
                    return;
                }
                PlanEntity dbPlan = new PlanEntity();
                Group dbGroup = new Group();
                Idea ideaDB = null;
                CallbackEvnetResult.CurrentNumber = ++iTotal;

                // IdeaId is required. The value "0" is allowed and switches to a content lookup
                // further down.
                if (string.IsNullOrEmpty(ideaImp.IdeaId))
                {
                    isSuccess = false;
                    ideaImp.ImportResult = false;
                    ideaImp.FailedReason = string.Format("创意ID未填写");
                    ImportCallback(0, 1, false);
                    continue;
                }
                // Plan and group are checked only when their names are filled in. If either name
                // is blank, dbGroup stays the Group constructed above and the group-mismatch check
                // further down is skipped.
                if (!string.IsNullOrEmpty(ideaImp.PlanName))
                {
                    if (!planNameIdSet.Contains(ideaImp.PlanName))
                    {
                        isSuccess = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = string.Format("推广计划不存在");
                        ImportCallback(0, 1, false);
                        continue;
                    }
                    else
                    {
                        dbPlan = listPlans.Find(m => m.CpcPlanName.Equals(ideaImp.PlanName));
                        if (!string.IsNullOrEmpty(ideaImp.GroupName))
                        {
                            if(DictGroups.ContainsKey(dbPlan.UUID))
                                dbGroup = DictGroups[dbPlan.UUID].Find(m => m.GroupName.Equals(ideaImp.GroupName));
                            if (dbGroup == null)
                            {
                                isSuccess = false;
                                ideaImp.ImportResult = false;
                                ideaImp.FailedReason = string.Format("推广组不存在");
                                ImportCallback(0, 1, false);
                                continue;
                            }
                        }
                    }
                }
                // A non-zero id must be among the ideas fetched by id. The id "0" looks the idea
                // up by title, descriptions and URLs within dbGroup.
                if (ideaImp.IdeaId != "0")
                {
                    if (!dicIdeaDB.TryGetValue(ideaImp.IdeaId, out ideaDB))
                    {
                        //从接口导入的创意id和本地数据库的id不一致。
                        isSuccess = false;
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = string.Format("创意ID不存在");
                        ImportCallback(0, 1, false);
                        continue;
                    }
                }
                else
                {
                    ideaDB = _ideaBusiness.GetIdeaByTitle(key, ideaImp.IdeaTitle, ideaImp.IdeaDescp1, ideaImp.IdeaDescp2,
                            ideaImp.NavigateUrl, ideaImp.DisplayUrl, dbGroup.UUID);
                }

                // This branch and the next one end the loop body, so neither needs a continue.
                if (ideaDB == null)
                {
                    isSuccess = false;
                    ideaImp.ImportResult = false;
                    ideaImp.FailedReason = string.Format("创意ID不存在");
                    ImportCallback(0, 1, false);
                }
                else if (!string.IsNullOrEmpty(ideaImp.PlanName) && !string.IsNullOrEmpty(ideaImp.GroupName) && ideaDB.Groupuuid != dbGroup.UUID)
                {
                    // An idea found by id must belong to the named group whenever both the plan
                    // and the group are given.
                    isSuccess = false;
                    ideaImp.ImportResult = false;
                    ideaImp.FailedReason = string.Format("推广组中不存在该推广创意");
                    ImportCallback(0, 1, false);
                }
                else
                {
                    List<string> errorInfo = new List<string>();
                    // Here the domains come from the current account, not from the account looked
                    // up by key as in the add path.
                    ideaImp.DomainUrls = BAccount.CurrentAccount.domains;
                    // UpdateValidate fills errorInfo. The messages are joined with ";" into the
                    // row's reason and also appended to imp.FailedReason, with no separator
                    // between rows.
                    if (!ideaImp.UpdateValidate(ref errorInfo))
                    {
                        isSuccess = false;
                        imp.FailedReason += (string.Join(";", errorInfo.ToArray()));
                        ideaImp.ImportResult = false;
                        ideaImp.FailedReason = string.Join(";", errorInfo.ToArray());
                        ImportCallback(0, 1, false);
                        continue;
                    }
                    else
                    {
                        if (eightCriterion && BAccount.CurrentAdType == MelrorixAdTypes.电脑山寨)
                        {
                            if (string.IsNullOrEmpty(ideaImp.Preference))
                            {
                                isSuccess = false;
                                ideaImp.ImportResult = false;
                                ideaImp.FailedReason = "创意偏好填写不符合规范，请填写八准创意或普通创意。";
                                ImportCallback(0, 1, false);
                                continue;
                            }
                            else if (!(ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) ||
                                ideaImp.Preference.Equals(AppSetting.IdeaNormalString)))
                            {
                                isSuccess = false;
                                ideaImp.ImportResult = false;
                                ideaImp.FailedReason = "创意偏好填写不符合规范，仅支持八准创意和普通创意。";
                                ImportCallback(0, 1, false);
                                continue;
                            }
                        }
                        else
                        {
                            ideaImp.Preference = IdeaValue.PreferenceStr(IdeaPreferenceType.普通创意);
                        }

                        // The title and first description are always overwritten. The other fields
                        // are copied only when IsImport reports their property as imported.
                        ideaDB.Name = ideaImp.IdeaTitle;
                        ideaDB.Description1 = ideaImp.IdeaDescp1;
                        ideaDB.UpdateTime = DateTime.Now;
                        if (IsImport("IdeaDescp2")) ideaDB.Description2 = ideaImp.IdeaDescp2;
                        if (IsImport("NavigateUrl")) ideaDB.VisitUrl = ideaImp.NavigateUrl;
                        if (IsImport("DisplayUrl")) ideaDB.ShowUrl = ideaImp.DisplayUrl;
                        // For mobile URLs, a blank cell keeps the stored value, "删除" clears it,
                        // and any other text replaces it. For example, a blank cell leaves the old
                        // URL in place, while "删除" stores "".
                        if (IsImport("MobileNavigateUrl")) ideaDB.MobileVisitUrl = (string.IsNullOrEmpty(ideaImp.MobileNavigateUrl)
                            ? ideaDB.MobileVisitUrl : (ideaImp.MobileNavigateUrl.Equals("删除") ? "" : ideaImp.MobileNavigateUrl));
                        if (IsImport("MobileDisplayUrl")) ideaDB.MobileShowUrl = (string.IsNullOrEmpty(ideaImp.MobileDisplayUrl)
                            ? ideaDB.MobileShowUrl : (ideaImp.MobileDisplayUrl.Equals("删除") ? "" : ideaImp.MobileDisplayUrl));
                        if (IsImport("Preference")) ideaDB.Preference = ideaImp.Preference.Equals(AppSetting.IdeaEightCriterionString) ? IdeaPreferenceType.八准创意 : IdeaPreferenceType.普通创意;
                        // The local state is recomputed with null domains after the merge. The
                        // previous state is kept so the counters can move from it.
                        var newLocaState = IdeaValue.Validate(ideaDB, null);
                        // The old state and tag are kept so the group counters can be moved
                        // only for rows that are saved.
                        var oldLocalState = ideaDB.LocalState;
                        var oldTag = ideaDB.Tag;
                        ideaDB.LocalState = newLocaState;
                        // The tag is recomputed only for ideas not tagged 新建. An idea still tagged
                        // 新建 keeps that tag.
                        if (OnlineType.新建 != ideaDB.Tag)
                        {
                            ideaDB.Tag = IdeaValue.ValidateTag(ideaDB);
                        }
                        // Only ideas whose tag ends up as 修改 or 新建 are saved. Every other row is
                        // reported as "not modified".
                        if (OnlineType.修改 != ideaDB.Tag && OnlineType.新建 != ideaDB.Tag)
                        {
                            isSuccess = false;
                            ideaImp.ImportResult = false;
                            ideaImp.FailedReason = "创意没有修改";
                            ImportCallback(0, 1, false);
                            continue;
                        }
                        else
                        {
                            // The local-state counter moves from the old state to the new one. The
                            // tag counter moves only when the old tag wasn't 新建, because such
                            // ideas keep 新建 and their tag count doesn't change.
                            UpdateGroupLocalState(ideaDB.Groupuuid, oldLocalState, newLocaState);
                            if (OnlineType.新建 != oldTag)
                            {
                                UpdateGroupTag(ideaDB.Groupuuid, oldTag, ideaDB.Tag);
                            }
                            liIdeaUpdate.Add(ideaDB);
                            if (BIdea.bindingDataKey.ContainsKey(ideaDB.UUID))
                            {
                                BIdea.bindingDataKey.Remove(ideaDB.UUID);
                            }

                            ideaImp.ImportResult = true;
                            // Unlike the add path, each row is reported as one success as soon as
                            // it is collected, before the actual write.
                            ImportCallback(1, 0, false);
                        }
                    }
                }
            }
            copysw.Stop();
            LogHelper.Debug(string.Format("{0}解析结束计时 ", MaterialTypeName));
            _log.Info(string.Format("解析修改的推广创意：{0}个，{1}毫秒", liIdeaImp.Count, copysw.ElapsedMilliseconds));
            copysw.Reset();
            copysw.Start();
            // A cancel after parsing also skips the write and leaves imp.OpResult unset.
            if (IsCancel)
            {
                return;
            }
            // UpdateIdeasTag runs on the collected list before UpdateList writes it.
            _ideaBusiness.UpdateIdeasTag(liIdeaUpdate);
            // Only the listed columns are written. Other columns of the stored ideas, such as
            // RepeatTag, Pause or the group ids, keep their stored values.
            _ideaBusiness.UpdateList(key, liIdeaUpdate,m => new {
                m.Name,
                m.Description1,
                m.Description2,
                m.ShowUrl,
                m.VisitUrl,
                m.MobileShowUrl,
                m.MobileVisitUrl,
                m.Preference,
                m.TitleTag,
                m.Description1Tag,
                m.Description2Tag,
                m.ShowUrlTag,
                m.VisitUrlTag,
                m.MobileShowUrlTag,
                m.MobileVisitUrlTag,
                m.PreferenceTag,
                m.UpdateTime,
                m.LocalState,
                m.Tag}, false);
            // The group counters collected during parsing are persisted after the ideas are saved.
            IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
            IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);

            ImportCallback(0, 0, true);
            copysw.Stop();
            _log.Info(string.Format("入库修改的推广创意：{0}个，{1}毫秒", liIdeaUpdate.Count, copysw.ElapsedMilliseconds));
            copysw = null;

            // Any failed row during parsing, including rows reported as not modified, makes the
            // result "导入失败".
            imp.OpResult = isSuccess ? "导入成功" : "导入失败";
        }
        /// <summary>
        /// Builds the result table from the DTO list left by the last import or modify, fills the
        /// idea totals on OR and then empties that list. A second call therefore yields an empty
        /// table and zero counts. Returns null when the list is null or a cancel was flagged.
        /// </summary>
        public DataTable GetResultDataTable()
        {
            //导入结果
            List<ModelImpIdeaDTO> liModelImpIdea = ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs;
            if (liModelImpIdea != null)
            {
                if (IsCancel)
                {
                    return null;
                }
                DataTable dtTmp = ConvertImpDTOToDataTable(liModelImpIdea);
                OR.IdeaTotal = liModelImpIdea.Count;
                OR.IdeaSuccess = liModelImpIdea.Count(r => r.ImportResult);
                OR.IdeaFail = liModelImpIdea.Count(r => !r.ImportResult);
                // Clear empties the very list the container still refers to; setting the local to
                // null doesn't detach that list from the container.
                liModelImpIdea.Clear();
                liModelImpIdea = null;
                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);

                return dtTmp;
            }
            return null;
        }

        /// <summary>
        /// For "其他" only the total row count is reported, with success and fail both 0. Every other
        /// operation uses the base result.
        /// </summary>
        public override ImportResultModel GetImportResultModel()
        {
            if (ImportMaterialModel.OpType != "其他")
            {
                return base.GetImportResultModel();
            }
            else
            {
                var totalCount = ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs == null
                    ? 0 : ImportMaterialModel.MaterialDTOContainer.ModelImpIdeaDTOs.Count;
                var result = new ImportResultModel(MaterialTypeName)
                {
                    TotalCount = totalCount,
                    SuccessCount = 0,
                    FailCount = 0,
                };
                return result;
            }

        }
        /// <summary>
        /// The columns follow the add layout, plus a result column and a reason column. The idea id
        /// isn't included, even for modify. Successful rows get an empty reason. A null list gives
        /// null rather than an empty table.
        /// </summary>
        private DataTable ConvertImpDTOToDataTable(List<ModelImpIdeaDTO> liIdea)
        {
            DataTable dtResult = new DataTable("创意");

            dtResult.Columns.Add("推广计划名称（必填）", typeof(string));
            dtResult.Columns.Add("推广组（必填）", typeof(string));
            dtResult.Columns.Add("标题（必填）", typeof(string));
            dtResult.Columns.Add("描述1（必填）", typeof(string));
            dtResult.Columns.Add("描述2（选填）", typeof(string));
            dtResult.Columns.Add("默认访问url（必填）", typeof(string));
            dtResult.Columns.Add("默认显示url（选填）", typeof(string));
            dtResult.Columns.Add("移动访问url（选填）", typeof(string));
            dtResult.Columns.Add("移动显示URL（选填）", typeof(string));
            dtResult.Columns.Add("创意偏好（选填）", typeof(string));

            dtResult.Columns.Add("导入结果", typeof(string));
            dtResult.Columns.Add("失败原因", typeof(string));

            if (liIdea != null)
                foreach (ModelImpIdeaDTO idea in liIdea)
                {
                    DataRow dr = dtResult.NewRow();
                    dr["推广计划名称（必填）"] = idea.PlanName;
                    dr["推广组（必填）"] = idea.GroupName;
                    dr["标题（必填）"] = idea.IdeaTitle;
                    dr["描述1（必填）"] = idea.IdeaDescp1;
                    dr["描述2（选填）"] = idea.IdeaDescp2;
                    dr["默认访问url（必填）"] = idea.NavigateUrl;
                    dr["默认显示url（选填）"] = idea.DisplayUrl;
                    dr["移动访问url（选填）"] = idea.MobileNavigateUrl;
                    dr["移动显示URL（选填）"] = idea.MobileDisplayUrl;
                    dr["创意偏好（选填）"] = idea.Preference;

                    dr["导入结果"] = idea.ImportResult ? "导入成功" : "导入失败";
                    dr["失败原因"] = idea.ImportResult ? "" : idea.FailedReason;
                    dtResult.Rows.Add(dr);
                }
            else { return null; }
            return dtResult;

        }

        /// <summary>
        /// Reads the add sheet, columns 0 to 9, as mapped in InitPropertyColumnMaps. Every cell is
        /// trimmed and passed through ReplaceSpace and ReplaceChar. Text fields also go through
        /// full-to-half width and traditional-to-simplified conversion. URLs get only full-to-half
        /// width plus replacing '。' with '.'. Each row starts as a success, unpaused, with an empty
        /// reason.
        /// </summary>
        private List<ModelImpIdeaDTO> GetIdeaImportDTO()
        {
            DataTable dtAdd = GetDataTable();
            List<ModelImpIdeaDTO> liModelIdeaAdd = new List<ModelImpIdeaDTO>();
            foreach (DataRow dr in dtAdd.Rows)
            {
                liModelIdeaAdd.Add(new ModelImpIdeaDTO
                {
                    PlanName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(GetCellValue(dr, 0).Trim())),
                    GroupName = MyConvert.ReplaceChar(MyTools.ReplaceSpace(GetCellValue(dr, 1).Trim())),
                    IdeaTitle = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 2).Trim())))),
                    IdeaDescp1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 3).Trim())))),
                    IdeaDescp2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 4).ToString().Trim())))),
                    NavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 5).Trim()))).Replace('。', '.'),
                    DisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 6).Trim()))).Replace('。', '.'),
                    MobileNavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 7).Trim()))).Replace('。', '.'),
                    MobileDisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 8).Trim()))).Replace('。', '.'),
                    Preference = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 9).Trim())))),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                });

            }
            return liModelIdeaAdd;
        }
        /// <summary>
        /// Reads the change sheet, with IdeaId in column 0 and the other columns shifted by one.
        /// Only the preference cell is trimmed and passed through ReplaceSpace; the others are used
        /// as read, so names are matched together with any surrounding spaces they have.
        /// </summary>
        private List<ModelImpIdeaDTO> GetIdeaImportUpdateDTO()
        {
            DataTable dtUpdate = GetDataTable();
            List<ModelImpIdeaDTO> liModelIdeaUpdate = new List<ModelImpIdeaDTO>();
            foreach (DataRow dr in dtUpdate.Rows)
            {
                liModelIdeaUpdate.Add(new ModelImpIdeaDTO
                {
                    IdeaId = MyConvert.ReplaceChar(GetCellValue(dr, 0)),
                    PlanName = MyConvert.ReplaceChar(GetCellValue(dr, 1)),
                    GroupName = MyConvert.ReplaceChar(GetCellValue(dr, 2)),
                    IdeaTitle = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(GetCellValue(dr, 3)))),
                    IdeaDescp1 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(GetCellValue(dr, 4)))),
                    IdeaDescp2 = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(GetCellValue(dr, 5)))),
                    NavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(dr, 6))).Replace('。', '.'),
                    DisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(dr, 7))).Replace('。', '.'),
                    MobileNavigateUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(dr, 8))).Replace('。', '.'),
                    MobileDisplayUrl = MyConvert.ReplaceChar(MyConvert.ConvertFullToHalf(GetCellValue(dr, 9))).Replace('。', '.'),
                    Preference = MyConvert.ReplaceChar(MyConvert.ConvertCHTToCHS(MyConvert.ConvertFullToHalf(MyTools.ReplaceSpace(GetCellValue(dr, 10).Trim())))),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                });
            }
            return liModelIdeaUpdate;
        }
        /// <summary>
        /// These indexes mirror the GetCellValue positions in the two readers, so they must be
        /// changed together. For any OpType other than "新增" or "修改", including "其他", the map stays
        /// empty.
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            ClearPropertyColumnMap();
            if (ImportMaterialModel.OpType == "新增")
            {
                AddPropertyColumnMap("PlanName", 0);
                AddPropertyColumnMap("GroupName", 1);
                AddPropertyColumnMap("IdeaTitle", 2);
                AddPropertyColumnMap("IdeaDescp1", 3);
                AddPropertyColumnMap("IdeaDescp2", 4);
                AddPropertyColumnMap("NavigateUrl", 5);
                AddPropertyColumnMap("DisplayUrl", 6);
                AddPropertyColumnMap("MobileNavigateUrl", 7);
                AddPropertyColumnMap("MobileDisplayUrl", 8);
                AddPropertyColumnMap("Preference", 9);
            }
            else if (ImportMaterialModel.OpType == "修改")
            {
                AddPropertyColumnMap("IdeaId", 0);
                AddPropertyColumnMap("PlanName", 1);
                AddPropertyColumnMap("GroupName", 2);
                AddPropertyColumnMap("IdeaTitle", 3);
                AddPropertyColumnMap("IdeaDescp1", 4);
                AddPropertyColumnMap("IdeaDescp2", 5);
                AddPropertyColumnMap("NavigateUrl", 6);
                AddPropertyColumnMap("DisplayUrl", 7);
                AddPropertyColumnMap("MobileNavigateUrl", 8);
                AddPropertyColumnMap("MobileDisplayUrl", 9);
                AddPropertyColumnMap("Preference", 10);
            }
        }
    }
}
