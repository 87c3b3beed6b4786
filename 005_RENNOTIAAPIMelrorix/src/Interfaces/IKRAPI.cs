/*
 * Declares the KR operations. Each method takes a single request object and returns a typed
 * response in Response.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.KR;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗皇冠词包服务API
    /// </summary>
    public interface IKRAPI
    {
        Response<GetKRBySeedWordsResponse> GetKRBySeedWords(GetKRBySeedWordsRequest request);

        Response<GetKRFileIdResponse> GetKRFileId(GetKRFileIdRequest request);

        Response<GetKRFileStatusResponse> GetKRFileStatus(GetKRFileStatusRequest request);

        /// <summary>
        /// This overload uses the same request and response as GetKRFileStatus above. It also hands
        /// back an int isGenerated through an out parameter, which any implementation must assign
        /// before it returns.
        /// </summary>
        Response<GetKRFileStatusResponse> GetKRFileStatus(GetKRFileStatusRequest request, out int isGenerated);

        Response<GetKRFilePathResponse> GetKRFilePath(GetKRFilePathRequest request);

        Response<GetKRCustomResponse> GetKRCustom(GetKRCustomRequest request);
    }
}
