/*
 * Request body carrying only the list of group and style bindings to delete.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class DeleteInputStyleBindReq
    {
        public List<AInputStyleBind> inputGrps { get; set; }
    }
}
