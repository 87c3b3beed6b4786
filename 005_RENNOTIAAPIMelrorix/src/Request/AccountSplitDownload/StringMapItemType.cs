/*
 * Serializable key-value pair with a string key and a string value.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.AccountSplitDownload
{
[Serializable]
    public class StringMapItemType
    {
        public string key{ set; get; }
        public string value{ set; get; }
        
    }
}
