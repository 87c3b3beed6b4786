/*
 * Declares the SuperCrown operations. Five request-object methods return their matching responses
 * in Response. Five more methods take a MyAuthHeader and arrays or ids. Four of those are named
 * AddIdea, UpdateIdea, DeleteIdea and DeleteShadowIdea, but they work on CpcSuperCrownType values
 * and return SuperCrown response types. Each method in the second group returns a response type
 * that the first group also uses.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.SuperCrown;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface ISuperCrownAPI
    {
        #region 搜狗皇冠计划创意服务API接口方法

        Response<GetSuperCrownByCpcGrpIdResponse> GetSuperCrownByCpcGrpId(GetSuperCrownByCpcGrpIdRequest request);

        Response<GetSuperCrownByScIdResponse> GetSuperCrownByScId(GetSuperCrownByScIdRequest request);

        Response<AddSuperCrownResponse> AddSuperCrown(AddSuperCrownRequest request);

        Response<UpdateSuperCrownResponse> UpdateSuperCrown(UpdateSuperCrownRequest request);

        Response<DeleteSuperCrownResponse> DeleteSuperCrown(DeleteSuperCrownRequest request);

        #endregion

        #region 扩展方法

        Response<AddSuperCrownResponse> AddIdea(MyAuthHeader authHeader,CpcSuperCrownType[] superCrownTypes);

        Response<UpdateSuperCrownResponse> UpdateIdea(MyAuthHeader authHeader, CpcSuperCrownType[] superCrownTypes);

        /// <summary>
        /// This takes ids named superCrownIds and returns DeleteSuperCrownResponse, the same type
        /// as DeleteShadowIdea below.
        /// </summary>
        Response<DeleteSuperCrownResponse> DeleteIdea(MyAuthHeader authHeader, long[] superCrownIds);

        Response<DeleteSuperCrownResponse> DeleteShadowIdea(MyAuthHeader authHeader, long[] ideaIds);

        /// <summary>
        /// Despite its name, this method takes cpcGrpIds plus an int getTemp. It returns the
        /// GetSuperCrownByCpcGrpIdResponse type, which belongs to the lookup by group id.
        /// </summary>
        Response<GetSuperCrownByCpcGrpIdResponse> GetCpcSupercrownideaByCpcSupercrownideaId(MyAuthHeader authHeader,
                                                                                            long[] cpcGrpIds, int getTemp);

        #endregion
    }
}
