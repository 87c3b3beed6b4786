using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcExtraIdea;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface ICpcExtraIdeaAPI
    {
        Response<CpcExIdeaType[]> AddIdea(MyAuthHeader authHeader, CpcExIdeaType[] cpcExIdeaType);

        Response<DeleteExtraIdeaResponse> DeleteIdea(MyAuthHeader authHeader, long[] ideaIds);

        Response<CpcExIdeaType[]> UpdateIdea(MyAuthHeader authHeader, CpcExIdeaType[] cpcExIdeaType);
    }
}
