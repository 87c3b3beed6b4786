/*
 * Wraps the two page preview endpoints, desktop and mobile, as posts through IAPIService. Each
 * returns the Response unchanged, and the caller supplies a request whose header and body are
 * already set.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.PagePreview;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class PagePreviewAPI : IPagePreviewAPI
    {
        private IAPIService api;
        private ILogService log;

        public PagePreviewAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        public Response<GetPagePreviewResponse> GetPagePreview(GetPagePreviewRequest request)
        {
            return this.api.Post<GetPagePreviewResponse>(request);
        }
        /// <summary>
        /// Follows the same pattern as GetPagePreview but uses the mobile request and response
        /// types.
        /// </summary>
        public Response<GetMobilePagePreviewResponse> GetMobilePagePreview(GetMobilePagePreviewRequest request)
        {
            return this.api.Post<GetMobilePagePreviewResponse>(request);
        }
    }
}
