using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.Cpc;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface ICpcAPI
    {
        Response<AddCpcResponse> AddCpc(MyAuthHeader authHeader, CpcType[] cpcTypes);

        Response<DeleteCpcResponse> DeleteCpc(MyAuthHeader authHeader, long[] cpcIds);

        Response<GetCpcByCpcIdResponse> GetCpcByCpcId(MyAuthHeader authHeader, long[] ideaIds, int getTemp, ref CpcType[] cpcs);

        double GetDoubleOpt(CpcType cpc, string key);

        int GetIntOpt(CpcType cpc, string key);

        string GetStringOpt(CpcType cpc, string key);

        Response<UpdateCpcResponse> UpdateCpc(MyAuthHeader authHeader, CpcType[] cpcTypes);
    }
}
