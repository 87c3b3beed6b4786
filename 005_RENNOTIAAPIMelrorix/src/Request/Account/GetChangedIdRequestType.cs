/*
 * Body holding only a startTime, which is DateTime.MinValue if never set.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedIdRequestType
    {
        public DateTime startTime{ set; get; }
        
    }
}
