/*
 * Declares two redirect-info lookups, one for a user and one for an agent, and each takes its own
 * request type.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.Redirect;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗哈哈镜服务API
    /// </summary>
    public interface IRedirectAPI
    {
        Response<GetUserRedirectInfoResponse> GetUserRedirectInfo(GetUserRedirectInfoRequest request);

        Response<GetAgentRedirectInfoResponse> GetAgentRedirectInfo(GetAgentRedirectInfoRequest request);
    }
}
