/*
 * Imports keyword rows from a spreadsheet into the local keyword store, either adding new keywords
 * or changing existing ones. GetKeywordImportDto reads each row into a DTO, ConvertKeywords
 * normalises the text, and plans and groups are then fetched by name in bulk before each row is
 * checked. A row that fails a check gets ImportResult false and a FailedReason and is counted
 * through ImportCallback(0, 1). Accepted rows are inserted in batches or collected for one
 * UpdateList call. GetResultDataTable reads the same DTO list afterwards and then releases it, so
 * it has to run after an import call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;
using Melrorix.StartUp.Core.Models;
using System.Data;

namespace Melrorix.StartUp.Core.Transfer.Import.Importer
{
    /// <summary>
    /// Keyword importer built on BaseImporter. The base supplies sheet access (GetDataTable,
    /// GetCellValue), progress reporting (ImportCallback, CallbackEvnetResult), the IsImport column
    /// test and the per-group counter dictionaries used below.
    /// </summary>
    public class KeywordImporter : BaseImporter, IImporter
    {
        /// <summary>
        /// Business services are resolved once from the Caliburn.Micro IoC container in the
        /// constructor and shared by both import paths.
        /// </summary>
        private ILogService _log;
        private IAccountBusiness _accountBusiness;
        private IPlanBusiness _planBusiness;
        private IGroupBusiness _groupBusiness;
        private IKeyWordBusiness _keyWordBusiness;

        /// <summary>
        /// ImportMaterialModel has to be assigned before InitPropertyColumnMaps runs, because that
        /// method reads its OpType.
        /// </summary>
        public KeywordImporter(ImportMaterialModel importMaterialModel)
        {
            MaterialTypeName = "关键词";
            AddSheetName = "添加新关键词";
            UpdateSheetName = "修改关键词设置";
            ImportMaterialModel = importMaterialModel;

            _log = IoC.Get<ILogService>();
            _accountBusiness = IoC.Get<IAccountBusiness>();
            _planBusiness = IoC.Get<IPlanBusiness>();
            _groupBusiness = IoC.Get<IGroupBusiness>();
            _keyWordBusiness = IoC.Get<IKeyWordBusiness>();

            InitPropertyColumnMaps();
        }

        /// <summary>
        /// Adds new keywords. imp is passed by ref so the caller sees OpResult, which reports
        /// success only if no row failed any check.
        /// </summary>
        public void ImportMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            // For the "其他" op type no sheet is read here, and whatever list the container already
            // holds is imported.
            if (ImportMaterialModel.OpType != "其他")
            {
                ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs = GetKeywordImportDto();
            }

            var importKeywords = ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs;
            var result = true;
            // With no list there is nothing to process or report, so only the failure text is set.
            if (importKeywords == null)
            {
                imp.OpResult = "导入失败";
                return;
            }

            var liKeyword = new List<KeyWord>();
            // The account is loaded once by its numeric id. Its domains are copied onto every row
            // and used to validate each new keyword.
            var account = _accountBusiness.GetAccountByAccountId(key, imp.AccountID.MyToInt64());

            // Holds the repeat tags of keywords accepted during this run. A later row with the
            // same group and text is therefore rejected even after earlier batches have been
            // flushed and cleared from liKeyword.
            var existReaptTag = new HashSet<int>();

            var sw = new System.Diagnostics.Stopwatch();
            sw.Reset();
            sw.Start();

            // Conversion runs before any lookup, so the negative-word and duplicate checks compare
            // the converted keyword text.
            ConvertKeywords(importKeywords);

            // Totality is the number of rows. CurrentNumber below advances once per row, whether
            // the row is accepted or rejected.
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = importKeywords.Count };
            var currentNumber = 0;

            #region 导入前加入重复标示

            // Collects the distinct plan names and, for each plan, the distinct group names it
            // appears with. This lets groups be fetched with one query per plan instead of one per
            // row.
            var planNames = new HashSet<string>();
            var planNamesWithGroupNames = new Dictionary<string, HashSet<string>>();
            var groupsOfPlanName = new Dictionary<string, List<Group>>();
            foreach (var keyImp in importKeywords)
            {
                planNames.Add(keyImp.PlanName);
                if (!planNamesWithGroupNames.ContainsKey(keyImp.PlanName))
                {
                    planNamesWithGroupNames[keyImp.PlanName] = new HashSet<string>();
                }
                planNamesWithGroupNames[keyImp.PlanName].Add(keyImp.GroupName);
            }

            IEnumerable<PlanEntity> plans = _planBusiness.GetPlansByName(key, planNames.ToArray()).ToList();
            // ToDictionary throws ArgumentException if two returned plans share a CpcPlanName.
            var plansDic = plans.ToDictionary(p => p.CpcPlanName, p => p);
            var hashSetPlanName = new HashSet<string>();

            foreach (PlanEntity plan in plans)
            {
                hashSetPlanName.Add(plan.CpcPlanName);
                // The indexer uses the stored plan name as the key, so it needs that name to equal
                // a name taken from the sheet; if it does not, the lookup throws
                // KeyNotFoundException.
                IEnumerable<Group> groupNames =
                    _groupBusiness.GetGroupsByName(key, planNamesWithGroupNames[plan.CpcPlanName].ToArray(), plan.UUID);
                groupsOfPlanName.Add(plan.UUID, groupNames.ToList());
            }

            // All repeat tags already stored, so a keyword already present in the same group is
            // rejected before insertion.
            var keywordsRepeatTags = new HashSet<int>(_keyWordBusiness.GetAllRepeatTags(key));

            #endregion


            //不在推广计划名称、组名取数据库对象，而是在各种处理之前取数据库对象
            foreach (ModelImpKeywordDTO keyImp in importKeywords)
            {
                // group starts as an empty Group and is replaced only when the plan has a group
                // list. Find returns null when no name matches, and that null leads to the
                // group-not-found failure.
                Group group = new Group();
                CallbackEvnetResult.CurrentNumber = ++currentNumber;

                // Each check below follows one pattern: clear result, mark the row, report one
                // failure, and skip the row. The order is plan, group, empty keyword, repeat tag,
                // pending-batch duplicate, negative word, match type, then price.
                if (!hashSetPlanName.Contains(keyImp.PlanName))
                {
                    result = false; keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广计划名称不存在";
                    ImportCallback(0, 1);
                    continue;
                }

                PlanEntity plan = plansDic[keyImp.PlanName];
                // This sets the key on the shared DBKey object for every row, so later calls such
                // as InsertList use the account id.
                key.Key = imp.AccountID;

                keyImp.DomainUrls = account.domainsArray;
                if (groupsOfPlanName.ContainsKey(plan.UUID))
                {
                    group = groupsOfPlanName[plan.UUID].Find(g => g.GroupName.Equals(keyImp.GroupName));
                };

                if (group == null)
                {
                    result = false; keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广组名称不存在";
                    ImportCallback(0, 1);
                    continue;
                }
                
                if (string.IsNullOrEmpty(keyImp.Keyword))
                {
                    result = false; keyImp.ImportResult = false;
                    keyImp.FailedReason = "关键词不能为空";
                    ImportCallback(0, 1);
                    continue;
                }


                // The tag is computed only from the group UUID and the keyword text. Match type
                // and URLs play no part in the duplicate check.
                var repeatTag = KeywordValue.GetKeywordRepeatTag(group.UUID, keyImp.Keyword);
                if (existReaptTag.Contains(repeatTag) || keywordsRepeatTags.Contains(repeatTag))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "同组内关键词已经存在";
                    ImportCallback(0, 1);
                    continue;
                }

                //判断Excel文档内的组内是否有重复属性
                if (liKeyword.Exists((model => model.Planuuid.Equals(plan.UUID) && model.Groupuuid.Equals(group.UUID) && model.Name.Equals(keyImp.Keyword))))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "同组内关键词已经存在";
                    ImportCallback(0, 1);
                    continue;
                }
                //判断关键词是否是否定词或精确否定词
                if (plan != null)
                {
                    // Array.IndexOf uses default string equality, so only an exact, case-sensitive
                    // match with an entry in the plan's negative or exact-negative array rejects
                    // the keyword.
                    if ((plan.NegativeWords != null && plan.NegativeWords.Length > 0 && Array.IndexOf(plan.NegativeWordsArray, keyImp.Keyword) >= 0) ||
                        (plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0 && Array.IndexOf(plan.ExactNegativeWordsArray, keyImp.Keyword) >= 0))
                    {
                        result = false;
                        keyImp.ImportResult = false;
                        keyImp.FailedReason = "关键词已经属于该组下的否定词/精确否定词";
                        ImportCallback(0, 1);
                        continue;
                    }
                }
                
                // A new keyword gets a fresh UUID from BKeyWord.NewUuid and the Add tag. Its
                // LocalState starts at OK and is replaced by the Validate result further down.
                var kw = new KeyWord
                {
                    UUID = BKeyWord.NewUuid(key),
                    Planuuid = plan.UUID,
                    Groupuuid = group.UUID,
                    Name = keyImp.Keyword,
                    Id = 0,
                    CpcQuality = 0,
                    CpcMobileQuality = 0,
                    CreateTime = DateTime.Now,
                    GroupId = group.GroupId,
                    IsShow = 1,
                    Pause = keyImp.Pause,
                    CpcPlanId = plan.CpcPlanId,
                    Status = (StatusAll)keyImp.Status,
                    Tag = OnlineType.Add,      //线上标识
                    UpdateTime = DateTime.Now,
                    LocalState = ErrorCode.OK, //本地标识
                    RepeatTag = repeatTag
                };

                MatchType m = default(MatchType);
                // Rows whose match-type text does not convert are rejected, and the message lists
                // the five accepted modes.
                if (!KeywordValue.StringToMatchType(keyImp.MatchType, out m))
                {
                    result = false;
                    keyImp.ImportResult = false;
                    keyImp.FailedReason = "请填写正确的匹配模式，精确匹配、广泛匹配、短语（精确包含）、短语（同义包含）、短语（核心包含）";
                    ImportCallback(0, 1);
                    continue;
                }
                kw.MatchType = m;

                kw.VisitUrl = keyImp.NavigateUrl;
                kw.MobileVisitUrl = keyImp.MobileNavigateUrl;

                // Example: with group MaxPrice 1.5, "是" in the group-price column and price "2.3",
                // price becomes 2.3 and IsUseGroupPrice turns false. With "否" and an empty price,
                // price stays 0. A price that does not parse rejects the row.
                double price = 0;
                if (keyImp.IsUseGroupPrice)
                {
                    price = group.MaxPrice;
                }
                //如果有关键词出价数据
                if (!string.IsNullOrEmpty(keyImp.KeywordPrice))
                {
                    double parsePrice = 0;
                    if (double.TryParse(keyImp.KeywordPrice, out parsePrice))
                    {
                        price = parsePrice;
                        keyImp.IsUseGroupPrice = false;
                    }
                    else
                    {
                        result = false;
                        keyImp.ImportResult = false;
                        keyImp.FailedReason = "关键词出价有未能识别的字符";
                        ImportCallback(0, 1);
                        continue;
                    }
                }

                // For mobile accounts only the DTO's NavigateUrl is cleared, which shows up in the
                // result table; kw.VisitUrl was assigned above. An own price is scaled by the plan
                // rate, for example 2.0 × 0.8 = 1.6; a group price is not scaled.
                if (BAccount.CurrentAdType == MelrorixAdTypes.Mobile)
                {
                    keyImp.NavigateUrl = string.Empty;
                    if (!keyImp.IsUseGroupPrice)
                    {
                        price = price * plan.MobilePriceRate;
                    }
                }

                kw.Price = price;
                kw.IsGroupPrice = keyImp.IsUseGroupPrice;

                // Validation against the account domains decides the stored local state, which
                // replaces the OK set in the initializer.
                kw.LocalState = KeywordValue.Validate(kw, account.domainsArray);

                liKeyword.Add(kw);
                // The group counters are moved with OK and Safe as the previous values and the
                // keyword's own state and tag as the new ones. The modify path uses the same (old,
                // new) order.
                UpdateGroupLocalState(kw.Groupuuid, ErrorCode.OK, kw.LocalState);
                UpdateGroupTag(kw.Groupuuid, OnlineType.Safe, kw.Tag);

                if (!existReaptTag.Contains(kw.RepeatTag))
                {
                    existReaptTag.Add(kw.RepeatTag);
                }

                // Every 10000 accepted keywords the batch is inserted, reported as successes in
                // one callback, and cleared. This keeps memory bounded, and it is why duplicates
                // across batches rely on existReaptTag.
                if (liKeyword.Count % 10000 == 0)
                {
                    _keyWordBusiness.InsertList(key, liKeyword, true);
                    ImportCallback(liKeyword.Count, 0);
                    liKeyword.Clear();
                }
            }

            // Inserts the final partial batch, if any.
            if (liKeyword.Count > 0)
            {
                _keyWordBusiness.InsertList(key, liKeyword, true);
                ImportCallback(liKeyword.Count, 0);
                liKeyword.Clear();
            }

            // The final callback flags completion.
            ImportCallback(0, 0, true);
            sw.Stop();

            // The logged count is the number of rows read, not the number inserted.
            _log.Info(string.Format("入库新增的关键词：{0}个，{1}毫秒", importKeywords.Count, sw.ElapsedMilliseconds)); _log.Info("保存数据库操作完成");
            imp.OpResult = result ? "导入成功" : "导入失败";
        }

        /// <summary>
        /// Changes existing keywords, matched by name within their group. Unlike the add path, it
        /// reads the sheet every time, whatever the OpType. A field is applied only when IsImport
        /// reports its column for this import.
        /// </summary>
        public void ModifyMaterialFromExcel(DBKey key, ref ImportResultDTO imp)
        {
            //不适用Excel模型转化用现在用的方式
            var importKeywords = ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs = GetKeywordImportDto();
            var result = true;
            var sw = new System.Diagnostics.Stopwatch();
            if (importKeywords == null)
            {
                imp.OpResult = "导入失败";
                return;
            }

            sw.Reset();
            sw.Start();
            ConvertKeywords(importKeywords);

            var liKeyword = new List<KeyWord>();
            CallbackEvnetResult = new ImportAsyncCallbackEvnetResult { Totality = importKeywords.Count };
            var currentNumber = 0;

            // Distinct names are gathered with List.Contains. Group names are pooled across all
            // plans, so each plan's group query receives every group name in the sheet.
            var planNames = new List<string>();
            var groupNames = new List<string>();
            foreach (ModelImpKeywordDTO keyImp in importKeywords)
            {
                if (!planNames.Contains(keyImp.PlanName))
                {
                    planNames.Add(keyImp.PlanName);
                }

                if (!groupNames.Contains(keyImp.GroupName))
                {
                    groupNames.Add(keyImp.GroupName);
                }
            }

            var plans = _planBusiness.GetPlansByName(key, planNames.ToArray()).ToList();
            var groupsOfPlanName = new Dictionary<string, List<Group>>();
            var hashSetPlanName = new HashSet<string>();

            foreach (PlanEntity plan in plans)
            {
                if (!hashSetPlanName.Contains(plan.CpcPlanName))
                {
                    hashSetPlanName.Add(plan.CpcPlanName);
                }
                IEnumerable<Group> groupNamesList = _groupBusiness.GetGroupsByName(key, groupNames.ToArray(), plan.UUID);
                // Add throws ArgumentException if two returned plans share a UUID.
                groupsOfPlanName.Add(plan.UUID, groupNamesList.ToList());
            }

            // Rows are bucketed by group UUID so that each group's stored keywords are fetched
            // once. Plan and group failures are reported here without advancing CurrentNumber,
            // which only the loop below advances.
            var groupedKeyWords = new Dictionary<string, List<ModelImpKeywordDTO>>();
            foreach (ModelImpKeywordDTO keyImp in importKeywords)
            {
                if (!hashSetPlanName.Contains(keyImp.PlanName))
                {
                    result = false; keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广计划名称不存在";
                    ImportCallback(0, 1);
                    continue;
                }
                // If several plans share a name, the first one returned is used.
                PlanEntity plan = plans.FirstOrDefault(m => m.CpcPlanName == keyImp.PlanName);
                Group group = groupsOfPlanName[plan.UUID].FirstOrDefault(m => m.GroupName == keyImp.GroupName);
                if (group == null)
                {
                    result = false; keyImp.ImportResult = false;
                    keyImp.FailedReason = "推广组名称不存在";
                    ImportCallback(0, 1);
                    continue;
                }

                if (!groupedKeyWords.ContainsKey(group.UUID))
                {
                    groupedKeyWords.Add(group.UUID, new List<ModelImpKeywordDTO>());
                }
                groupedKeyWords[group.UUID].Add(keyImp);
            }

            //以修改某一计划下所有推广组下的所有关键词

            foreach (PlanEntity plan in plans)
            {
                Console.WriteLine("导入关键词，推广计划：" + plan.CpcPlanName + "(" + plan.UUID + ")");
                foreach (Group group in groupsOfPlanName[plan.UUID])
                {
                    if (groupedKeyWords.ContainsKey(group.UUID))
                    {
                        //打印日志
                        Console.WriteLine("导入关键词，推广组：" + group.GroupName + "(" + group.UUID + ")");
                        List<ModelImpKeywordDTO> keywords = groupedKeyWords[group.UUID];
                        //推广组下的keywords  Name是唯一标识
                        IEnumerable<string> keywordNames = keywords.Select(m => m.Keyword);
                        // Keyword names are the unique key within a group, so one query returns
                        // the stored rows for every keyword in this bucket.
                        IEnumerable<KeyWord> dbKeywords = _keyWordBusiness.GetListByNames(key, group.UUID, keywordNames);

                        foreach (ModelImpKeywordDTO keyImp in keywords)
                        {
                            CallbackEvnetResult.CurrentNumber = ++currentNumber;
                            //数据库中获得keyword
                            KeyWord kw = dbKeywords.FirstOrDefault(m => m.Name == keyImp.Keyword);

                            // Only keywords already stored can be changed; an unknown name fails
                            // the row.
                            if (kw == null)
                            {
                                result = false; keyImp.ImportResult = false;
                                keyImp.FailedReason = "推广组中不存在该关键字";
                                ImportCallback(0, 1);
                                continue;
                            }

                            //判断关键词是否是否定词或精确否定词
                            if (plan != null)
                            {
                                if ((plan.NegativeWords != null && plan.NegativeWords.Length > 0 && Array.IndexOf(plan.NegativeWordsArray, keyImp.Keyword) >= 0) || (plan.ExactNegativeWords != null && plan.ExactNegativeWords.Length > 0 && Array.IndexOf(plan.ExactNegativeWordsArray, keyImp.Keyword) >= 0))
                                {
                                    result = false;
                                    keyImp.ImportResult = false;
                                    keyImp.FailedReason = "关键词已经属于该组下的否定词/精确否定词";
                                    ImportCallback(0, 1);
                                    continue;
                                }
                            }


                            var err = new List<string>();
                            // The domains here come from BAccount.CurrentAccount, not from an
                            // account loaded by id as in the add path.
                            keyImp.DomainUrls = BAccount.CurrentAccount.domains;
                            // UpdateValidate fills err. Its messages are joined with ";" and
                            // written to the row's reason, and they are also appended to the
                            // overall imp.FailedReason.
                            if (!(keyImp.UpdateValidate(ref err)))
                            {
                                result = false;
                                imp.FailedReason += string.Join(";", err.ToArray());
                                keyImp.ImportResult = false;
                                keyImp.FailedReason = (string.Join(";", err.ToArray()));
                                ImportCallback(0, 1);
                                continue;
                            }

                            // Name is reassigned to the matched text, and UpdateTime is refreshed
                            // for every row that gets this far.
                            kw.Name = keyImp.Keyword;
                            kw.UpdateTime = DateTime.Now;

                            if (IsImport("MatchType"))
                            {
                                MatchType m = default(MatchType);
                                if (!KeywordValue.StringToMatchType(keyImp.MatchType, out m))
                                {
                                    result = false;
                                    keyImp.ImportResult = false;
                                    keyImp.FailedReason = "请填写正确的匹配模式，精确匹配、广泛匹配、短语（精确包含）、短语（同义包含）、短语（核心包含）";
                                    ImportCallback(0, 1);
                                    continue;
                                }
                                kw.MatchType = m;
                            }

                            if (IsImport("NavigateUrl"))
                            {
                                // Example: an empty cell keeps the stored URL, the literal "删除"
                                // stores an empty string, and any other text replaces the URL. The
                                // mobile URL below follows the same rule.
                                kw.VisitUrl = string.IsNullOrEmpty(keyImp.NavigateUrl)
                                    ? kw.VisitUrl //空值表示沿用原来的值
                                    : keyImp.NavigateUrl.Equals("删除")
                                            ? ""
                                            : keyImp.NavigateUrl;

                            }

                            if (IsImport("MobileNavigateUrl"))
                            {
                                kw.MobileVisitUrl = string.IsNullOrEmpty(keyImp.MobileNavigateUrl)
                                    ? kw.MobileVisitUrl //空值表示沿用原来的值
                                    : keyImp.MobileNavigateUrl.Equals("删除")
                                            ? ""
                                            : keyImp.MobileNavigateUrl;
                            }
                            // Unlike the add path, the group price is looked up again for each row
                            // by plan and group name through BPlan and BGroup, taking element [0]
                            // of each result. No mobile price rate is applied. Example: "是" with
                            // an empty price gives the group's MaxPrice, and "否" with an empty
                            // price gives 0.
                            if (IsImport("KeywordPrice"))
                            {
                                double price = 0;
                                if (keyImp.IsUseGroupPrice)
                                {
                                    price = BGroup.GetGroupsByName(key, new[] { keyImp.GroupName },
                                                                    BPlan.GetPlansByName(key, new[] { keyImp.PlanName })[0].
                                                                        Planuuid)[0].MaxPrice;
                                }
                                if (!string.IsNullOrEmpty(keyImp.KeywordPrice))
                                {
                                    double parsePrice = 0;
                                    if (double.TryParse(keyImp.KeywordPrice, out parsePrice))
                                    {
                                        price = parsePrice;
                                        keyImp.IsUseGroupPrice = false;
                                    }
                                    else
                                    {
                                        result = false;
                                        keyImp.ImportResult = false;
                                        keyImp.FailedReason = "关键词出价有未能识别的字符";
                                        ImportCallback(0, 1);
                                        continue;
                                    }
                                }

                                kw.Price = price;
                            }

                            if (IsImport("IsUseGroupPrice"))
                            {
                                kw.IsGroupPrice = keyImp.IsUseGroupPrice;
                            }


                            // The group counters move from the keyword's previous local state to
                            // the new one, so kw.LocalState is overwritten only after that call.
                            ErrorCode localState = KeywordValue.Validate(kw, keyImp.DomainUrls);
                            UpdateGroupLocalState(kw.Groupuuid, kw.LocalState, localState); kw.LocalState = localState;



                            // A keyword still tagged Add has not gone online yet and keeps its Add
                            // tag. It is still saved with its new values.
                            if (OnlineType.Add != kw.Tag)
                            {
                                // The new tag is computed from the keyword's changed values. The
                                // old tag must still be on kw when the counters are moved, so the
                                // assignment comes last.
                                OnlineType onTag = KeywordValue.ValidateTag(kw);
                                UpdateGroupTag(kw.Groupuuid, kw.Tag, onTag);
                                kw.Tag = onTag;
                            }
                            // Only keywords whose tag ends up Update or Add are saved. Anything else,
                            // including an unchanged row, counts as failed with the reason "no
                            // change".
                            if (OnlineType.Update != kw.Tag && OnlineType.Add != kw.Tag)
                            {
                                result = false;
                                keyImp.ImportResult = false;
                                keyImp.FailedReason = "关键词没有修改";
                                ImportCallback(0, 1);
                                continue;
                            }

                            liKeyword.Add(kw);

                            // 修改过了，导出修改时应该让它重新生成
                            var pKeyId = int.Parse(kw.UUID);
                            if (BKeyWord.BindingDataKey.ContainsKey(pKeyId))
                            {
                                BKeyWord.BindingDataKey.Remove(pKeyId);
                            }

                            // Unlike the add path, successes are reported one at a time here,
                            // before anything is written to the store.
                            keyImp.ImportResult = true;
                            ImportCallback(1, 0);
                        }
                    }
                }
            }
            sw.Stop();
            _log.Info(string.Format("解析修改的关键词：{0}个，{1}毫秒", importKeywords.Count, sw.ElapsedMilliseconds));

            sw.Reset();
            sw.Start();

            // Tags are updated first. UpdateList then writes only the columns named in the
            // projection, so every other stored column keeps its value.
            _keyWordBusiness.UpdateKeywprdsTag(liKeyword);
            _keyWordBusiness.UpdateList(key, liKeyword, m => new
                            {
                                Name = m.Name,
                                MatchType = m.MatchType,
                                Price = m.Price,
                                IsGroupPrice = m.IsGroupPrice,
                                VisitUrl = m.VisitUrl,
                                MobileVisitUrl = m.MobileVisitUrl,
                                MatchTypeTag = m.MatchTypeTag,
                                PriceTag = m.PriceTag,
                                IsGroupPriceTag = m.IsGroupPriceTag,
                                VisitUrlTag = m.VisitUrlTag,
                                MobileVisitUrlTag = m.MobileVisitUrlTag,
                                UpdateTime = m.UpdateTime,
                                LocalState = m.LocalState,
                                Tag = m.Tag
                            });
            // The group counter dictionaries built up by the UpdateGroupLocalState and
            // UpdateGroupTag calls are saved once, after the keywords.
            IoC.Get<IOtherBusiness>().UpdateLocalStateCount(key, GroupLocalStateCountDic);
            IoC.Get<IOtherBusiness>().UpdateTagCount(key, GroupTagCountDic);
            ImportCallback(0, 0, true);
            sw.Stop();

            // This count is the number of keywords saved, not the number of rows read.
            _log.Info(string.Format("入库修改的关键词：{0}个，{1}毫秒", liKeyword.Count, sw.ElapsedMilliseconds));
            imp.OpResult = result ? "导入成功" : "导入失败";
        }

        /// <summary>
        /// For the "其他" op type the summary reports only the total row count, with zero successes
        /// and zero failures, instead of the base counts.
        /// </summary>
        public override ImportResultModel GetImportResultModel()
        {
            if (ImportMaterialModel.OpType != "其他")
            {
                return base.GetImportResultModel();
            }

            int totalCount = ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs == null
                                 ? 0
                                 : ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs.Count;

            return new ImportResultModel(MaterialTypeName)
                       {
                           TotalCount = totalCount,
                           SuccessCount = 0,
                           FailCount = 0
                       };
        }

        /// <summary>
        /// Builds the result table, stores total, success and fail counts on OR, and then clears
        /// the DTO list and releases the database memory. A second call therefore returns null, as
        /// does a call after cancellation or with no list.
        /// </summary>
        public DataTable GetResultDataTable()
        {
            var list = ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs;
            if (list != null)
            {
                //如果取消了之后就不读取导出数据了
                if (IsCancel)
                    return null;

                var data = ConvertImpDtoToDataTable(list);
                OR.KeywordTotal = list.Count;
                OR.KeywordSuccess = list.Count(r => r.ImportResult);
                OR.KeywordFail = list.Count(r => !r.ImportResult);

                list.Clear();
                list = null;
                ImportMaterialModel.MaterialDTOContainer.ModelImpKeywordDTOs = null;
                BUpdateDB.ReleaseMemory(ImportMaterialModel.DbKey);

                return data;
            }
            return null;
        }

        /// <summary>
        /// Converts the keyword and both URLs from traditional to simplified characters, in place
        /// on the same DTOs. A null list is ignored.
        /// </summary>
        private void ConvertKeywords(List<ModelImpKeywordDTO> liKeywords)
        {
            if (liKeywords == null)
                return;

            var cnt = liKeywords.Count;
            for (var i = 0; i < cnt; i++)
            {
                liKeywords[i].Keyword = MyConvert.ConvertCHTToCHS(liKeywords[i].Keyword);
                liKeywords[i].NavigateUrl = MyConvert.ConvertCHTToCHS(liKeywords[i].NavigateUrl);
                liKeywords[i].MobileNavigateUrl = MyConvert.ConvertCHTToCHS(liKeywords[i].MobileNavigateUrl);
            }
        }

        /// <summary>
        /// Builds a ten-column table that mirrors the sheet layout plus result and reason columns.
        /// The price column holds the parsed value, or 0 when the cell was empty. A null list
        /// returns null instead of an empty table.
        /// </summary>
        public DataTable ConvertImpDtoToDataTable(List<ModelImpKeywordDTO> liKeyword)
        {
            var dt = new DataTable("关键词");
            dt.Columns.Add("推广计划名称（必填）", typeof(string));
            dt.Columns.Add("推广组（必填）", typeof(string));
            dt.Columns.Add("关键词（必填）", typeof(string));
            dt.Columns.Add("匹配方式（选填）", typeof(string));
            dt.Columns.Add("默认访问url（选填）", typeof(string));
            dt.Columns.Add("移动访问URL（选填）", typeof(string));
            dt.Columns.Add("出价（选填）", typeof(string));
            dt.Columns.Add("是否使用组出价（必填）", typeof(string));
            dt.Columns.Add("导入结果", typeof(string));
            dt.Columns.Add("失败原因", typeof(string));
            if (liKeyword != null)
            {

                foreach (ModelImpKeywordDTO keyword in liKeyword)
                {
                    double price = 0;
                    if (!string.IsNullOrEmpty(keyword.KeywordPrice))
                    {
                        price = keyword.KeywordPrice.MyToDouble();
                    }

                    DataRow row = dt.NewRow();
                    row["推广计划名称（必填）"] = keyword.PlanName;
                    row["推广组（必填）"] = keyword.GroupName;
                    row["关键词（必填）"] = keyword.Keyword;
                    row["匹配方式（选填）"] = keyword.MatchType;
                    row["默认访问url（选填）"] = keyword.NavigateUrl;
                    row["移动访问URL（选填）"] = keyword.MobileNavigateUrl;
                    row["出价（选填）"] = price;
                    row["是否使用组出价（必填）"] = keyword.IsUseGroupPrice ? "是" : "否";
                    row["导入结果"] = keyword.ImportResult ? "导入成功" : "导入失败";
                    row["失败原因"] = keyword.ImportResult ? "" : keyword.FailedReason;
                    dt.Rows.Add(row);

                }
            }
            else
                return null;
            return dt;

        }

        /// <summary>
        /// Reads columns 0 to 7 by position. Every DTO starts with ImportResult true and an empty
        /// reason, so only a failed check marks it.
        /// </summary>
        public List<ModelImpKeywordDTO> GetKeywordImportDto()
        {
            var dataTable = GetDataTable();
            var modelImpKeywordDtos = new List<ModelImpKeywordDTO>();
            foreach (DataRow row in dataTable.Rows)
            {
                // IsUseGroupPrice is true only when column 7, after conversion, equals "是".
                // IsGroupPriceEmpty records a blank cell. The price text has "<" and ">" stripped.
                // In the URLs the full-width "。" becomes ".". MatchType is not trimmed.
                modelImpKeywordDtos.Add(new ModelImpKeywordDTO
                {
                    GroupName = GetCellValue(row, 1).Trim().ReplaceSpace().ReplaceChar(),
                    IsGroupPriceEmpty = string.IsNullOrEmpty(GetCellValue(row, 7).Trim()),
                    IsUseGroupPrice = GetCellValue(row, 7).ConvertFullToHalf().ConvertCHTToCHS().ReplaceChar() == "是",
                    Keyword = GetCellValue(row, 2).Trim().ReplaceSpace().ConvertFullToHalf().ConvertCHTToCHS().ReplaceChar(),
                    KeywordPrice = GetCellValue(row, 6).Replace("<", "").Replace(">", "").ConvertFullToHalf().ReplaceChar(),
                    MatchType = GetCellValue(row, 3).ConvertFullToHalf().ConvertCHTToCHS().ReplaceChar(),
                    NavigateUrl = GetCellValue(row, 4).Trim().ReplaceSpace().ConvertFullToHalf().ReplaceChar().Replace('。', '.'),
                    MobileNavigateUrl = GetCellValue(row, 5).Trim().ReplaceSpace().ConvertFullToHalf().ReplaceChar().Replace('。', '.'),
                    PlanName = GetCellValue(row, 0).Trim().ReplaceSpace().ReplaceChar(),
                    FailedReason = string.Empty,
                    ImportResult = true,
                    Pause = false
                });
            }
            return modelImpKeywordDtos;
        }

        /// <summary>
        /// The property-to-column map is rebuilt only for the "新增" and "修改" op types; for any other
        /// op type the base keeps whatever map it already holds. The indices match the positions
        /// read in GetKeywordImportDto.
        /// </summary>
        private void InitPropertyColumnMaps()
        {
            if (ImportMaterialModel.OpType == "新增" ||
                ImportMaterialModel.OpType == "修改")
            {
                ClearPropertyColumnMap();

                AddPropertyColumnMap("PlanName", 0);
                AddPropertyColumnMap("GroupName", 1);
                AddPropertyColumnMap("Keyword", 2);
                AddPropertyColumnMap("MatchType", 3);
                AddPropertyColumnMap("NavigateUrl", 4);
                AddPropertyColumnMap("MobileNavigateUrl", 5);
                AddPropertyColumnMap("KeywordPrice", 6);
                AddPropertyColumnMap("IsUseGroupPrice", 7);
            }
        }
    }
}
