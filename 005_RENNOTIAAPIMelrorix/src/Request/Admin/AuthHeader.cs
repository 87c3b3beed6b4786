/*
 * Serializable credential header for the admin calls, holding agent and user logins, a token, an
 * API user type and an optional adType. The remaining members are flags and strings named after
 * SOAP header attributes.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Admin
{
[Serializable]
    public class AuthHeader
    {
        public string agentusername{ set; get; }
        public string agentpassword{ set; get; }
        public string username{ set; get; }
        public string password{ set; get; }
        public string token{ set; get; }
        public string apiusertype{ set; get; }
        public Nullable<int> adType{ set; get; }
        public string EncodedMustUnderstand{ set; get; }
        public string EncodedMustUnderstand12{ set; get; }
        public bool MustUnderstand{ set; get; }
        public string Actor{ set; get; }
        public string Role{ set; get; }
        public bool DidUnderstand{ set; get; }
        public string EncodedRelay{ set; get; }
        public bool Relay{ set; get; }
        
    }
}
