/*
 * Declares page guide queries and confirmations. Each one comes in a request-object form and a
 * form built from a MyAuthHeader plus a position string or a string array of types.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗页面指导服务API
    /// </summary>
    public interface IPageGuideAPI
    {
        Response<QueryPageGuideType[]> QueryPageGuide(QueryPageGuideRequest request);

        Response<ConfirmPageGuideResponse> ConfirmPageGuide(ConfirmPageGuideRequest request);

        /// <summary>
        /// 获取主页引导指示
        /// </summary>
        Response<QueryPageGuideType[]> GetQueryPageGuide(MyAuthHeader authHeader, string position);

        /// <summary>
        /// This returns the same ConfirmPageGuideResponse as ConfirmPageGuide, but it takes a
        /// header and a string array of types instead of a ConfirmPageGuideRequest.
        /// </summary>
        Response<ConfirmPageGuideResponse> GetConfirmPageGuide(MyAuthHeader authHeader, string[] types);
    }
}
