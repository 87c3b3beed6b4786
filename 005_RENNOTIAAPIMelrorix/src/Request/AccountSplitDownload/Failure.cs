/*
 * Serializable error entry with a code, message, position and content; ResHeader.failures holds an
 * array of these.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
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
