/*
 * Writes one account's advertising hierarchy to a stream as tab-separated text, one row per line.
 * The constructor loads the account through a database key derived from the tree model's account
 * ID. Export then writes a header row, an account row, and each plan with its groups, keywords,
 * ideas and extra ideas, in that nesting order. Every row repeats the columns of its ancestors
 * first, so each line can be read alone, and child rows leave the columns of sibling kinds empty
 * so that every value stays under its header. The GetX row builders share the cached account and
 * the header fields set here.
 */
using Caliburn.Micro;
using Melrorix.Language;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using System;
using System.Collections.Generic;
using System.IO;

namespace Melrorix.StartUp.Core.Transfer.Export
{
    /// <summary>
    /// Row builders and header labels for a tab-separated export; GetTitle lists 62 column labels
    /// in a fixed order that the row builders must follow: 4 account, 10 plan, 6 group, 10 keyword,
    /// 10 idea, 12 PC extra-idea and 10 mobile extra-idea columns.
    /// </summary>
    public class AllExport : IExport
    {
        /// <summary>
        /// Supplies the account ID, the selected plan UUIDs, and a map from plan UUID to the group
        /// UUIDs chosen under that plan; Export reads all three.
        /// </summary>
        private TreeViewModel _m;
        /// <summary>
        /// Loaded once in the constructor; every row builder reads its name, budget, regions and
        /// excluded IPs for the leading account columns.
        /// </summary>
        private MAccount _account;
        /// <summary>
        /// Key for the account's store, passed to every business-layer query; it must be set before
        /// _account is loaded, since that lookup takes it.
        /// </summary>
        private DBKey aDbkey;
        /// <summary>
        /// The ten fields assigned empty strings here get localized text in the constructor; those
        /// assigned literals below keep their fixed text as header labels.
        /// </summary>
        protected string AccountName = string.Empty;
        protected string AccountState = string.Empty;
        protected string AccountBudget = string.Empty;
        protected string AccountPutArea = string.Empty;
        protected string AccountIPExclude = string.Empty;
        protected string PlanName = string.Empty;
        protected string PlanStatus = string.Empty;
        protected string PlanPause = string.Empty;
        protected string PlanBudget = string.Empty;
        protected string PlanIsContentJoin = string.Empty;
        protected string NormalAcc = "正常";
        protected string UpdateAcc = "修改";
        protected string PlanRegions = "投放地区";
        protected string PlanPausePeriod = "暂停投放时段";
        protected string PlanNegativeKeyword = "推广计划否定关键词";
        protected string PlanExactNegativeKeyword = "推广计划精确否定关键词";
        protected string PlanBudgetOffLine = "到达预算下线时间";
        protected string GroupName = "推广组名称";
        protected string GroupStatus = "推广组状态";
        protected string GroupPause = "推广组启用/暂停信息";
        protected string GroupPrice = "推广组出价";
        protected string GroupNegativeWords = "推广组否定关键词";
        protected string GroupExactNegativeWords = "推广组精确否定关键词";
        protected string KeywordName = "关键词";
        protected string KeywordStatus = "状态";
        protected string KeywordPause = "启用/暂停信息";
        protected string KeywordIsShow = "能否展现";
        protected string KeywordQuality = "计算机质量度";
        protected string KeywordMbQuality = "移动质量度";
        protected string KeywordMatchMethod = "匹配方式";
        protected string KeywordPrice = "出价";
        protected string KeywordAccessUrl = "关键词默认访问URL";
        protected string IdeaName = "创意标题";
        protected string IdeaDes1 = "描述一";
        protected string IdeaDes2 = "描述二";
        protected string Preference = "创意偏好";
        protected string IdeaState = "状态";
        protected string IdeaPause = "启用/暂停";
        protected string IdeaURL = "创意默认访问URL";
        protected string IdeaShowURL = "创意默认显示URL";
        protected string ExtraIdeaSubChain1 = "子链1名称";
        protected string ExtraIdeaSubChain1URL = "子链1访问URL";
        protected string ExtraIdeaSubChain2 = "子链2名称";
        protected string ExtraIdeaSubChain2URL = "子链2访问URL";
        protected string ExtraIdeaSubChain3 = "子链3名称";
        protected string ExtraIdeaSubChain3URL = "子链3访问URL";
        protected string ExtraIdeaSubChain4 = "子链4名称";
        protected string ExtraIdeaSubChain4URL = "子链4访问URL";
        protected string ExtraIdeaSubChain5 = "子链5名称";
        protected string ExtraIdeaSubChain5URL = "子链5访问URL";
        protected string ExtraIdeaPic = "图片";
        protected string ExtraIdeaPicURL = "图片访问URL";
        protected string ExtraIdeaMobileSubChain1 = "子链1移动名称";
        protected string ExtraIdeaMobileSubChain1URL = "子链1移动访问URL";
        protected string ExtraIdeaMobileSubChain2 = "子链2移动名称";
        protected string ExtraIdeaMobileSubChain2URL = "子链2移动访问URL";
        protected string ExtraIdeaMobileSubChain3 = "子链3移动名称";
        protected string ExtraIdeaMobileSubChain3URL = "子链3移动访问URL";
        protected string ExtraIdeaMobileSubChain4 = "子链4移动名称";
        protected string ExtraIdeaMobileSubChain4URL = "子链4移动访问URL";
        protected string ExtraIdeaMobilePic = "移动图片";
        protected string ExtraIdeaMobilePicURL = "图片移动访问URL";
        /// <summary>
        /// This label and the three below are header columns placed between other groups in
        /// GetTitle, not at the end, so their position there must match where the row builders
        /// write the values.
        /// </summary>
        protected string PlanMobilePriceRatio = "推广计划移动出价比例";
        protected string KeywordMobileVisitUrl = "关键词移动访问URL";
        protected string IdeaMobileVisitUrl = "创意移动访问URL";
        protected string IdeaMobileShowUrl = "创意移动显示URL";
        /// <summary>
        /// Builds the exporter for the tree model's account, loading the key and the account at
        /// once, so any failure in those lookups surfaces here and not during Export.
        /// </summary>
        public AllExport(TreeViewModel m)
        {
            // Localized labels replace the empty defaults before GetTitle reads them; only these
            // ten fields follow the application language.
            AccountName = AppLanguage.MyExport_AccountName;
            AccountState = AppLanguage.MyExport_AccountState;
            AccountBudget = AppLanguage.MyExport_AccountBudget;
            AccountPutArea = AppLanguage.MyExport_AccountPutArea;
            AccountIPExclude = AppLanguage.MyExport_AccountIPExclude;
            PlanName = AppLanguage.MyExport_PlanName;
            PlanStatus = AppLanguage.MyExport_PlanStatus;
            PlanPause = AppLanguage.MyExport_PlanPause;
            PlanBudget = AppLanguage.MyExport_PlanBudget;
            PlanIsContentJoin = AppLanguage.MyExport_PlanIsContentJoin;
            _m = m;
            // The key is fetched first because the account lookup on the next line needs it.
            aDbkey = BAccount.GetDBKey(_m.AccountID);
            _account = BAccount.GetAccountByAccountId(aDbkey, _m.AccountID);
        }

        /// <summary>
        /// Writes the whole export to the given writer, which the caller owns and must flush or
        /// close. Output order is header, account, then for each plan its row followed by its
        /// groups, each group followed by its keywords, ideas and extra ideas. Keywords, ideas and
        /// extra ideas are fetched once per plan as maps keyed by group UUID, not once per group.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            sw.WriteLine(GetTitle());
            sw.WriteLine(GetAccount());
            var planBus = IoC.Get<IPlanBusiness>();
            var list = planBus.GetPlanByUuids(aDbkey, _m.Planuuids);
            foreach (var item in list)
            {
                // The schedule text is built once per plan and passed to every row beneath it,
                // though only columns up to the plan's own fill from it.
                var aScheduleToString = ModelService.PlanValue.ScheduleToString(item.ScheduleArray.ToArray());
                sw.WriteLine(GetPlan(item, aScheduleToString));

                // A plan with no entry in the group map still gets its plan row, but no group,
                // keyword, idea or extra-idea rows follow it.
                if (_m.Groupuuids.ContainsKey(item.UUID) == false)
                {
                    continue;
                }

                var groupuuids = _m.Groupuuids[item.UUID];
                var groupBus = IoC.Get<IGroupBusiness>();
                var groups = groupBus.GetGroupByUuids(aDbkey, groupuuids);

                var keyBus = IoC.Get<IKeyWordBusiness>();

                // The group UUID list narrows the plan's keywords to the selected groups; the
                // result is looked up per group below.
                var keyWords = keyBus.GetKeywordsByPlanUuid(aDbkey, item.UUID, groupuuids);
                var ideaBus = IoC.Get<IIdeaBusiness>();
                var ideas = ideaBus.GetIdeasByPlanUuid(aDbkey, item.UUID, groupuuids);

                var extraideabus = IoC.Get<IExtraideaBusiness>();
                var extraideas = extraideabus.GetExtraideasByPlanUuid(aDbkey, item.UUID, groupuuids);
                foreach (var group in groups)
                {
                    sw.WriteLine(GetGroup(item, aScheduleToString, group));

                    IEnumerable<KeyWord> keys = null;
                    // A group with no keywords in the map gets an empty list, so the loop below
                    // writes nothing for it and does not throw.
                    if (!keyWords.TryGetValue(group.UUID, out keys))
                    {
                        keys = new List<KeyWord>();
                    }

                    // Same fallback for ideas: a group without ideas still gets its group row and
                    // any keyword rows.
                    IEnumerable<Idea> ideaValue = null;
                    if (!ideas.TryGetValue(group.UUID, out ideaValue))
                    {
                        ideaValue = new List<Idea>();
                    }
                    // Keyword rows are written before idea rows, and idea rows before extra-idea
                    // rows, so each group's children always appear in that order.
                    foreach (var item2 in keys)
                    {
                        sw.WriteLine(GetKeyword(item, aScheduleToString, group, item2));
                    }
                    foreach (var item2 in ideaValue)
                    {
                        sw.WriteLine(GetIdea(item, aScheduleToString, group, item2));
                    }

                    // Extra ideas use the same fallback as keywords and ideas.
                    IEnumerable<Extraidea> extraideaValue = null;
                    if (!extraideas.TryGetValue(group.UUID, out extraideaValue))
                    {
                        extraideaValue = new List<Extraidea>();
                    }
                    foreach (var item2 in extraideaValue)
                    {
                        sw.WriteLine(GetExtraIdeas(item, aScheduleToString, group, item2));
                    }
                }
            }
        }


        /// <summary>
        /// Builds an idea row: the 20 account, plan and group columns, then empty keyword columns,
        /// then the 10 idea columns at positions 31 to 40.
        /// </summary>
        private string GetIdea(PlanEntity _plan, string aScheduleToString, Group _group, Idea _idea)
        {
            // The plan's region cell shows the account-regions setting text when the plan uses
            // account regions. Otherwise it shows the plan's own regions, converted with the
            // city-to-province helper for accounts the "region_city" check accepts, or with the
            // general area converter for the rest. The same choice appears in every plan-level row
            // builder.
            var provinceAreaValue = string.Empty;
            if (BAccount.IsSmallAccountOrFullAccount(_plan.AccountID, "region_city"))
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : SmallAccountCitiesToProvince(_plan.RegionsArray);
            }
            else
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(_plan.RegionsArray);
            }
            var result = _account.AccountName + "\t" +
                   RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" +
                   (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city") ? SmallAccountCitiesToProvince(_account.Regions) : RegionService.GetAreaToString(_account.Regions)) + "\t" +
                   MyTools.StrsToString(_account.ExcludeIps, ";") + "\t" +
                   _plan.CpcPlanName + "\t" +
                   ModelService.PlanValue.StatusStr(_plan.Status, _plan.Tag) + "\t" +
                   ModelService.PlanValue.BudgetValue(Convert.ToInt64(_plan.Budget)) + "\t" +
                   _plan.MobilePriceRate.ToString() + "\t" +
                   ModelService.PlanValue.JoinUnionStr(_plan.JoinUnion) + "\t" +
                   provinceAreaValue + "\t" +
                   aScheduleToString + "\t" +
                   MyTools.StrsToString(_plan.NegativeWordsArray, ";") + "\t" +
                   MyTools.StrsToString(_plan.ExactNegativeWordsArray, ";") + "\t" +
                   string.Empty + "\t" +
                   _group.GroupName + "\t" +
                   ModelService.GroupValue.StatusStr(_group.Tag, Convert.ToInt32(_group.Status)) + "\t" +
                   ModelService.GroupValue.PauseStr(_group.Pause) + "\t" +
                   ModelService.GroupValue.MaxPriceStr(_group.MaxPrice) + "\t" +
                   MyTools.StrsToString(_group.NegativeWordsArray, ";") + "\t" +
                   MyTools.StrsToString(_group.ExactNegativeWordsArray, ";") + "\t\t\t\t\t\t\t\t\t\t\t" +
                   _idea.Name + "\t" + _idea.Description1 + "\t" + _idea.Description2 + "\t" + ModelService.IdeaValue.PreferenceStr(_idea.Preference) + "\t" + ModelService.IdeaValue.StatusStr(_idea.Tag, Convert.ToInt32(_idea.Status)) + "\t" + ModelService.IdeaValue.PauseStr(_idea.Pause) + "\t" +
                   _idea.VisitUrl + "\t" +
                   _idea.ShowUrl + "\t" +
                   _idea.MobileVisitUrl + "\t" +
                   _idea.MobileShowUrl;
            return result;
        }

        /// <summary>
        /// Builds an extra-idea row. After the shared 20 columns it pads through the keyword and
        /// idea columns, then fills either the PC chain and picture columns or, after skipping
        /// those, the mobile ones, depending on the device type.
        /// </summary>
        private string GetExtraIdeas(PlanEntity _plan, string aScheduleToString, Group _group, Extraidea extraidea)
        {
            var provinceAreaValue = string.Empty;
            if (BAccount.IsSmallAccountOrFullAccount(_plan.AccountID, "region_city"))
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : SmallAccountCitiesToProvince(_plan.RegionsArray);
            }
            else
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(_plan.RegionsArray);
            }
            var result = _account.AccountName + "\t" +
                         RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" +
                         (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city") ? SmallAccountCitiesToProvince(_account.Regions) : RegionService.GetAreaToString(_account.Regions)) + "\t" +
                         MyTools.StrsToString(_account.ExcludeIps, ";") + "\t" +
                         _plan.CpcPlanName + "\t" +
                         ModelService.PlanValue.StatusStr(_plan.Status, _plan.Tag) + "\t" +
                         ModelService.PlanValue.BudgetValue(Convert.ToInt64(_plan.Budget)) + "\t" +
                         _plan.MobilePriceRate.ToString() + "\t" +
                         ModelService.PlanValue.JoinUnionStr(_plan.JoinUnion) + "\t" +
                         provinceAreaValue + "\t" +
                         aScheduleToString + "\t" +
                         MyTools.StrsToString(_plan.NegativeWordsArray, ";") + "\t" +
                         MyTools.StrsToString(_plan.ExactNegativeWordsArray, ";") + "\t" +
                         string.Empty + "\t" +
                         _group.GroupName + "\t" +
                         ModelService.GroupValue.StatusStr(_group.Tag, Convert.ToInt32(_group.Status)) + "\t" +
                         ModelService.GroupValue.PauseStr(_group.Pause) + "\t" +
                         ModelService.GroupValue.MaxPriceStr(_group.MaxPrice) + "\t" +
                         MyTools.StrsToString(_group.NegativeWordsArray, ";") + "\t" +
                         MyTools.StrsToString(_group.ExactNegativeWordsArray, ";") + "\t" +
                         "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t";
            // The returned object replaces the parameter. The code below indexes SubchainList up
            // to the chain count and reads PicList[0], so it relies on the completed object having
            // at least that many entries.
            extraidea = ModelService.ExtraideaValue.CompleteChainAndPic(extraidea);
            // Any device type other than the PC value takes the mobile branch.
            if (extraidea.DeviceType == (int) MelrorixEnum.Equipment.PC)
            {
                // Each PC chain adds two cells, name then URL; with the header's five PC chain
                // pairs these fill columns 41 to 50.
                for (var i = 0; i < Extraidea.PC_CHAIN_COUNT; i++)
                {
                    var chain =  extraidea.SubchainList[i];
                    result += "\t" + chain.Name + "\t" + chain.Url;
                }

                ExtraideaPic pic = extraidea.PicList[0];
                // Online extra ideas export the picture's CDN URL; all others export the local
                // file path resolved from the stored picture value.
                if (extraidea.Tag == MelrorixEnum.OnlineType.Online)
                {
                    result += "\t" + pic.PicCdnUrl;
                }
                else
                {
                    result += "\t" +  BAccount.GetLocalPath(pic.Pic);
                }
                // The picture's click URL always follows the picture cell, whichever picture
                // source was written.
                result += "\t" +  pic.PicUrl;
                
            }
            else
            {
                // Skips every PC chain and picture column with empty cells. If PC_CHAIN_COUNT is 5
                // and PC_PIC_COUNT is 1, as the header's 12 PC columns suggest, this writes 2 × (5
                // + 1) = 12 tabs. The mobile chain names then start at column 53.
                for (var i = 0; i < 2*(Extraidea.PC_CHAIN_COUNT + Extraidea.PC_PIC_COUNT); i++)
                {
                    result += "\t";
                }
                // Mobile chains are read from the same SubchainList, starting at index 0, with
                // MOBILE_CHAIN_COUNT name and URL pairs.
                for (var i = 0; i < Extraidea.MOBILE_CHAIN_COUNT; i++)
                {
                    var chain =  extraidea.SubchainList[i];
                    result += "\t" +  chain.Name + "\t" +  chain.Url;
                }
                // The helper appends the picture cell to result through the ref parameter and
                // returns the picture, so its click URL can be appended next.
                var pic = GetExtraideaPicValue(extraidea, ref result);
                result += "\t" +  pic.PicUrl;
            }

            return result;
        }

        /// <summary>
        /// Appends the first picture's location to the caller's row: the CDN URL when the extra
        /// idea is online, otherwise the local path. It returns that picture so the caller can add
        /// further cells from it. PicList must hold at least one entry.
        /// </summary>
        private static ExtraideaPic GetExtraideaPicValue(Extraidea extraidea, ref string result)
        {
            var pic =  extraidea.PicList[0];
            if (extraidea.Tag == MelrorixEnum.OnlineType.Online)
            {
                result += "\t" +  pic.PicCdnUrl;
            }
            else
            {
                result += "\t" +  BAccount.GetLocalPath( pic.Pic);
            }
            return pic;
        }

        /// <summary>
        /// Builds a keyword row: the 20 shared columns followed directly by the 10 keyword columns,
        /// which fill positions 21 to 30 with no padding.
        /// </summary>
        private string GetKeyword(PlanEntity _plan, string aScheduleToString, Group _group, KeyWord _key)
        {
            var provinceAreaValue = string.Empty;
            if (BAccount.IsSmallAccountOrFullAccount(_plan.AccountID, "region_city"))
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : SmallAccountCitiesToProvince(_plan.RegionsArray);
            }
            else
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(_plan.RegionsArray);
            }
            var result = _account.AccountName + "\t" +
                         RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" +
                         (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city") ? SmallAccountCitiesToProvince(_account.Regions) : RegionService.GetAreaToString(_account.Regions)) + "\t" +
                         MyTools.StrsToString(_account.ExcludeIps, ";") + "\t" +
                         _plan.CpcPlanName + "\t" +
                         ModelService.PlanValue.StatusStr(_plan.Status, _plan.Tag) + "\t" +
                         ModelService.PlanValue.BudgetValue(Convert.ToInt64(_plan.Budget)) + "\t" +
                         _plan.MobilePriceRate.ToString() + "\t" +
                         ModelService.PlanValue.JoinUnionStr(_plan.JoinUnion) + "\t" +
                         provinceAreaValue + "\t" +
                         aScheduleToString + "\t" +
                         MyTools.StrsToString(_plan.NegativeWordsArray, ";") + "\t" +
                         MyTools.StrsToString(_plan.ExactNegativeWordsArray, ";") + "\t" +
                         string.Empty + "\t" +
                         _group.GroupName + "\t" +
                         ModelService.GroupValue.StatusStr(_group.Tag, Convert.ToInt32(_group.Status)) + "\t" +
                         ModelService.GroupValue.PauseStr(_group.Pause) + "\t" +
                         ModelService.GroupValue.MaxPriceStr(_group.MaxPrice) + "\t" +
                         MyTools.StrsToString(_group.NegativeWordsArray, ";") + "\t" +
                         MyTools.StrsToString(_group.ExactNegativeWordsArray, ";") + "\t" +
                         _key.Name + "\t" + ModelService.KeywordValue.StatusStr(_key.Tag, Convert.ToInt32(_key.Status)) + "\t" + ModelService.KeywordValue.PauseValue(_key.Pause) + "\t" + ModelService.KeywordValue.IsShowValue(_key.IsShow) + "\t" + _key.CpcQuality.ToString() + "\t" + _key.CpcMobileQuality.ToString() + "\t" + ModelService.KeywordValue.MatchTypeValue(_key.MatchType) + "\t" +
                         (_key.IsGroupPrice ? "<" + _group.MaxPrice.ToString("0.00") + ">" : _key.Price.ToString("0.00")) + "\t" +
                         _key.VisitUrl + "\t" +
                         _key.MobileVisitUrl;
            return result;
        }

        /// <summary>
        /// Builds a group row: the 14 plan-row columns, then the 6 group columns, with nothing
        /// after the group's exact negative keywords.
        /// </summary>
        private string GetGroup(PlanEntity _plan, string aScheduleToString, Group _group)
        {
            var provinceAreaValue = string.Empty;
            if (BAccount.IsSmallAccountOrFullAccount(_plan.AccountID, "region_city"))
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : SmallAccountCitiesToProvince(_plan.RegionsArray);
            }
            else
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(_plan.RegionsArray);
            }
            // The first 14 columns repeat GetPlan's output so each group line carries its account
            // and plan values.
            var result = _account.AccountName + "\t" +
                   RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" +
                   (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city") ? SmallAccountCitiesToProvince(_account.Regions) : RegionService.GetAreaToString(_account.Regions)) + "\t" +
                   MyTools.StrsToString(_account.ExcludeIps, ";") + "\t" +
                   _plan.CpcPlanName + "\t" +
                   ModelService.PlanValue.StatusStr(_plan.Status, _plan.Tag) + "\t" +
                   ModelService.PlanValue.BudgetValue(Convert.ToInt64(_plan.Budget)) + "\t" +
                   _plan.MobilePriceRate.ToString() + "\t" +
                   ModelService.PlanValue.JoinUnionStr(_plan.JoinUnion) + "\t" +
                   provinceAreaValue + "\t" +
                   aScheduleToString + "\t" +
                   MyTools.StrsToString(_plan.NegativeWordsArray, ";") + "\t" +
                   MyTools.StrsToString(_plan.ExactNegativeWordsArray, ";") + "\t" +
                   string.Empty + "\t" +
                   _group.GroupName + "\t" +
                   ModelService.GroupValue.StatusStr(_group.Tag, Convert.ToInt32(_group.Status)) + "\t" +
                   ModelService.GroupValue.PauseStr(_group.Pause) + "\t" +
                   ModelService.GroupValue.MaxPriceStr(_group.MaxPrice) + "\t" +
                   MyTools.StrsToString(_group.NegativeWordsArray, ";") + "\t" +
                   MyTools.StrsToString(_group.ExactNegativeWordsArray, ";");
            return result;
        }

        /// <summary>
        /// Builds a plan row of 14 columns: the 4 account columns, 9 plan values, and an empty
        /// final column under the budget-offline header.
        /// </summary>
        private string GetPlan(PlanEntity _plan, string aScheduleToString)
        {
            var provinceAreaValue = string.Empty;
            if (BAccount.IsSmallAccountOrFullAccount(_plan.AccountID, "region_city"))
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : SmallAccountCitiesToProvince(_plan.RegionsArray);
            }
            else
            {
                provinceAreaValue = Convert.ToBoolean(_plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(_plan.RegionsArray);
            }
            // The account and region text are rebuilt for every row, not cached, so each line runs
            // the region check and conversion again.
            var result = _account.AccountName + "\t" +
                   RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" +
                   (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city") ? SmallAccountCitiesToProvince(_account.Regions) : RegionService.GetAreaToString(_account.Regions)) + "\t" +
                   MyTools.StrsToString(_account.ExcludeIps, ";") + "\t" +
                   _plan.CpcPlanName + "\t" +
                   ModelService.PlanValue.StatusStr(_plan.Status, _plan.Tag) + "\t" +
                   ModelService.PlanValue.BudgetValue(Convert.ToInt64(_plan.Budget)) + "\t" +
                   _plan.MobilePriceRate.ToString() + "\t" +
                   ModelService.PlanValue.JoinUnionStr(_plan.JoinUnion) + "\t" +
                   provinceAreaValue + "\t" +
                   aScheduleToString + "\t" +
                   MyTools.StrsToString(_plan.NegativeWordsArray, ";") + "\t" +
                   MyTools.StrsToString(_plan.ExactNegativeWordsArray, ";") + "\t" +
                   string.Empty ;
            return result;
        }

        /// <summary>
        /// Public pass-through to the region service's city-to-province conversion, used for
        /// accounts that the "region_city" check accepts.
        /// </summary>
        public string SmallAccountCitiesToProvince(int[] regions)
        {
            return RegionService.SmallAccountCitiesToProvince(regions);
        }

        /// <summary>
        /// Builds the account row from the cached account. It has only the 4 account columns and no
        /// trailing tabs, so it is shorter than the header.
        /// </summary>
        private string GetAccount()
        {
            var provinceAreaValue = string.Empty;
            // Unlike the plan-level builders, no account-regions setting text applies here; the
            // account's regions are always converted directly.
            if (BAccount.IsSmallAccountOrFullAccount(_account.AccountID, "region_city"))
            {
                provinceAreaValue = SmallAccountCitiesToProvince(_account.Regions);
            }
            else
            {
                provinceAreaValue = RegionService.GetAreaToString(_account.Regions);
            }
            return _account.AccountName + "\t" + RENNOTIA.Model.ModelService.AccountValue.BudgetValue(_account.Budget) + "\t" + provinceAreaValue + "\t" + MyTools.StrsToString(_account.ExcludeIps, ";");
        }
        
        /// <summary>
        /// Builds the header row from the label fields, joined by tabs with no trailing tab. Its
        /// order is the layout contract: inserting or moving a label means moving the matching cell
        /// or padding in every row builder.
        /// </summary>
        private string GetTitle()
        {
            // AccountState and PlanPause are not part of this header, so no row builder writes
            // values for them.
            var result = AccountName + "\t" +
                   AccountBudget + "\t" +
                   AccountPutArea + "\t" +
                   AccountIPExclude + "\t" +
                   PlanName + "\t" +
                   PlanStatus + "\t" +
                   PlanBudget + "\t" +
                   PlanMobilePriceRatio + "\t" +
                   PlanIsContentJoin + "\t" +
                   PlanRegions + "\t" +
                   PlanPausePeriod + "\t" +
                   PlanNegativeKeyword + "\t" +
                   PlanExactNegativeKeyword + "\t" +
                   PlanBudgetOffLine + "\t" +
                   GroupName + "\t" +
                   GroupStatus + "\t" +
                   GroupPause + "\t" +
                   GroupPrice + "\t" +
                   GroupNegativeWords + "\t" +
                   GroupExactNegativeWords + "\t" +
                   KeywordName + "\t" +
                   KeywordStatus + "\t" +
                   KeywordPause + "\t" +
                   KeywordIsShow + "\t" +
                   KeywordQuality + "\t" +
                   KeywordMbQuality + "\t" +
                   KeywordMatchMethod + "\t" +
                   KeywordPrice + "\t" +
                   KeywordAccessUrl + "\t" +
                   KeywordMobileVisitUrl + "\t" +
                   IdeaName + "\t" +
                   IdeaDes1 + "\t" +
                   IdeaDes2 + "\t" +
                   Preference + "\t" +
                   IdeaState + "\t" +
                   IdeaPause + "\t" +
                   IdeaURL + "\t" +
                   IdeaShowURL + "\t" +
                   IdeaMobileVisitUrl + "\t" +
                   IdeaMobileShowUrl + "\t" +
                   ExtraIdeaSubChain1 + "\t" +
                   ExtraIdeaSubChain1URL + "\t" +
                   ExtraIdeaSubChain2 + "\t" +
                   ExtraIdeaSubChain2URL + "\t" +
                   ExtraIdeaSubChain3 + "\t" +
                   ExtraIdeaSubChain3URL + "\t" +
                   ExtraIdeaSubChain4 + "\t" +
                   ExtraIdeaSubChain4URL +  "\t" +
                   ExtraIdeaSubChain5 + "\t" +
                   ExtraIdeaSubChain5URL + "\t" +
                   ExtraIdeaPic + "\t" +
                   ExtraIdeaPicURL + "\t" +
                   ExtraIdeaMobileSubChain1 + "\t" +
                   ExtraIdeaMobileSubChain1URL + "\t" +
                   ExtraIdeaMobileSubChain2 + "\t" +
                   ExtraIdeaMobileSubChain2URL + "\t" +
                   ExtraIdeaMobileSubChain3 + "\t" +
                   ExtraIdeaMobileSubChain3URL + "\t" +
                   ExtraIdeaMobileSubChain4 + "\t" +
                   ExtraIdeaMobileSubChain4URL + "\t" +
                   ExtraIdeaMobilePic + "\t" +
                   ExtraIdeaMobilePicURL;
            return result;
        }
    }
}
