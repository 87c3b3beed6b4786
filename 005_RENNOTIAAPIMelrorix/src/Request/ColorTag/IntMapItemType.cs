/*
 * Serializable key-value pair with a string key and an Int32 value.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.ColorTag
{
[Serializable]
    public class IntMapItemType
    {
        public string key{ set; get; }
        public Int32 value{ set; get; }
        
    }
}
