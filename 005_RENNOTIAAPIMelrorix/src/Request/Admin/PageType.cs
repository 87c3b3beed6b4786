/*
 * Paging body with pageSize, pageNo and opt, shared by both Admin account requests.
 */
using System;

namespace RENNOTIA.API.Melrorix.Request.Admin
{
[Serializable]
    public class PageType
    {
        public Int32 pageSize{ set; get; }
        public Int32 pageNo{ set; get; }
        public OptType opt{ set; get; }
        
    }
}
