/*
 * Serializable key-value pair with a string key and a double value.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Account
{
[Serializable]
    public class DoubleMapItemType
    {
        public string key{ set; get; }
        public double value{ set; get; }
        
    }
}
