/*
 * Pairs a request body with an ApiAuthHeader built from a MyAuthHeader at construction. Because
 * the conversion reads UserPassword and AgentPassword, building an ApiRequest can issue HTTP key
 * requests, depending on the role; adType is always set to 2.
 */
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix
{
    public class ApiRequest
    {
        public ApiRequest(MyAuthHeader header, object body)
        {
            this.body = body;
            this.header = ConvertAuthHeader(header);
        }

        public object body { get; set; }
        public ApiAuthHeader header { get; set; }

        private ApiAuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            ApiAuthHeader mApiAuthHeader = new ApiAuthHeader();
            mApiAuthHeader.agentusername = aMyAuthHeader.AgentName;
            mApiAuthHeader.agentpassword = aMyAuthHeader.AgentPassword;
            mApiAuthHeader.username = aMyAuthHeader.UserName;
            mApiAuthHeader.password = aMyAuthHeader.UserPassword;
            mApiAuthHeader.token = aMyAuthHeader.token;
            mApiAuthHeader.adType = 2;
            return mApiAuthHeader;
        }
    }
}
