/*
 * Writes a tab-separated report of one account's selected plans, groups, keywords, ideas and extra
 * ideas to a StreamWriter. The constructor resolves the database key and the account from the tree
 * model. Export then walks the plans and their groups. For each plan it fetches keywords, ideas
 * and extra ideas in three queries, each returning a dictionary keyed by group UUID. Every row
 * below the account row repeats its parents' account, plan and group columns, so each line stands
 * alone. Child rows pad the other kinds' columns with empty fields so each value lands under its
 * header from GetTitle.
 */
namespace Melrorix.StartUp.Core.Transfer.Export
{
	using Caliburn.Micro;
	using RENNOTIA.Bll;
	using RENNOTIA.Bll.Interfaces;
	using RENNOTIA.Bll.ModelService;
	using RENNOTIA.Common;
	using RENNOTIA.Model;
	using RENNOTIA.Model.Entity;
	using RENNOTIA.Model.ModelService;
	using Melrorix.Language;
	using Melrorix.Windows;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Implements IExport; the header labels are protected fields, with the account and plan ones
	/// filled from AppLanguage in the constructor and the rest kept as fixed literals.
	/// </summary>
	public class BasicExport : IExport
	{
        /// <summary>
        /// Selection source: AccountID picks the account, Planuuids the plans, and Groupuuids maps
        /// each plan UUID to the group UUIDs to export under it.
        /// </summary>
        private TreeViewModel _m = null;
        private MAccount _account = null;
        /// <summary>
        /// Database key for the account, resolved once in the constructor and passed to every
        /// business-service call in Export.
        /// </summary>
        private DBKey aDbkey;
        //账户
        protected string AccountName = string.Empty;
        protected string AccountState = string.Empty;
        protected string AccountBudget = string.Empty;
        protected string AccountPutArea = string.Empty;
        protected string AccountIPExclude = string.Empty;
        //计划
        protected string PlanName = string.Empty;
        protected string PlanStatus = string.Empty;
        protected string PlanPause = string.Empty;
        protected string PlanBudget = string.Empty;
        protected string PlanIsContentJoin = string.Empty;
        /// <summary>
        /// Account status texts written in the second column of plan, group and child rows; Export
        /// picks one of them from the account's Tag.
        /// </summary>
        protected string NormalAcc = "正常";
        protected string UpdateAcc = "修改";

        protected string PlanRegions = "投放地区";
        protected string PlanPausePeriod = "投放时段";
        protected string PlanNegativeKeyword = "否定关键词";
        protected string PlanExactNegativeKeyword = "精确否定关键词";
        protected string PlanBudgetOffLine = "到达预算下线时间";
        //组
        protected string GroupName = "推广组名称";
        protected string GroupStatus = "推广组状态";
        protected string GroupPause = "推广组启用/暂停信息";
        protected string GroupPrice = "推广组出价";
        //词 
        protected string KeywordName = "关键词";
        protected string KeywordStatus = "状态";
        protected string KeywordPause = "启用/暂停信息";
        protected string KeywordIsShow = "能否展现";
        protected string KeywordQuality = "计算机质量度";
        protected string KeywordMbQuality = "移动质量度";
        protected string KeywordMatchMethod = "匹配方式";
        protected string KeywordPrice = "出价";
        protected string KeywordAccessUrl = "默认访问URL";
        //创意
        protected string IdeaName = "创意标题";
        protected string IdeaDes1 = "描述一";
        protected string IdeaDes2 = "描述二";
        protected string Preference = "创意偏好";
        protected string IdeaState = "状态";
        protected string IdeaPause = "启用/暂停";
        protected string IdeaURL = "默认访问URL";
        protected string IdeaShowURL = "默认显示URL";
        //附加创意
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
        //附加创意 移动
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
        /// Header for the plan's MobilePriceRate column, which GetTitle places after the plan
        /// budget.
        /// </summary>
        protected string PlanMobilePriceRatio = "推广计划移动出价比例";

        //移动
        protected string KeywordMobileVisitUrl = "移动访问URL";
        protected string IdeaMobileVisitUrl = "移动访问URL";
        protected string IdeaMobileShowUrl = "移动显示URL";

        /// <summary>
        /// Only the account and plan labels are replaced from AppLanguage here; the group, keyword,
        /// idea and extra-idea labels keep their literal values.
        /// </summary>
        public BasicExport(TreeViewModel m)
		{
            AccountName       = AppLanguage.MyExport_AccountName;
            AccountState      = AppLanguage.MyExport_AccountState;
            AccountBudget     = AppLanguage.MyExport_AccountBudget;
            AccountPutArea    = AppLanguage.MyExport_AccountPutArea;
            AccountIPExclude  = AppLanguage.MyExport_AccountIPExclude;
            PlanName          = AppLanguage.MyExport_PlanName;
            PlanStatus        = AppLanguage.MyExport_PlanStatus;
            PlanPause         = AppLanguage.MyExport_PlanPause;
            PlanBudget        = AppLanguage.MyExport_PlanBudget;
            PlanIsContentJoin = AppLanguage.MyExport_PlanIsContentJoin;

            this._m = m;
            // The key must be resolved before the account lookup on the next line, which takes it
            // as its first argument.
            this.aDbkey = BAccount.GetDBKey(this._m.AccountID);
            this._account = BAccount.GetAccountByAccountId(this.aDbkey, this._m.AccountID);

        }

        /// <summary>
        /// Output order is the header, the account row, then for each plan its own row. After it
        /// come each selected group's row and that group's keywords, ideas and extra ideas, in that
        /// order. Plans with no entry in Groupuuids get only their plan row.
        /// </summary>
        public void Export(StreamWriter sw)
        {
            sw.WriteLine(GetTitle());
            sw.WriteLine(GetAccount());
            // Stays empty when Tag is neither None nor Update, so the status column is then blank
            // in every plan and lower row.
            var tempstatus = string.Empty;
            switch (_account.Tag)
            {
                case MelrorixEnum.OnlineType.None:
                    tempstatus = NormalAcc;
                    break;
                case MelrorixEnum.OnlineType.Update:
                    tempstatus = UpdateAcc;
                    break;
            }
            // One plan query covers all selected UUIDs; each returned plan then drives its own
            // group and child queries.
            foreach (PlanEntity plan in IoC.Get<IPlanBusiness>().GetPlanByUuids(this.aDbkey, _m.Planuuids))
            {
                sw.WriteLine(this.GetPlan(plan, tempstatus));
                if (_m.Groupuuids.ContainsKey(plan.UUID))
                {
                    // The group query and the three child queries run once per plan with the same
                    // group UUID list. Their results are keyed by group UUID, so each group takes
                    // its children by lookup instead of by a query of its own.
                    IEnumerable<RENNOTIA.Model.Entity.Group> groups = IoC.Get<IGroupBusiness>().GetGroupByUuids(this.aDbkey, _m.Groupuuids[plan.UUID]);
                    Dictionary<string, IEnumerable<KeyWord>> dicKeyword = IoC.Get<IKeyWordBusiness>().GetKeywordsByPlanUuid(this.aDbkey, plan.UUID, _m.Groupuuids[plan.UUID]);
                    Dictionary<string, IEnumerable<Idea>> dicIdea = IoC.Get<IIdeaBusiness>().GetIdeasByPlanUuid(this.aDbkey, plan.UUID, _m.Groupuuids[plan.UUID]);
                    Dictionary<string, IEnumerable<Extraidea>> dicExtraidea = IoC.Get<IExtraideaBusiness>().GetExtraideasByPlanUuid(this.aDbkey, plan.UUID, _m.Groupuuids[plan.UUID]);
                    foreach (RENNOTIA.Model.Entity.Group group in groups)
                    {
                        sw.WriteLine(this.GetGroups(plan, group, tempstatus));

                        IEnumerable<KeyWord> keyWords = null;
                        // A group with no keywords has no dictionary entry; the empty list lets
                        // the loop below run zero times, so the group row is still written without
                        // keyword rows. The idea and extra-idea lookups follow the same rule.
                        if (!dicKeyword.TryGetValue(group.UUID, out keyWords))
                        {
                            keyWords = new List<KeyWord>();
                        }
                        foreach (KeyWord key in keyWords)
                        {
                            sw.WriteLine(this.GetKeywords(plan, group, key, tempstatus));
                        }

                        IEnumerable<Idea> ideas = null;
                        if (!dicIdea.TryGetValue(group.UUID, out ideas))
                        {
                            ideas = new List<Idea>();
                        }

                        foreach (Idea idea in ideas)
                        {
                            sw.WriteLine(this.GetIdeas(plan, group, idea, tempstatus));
                        }

                        IEnumerable<Extraidea> extraideas = null;
                        if (!dicExtraidea.TryGetValue(group.UUID, out extraideas))
                        {
                            extraideas = new List<Extraidea>();
                        }
                        foreach (Extraidea extraidea in extraideas)
                        {
                            sw.WriteLine(this.GetExtraIdeas(plan, group, extraidea, tempstatus));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header row of 54 tab-separated columns: account 3, plan 5, group 4, keyword 10, idea 10,
        /// PC extra idea 12 and mobile extra idea 10. The padding in GetIdeas and GetExtraIdeas
        /// aligns values to these positions.
        /// </summary>
        private string GetTitle()
        {
            return AccountName + "\t" + AccountState + "\t" + AccountBudget + "\t"
                  + PlanName + "\t" + PlanStatus + "\t" + PlanBudget + "\t" + PlanMobilePriceRatio + "\t" + PlanIsContentJoin + "\t" 
                  + GroupName + "\t" + GroupStatus + "\t" + GroupPause + "\t" + GroupPrice + "\t" 
                  + KeywordName + "\t" + KeywordStatus + "\t" + KeywordPause + "\t" + KeywordIsShow + "\t" + KeywordQuality + "\t" + KeywordMbQuality + "\t" + KeywordMatchMethod + "\t" + KeywordPrice + "\t" 
                  + KeywordAccessUrl + "\t" + KeywordMobileVisitUrl + "\t" 
                  + IdeaName + "\t" + IdeaDes1 + "\t" + IdeaDes2 + "\t" + Preference + "\t" + IdeaState + "\t" + IdeaPause + "\t" 
                  + IdeaURL + "\t" + IdeaShowURL + "\t" + IdeaMobileVisitUrl + "\t" + IdeaMobileShowUrl + "\t" 
                  + ExtraIdeaSubChain1 + "\t" + ExtraIdeaSubChain1URL + "\t" + ExtraIdeaSubChain2 + "\t" + ExtraIdeaSubChain2URL + "\t" 
                  + ExtraIdeaSubChain3 + "\t" + ExtraIdeaSubChain3URL + "\t" + ExtraIdeaSubChain4 + "\t" + ExtraIdeaSubChain4URL + "\t" + ExtraIdeaSubChain5 + "\t" + ExtraIdeaSubChain5URL + "\t"
                  + ExtraIdeaPic + "\t" + ExtraIdeaPicURL + "\t"
                  + ExtraIdeaMobileSubChain1 + "\t" + ExtraIdeaMobileSubChain1URL + "\t" + ExtraIdeaMobileSubChain2 + "\t" + ExtraIdeaMobileSubChain2URL + "\t" + ExtraIdeaMobileSubChain3 + "\t" + ExtraIdeaMobileSubChain3URL + "\t" + ExtraIdeaMobileSubChain4 + "\t" + ExtraIdeaMobileSubChain4URL + "\t"
                  + ExtraIdeaMobilePic + "\t" + ExtraIdeaMobilePicURL;
        }

        /// <summary>
        /// The account row has only the three account columns. Its status column is the literal
        /// normal text when LocalState is Success and the abnormal text otherwise, unlike later
        /// rows, which use the Tag-based status passed in from Export.
        /// </summary>
        private string GetAccount()
        {
            var aStatus = this._account.LocalState == MelrorixEnum.ErrorCode.Success ? "正常" : "异常";
            return _account.AccountName + "\t" + aStatus + "\t" + AccountValue.BudgetValue(this._account.Budget);
        }

        /// <summary>
        /// Eight columns: the three account columns repeated, then the plan name, its status from
        /// Status and Tag, its budget converted to Int64 before formatting, the mobile price rate
        /// via ToString, and the union-join text.
        /// </summary>
        private string GetPlan(PlanEntity plan, string accstatus)
        {
            return _account.AccountName + "\t" + accstatus + "\t" + AccountValue.BudgetValue(this._account.Budget) + "\t"
                + plan.CpcPlanName + "\t" + PlanValue.StatusStr(plan.Status, plan.Tag) + "\t"
                + PlanValue.BudgetValue(Convert.ToInt64(plan.Budget)) + "\t" + plan.MobilePriceRate.ToString() + "\t"
                + PlanValue.JoinUnionStr(plan.JoinUnion);
        }

        /// <summary>
        /// The plan row's eight columns plus four group columns (name, status from Tag and Status,
        /// pause text, max price), twelve in all; keyword, idea and extra-idea rows begin with
        /// these same twelve.
        /// </summary>
        private string GetGroups(PlanEntity plan, RENNOTIA.Model.Entity.Group group, string accstatus)
        {
            return _account.AccountName + "\t" + accstatus + "\t" + AccountValue.BudgetValue(this._account.Budget) + "\t"
                + plan.CpcPlanName + "\t" + PlanValue.StatusStr(plan.Status, plan.Tag) + "\t"
                + PlanValue.BudgetValue(Convert.ToInt64(plan.Budget)) + "\t" + plan.MobilePriceRate.ToString() + "\t"
                + PlanValue.JoinUnionStr(plan.JoinUnion) + "\t"
                + group.GroupName + "\t" + GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status)) + "\t"
                + GroupValue.PauseStr(group.Pause) + "\t" + GroupValue.MaxPriceStr(group.MaxPrice);
        }

        /// <summary>
        /// Keyword values fill columns 13 to 22. The price column shows the group's max price in
        /// angle brackets when IsGroupPrice is set, so a MaxPrice of 1.5 gives "&lt;1.50&gt;".
        /// Otherwise it shows the keyword's own Price, so 0.8 gives "0.80". The row ends after the
        /// mobile visit URL with no trailing tabs.
        /// </summary>
        private string GetKeywords(PlanEntity plan, RENNOTIA.Model.Entity.Group group, KeyWord key, string accstatus)
        {
            return _account.AccountName + "\t" + accstatus + "\t" + AccountValue.BudgetValue(this._account.Budget) + "\t"
                      + plan.CpcPlanName + "\t" + PlanValue.StatusStr(plan.Status, plan.Tag) + "\t"
                      + PlanValue.BudgetValue(Convert.ToInt64(plan.Budget)) + "\t" + plan.MobilePriceRate.ToString() + "\t"
                      + PlanValue.JoinUnionStr(plan.JoinUnion) + "\t"
                      + group.GroupName + "\t" + GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status)) + "\t" + GroupValue.PauseStr(group.Pause) + "\t" + GroupValue.MaxPriceStr(group.MaxPrice) + "\t"
                      + key.Name + "\t" + KeywordValue.StatusStr(key.Tag, Convert.ToInt32(key.Status)) + "\t" + KeywordValue.PauseValue(key.Pause) + "\t" +
                      KeywordValue.IsShowValue(key.IsShow) + "\t" + key.CpcQuality.ToString() + "\t" + key.CpcMobileQuality.ToString() + "\t"
                      + KeywordValue.MatchTypeValue(key.MatchType) + "\t"
                      + (key.IsGroupPrice ? "<" + group.MaxPrice.ToString("0.00") + ">" : key.Price.ToString("0.00")) + "\t"
                      + key.VisitUrl + "\t" + key.MobileVisitUrl;
        }

        /// <summary>
        /// After the twelve group columns, eleven tabs leave the ten keyword columns empty, so the
        /// idea name lands in column 23 under IdeaName. The ten idea values then fill columns 23 to
        /// 32.
        /// </summary>
        private string GetIdeas(PlanEntity plan, RENNOTIA.Model.Entity.Group group, Idea idea, string accstatus)
        {
            return _account.AccountName + "\t" + accstatus + "\t" + AccountValue.BudgetValue(this._account.Budget) + "\t"
                      + plan.CpcPlanName + "\t" + PlanValue.StatusStr(plan.Status, plan.Tag) + "\t"
                      + PlanValue.BudgetValue(Convert.ToInt64(plan.Budget)) + "\t" + plan.MobilePriceRate.ToString() + "\t" + PlanValue.JoinUnionStr(plan.JoinUnion) + "\t"
                      + group.GroupName + "\t" + GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status)) + "\t" + GroupValue.PauseStr(group.Pause) + "\t" + GroupValue.MaxPriceStr(group.MaxPrice) + "\t\t\t\t\t\t\t\t\t\t\t"
                      + idea.Name + "\t" + idea.Description1 + "\t" + idea.Description2 + "\t"
                      + IdeaValue.PreferenceStr(idea.Preference) + "\t" + IdeaValue.StatusStr(idea.Tag, Convert.ToInt32(idea.Status)) + "\t" + CommonMethod.GetPauseValue(idea.Pause) + "\t"
                      + idea.VisitUrl + "\t" + idea.ShowUrl + "\t" + idea.MobileVisitUrl + "\t" + idea.MobileShowUrl;
        }

        /// <summary>
        /// Starts with the twelve group columns and twenty tabs, leaving the ten keyword and ten
        /// idea columns empty (columns 13 to 32). Every later value is prefixed with its own tab,
        /// so the first sub-link name lands in column 33 under ExtraIdeaSubChain1.
        /// </summary>
        private string GetExtraIdeas(PlanEntity plan, RENNOTIA.Model.Entity.Group group, Extraidea extraidea, string accstatus)
        {
            var result = _account.AccountName + "\t" + accstatus + "\t" + AccountValue.BudgetValue(this._account.Budget) + "\t"
                      + plan.CpcPlanName + "\t" + PlanValue.StatusStr(plan.Status, plan.Tag) + "\t"
                      + PlanValue.BudgetValue(Convert.ToInt64(plan.Budget)) + "\t" + plan.MobilePriceRate.ToString() + "\t"
                      + PlanValue.JoinUnionStr(plan.JoinUnion) + "\t"
                      + group.GroupName + "\t" + GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status)) + "\t" + GroupValue.PauseStr(group.Pause) + "\t" + GroupValue.MaxPriceStr(group.MaxPrice)
                      + "\t\t\t\t\t\t\t\t\t\t"
                      + "\t\t\t\t\t\t\t\t\t\t";

            // The returned object replaces the parameter. The loops below index SubchainList up to
            // the chain count and read PicList[0], so those lists must hold that many entries
            // after this call.
            extraidea = ExtraideaValue.CompleteChainAndPic(extraidea);

            // DeviceType 1 writes the PC block; any other value is written as the mobile block.
            if (extraidea.DeviceType == 1)//电脑端
            {
                //子链
                for (int i = 0; i < Extraidea.PC_CHAIN_COUNT; i++)//子链名称及地址
                {
                    // Each iteration adds a name column and a URL column, so PC_CHAIN_COUNT pairs
                    // take twice that many columns.
                    ExtraideaSubchain subChain = extraidea.SubchainList[i];
                    result += "\t" + subChain.Name + "\t" + subChain.Url;
                }

                //图片

                ExtraideaPic pic = extraidea.PicList[0];
                // With Tag None the picture column holds the CDN URL; with any other Tag it holds
                // the local path that BAccount.GetLocalPath derives from pic.Pic.
                if (extraidea.Tag == MelrorixEnum.OnlineType.None)
                {
                    result += "\t" + pic.PicCdnUrl;
                }
                else
                {
                    result += "\t" + BAccount.GetLocalPath(pic.Pic);
                }
                result += "\t" + pic.PicUrl;
            }
            else
            {

                //子链
                for (int i = 0; i < 2 * (Extraidea.PC_CHAIN_COUNT + Extraidea.PC_PIC_COUNT);i++ )
                {
                    // Adds 2 × (PC_CHAIN_COUNT + PC_PIC_COUNT) empty columns, one tab each, so the
                    // mobile pairs start after the PC block. The PC branch writes 2 ×
                    // PC_CHAIN_COUNT + 2 columns, so the two widths match when PC_PIC_COUNT is 1.
                    result += "\t";
                }
                // Reads MOBILE_CHAIN_COUNT name/URL pairs from the start of SubchainList, the same
                // way the PC branch does.
                for (int i = 0; i < Extraidea.MOBILE_CHAIN_COUNT; i++)//子链名称及地址
                {
                    ExtraideaSubchain subChain = extraidea.SubchainList[i];
                    result += "\t" + subChain.Name + "\t" + subChain.Url;
                }

                //图片

                ExtraideaPic pic = extraidea.PicList[0];
                // Same picture rule as the PC branch, written into the mobile picture columns.
                if (extraidea.Tag == MelrorixEnum.OnlineType.None)
                {
                    result += "\t" + pic.PicCdnUrl;
                }
                else
                {
                    result += "\t" + BAccount.GetLocalPath(pic.Pic);
                }
                result += "\t" + pic.PicUrl;
            }

            return result;
        }
	}
}
