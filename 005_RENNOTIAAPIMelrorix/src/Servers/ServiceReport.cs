/*
 * Drives the report SOAP service in three steps that callers run in order: request a report id,
 * poll its state until it is generated, then fetch its path. Each step builds a fresh proxy via
 * GetReportService, with an auth header converted from MyAuthHeader, and calls one remote method.
 * It returns the proxy's response header as a MyResHeader, while the step's data comes back
 * through a ref parameter. Any exception during a step is logged at Debug level and becomes a null
 * return, so null means either a thrown error or a missing response header.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.ReportService;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 报表服务端
    /// </summary>
    public class ServiceReport : ServiceBase
    {
        /// <summary>
        /// Gives null when ValidationAuthHeader fails, and GetReportService puts that null on the
        /// proxy. Credentials and token are copied from the header as left by the by-ref
        /// validation, and adType from GetAdTypeValue.
        /// </summary>
        private AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            if (!this.ValidationAuthHeader(ref aMyAuthHeader))
            {
                return null;
            }

            int aType = this.GetAdTypeValue();

            AuthHeader header = new AuthHeader();
            header.agentusername = aMyAuthHeader.AgentName;
            header.agentpassword = aMyAuthHeader.AgentPassword;
            header.username = aMyAuthHeader.UserName;
            header.password = aMyAuthHeader.UserPassword;
            header.token = aMyAuthHeader.token;
            header.adType = aType;
            return header;
        }

        /// <summary>
        /// Must follow the remote call whose response header it reads. No header gives null, and a
        /// null failures array returns early without setting IsFail. Otherwise each failure is
        /// logged and copied, and IsFail is set from the count: three failures give true, an empty
        /// array gives false.
        /// </summary>
        public MyResHeader GetMyResHeader(ReportService.ReportService reportService)
        {
            if (reportService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取账户信息结束 aResHeader is Null");
                return null;
            }

            MyResHeader myResHeader = new MyResHeader();
            myResHeader.desc = reportService.ResHeaderValue.desc;
            myResHeader.oprs = reportService.ResHeaderValue.oprs;
            myResHeader.oprtime = reportService.ResHeaderValue.oprtime;
            myResHeader.quota = reportService.ResHeaderValue.quota;
            myResHeader.rquota = reportService.ResHeaderValue.rquota;
            myResHeader.status = reportService.ResHeaderValue.status;

            if (reportService.ResHeaderValue.failures == null)
            {
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", myResHeader.status.ToString()));
                return myResHeader;
            }

            myResHeader.failures = new List<MyFailure>();
            MyFailure myFailure;
            foreach (ReportService.Failure failure in reportService.ResHeaderValue.failures)
            {
                myFailure = new MyFailure();
                myFailure.code = failure.code;
                myFailure.content = failure.content;
                myFailure.message = failure.message;
                myFailure.position = failure.position;
                myResHeader.failures.Add(myFailure);
                MyLog.APIMelrorix.Print.Debug(string.Format("请求返回的错误信息 {0}", myFailure.ToString()));
            }
            myResHeader.IsFail = (myResHeader.failures.Count > 0);
            return myResHeader;
        }

        private ReportService.ReportService GetReportService(MyAuthHeader aMyAuthHeader)
        {
            ReportService.ReportService report = new ReportService.ReportService();
            report.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return report;
        }

        /// <summary>
        /// 获取报表Id
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="reportType"></param>
        /// <param name="reportId"></param>
        /// <returns></returns>
        public MyResHeader GetReportId(MyAuthHeader authHeader, ReportRequestType reportType, ref string reportId)
        {
            try
            {
                ReportService.ReportService report = GetReportService(authHeader);
                // If getReportId throws, reportId keeps the value the caller passed in, since the
                // assignment never happens.
                reportId = report.getReportId(reportType);
                return GetMyResHeader(report);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Debug(ex); 
                return null;
            }
        }

        /// <summary>
        /// 获取报表状态
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="reportId"></param>
        /// <param name="isGenerated"></param>
        /// <returns></returns>
        public MyResHeader GetReportStatus(MyAuthHeader authHeader, string reportId, ref int isGenerated)
        {
            try
            {
                ReportService.ReportService report = GetReportService(authHeader);
                // isGenerated is a ref parameter used as the out argument, so it is overwritten
                // only when getReportState returns; after an exception it keeps the caller's
                // value.
                bool isExist;
                report.getReportState(reportId, out isGenerated, out isExist);
                return GetMyResHeader(report);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Debug(ex);
                return null;
            }
        }

        /// <summary>
        /// 获取报表路径
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="reportId">报表Id</param>
        /// <param name="reportPath">报表路径</param>
        /// <returns></returns>
        public MyResHeader GetReportPath(MyAuthHeader authHeader, string reportId, ref string reportPath)
        {
            try
            {
                ReportService.ReportService report = GetReportService(authHeader);
                // Same try/catch shape as the other steps: a failure here leaves reportPath
                // untouched and returns null.
                reportPath = report.getReportPath(reportId);
                return GetMyResHeader(report);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Debug(ex);
                return null;
            }
        }
    }
}
