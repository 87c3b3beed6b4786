/*
 * Declares two page preview calls, one ordinary and one mobile, and each takes its own request
 * type.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.PagePreview;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗页面预览服务API
    /// </summary>
    public interface IPagePreviewAPI
    {
        Response<GetPagePreviewResponse> GetPagePreview(GetPagePreviewRequest request);

        Response<GetMobilePagePreviewResponse> GetMobilePagePreview(GetMobilePagePreviewRequest request);
    }
}
