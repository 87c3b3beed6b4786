using System.Collections.Generic;
using System.Text;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// The report reader the main window picks for a tab: reads that tab's report type from a report file (ReadCSV)
    /// and saves the rows in the account's report_day table.
    /// </summary>
    abstract class ResolveReport : IResolveReport
    {
        private readonly ReadCSV reader;
        private readonly long accountId;
        private readonly ReportType type;

        protected ResolveReport(long accountId, string accountName, ReportType type)
        {
            this.reader = new ReadCSV(accountId, accountName);
            this.accountId = accountId;
            this.type = type;
        }

        public List<MReportDay> GetReportContent(string filename, Encoding encoding)
        {
            return reader.GetReportDay(filename, encoding, type);
        }

        public void SaveReport(List<MReportDay> report)
        {
            BReportDay.InsertBoolean(new DBKey() { Type = DBType.Account, Key = accountId.ToString() }, report);
        }
    }

    class ResolveAccountReport : ResolveReport
    {
        public ResolveAccountReport(long accountId, string accountName) : base(accountId, accountName, ReportType.Account) { }
    }

    class ResolvePlanReport : ResolveReport
    {
        public ResolvePlanReport(long accountId, string accountName) : base(accountId, accountName, ReportType.Plan) { }
    }

    class ResolveGroupReport : ResolveReport
    {
        public ResolveGroupReport(long accountId, string accountName) : base(accountId, accountName, ReportType.Group) { }
    }

    class ResolveKeywordReport : ResolveReport
    {
        public ResolveKeywordReport(long accountId, string accountName) : base(accountId, accountName, ReportType.Keyword) { }
    }

    class ResolveIdeaReport : ResolveReport
    {
        public ResolveIdeaReport(long accountId, string accountName) : base(accountId, accountName, ReportType.Idea) { }
    }
}
