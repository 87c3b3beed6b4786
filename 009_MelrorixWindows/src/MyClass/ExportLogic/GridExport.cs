/*
 * Exports keywords, ideas, shadow ideas, plans, groups, check failures, upload failures and URL
 * parse results from the local database into comma-separated files. Most exporters follow one
 * pattern: release the cached tables for the database key, split the requested uuids into batches,
 * load each batch, fill a fresh CsvExport row by row, then write the first batch with its header
 * and append the later batches without one. Keyword and idea exports first collect every
 * referenced plan and group into dictionaries, so each row can show names without a query per row.
 * On mirror accounts, several PC-only columns are left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RENNOTIA.Model;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using Melrorix.Language;
using RENNOTIA.Model.Common;
using RENNOTIA.DalSqlite.Common;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyClass.ExportLogic
{
    /// <summary>
    /// Static helpers only. Every export overwrites the target file on its first write, so callers
    /// must not expect existing content to be kept.
    /// </summary>
    public class GridExport
    {
        /// <summary>
        /// Writes non-deleted keywords for the given ids, with their plan and group names, to
        /// exportFilePath. Plans and groups are collected in batches of 200000 ids and keywords are
        /// loaded in batches of 50000. Each batch is written out before the next one is loaded.
        /// </summary>
        public static void ExportKeyWord(DBKey key, string exportFilePath, List<int> uuids)
        {

            // Read once per export, so every row in the file uses the same column layout.
            bool isMirror = BAccount.CurrentAdType == MelrorixAdTypes.MirrorAccount;
            // The app URL and package columns are written only when this check passes and the
            // account is a mirror account.
            bool canInputAppDownLoadUrl = BAccount.IsSmallAccountOrFullAccount(SmallAccountKeys.input_app_url_sample);
            //导出关键词不需要用到主界面的缓存数据表，为了减少内存使用，将导出前先清除数据库内存
            ManagerConnection.ReleaseMemory(key);

            // The equality comparers merge plans and groups returned by different batches. This
            // matters because ToDictionary below throws on a duplicate key.
            HashSet<MPlan> plans = new HashSet<MPlan>(new MPlanEqualityComparer());
            HashSet<MGroup> groups = new HashSet<MGroup>(new MGroupEqualityComparer());

            //分批获取xuuid,防止海量数据导致Sqlite的In查询超时
            var uuidPackageList = MyTools.SplitList(uuids, 200000);
            // First pass only gathers lookup data. Keywords themselves are loaded in the second
            // pass with smaller batches.
            foreach (var item in uuidPackageList)
            {
                //获取所有计划表的计划
                List<MPlan> tempplans = BKeyWord.GetDistinctPlans(key, item);
                plans.UnionWith(tempplans);

                //获取所有组
                List<MGroup> tempgroups = BKeyWord.GetDistinctGroups(key, item);
                groups.UnionWith(tempgroups);
            }

            // ToDictionary throws ArgumentException if two plans share a Planuuid. The comparer
            // must therefore treat equal Planuuids as the same plan.
            var planDic = plans.ToDictionary(plan => plan.Planuuid);
            var groupDic = groups.ToDictionary(g => g.Groupuuid);

            // The first batch replaces any existing file and carries the header. Later batches are
            // appended without one, so every batch must produce the same columns in the same
            // order.
            bool writeHead = true;
            uuidPackageList = MyTools.SplitList(uuids, 50000);
            foreach (var item in uuidPackageList)
            {
                //获取所有关键词
                List<MKeyWord> kwlist = BKeyWord.GetKeywordByIDs(key, item);
                // A new exporter per batch keeps only one batch of rows in memory at a time.
                CsvExport csvExport = new CsvExport(",", false);

                foreach (MKeyWord kw in kwlist)
                {
                     // Keywords marked for deletion are left out of the file entirely.
                     if (kw.Tag != OnlineType.DELETE)
                     {
                        csvExport.AddRow();
                        // A keyword whose plan or group is not in the dictionaries still gets a
                        // row, with a placeholder name for the unknown plan or group.
                        MPlan plan = null;
                        planDic.TryGetValue(kw.Planuuid, out plan);
                        MGroup group = null;
                        groupDic.TryGetValue(kw.Groupuuid, out group);
                        csvExport[AppLanguage.MyExport_PlanName] = plan != null ? plan.CpcPlanName : "未知推广计划";
                        csvExport[AppLanguage.MyExport_GroupName] = group != null ? group.GroupName : "未知推广组";
                        csvExport[AppLanguage.MyExport_KeywordName] = kw.Cpc;
                        csvExport[AppLanguage.MyExport_KeywordMatchMethod] = KeywordValue.MatchTypeValue(kw.MatchType);
                        // An empty price cell means the keyword uses its group's price.
                        csvExport[AppLanguage.MyExport_KeywordPrice] = kw.IsGroupPrice ? "" : KeywordValue.PriceValue(false, kw.Price);
                        // Mirror accounts omit the PC URL, color, PC quality, impression and CTR
                        // columns. The same isMirror checks must stay in step across all rows, or
                        // the header from the first batch will not match the appended rows.
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordAccessUrl] = kw.VisitUrl;
                        }
                        csvExport[AppLanguage.MyExport_KeywordMobileUrl] = kw.MobileVisitUrl;
                        csvExport[AppLanguage.MyExport_KeywordPause] = KeywordValue.PauseValue(kw.Pause);
                        if (isMirror && canInputAppDownLoadUrl)
                        {
                            csvExport["APP URL"] =kw.AppInvokeUrl;
                            csvExport["APP包名"] = kw.AppPackage;
                        }
   
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordColor] = KeywordValue.ColorStr(kw.Color);
                        }
                        csvExport[AppLanguage.MyExport_KeywordStatus] = KeywordValue.StatusStr(kw.Tag, Convert.ToInt32(kw.Status));
                        // The audit failure reason is shown only for the keyword audit-failed
                        // status. Any other status gives an empty cell.
                        csvExport[AppLanguage.MyExport_KeywordAuditFailedReason] = (kw.Status == StatusAll.AuditFail ) ? kw.AuditFailedReason : "";
                        csvExport[AppLanguage.MyExport_KeywordIsShow] = KeywordValue.IsShowValue(kw.IsShow);
                        // The not-shown reason is written only when IsShow is 0. Otherwise the
                        // cell is blank.
                        csvExport[AppLanguage.MyExport_KeywordCanNotShowReason] = (kw.IsShow == 0) ? kw.NotShowReason : "";
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordPCQuality] = kw.CpcQuality;
                        }
                        csvExport[AppLanguage.MyExport_KeywordMobileQuality] = kw.CpcMobileQuality;
                        csvExport[AppLanguage.MyExport_KeywordRCost] = GetRCost(kw.RCost);
                        csvExport[AppLanguage.MyExport_KeywordRCpc] = GetRCpc(kw.RCpc);
                        csvExport[AppLanguage.MyExport_KeywordRClick] = kw.RClick;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordRImpression] = kw.RImpression;
                            csvExport[AppLanguage.MyExport_KeywordRCtr] = GetRCtr(kw.RCtr, kw.RImpression);
                        }
                        csvExport["转化"] = kw.ClickValue;
                    }
                }

                // Export(true) includes the header line and Export(false) does not.
                // Encoding.Default means the file's bytes follow the runtime and machine default
                // encoding.
                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Exports non-deleted ideas for the given uuids in the same two-pass way as ExportKeyWord.
        /// The first pass fills the plan and group lookups in batches of 200000, and the second
        /// writes ideas in batches of 50000.
        /// </summary>
        public static void ExportIdea(DBKey key, string exportFilePath, List<string> uuids)
        {
            bool isMirror = BAccount.CurrentAdType == MelrorixAdTypes.MirrorAccount;
            //导出创意不需要用到主界面的缓存数据表，为了减少内存使用，将导出前先清除数据库内存
            ManagerConnection.ReleaseMemory(key);

            HashSet<MPlan> plans = new HashSet<MPlan>(new MPlanEqualityComparer());
            HashSet<MGroup> groups = new HashSet<MGroup>(new MGroupEqualityComparer());

            //分批获取导出的xuuid的计划和组，防止SQliteM内存溢出问题
            var uuidPackageList = MyTools.SplitList(uuids, 200000);
            foreach (var item in uuidPackageList)
            {
                //获取所有计划表的计划
                List<MPlan> tempplans = BIdea.GetDistinctPlans(key, item);
                plans.UnionWith(tempplans);

                //获取所有组
                List<MGroup> tempgroups = BIdea.GetDistinctGroups(key, item);
                groups.UnionWith(tempgroups);
            }

            // As in the keyword export, a duplicate Planuuid or Groupuuid here would make
            // ToDictionary throw.
            var planDic = plans.ToDictionary(plan => plan.Planuuid);
            var groupDic = groups.ToDictionary(g => g.Groupuuid);

            uuidPackageList = MyTools.SplitList(uuids, 50000);
            bool writeHead = true;
            foreach (var item in uuidPackageList)
            {
                //获取所有创意
                List<MIdea> ideas = BIdea.ExportIdeas(key, item);

                CsvExport csvExport = new CsvExport(",", false);
                foreach (MIdea idea in ideas)
                {
                    if (idea.Tag != OnlineType.DELETE)
                    {
                        csvExport.AddRow();
                        MPlan plan = null;
                        planDic.TryGetValue(idea.Planuuid, out plan);
                        MGroup group = null;
                        groupDic.TryGetValue(idea.Groupuuid, out group);
                        csvExport["创意ID"] = (idea.IdeaID == 0) ? "0" : idea.IdeaID.ToString();
                        csvExport[AppLanguage.MyExport_PlanName] = plan != null ? plan.CpcPlanName : "未知推广计划";
                        csvExport[AppLanguage.MyExport_GroupName] = group != null ? group.GroupName : "未知推广组";
                        csvExport[AppLanguage.MyExport_IdeaName] = idea.Title;
                        csvExport[AppLanguage.MyExport_IdeaDes1] = idea.Description1;
                        csvExport[AppLanguage.MyExport_IdeaDes2] = idea.Description2;
                        csvExport[AppLanguage.MyExport_IdeaURL] = idea.VisitUrl;
                        csvExport[AppLanguage.MyExport_IdeaShowURL] = idea.ShowUrl;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_IdeaMobileURL] = idea.MobileVisitUrl;
                            csvExport[AppLanguage.MyExport_IdeaMobileShowURL] = idea.MobileShowUrl;
                        };
                        csvExport[AppLanguage.MyExport_KeywordPause] = IdeaValue.PauseStr(idea.Pause);
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_IdeaPreference] = IdeaValue.PreferenceStr(idea.Preference);
                            csvExport[AppLanguage.MyExport_KeywordColor] = IdeaValue.ColorStr(idea.Color);
                        }
                        csvExport[AppLanguage.MyExport_IdeaStatus] = IdeaValue.StatusStr(idea.Tag, Convert.ToInt32(idea.Status));
                        // The failure reason is filled only for the idea-specific audit-failed
                        // status, not the keyword one.
                        csvExport[AppLanguage.MyExport_KeywordAuditFailedReason] = (idea.Status == StatusAll.IdeaAuditFail) ? idea.AuditFailedReason : "";
                        // When the shadow status is NotNeedAudit the cell stays empty. Otherwise
                        // the status text comes from the same StatusStr formatter, called with
                        // OnlineType.NOTHING in place of the idea's own tag.
                        csvExport[AppLanguage.MyExport_IdeaShadowStatus] = (idea.ShadowStatus != StatusAll.NotNeedAudit) ? IdeaValue.StatusStr(OnlineType.NOTHING, Convert.ToInt32(idea.ShadowStatus)) : "";
                        // When ShadowLocalStatus equals 3 the cell holds a single space rather
                        // than the stored reason.
                        csvExport["影子创意审核未通过原因"] = (idea.ShadowLocalStatus == 3) ? " " : idea.ShadowFailedReason;
                        csvExport[AppLanguage.MyExport_IdeaQuality] = IdeaValue.QualityStr(idea.Quality);
                        csvExport[AppLanguage.MyExport_KeywordRCost] = GetRCost(idea.RCost);
                        csvExport[AppLanguage.MyExport_KeywordRCpc] = GetRCpc(idea.RCpc);
                        csvExport[AppLanguage.MyExport_KeywordRClick] = idea.RClick;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordRImpression] = idea.RImpression;
                            csvExport[AppLanguage.MyExport_KeywordRCtr] = GetRCtr(idea.RCtr, idea.RImpression);
                        }
                        csvExport["转化"] = idea.ClickValue;
                    }
                }

                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Exports shadow ideas page by page, 1000 uuids at a time. Rows already carry plan and
        /// group names, so no lookup dictionaries are built. Unlike the other exporters, deleted
        /// items are not filtered here.
        /// </summary>
        public static void ExportShadow(DBKey key, string exportFilePath, List<string> uuids)
        {
            bool isMirror = BAccount.CurrentAdType == MelrorixAdTypes.MirrorAccount;
            ManagerConnection.ReleaseMemory(key);

            bool writeHead = true;
            // Replaced by each page's result. The initial empty list is never read.
            List<MShadowIdea> shadowlist = new List<MShadowIdea>();
            // Ceiling division gives the page count. For example, 2500 uuids leave a remainder of
            // 500, so count is 2 + 1 = 3, covering 0–999, 1000–1999 and 2000–2499. With 0 uuids
            // count is 0 and no file is written.
            int count = uuids.Count % 1000 == 0 ? uuids.Count / 1000 : uuids.Count / 1000 + 1;
            for (int i = 0; i < count; i++)
            {
                // Skip and Take re-enumerate the list from its start on each page, so the cost
                // grows with the page index.
                List<string> page_uuids = uuids.Skip(i * 1000).Take(1000).ToList();
                shadowlist = BShadowIdea.GetShadow(key, page_uuids);
                CsvExport csvExport = new CsvExport(",", false);
                foreach (MShadowIdea shadowidea in shadowlist)
                {
                    // The row is added before the check. A shadow idea with a zero GroupID or
                    // CpcPlanId therefore gets a row with none of these cells filled.
                    csvExport.AddRow();
                    if (shadowidea.GroupID != 0 && shadowidea.CpcPlanId != 0)
                    {
                        csvExport["创意ID"] = shadowidea.IdeaID;
                        csvExport[AppLanguage.MyExport_PlanName] = shadowidea.planName;
                        csvExport[AppLanguage.MyExport_GroupName] = shadowidea.GroupName;
                        csvExport["影子创意标题"] = shadowidea.Title;
                        csvExport["影子创意描述1"] = shadowidea.Description1;
                        csvExport["影子创意描述2"] = shadowidea.Description2;
                        csvExport[AppLanguage.MyExport_IdeaURL] = shadowidea.VisitUrl;
                        csvExport[AppLanguage.MyExport_IdeaShowURL] = shadowidea.ShowUrl;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_IdeaMobileURL] = shadowidea.MobileVisitUrl;
                            csvExport[AppLanguage.MyExport_IdeaMobileShowURL] = shadowidea.MobileShowUrl;
                        }
                        csvExport["启用/暂停"] = IdeaValue.PauseStr(shadowidea.Pause);
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_IdeaPreference] = IdeaValue.PreferenceStr(shadowidea.Preference);
                            csvExport[AppLanguage.MyExport_KeywordColor] = IdeaValue.ColorStr(shadowidea.Color);
                        }
                        csvExport["影子创意状态"] = IdeaValue.StatusStr(shadowidea.Tag, Convert.ToInt32(shadowidea.Status));
                        csvExport["影子创意审核未通过原因"] = shadowidea.AuditFailedReason;
                    }
                }
                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Exports non-deleted plans in batches of 50000 uuids. Each plan's regions are rendered
        /// from its own account's city permission.
        /// </summary>
        public static void ExportPlan(DBKey key, string exportFilePath, List<string> uuids)
        {
            bool isMirror = BAccount.CurrentAdType == MelrorixAdTypes.MirrorAccount;
            //导出计划不需要用到主界面的缓存数据表，为了减少内存使用，将导出前先清除数据库内存
            ManagerConnection.ReleaseMemory(key);

            var uuidPackageList = MyTools.SplitList(uuids, 50000);
            bool writeHead = true;
            foreach (var item in uuidPackageList)
            {
                //获取所有计划
                List<MPlan> plans = BPlan.GetPlanByUuids(key, item);

                CsvExport csvExport = new CsvExport(",", false);
                foreach (MPlan plan in plans)
                {
                    if (plan.Tag != OnlineType.DELETE)
                    {
                        csvExport.AddRow();
                        csvExport[AppLanguage.MyExport_PlanName] = plan.CpcPlanName;
                        csvExport[AppLanguage.MyExport_PlanBudget] = plan.Budget;
                        // The region text depends on the plan's own AccountID, not on the current
                        // account. Either branch uses the account-region text when
                        // IsAccountRegions converts to true.
                        String regionStr = String.Empty;
                        //是小账户，并且可以按市推广的，那么就读取市信息
                        if (BAccount.IsSmallAccountOrFullAccount(plan.AccountID, SmallAccountKeys.region_city))
                        {
                            // For accounts allowed city-level targeting, city regions are
                            // converted by SmallAccountCitiesToProvince. Other accounts use
                            // GetAreaToString.
                            regionStr = Convert.ToBoolean(plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.SmallAccountCitiesToProvince(plan.Regions);
                        }
                        else //否则就读取到省
                        {
                            regionStr = Convert.ToBoolean(plan.IsAccountRegions) ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(plan.Regions);
                        }
                        csvExport[AppLanguage.MyExport_PlanRegions] = regionStr;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_PlanIsContentJoin] = PlanValue.JoinUnionStr(plan.JoinUnion);
                            csvExport[AppLanguage.MyExport_PlanMobilePriceRate] = plan.MobilePriceRate;
                        }
                        csvExport[AppLanguage.MyExport_PlanStatus] = PlanValue.StatusStr(plan.Status, plan.Tag);
                        csvExport[AppLanguage.MyExport_PlanPause] = PlanValue.PauseStr(plan.Pause);
                        // A null or empty offline-time list gives an empty cell. Any entries are
                        // written as one JSON string, which the CSV layer has to quote because it
                        // may contain commas.
                        if (plan.OfflineTime == null || plan.OfflineTime.Count == 0)
                        {
                            csvExport[AppLanguage.MyExport_PlanBudgetOffLine] = string.Empty;
                        }
                        else
                        {
                            csvExport[AppLanguage.MyExport_PlanBudgetOffLine] = MyJson.SerializeObject(plan.OfflineTime);
                        }

                        csvExport[AppLanguage.MyExport_KeywordRCost] = GetRCost(plan.RCost);
                        csvExport[AppLanguage.MyExport_KeywordRCpc] = GetRCpc(plan.RCpc);
                        csvExport[AppLanguage.MyExport_KeywordRClick] = plan.RClick;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordRImpression] = plan.RImpression;
                            csvExport[AppLanguage.MyExport_KeywordRCtr] = GetRCtr(plan.RCtr, plan.RImpression);
                        }
                    }
                }

                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Exports non-deleted groups in batches of 50000, each with its plan's name from a
        /// dictionary built before the batches start.
        /// </summary>
        public static void ExportGroup(DBKey key, string exportFilePath, List<string> uuids)
        {
            bool isMirror = BAccount.CurrentAdType == MelrorixAdTypes.MirrorAccount;
            //导出推广组不需要用到主界面的缓存数据表，为了减少内存使用，将导出前先清除数据库内存
            ManagerConnection.ReleaseMemory(key);
            // The plans are fetched once for the full uuid list rather than per batch. With many
            // uuids this single query covers all of them.
            List<MPlan> plans = BGroup.GetDistinctPlans(key, uuids);
            var planDic = plans.ToDictionary(plan => plan.Planuuid);
            //分批获取推广组，防止数据过多内存溢出
            var uuidPackageList = MyTools.SplitList(uuids, 50000);
            bool writeHead = true;
            foreach (var item in uuidPackageList)
            {
                //获取所有推广组
                List<MGroup> groups = BGroup.GetGroupByUuids(key, item);

                CsvExport csvExport = new CsvExport(",", false);
                foreach (MGroup group in groups)
                {
                    if (group.Tag != OnlineType.DELETE)
                    {
                        csvExport.AddRow();
                        MPlan plan = null;
                        // If the plan is missing, the group still gets a row with the unknown-plan
                        // placeholder.
                        planDic.TryGetValue(group.Planuuid, out plan);
                        csvExport[AppLanguage.MyExport_PlanName] = plan != null ? plan.CpcPlanName : "未知推广计划";
                        csvExport[AppLanguage.MyExport_GroupName] = group.GroupName;
                        csvExport[AppLanguage.MyExport_GroupPause] = GroupValue.PauseStr(group.Pause);
                        csvExport[AppLanguage.MyExport_GroupPrice] = GroupValue.MaxPriceStr(group.MaxPrice);
                        csvExport[AppLanguage.MyExport_GroupStatus] = GroupValue.StatusStr(group.Tag, Convert.ToInt32(group.Status));
                        csvExport[AppLanguage.MyExport_KeywordRCost] = GetRCost(group.RCost);
                        csvExport[AppLanguage.MyExport_KeywordRCpc] = GetRCpc(group.RCpc);
                        csvExport[AppLanguage.MyExport_KeywordRClick] = group.RClick;
                        if (!isMirror)
                        {
                            csvExport[AppLanguage.MyExport_KeywordRImpression] = group.RImpression;
                            csvExport[AppLanguage.MyExport_KeywordRCtr] = GetRCtr(group.RCtr, group.RImpression);
                        }
                    }
                }

                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Formats a cost. Exactly 0 is written with default formatting, giving "0". Any other
        /// value is rounded to two decimals, so 12.3 becomes "12.30". Both use the current
        /// culture's decimal separator.
        /// </summary>
        private static string GetRCost(double rcost)
        {
            if (0 == rcost)
            {
                return rcost.ToString();
            }
            else
            {
                return rcost.ToString("0.00");
            }
        }

        /// <summary>
        /// Formats an average cost per click stored in millionths. For example, 2500000 /
        /// 1000000.00 = 2.5, written as "2.50". A zero value is written as "0".
        /// </summary>
        private static string GetRCpc(double rcpc)
        {
            if (0 == rcpc)
            {
                return rcpc.ToString();
            }
            else
            {
                // Values below 5000 round to "0.00" here, not the plain "0" used for an exact
                // zero.
                return (rcpc / 1000000.00).ToString("0.00");
            }
        }

        /// <summary>
        /// Formats a click-through rate; the parameter named rcost holds the stored rate, not a
        /// cost. Zero impressions give "--" before the rate is looked at. Otherwise the rate is
        /// divided by 10000 and a percent sign is added, so 15000 becomes "1.50%". A zero rate with
        /// impressions gives "0".
        /// </summary>
        private static string GetRCtr(double rcost, long impression)
        {
            if (0 == impression)
            {
                return "--";
            }
            if (0 == rcost)
            {
                return rcost.ToString();
            }
            else
            {
                return (rcost / 10000.0).ToString("0.00") + "%";
            }
        }


        /// <summary>
        /// Collects check failures for plans, groups, ideas, keywords, extra ideas and the crown
        /// and super-crown items, the latter for both PC and Mobile. Everything is written in one
        /// file with one header.
        /// </summary>
        public static void ExportCheckFailed(DBKey dbkey, String savepath, List<string> Planuuids)
        {
            // Releases the cached tables before the many failure queries run.
            ManagerConnection.ReleaseMemory(dbkey);
            // No loop uses this flag, so the header branch below is the one taken.
            bool writeHead = true;

            CsvExport csvExport = new CsvExport(",", false);
            List<MCheckFailedModel> failedmodel = new List<MCheckFailedModel>();

            //获取计划，组，创意，关键词等错误项
            failedmodel.AddRange(BPlan.getFailedCheck(dbkey,Planuuids));
            failedmodel.AddRange(BGroup.getFailedCheck(dbkey,Planuuids));
            failedmodel.AddRange(BIdea.getFailedCheck(dbkey,Planuuids));
            failedmodel.AddRange(BKeyWord.GetFailedCheck(dbkey,Planuuids));
            failedmodel.AddRange(BExtraidea.getFailedCheck(dbkey,Planuuids));

            //后续增加皇冠词和皇冠计划错误项
            failedmodel.AddRange(BCrownCommonKey.getFailedCheck(dbkey, Planuuids, DeviceType.PC));
            failedmodel.AddRange(BCrownCommonKey.getFailedCheck(dbkey, Planuuids, DeviceType.Mobile));
            failedmodel.AddRange(BCrownList.getFailedCheck(dbkey, Planuuids,DeviceType.PC));
            failedmodel.AddRange(BCrownList.getFailedCheck(dbkey, Planuuids, DeviceType.Mobile));
            failedmodel.AddRange(BSuperCrownidea.getFailedCheck(dbkey, Planuuids, DeviceType.PC));
            failedmodel.AddRange(BSuperCrownidea.getFailedCheck(dbkey, Planuuids, DeviceType.Mobile));
            failedmodel.AddRange(BSuperCrownkeyword.getFailedCheck(dbkey, Planuuids, DeviceType.PC));
            failedmodel.AddRange(BSuperCrownkeyword.getFailedCheck(dbkey, Planuuids, DeviceType.Mobile));

            // With no failures the method returns before writing. A file already at savepath is
            // then left as it was, and none is created.
            if (failedmodel == null || failedmodel.Count == 0)
            {
                return;
            }

            for (int i = 0; i < failedmodel.Count; i++)
            {
                csvExport.AddRow();
                csvExport["物料类型"] = failedmodel[i].type;
                csvExport["推广计划"] = failedmodel[i].planname;
                // A missing group name becomes a single space, while a missing item name below
                // becomes an empty string.
                csvExport["推广组"] = failedmodel[i].GroupName == null ? " " : failedmodel[i].GroupName;
                csvExport["名称"] = failedmodel[i].name == null ? "" : failedmodel[i].name;
                // Failcode is cast to the error code enum so the readable message can be looked
                // up. A code with no matching member still casts, and the result depends on
                // GetMessage.
                csvExport["描述"] =
                    ErrorCodeMessage.GetMessage((MelrorixEnum.ErrorCode)failedmodel[i].Failcode);

            }

            if (writeHead)
            {
                File.WriteAllText(savepath, csvExport.Export(true), System.Text.Encoding.Default);
                writeHead = false;
            }
            else
            {
                File.AppendAllText(savepath, csvExport.Export(false), System.Text.Encoding.Default);
            }

        }

        /// <summary>
        /// Writes one row per upload failure to a single file. The plan and group cells depend on
        /// whether the failure is for the account, a plan, or something inside a group.
        /// </summary>
        public static void ExportUploadFailed(DBKey key, String exportFilePath, List<MUploadFailedResult> result)
        {
            ManagerConnection.ReleaseMemory(key);

            CsvExport csvExport = new CsvExport(",", false);
            // Always true at the write below, so the file is always replaced.
            bool writeHead = true;
            foreach (MUploadFailedResult model in result)
            {
                csvExport.AddRow();
                csvExport["物料类型"] = model.cpcType;
                // Account-level failures have no plan, group, name or code, so only the reason is
                // filled in.
                if (model.cpcType == "用户账户")
                {
                    csvExport["推广计划"] = "";
                    csvExport["推广组"] = "";
                    csvExport["物料名称"] = "";
                    csvExport["错误代码"] = "";
                    csvExport["描述"] = model.itemReason;
                }
                else if (model.cpcType == "推广计划")
                {
                    // For a plan failure, the item name is also the plan name, so it fills both
                    // cells.
                    csvExport["推广计划"] = model.itemName;
                    csvExport["推广组"] = "";
                    csvExport["物料名称"] = model.itemName;
                    csvExport["错误代码"] = model.itemCode;
                    csvExport["描述"] = model.itemReason;
                }
                else
                {
                    // Other item types need one lookup per row. Element 0 is read as the plan name
                    // and element 1 as the group name, so the returned array must have at least
                    // two elements.
                    String[] textvalue = BOther.GetPlanNameAndGroupName(key, model.cpcType, model.itemUUID);
                    csvExport["推广计划"] = textvalue[0];
                    csvExport["推广组"] = textvalue[1];
                    csvExport["物料名称"] = model.itemName;
                    csvExport["错误代码"] = model.itemCode;
                    csvExport["描述"] = model.itemReason;
                }
                //由于计划和组错误导致的物料错误条数
                if (model.cpcType == "推广计划")
                {
                    // For plan rows, itemUUID is used as the plan uuid in this count.
                    int count2upload = BOther.get2uploadcountByPlanuuids(key, model.itemUUID);
                    if (count2upload > 0)
                    {
                        csvExport["补充"] = "由于该计划失败，导致计划下共计" + count2upload + "个物料失败，请正确修改计划后再上传";
                    }
                }
                if (model.cpcType == "推广组")
                {
                    // For group rows, itemUUID is used as the group uuid.
                    int count2upload = BOther.get2uploadcountBygroupuuids(key, model.itemUUID);
                    if (count2upload > 0)
                    {
                        csvExport["补充"] = "由于该组失败，导致组下共计" + count2upload + "物料失败，请正确修改组后再上传";
                    }
                }
              
            }
            if (writeHead)
            {
                File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                writeHead = false;
            }
            else
            {
                File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
            }

        }
        /// <summary>
        /// 导出链接解析结果
        /// </summary>
        /// <param name="key"></param>
        /// <param name="exportFilePath"></param>
        /// <param name="UrlModels"></param>
        public static void ExportUrlReslove(DBKey key, String exportFilePath, List<MyURLModel> UrlModels)
        {
            bool writeHead = true;
            ////打包导出
            var packageUrlModels = MyTools.SplitList(UrlModels, 50000);
            foreach (var transUrlModels in packageUrlModels)
            {
                CsvExport csvExport = new CsvExport(",", false);
                foreach (MyURLModel Url in transUrlModels)
                {
                    csvExport.AddRow();
                    csvExport["转化URL"] = Url.URL;
                    csvExport["转化个数"] = Url.Count;
                    // A null or empty reason is written as the success text. Any other reason is
                    // written as given.
                    csvExport["解析结果"] = String.IsNullOrEmpty(Url.Reason) ? "成功" : Url.Reason;
                }
                if (writeHead)
                {
                    File.WriteAllText(exportFilePath, csvExport.Export(true), System.Text.Encoding.Default);
                    writeHead = false;
                }
                else
                {
                    File.AppendAllText(exportFilePath, csvExport.Export(false), System.Text.Encoding.Default);
                }
            }
        }
    }
}
