/*
 * Declares the CrownList operations. Five request-object methods return their matching responses
 * in Response. Four more methods take a MyAuthHeader, arrays or ids, and a DeviceType. Three of
 * those reuse the names AddCrownList, UpdateCrownList and DeleteCrownList as overloads, so a call
 * resolves to one form or the other only by its argument list.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CrownList;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗皇冠计划创意服务API
    /// </summary>
    public interface ICrownListAPI
    {
        #region 搜狗皇冠计划创意服务API接口方法

        Response<GetCrownListByGrpIdResponse> GetCrownListByGrpId(GetCrownListByGrpIdRequest request);

        Response<GetCrownListByIdResponse> GetCrownListById(GetCrownListByIdRequest request);

        Response<AddCrownListResponse> AddCrownList(AddCrownListRequest request);

        Response<UpdateCrownListResponse> UpdateCrownList(UpdateCrownListRequest request);

        Response<DeleteCrownListResponse> DeleteCrownList(DeleteCrownListRequest request);

        #endregion

        #region 扩展方法

        /// <summary>
        /// This overload differs from the request-object AddCrownList only in its parameters: a
        /// header, a CrownListType array and a DeviceType. It returns the same
        /// AddCrownListResponse.
        /// </summary>
        Response<AddCrownListResponse> AddCrownList(MyAuthHeader authHeader, CrownListType[] crownListTypes,
                                                    DeviceType deviceType);

        Response<UpdateCrownListResponse> UpdateCrownList(MyAuthHeader authHeader, CrownListType[] crownListTypes,
                                                          DeviceType deviceType);

        Response<DeleteCrownListResponse> DeleteCrownList(MyAuthHeader authHeader, long[] crownListIds,
                                                          DeviceType deviceType);

        /// <summary>
        /// This returns the same DeleteCrownListResponse type as DeleteCrownList, but it takes ids
        /// named ideaIds.
        /// </summary>
        Response<DeleteCrownListResponse> DeleteShadowCrownList(MyAuthHeader authHeader, long[] ideaIds,
                                                                DeviceType deviceType);

        #endregion
    }
}
