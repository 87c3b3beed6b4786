/*
 * Serializable error entry with a numeric code and message, position and content strings.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Admin
{
[Serializable]
    public class Failure
    {
        public Int32 code{ set; get; }
        public string message{ set; get; }
        public string position{ set; get; }
        public string content{ set; get; }
        
    }
}
