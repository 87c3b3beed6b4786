/*
 * Generic response envelope holding a data list, a description, failures and quota counters. The
 * constructor sets status to -1, so IsFail stays true until a status of exactly 0 is assigned, for
 * example by deserialization.
 */
using System.Collections.Generic;
namespace RENNOTIA.API.Melrorix
{
    using System.Xml.Serialization;

    public class ApiResponse<T>
    {
        public ApiResponse()
        {
            this.status = -1;
        }

        public List<T> data { get; set; }

        public string desc { get; set; }

        public List<MyFailure> failures { get; set; }

        public bool IsFail
        {
            get
            {
                return this.status != 0;
            }
        }

        public int? oprs { get; set; }

        public int? oprtime { get; set; }

        public int? quota { get; set; }

        public int? rquota { get; set; }

        public int status { get; set; }
    }
}
