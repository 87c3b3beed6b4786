/*
 * Wraps two redirect information endpoints, one for users and one for agents. Each posts the
 * caller's prepared request through IAPIService and returns the Response unchanged.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.Redirect;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class RedirectAPI : IRedirectAPI
    {
        private IAPIService api;
        private ILogService log;

        public RedirectAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        /// <summary>
        /// The request must already carry its header and body, because nothing is added here.
        /// </summary>
        public Response<GetUserRedirectInfoResponse> GetUserRedirectInfo(GetUserRedirectInfoRequest request)
        {
            return this.api.Post<GetUserRedirectInfoResponse>(request);
        }
        public Response<GetAgentRedirectInfoResponse> GetAgentRedirectInfo(GetAgentRedirectInfoRequest request)
        {
            return this.api.Post<GetAgentRedirectInfoResponse>(request);
        }
    }
}
