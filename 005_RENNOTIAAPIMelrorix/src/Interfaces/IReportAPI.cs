/*
 * Declares the report calls. Three overloads pass their main results back through ref parameters,
 * a string report id, an int isGenerated and a string report path, alongside the Response.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.Report;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗报表相关服务
    /// </summary>
    public interface IReportAPI
    {
        /// <summary>
        /// Because reportId is ref, the caller must initialise the variable before the call, and
        /// the implementation may overwrite it.
        /// </summary>
        Response<GetReportIdResponse> GetReportId(MyAuthHeader header, ReportRequestType rType, ref string reportId);

        Response<GetReportStateResponse> GetReportState(GetReportStateRequest request);

        /// <summary>
        /// isGenerated is ref as well, so the caller supplies a starting value that the
        /// implementation can replace.
        /// </summary>
        Response<GetReportStateResponse> GetReportState(MyAuthHeader header, string reportId, ref int isGenerated);

        /// <summary>
        /// 获取报表下载URL
        /// </summary>
        Response<GetReportPathResponse> GetReportPath(MyAuthHeader header, string reportId, ref string reportPath);
    }
}
