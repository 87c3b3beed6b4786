/*
 * Serializable key-value pair with a string key and a float value.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class FloatMapItemType
    {
        public string key{ set; get; }
        public float value{ set; get; }
        
    }
}
