/*
 * Serializable key-value pair with a string key and an Int64 value.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class LongMapItemType
    {
        public string key{ set; get; }
        public Int64 value{ set; get; }
        
    }
}
