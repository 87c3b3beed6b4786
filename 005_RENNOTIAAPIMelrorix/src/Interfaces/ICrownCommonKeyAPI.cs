/*
 * Declares the CrownCommonKey operations. Five request-object methods return their matching
 * responses in Response. Four methods take a MyAuthHeader together with a DeviceType from the
 * MelrorixEnum namespace. Those four are named AddIdea, UpdateIdea, DeleteIdea and
 * DeleteShadowIdea, yet they take CrownCommonKeyType arrays or ids and return CrownCommonKey
 * response types. An implementation of both this interface and ICpcIdeaAPI would need to tell the
 * AddIdea, UpdateIdea and DeleteIdea members apart by their parameter lists.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.CrownCommonKey;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 搜狗皇冠体验版推广词服务API
    /// </summary>
    public interface ICrownCommonKeyAPI
    {
        #region CrownCommonKeyAPI接口方法

        Response<GetCrownCommonKeyByGrpIdResponse> GetCrownCommonKeyByGrpId(GetCrownCommonKeyByGrpIdRequest request);

        Response<GetCrownCommonKeyByIdResponse> GetCrownCommonKeyById(GetCrownCommonKeyByIdRequest request);

        Response<AddCrownCommonKeyResponse> AddCrownCommonKey(AddCrownCommonKeyRequest request);

        Response<UpdateCrownCommonKeyResponse> UpdateCrownCommonKey(UpdateCrownCommonKeyRequest request);

        Response<DeleteCrownCommonKeyResponse> DeleteCrownCommonKey(DeleteCrownCommonKeyRequest request);

        #endregion

        #region 扩展方法

        /// <summary>
        /// Every method in this group takes a DeviceType in addition to the header. No
        /// request-object method in this interface has that parameter.
        /// </summary>
        Response<AddCrownCommonKeyResponse> AddIdea(MyAuthHeader authHeader, CrownCommonKeyType[] crownCommonKeyTypes,
                                                    DeviceType deviceType);

        Response<UpdateCrownCommonKeyResponse> UpdateIdea(MyAuthHeader authHeader,
                                                          CrownCommonKeyType[] crownCommonKeyTypes, DeviceType deviceType);

        Response<DeleteCrownCommonKeyResponse> DeleteIdea(MyAuthHeader authHeader, long[] crownCommonKeyIds,
                                                          DeviceType deviceType);

        /// <summary>
        /// This returns the same DeleteCrownCommonKeyResponse type as DeleteIdea, but it takes ids
        /// named ideaIds.
        /// </summary>
        Response<DeleteCrownCommonKeyResponse> DeleteShadowIdea(MyAuthHeader authHeader, long[] ideaIds, DeviceType deviceType);

        #endregion
    }
}
