using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class DeleteInputStyleReq
    {
        
        /// <summary>
        /// styleIds
        /// </summary>
        /// <type>List<Long></type>
        public List<long> inputStyleIds { get; set; }
        
        /// <summary>
        /// ifModi
        /// </summary>
        /// <type>int</type>
        public int ifModi { get; set; }
        
    }
}
