/*
 * Wraps the report service: GetReportId asks for a report, GetReportState reports whether it has
 * been generated, and GetReportPath returns where it can be fetched. The header-based overloads
 * build each request from a MyAuthHeader and post it through IAPIService. Each one hands one field
 * of the reply back through a ref parameter and also returns the full response. The id written by
 * GetReportId is the value the other two methods send as reportId.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.Report;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class ReportAPI : IReportAPI
    {
        IAPIService api;
        ILogService log;

        public ReportAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        //请求报告Id接口
        /// <summary>
        /// 请求报告Id
        /// </summary>
        /// <param name="header"></param>
        /// <param name="rType"></param>
        /// <param name="reportId">拖过引用返回创建的报告ID</param>
        /// <returns></returns>
        public Response<GetReportIdResponse> GetReportId(MyAuthHeader header, ReportRequestType rType, ref string reportId)
        {
            // Each ReportRequestType field is copied one by one into the body. A field added to
            // ReportRequestType is not sent until it is also copied here.
            var res = api.Post<GetReportIdResponse>
                (new GetReportIdRequest
                {
                    header = header.ConvertRequestHeader(),
                    body = new GetReportIdRequestType
                    {
                        performanceData = rType.performanceData,
                        startDate = rType.startDate,
                        endDate = rType.endDate,
                        idOnly = rType.idOnly,
                        format = rType.format,
                        reportType = rType.reportType,
                        statIds = rType.statIds,
                        statRange = rType.statRange,
                        unitOfTime = rType.unitOfTime,
                        platform = rType.platform
                    }
                });
            // Because this is ref and not out, the caller must initialise reportId, and it is
            // overwritten from res.data on every call.
            reportId = res.data.reportId;
            return res;
        }

        /// <summary>
        /// 根据request获取报告生成状态（报告Id）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetReportStateResponse> GetReportState(GetReportStateRequest request)
        {
            return api.Post<GetReportStateResponse>(request);
        }

        //请求查看报告生成状态
        /// <summary>
        /// 请求查看报告生成状态
        /// </summary>
        /// <param name="header">头部</param>
        /// <param name="reportId">报告Id</param>
        /// <param name="isGenerated">拖过引用返回报告生成状态</param>
        /// <returns></returns>
        public Response<GetReportStateResponse> GetReportState(MyAuthHeader header, string reportId, ref int isGenerated)
        {
            var res = api.Post<GetReportStateResponse>
                (new GetReportStateRequest
                {
                    header = header.ConvertRequestHeader(),
                    body = new GetReportStateRequestType
                    {
                        reportId = reportId
                    }
                });
            // isGenerated is taken from the reply as it is. No waiting or retry happens here, so a
            // caller that needs the finished report calls again.
            isGenerated = res.data.isGenerated;
            return res;
        }

        //请求报告具体地址
        /// <summary>
        /// 请求报告具体地址
        /// </summary>
        /// <param name="header">头部</param>
        /// <param name="reportId">报告Id</param>
        /// <param name="reportPath">通过引用返回报告地址</param>
        /// <returns></returns>
        public Response<GetReportPathResponse> GetReportPath(MyAuthHeader header, string reportId, ref string reportPath)
        {
            var res = api.Post<GetReportPathResponse>
                (new GetReportPathRequest
                {
                    header = header.ConvertRequestHeader(),
                    body = new GetReportPathRequestType
                    {
                        reportId = reportId
                    }
                });
            // Only reportPath is returned by reference; fetching the report at that path is left
            // to the caller.
            reportPath = res.data.reportPath;
            return res;
        }
    }
}
