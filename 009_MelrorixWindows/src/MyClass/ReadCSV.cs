using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melrorix.Windows.MyClass;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows
{
    /// <summary>
    /// Reads the report files of the report service (CSV, first line the column titles) into report_day rows of one
    /// account. It stands in namespace Melrorix.Windows, where its callers are: they also import RENNOTIA.Bll, whose
    /// ReadCSV only splits lines.
    /// </summary>
    public class ReadCSV : ReadCSVBase
    {
        /// <summary>
        /// Column title -> the field of the row it fills; columns with other titles are skipped.
        /// </summary>
        private static readonly Dictionary<string, Action<MReportDay, string>> columns = new Dictionary<string, Action<MReportDay, string>>
        {
            { "日期", (r, v) => r.RDateTime = Convert.ToDateTime(v) },
            { "账户ID", (r, v) => r.AccountID = MyTools.MyToInt64(v) },
            { "账户", (r, v) => r.AccountName = v },
            { "推广计划ID", (r, v) => r.PlanID = MyTools.MyToInt64(v) },
            { "推广计划名称", (r, v) => r.PlanName = v },
            { "推广组ID", (r, v) => r.GroupID = MyTools.MyToInt64(v) },
            { "推广组名称", (r, v) => r.GroupName = v },
            { "关键词ID", (r, v) => r.KeywordID = MyTools.MyToInt64(v) },
            { "关键词", (r, v) => r.KeywordName = v },
            { "搜索词", (r, v) => r.SearchKey = v },
            { "创意ID", (r, v) => r.IdeaID = MyTools.MyToInt64(v) },
            { "创意标题", (r, v) => r.IdeaTitle = v },
            { "创意描述1", (r, v) => r.IdeaDes1 = v },
            { "创意描述2", (r, v) => r.IdeaDes2 = v },
            { "访问URL", (r, v) => r.IdeaVisitUrl = v },
            { "显示URL", (r, v) => r.IdeaShowUrl = v },
            { "移动访问URL", (r, v) => r.IdeaMobileVisitUrl = v },
            { "移动显示URL", (r, v) => r.IdeaMobileShowUrl = v },
            { "展现量", (r, v) => r.SetRImpression(v) },
            { "点击量", (r, v) => r.SetRClick(v) },
            { "消费", (r, v) => r.SetRCost(v) },
            { "点击率", (r, v) => r.SetRCtr(v) },
            { "平均点击价格", (r, v) => r.SetRCpc(v) },
            { "平均排名", (r, v) => r.SetRAvgRank(v) }
        };

        private static readonly Encoding reportEncoding = Encoding.GetEncoding("GB2312");

        private readonly string accountName;

        public ReadCSV(long accid, string accname)
            : base(accid, accname)
        {
            accountName = accname;
        }

        public List<MReportDay> GetReportAccountDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Account);
        }

        public List<MReportDay> GetReportPlanDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Plan);
        }

        public List<MReportDay> GetReportGroupDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Group);
        }

        public List<MReportDay> GetReportIdeaDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Idea);
        }

        public List<MReportDay> GetReportKeywordDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Keyword);
        }

        public List<MReportDay> GetReportSearchKeyDay(string filename)
        {
            return GetReportDay(filename, reportEncoding, ReportType.Search_Key);
        }

        /// <summary>
        /// One row per data line, each with the report type, this account and a new report_day id.
        /// </summary>
        public List<MReportDay> GetReportDay(string filename, Encoding encoding, ReportType type)
        {
            DBKey key = new DBKey() { Type = DBType.Account, Key = AccountID.ToString() };
            List<MReportDay> rows = new List<MReportDay>();
            string[] lines = File.ReadAllLines(filename, encoding);
            if (lines.Length == 0)
            {
                return rows;
            }
            string[] titles = getReadLine(lines[0]);
            for (int i = 1; i < lines.Length; i++)
            {
                if (string.IsNullOrEmpty(lines[i]))
                {
                    continue;
                }
                string[] values = getReadLine(lines[i]);
                MReportDay row = new MReportDay() { ReportDayuuid = BReportDay.NewUUID(key), RType = (long)type, AccountID = AccountID, AccountName = accountName };
                for (int j = 0; j < titles.Length && j < values.Length; j++)
                {
                    Action<MReportDay, string> fill;
                    if (columns.TryGetValue(titles[j].Trim(), out fill))
                    {
                        fill(row, values[j]);
                    }
                }
                rows.Add(row);
            }
            return rows;
        }

        /// <summary>
        /// The report file as tab-separated text for export; without the materials' properties the ID columns are left out.
        /// </summary>
        public StringBuilder GetPlanReport(string filename, Encoding encoding, bool materialProperty)
        {
            StringBuilder sb = new StringBuilder();
            List<int> kept = null;
            foreach (string line in File.ReadAllLines(filename, encoding))
            {
                string[] values = getReadLine(line);
                if (kept == null)
                {
                    kept = Enumerable.Range(0, values.Length).Where(j => materialProperty || !values[j].EndsWith("ID")).ToList();
                }
                sb.AppendLine(string.Join("\t", kept.Where(j => j < values.Length).Select(j => values[j])));
            }
            return sb;
        }
    }
}
