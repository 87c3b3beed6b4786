using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.ColorTag;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface IColorTagAPI
    {
        global::Melrorix.Framework.Response<GetUserColorTagInfoResponse> GetUserColorTagInfo(GetUserColorTagInfoRequest request);
    }
}
