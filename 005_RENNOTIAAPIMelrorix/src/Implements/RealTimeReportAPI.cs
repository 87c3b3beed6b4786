/*
 * Requests real-time report data for the account named in a MyAuthHeader, building each request
 * inline and posting it through IAPIService. The two summary calls stamp the body with the current
 * local time as text plus the device as an int. The graph call instead passes the caller's own
 * device string, date type and time range.
 */
using System;
using RENNOTIA.API.Melrorix.Request;
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class RealTimeReportAPI : IRealTimeReportAPI
    {
        private IAPIService api;
        private ILogService log;

        public RealTimeReportAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        /// <summary>
        /// The device, date type and time strings go to the body constructor unchecked and in the
        /// order given.
        /// </summary>
        public Response<GetAccountGraphDataReportResponse> GetAccountGraphData(MyAuthHeader aMyAuthHeader, string deviceType, int dateType, string startTime, string endTime)
        {
            return this.api.Post<GetAccountGraphDataReportResponse>(new GetAccountGraphDataReportRequest() { header = aMyAuthHeader.ConvertRequestHeader(), body = new AccountGraphDataReportBody(deviceType, dateType, startTime, endTime) });
        }

        public Response<GetAccountSummaryDataResponse> GetAccountSummaryData(MyAuthHeader aMyAuthHeader, ReportDevice device)
        {
            // The time is taken from DateTime.Now and formatted as year-month-day then 24-hour
            // time to the second, so it follows the machine's local clock and time zone.
            return this.api.Post<GetAccountSummaryDataResponse>(new GetAccountSummaryDataRequest() { header = aMyAuthHeader.ConvertRequestHeader(), body = new RealTimeReportBody(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (int)device) });
        }

        public Response<GetCpcPlanSummaryDataResponse[]> GetCpcPlanSummaryData(MyAuthHeader aMyAuthHeader, ReportDevice device)
        {
            // Unlike the other calls here, the response data is typed as an array of
            // GetCpcPlanSummaryDataResponse.
            return this.api.Post<GetCpcPlanSummaryDataResponse[]>(new GetCpcPlanSummaryDataRequest() { header = aMyAuthHeader.ConvertRequestHeader(), body = new RealTimeReportBody(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), (int)device) });
        }
    }
}
