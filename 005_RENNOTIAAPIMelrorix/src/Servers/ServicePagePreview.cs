/*
 * Fetches ad page previews, for PC and for mobile, from the page-preview SOAP service through its
 * generated proxy. Each public call builds a query request and creates a fresh proxy, whose auth
 * header GetPageService converts from MyAuthHeader. It runs one remote method and then turns the
 * proxy's response header into a MyResHeader. The preview itself comes back as a string through an
 * out parameter, separate from the status header.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.PagePreviewService;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 广告页面预览
    /// </summary>
    public class ServicePagePreview : ServiceBase
    {
        /// <summary>
        /// Yields null when ValidationAuthHeader fails, and GetPageService stores that null on the
        /// proxy unchanged. Because the header goes in by ref, the copied credentials and token
        /// come from the header as it stands after validation. adType is read from GetAdTypeValue.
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
        /// A null response header gives a null result, so callers must null-check. With no failures
        /// array it returns early and IsFail is never assigned. With an array, each entry becomes a
        /// MyFailure logged at Debug, and IsFail is true once one or more were copied: two failures
        /// give true, zero give false.
        /// </summary>
        public MyResHeader GetMyResHeader(PagePreviewService.PagePreviewService pageService)
        {
            if (pageService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取账户信息结束 aResHeader is Null");
                return null;
            }
            MyResHeader myResHeader = new MyResHeader();
            myResHeader.desc = pageService.ResHeaderValue.desc;
            myResHeader.oprs = pageService.ResHeaderValue.oprs;
            myResHeader.oprtime = pageService.ResHeaderValue.oprtime;
            myResHeader.quota = pageService.ResHeaderValue.quota;
            myResHeader.rquota = pageService.ResHeaderValue.rquota;
            myResHeader.status = pageService.ResHeaderValue.status;

            if (pageService.ResHeaderValue.failures == null)
            {
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", myResHeader.status.ToString()));
                return myResHeader;
            }

            myResHeader.failures = new List<MyFailure>();
            MyFailure myFailure;
            foreach (PagePreviewService.Failure failure in pageService.ResHeaderValue.failures)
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

        /// <summary>
        /// 获取服务器
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <returns></returns>
        private PagePreviewService.PagePreviewService GetPageService(MyAuthHeader aMyAuthHeader)
        {
            // A new proxy per call means each response header belongs to that call alone.
            PagePreviewService.PagePreviewService pageService = new PagePreviewService.PagePreviewService();
            pageService.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return pageService;
        }

        /// <summary>
        /// 获取PC页面预览图片
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="key">页面预览key</param>
        /// <param name="province">省份</param>
        /// <param name="city">城市</param>
        /// <param name="page"></param>
        /// <param name="result">pc页面预览</param>
        /// <returns></returns>
        public MyResHeader GetPagePreview(MyAuthHeader authHeader, string key, string province, string city, int page, out string result)
        {
            // pageSpecified must be true for the XML serializer to emit page; without it the page
            // number is left out of the request.
            adQueryRequest aRequest = new adQueryRequest();
            aRequest.adKey = key;
            aRequest.province = province;
            aRequest.city = city;
            aRequest.page = page;
            aRequest.pageSpecified = true;

            PagePreviewService.PagePreviewService pageService = GetPageService(authHeader);
            // result is assigned before GetMyResHeader runs, so it is set even when the header
            // reports failures.
            result = pageService.getPagePreview(aRequest);
            return GetMyResHeader(pageService);
        }

        /// <summary>
        /// 获取移动端广告页面预览页面
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="key">页面预览key</param>
        /// <param name="province">省份</param>
        /// <param name="city">城市</param>
        /// <param name="page"></param>
        /// <param name="result">移动端页面预览</param>
        /// <returns></returns>
        public MyResHeader GetMobilePagePreview(MyAuthHeader authHeader, string key, string province, string city, int page, out string result)
        {
            // Same request as the PC preview; only the remote method differs.
            adQueryRequest aRequest = new adQueryRequest();
            aRequest.adKey = key;
            aRequest.province = province;
            aRequest.city = city;
            aRequest.page = page;
            aRequest.pageSpecified = true;

            PagePreviewService.PagePreviewService pageService = GetPageService(authHeader);
            result = pageService.getMobilePagePreview(aRequest);
            return GetMyResHeader(pageService);
        }
    }
}
