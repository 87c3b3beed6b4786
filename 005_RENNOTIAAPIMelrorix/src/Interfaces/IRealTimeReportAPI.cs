/*
 * Declares the real-time report reads, each of which takes a MyAuthHeader. The summary calls
 * select a device through the ReportDevice enum. The graph call uses plain strings and an int
 * instead.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗更新数据服务API
    /// </summary>
    public interface IRealTimeReportAPI
    {
        Response<GetAccountSummaryDataResponse> GetAccountSummaryData(MyAuthHeader aMyAuthHeader, ReportDevice device);

        /// <summary>
        /// 获取计划实时数据
        /// </summary>
        Response<GetCpcPlanSummaryDataResponse[]> GetCpcPlanSummaryData(MyAuthHeader aMyAuthHeader, ReportDevice device);

        /// <summary>
        /// The device here is a string rather than a ReportDevice. The date range is passed as two
        /// strings alongside an int dateType, so any conversion between them is left to the
        /// implementation.
        /// </summary>
        Response<GetAccountGraphDataReportResponse> GetAccountGraphData(MyAuthHeader aMyAuthHeader, string deviceType,
                                                                        int dateType, string startTime, string endTime);
    }
}
