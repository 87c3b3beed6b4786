/*
 * Generic response envelope; status starts at -1, so IsFail stays true until a status of exactly 0
 * is assigned, and any other value also counts as failure.
 */
using System.Collections.Generic;

namespace RENNOTIA.API.Melrorix
{
    public class ApiResponse<T>
    {
        public ApiResponse()
        {
            status = -1;
        }
        public List<T> data { get; set; }
        public string desc { get; set; }
        public List<MyFailure> failures { get; set; }
        public bool IsFail { get { return status != 0; } }
        public int? oprs { get; set; }
        public int? oprtime { get; set; }
        public int? quota { get; set; }
        public int? rquota { get; set; }
        public int status { get; set; }
    }
}
