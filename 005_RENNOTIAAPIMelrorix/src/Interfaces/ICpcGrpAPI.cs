using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcGrp;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface ICpcGrpAPI
    {
        Response<AddCpcGrpResonse> AddGroup(MyAuthHeader authHeader, CpcGrpType[] cpcGrpTypes);

        Response<DeleteCpcGrpResponse> DeleteGroup(MyAuthHeader authHeader, long[] cpcGrpIds);

        Response<GetCpcGrpByCpcGrpIdResponse> GetCpcGrpByCpcGrpId(GetCpcGrpByCpcGrpIdRequest request);

        Response<UpdateCpcGrpResponse> UpdateGroup(MyAuthHeader authHeader, CpcGrpType[] cpcGrpTypes);
    }
}
