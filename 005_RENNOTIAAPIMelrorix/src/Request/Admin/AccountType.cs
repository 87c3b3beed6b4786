/*
 * Account summary with a username, company, updateDateTime and optional extras, listed by the
 * Admin page responses.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Admin
{
[Serializable]
    public class AccountType
    {
        public string username{ set; get; }
        public string company{ set; get; }
        public DateTime updateDateTime{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
