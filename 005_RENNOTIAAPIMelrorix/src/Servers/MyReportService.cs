using System.IO;
using System.Net;
using System.Threading;
using RENNOTIA.API.Melrorix.ReportService;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 报表下载: asks the report service for a report, waits until it is made and saves it.
    /// </summary>
    public class MyReportService
    {
        private readonly MyAuthHeader authHeader;

        public MyReportService(MUser user)
        {
            this.authHeader = new MyAuthHeader(user);
        }

        /// <summary>
        /// The report request of one report type: daily rows (unit of time 1) of the objects in ids (all of the
        /// account when null) on the device's platform, as a GZip file (format 1). The numbers are the service's
        /// codes, as MyAccountReport sends them (statRange 2, plan report 2).
        /// </summary>
        public ReportRequestType GetReportType(long[] ids, RENNOTIA.Model.MelrorixEnum.ReportType reportType, DateTimePair dateRange, RENNOTIA.Model.MelrorixEnum.ReportDevice device)
        {
            return new ReportRequestType
            {
                performanceData = new string[] { "cost", "cpc", "click", "impression", "ctr" },
                startDate = dateRange.BeginDate,
                endDate = dateRange.EndDate,
                idOnly = false,
                idOnlySpecified = true,
                format = 1,
                formatSpecified = true,
                reportType = reportTypeCodes[reportType],
                statIds = ids,
                statRange = 2,
                statRangeSpecified = true,
                unitOfTime = 1,
                unitOfTimeSpecified = true,
                platform = (int)device
            };
        }

        private static readonly System.Collections.Generic.Dictionary<RENNOTIA.Model.MelrorixEnum.ReportType, int> reportTypeCodes = new System.Collections.Generic.Dictionary<RENNOTIA.Model.MelrorixEnum.ReportType, int>
        {
            { RENNOTIA.Model.MelrorixEnum.ReportType.Account, 1 }, { RENNOTIA.Model.MelrorixEnum.ReportType.Plan, 2 }, { RENNOTIA.Model.MelrorixEnum.ReportType.Group, 3 },
            { RENNOTIA.Model.MelrorixEnum.ReportType.Keyword, 4 }, { RENNOTIA.Model.MelrorixEnum.ReportType.Idea, 5 }, { RENNOTIA.Model.MelrorixEnum.ReportType.Search_Key, 6 }
        };

        /// <summary>
        /// Returns the report's download address, or an empty string when the service fails;
        /// fileName gets the report id.
        /// </summary>
        public string GetReportFilePath(ReportRequestType request, ref string fileName)
        {
            ServiceReport service = new ServiceReport();
            string reportId = string.Empty;
            MyResHeader header = service.GetReportId(authHeader, request, ref reportId);
            if (header == null || header.IsFail || string.IsNullOrEmpty(reportId))
            {
                return string.Empty;
            }
            int isGenerated = 0;
            while (isGenerated == 0)
            {
                header = service.GetReportStatus(authHeader, reportId, ref isGenerated);
                if (header == null || header.IsFail)
                {
                    return string.Empty;
                }
                if (isGenerated == 0)
                {
                    Thread.Sleep(1000);
                }
            }
            string reportPath = string.Empty;
            header = service.GetReportPath(authHeader, reportId, ref reportPath);
            if (header == null || header.IsFail)
            {
                return string.Empty;
            }
            fileName = reportId;
            return reportPath;
        }

        /// <summary>
        /// Downloads the report into the temp folder (folder) and returns the local file.
        /// </summary>
        public string SaveReportFile(string filePath, string fileName, out string folder)
        {
            folder = Path.Combine(Path.GetTempPath(), "RalveDor", "report");
            Directory.CreateDirectory(folder);
            string localFile = Path.Combine(folder, fileName + ".gz");
            using (WebClient webClient = new WebClient())
            {
                webClient.DownloadFile(filePath, localFile);
            }
            return localFile;
        }
    }
}
