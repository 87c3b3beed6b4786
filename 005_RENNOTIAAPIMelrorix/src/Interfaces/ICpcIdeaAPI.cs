/*
 * Declares the CpcIdea operations in two forms. The first six methods each take one request object
 * and return the matching response type wrapped in Response. The five methods in the second group
 * take a MyAuthHeader and plain arrays instead of a request object. Each of those five returns a
 * response type already used by the first group, so results from either form can be handled with
 * the same code.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CpcIdea;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗CpcIdeaAPI服务
    /// </summary>
    public interface ICpcIdeaAPI
    {
        #region CpcIdeaAPI接口方法

        Response<GetCpcIdeaIdByCpcGrpIdResponse> GetCpcIdeaIdByCpcGrpId(GetCpcIdeaIdByCpcGrpIdRequest request);

        Response<GetCpcIdeaByCpcGrpIdResponse> GetCpcIdeaByCpcGrpId(GetCpcIdeaByCpcGrpIdRequest request);

        Response<GetCpcIdeaByCpcIdeaIdResponse> GetCpcIdeaByCpcIdeaId(GetCpcIdeaByCpcIdeaIdRequest request);

        Response<AddCpcIdeaResponse> AddCpcIdea(AddCpcIdeaRequest request);

        Response<UpdateCpcIdeaResponse> UpdateCpcIdea(UpdateCpcIdeaRequest request);

        Response<DeleteCpcIdeaResponse> DeleteCpcIdea(DeleteCpcIdeaRequest request);

        #endregion

        #region 扩展方法

        Response<AddCpcIdeaResponse> AddIdea(MyAuthHeader authHeader, CpcIdeaType[] cpcIdeaTypes);

        Response<UpdateCpcIdeaResponse> UpdateIdea(MyAuthHeader authHeader, CpcIdeaType[] cpcIdeaTypes);

        Response<DeleteCpcIdeaResponse> DeleteIdea(MyAuthHeader authHeader, long[] cpcIdeaIds);

        /// <summary>
        /// Returns the same DeleteCpcIdeaResponse type as DeleteIdea, but it is a separate member,
        /// and its parameter is named ideaIds rather than cpcIdeaIds.
        /// </summary>
        Response<DeleteCpcIdeaResponse> DeleteIdeaShadow(MyAuthHeader authHeader, long[] ideaIds);

        /// <summary>
        /// This overload shares its name and result type with the request-object version above, and
        /// it adds an int getTemp alongside the ids.
        /// </summary>
        Response<GetCpcIdeaByCpcIdeaIdResponse> GetCpcIdeaByCpcIdeaId(MyAuthHeader authHeader, long[] ideaIds, int getTemp);

        #endregion
    }
}
