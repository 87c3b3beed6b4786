using System;

namespace RENNOTIA.API.Melrorix.Request.Admin
{
/// <summary>
/// Key and string value pair for the admin OptType.
/// </summary>
[Serializable]
    public class StringMapItemType
    {
        public string key{ set; get; }
        public string value{ set; get; }
        
    }
}
