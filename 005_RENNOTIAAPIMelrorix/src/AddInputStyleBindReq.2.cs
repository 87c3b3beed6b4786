/*
 * Request body listing the groups to bind, together with a single style id.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class AddInputStyleBindReq
    {
        public List<AInputStyleBind> inputGrps { get; set; }

        public long styleId { get; set; }
    }
}
