/*
 * Request body that applies one isPause value to a list of bindings.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class UpdateInputStyleBindReq
    {
        public List<AInputStyleBind> inputGrps { get; set; }

        public int isPause { get; set; }
    }
}
