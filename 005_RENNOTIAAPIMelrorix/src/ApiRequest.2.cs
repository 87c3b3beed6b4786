/*
 * Wraps an arbitrary request body together with an ApiAuthHeader built from a MyAuthHeader. The
 * conversion copies the names, the role-computed passwords and the token. It fixes adType at 2
 * whatever the header's AdType is, unlike MyAuthHeader.ConvertRequestHeader, which sends 1 for
 * non-PC types.
 */
namespace RENNOTIA.API.Melrorix
{
    using System.Xml.Serialization;   

    public class ApiRequest
    {
        public object body
        {
            get;
            set;
        }

        public ApiAuthHeader header
        {
            get;
            set;
        }

        public ApiRequest(MyAuthHeader header, object body)
        {
            this.body = body;
            this.header = ConvertAuthHeader(header);
        }

        private ApiAuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            ApiAuthHeader apiHeader = new ApiAuthHeader();
            // Reading AgentPassword, and UserPassword below, can each trigger an HTTP key fetch,
            // depending on the role.
            apiHeader.agentusername = aMyAuthHeader.AgentName;
            apiHeader.agentpassword = aMyAuthHeader.AgentPassword;
            apiHeader.username = aMyAuthHeader.UserName;
            apiHeader.password = aMyAuthHeader.UserPassword;
            apiHeader.token = aMyAuthHeader.token;
            apiHeader.adType = 2;
            return apiHeader;
        }
    }
}
