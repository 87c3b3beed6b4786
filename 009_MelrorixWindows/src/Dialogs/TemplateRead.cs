using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Melrorix.Language;
using RENNOTIA.Bll;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;

namespace Melrorix.Windows.Template
{
    /// <summary>
    /// 账户摘要: writes the chosen plans and groups of an account as one HTML page — the account,
    /// then per plan its settings and a table of its chosen groups with their keywords.
    /// </summary>
    public class Read
    {
        public DBKey TargetDbkey { get; set; }

        public MAccount TargetAccount { get; set; }

        private static string H(object text)
        {
            return WebUtility.HtmlEncode(text == null ? string.Empty : text.ToString());
        }

        public void WriteAccountInfo(string accountUuid, List<string> planuuids, Dictionary<string, List<string>> groupuuids, StreamWriter sw)
        {
            sw.WriteLine("<html><head><meta charset=\"utf-8\"/><title>账户摘要</title></head><body>");
            if (TargetAccount != null)
            {
                sw.WriteLine("<h1>{0}</h1>", H(TargetAccount.AccountName));
                sw.WriteLine("<p>账户预算：{0}</p>", TargetAccount.Budget > 0 ? TargetAccount.Budget.ToString("0.00") : "不限定额度");
            }
            foreach (MPlan plan in BPlan.GetPlanByUuids(TargetDbkey, planuuids))
            {
                sw.WriteLine("<h2>推广计划：{0}</h2>", H(plan.CpcPlanName));
                sw.WriteLine("<p>每日预算：{0}；状态：{1}；推广地域：{2}</p>",
                    plan.Budget > 0 ? plan.Budget.ToString("0.00") : "不限定额度",
                    H(PlanValue.StatusStr(plan.Status, plan.Tag)), H(plan.IsAccountRegions != 0 ? AppSetting.UseAccountRegions : RegionService.GetAreaToString(plan.Regions)));
                List<string> uuids;
                if (!groupuuids.TryGetValue(plan.Planuuid, out uuids) || uuids.Count == 0)
                {
                    continue;
                }
                List<MKeyWord> keywords = BKeyWord.GetKeywordsByGroupUuids(TargetDbkey, uuids.ToArray());
                sw.WriteLine("<table border=\"1\" cellspacing=\"0\"><tr><th>推广组</th><th>出价</th><th>状态</th><th>关键词</th></tr>");
                foreach (MGroup group in BGroup.GetGroupByUuids(TargetDbkey, uuids))
                {
                    string words = string.Join("，", keywords.Where(k => k.Groupuuid == group.Groupuuid).Select(k => H(k.Cpc)).ToArray());
                    sw.WriteLine("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", H(group.GroupName),
                        H(GroupValue.MaxPriceStr(group.MaxPrice)), H(GroupValue.StatusStr(group.Tag, (int)group.Status)), words);
                }
                sw.WriteLine("</table>");
            }
            sw.WriteLine("</body></html>");
        }
    }
}
