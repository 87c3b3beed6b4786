/*
 * Request body with the style ids to delete and an integer ifModi flag.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class DeleteInputStyleReq
    {
        public List<long> inputStyleIds { get; set; }

        public int ifModi { get; set; }
    }
}
