/*
 * Body with a startTime, an integer levelType and an array of ids.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class GetChangedCpcMaterialIdRequestType
    {
        public DateTime startTime{ set; get; }
        public Int32 levelType{ set; get; }
        public long[] ids{ set; get; }
        
    }
}
