using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melrorix.Framework
{
    /// <summary>
    /// A JSON API reply: status 0 is success; listed failures make a business failure; any
    /// other status is a system failure (100: the call may be retried).
    /// </summary>
    public class Response<T>
    {
        public Response()
        {
            failures = new List<ResponseFailure>();
        }

        public int status { get; set; }

        public string desc { get; set; }

        public List<ResponseFailure> failures { get; set; }

        public T data { get; set; }

        [JsonIgnore]
        public bool IsBizFailure
        {
            get { return failures != null && failures.Count > 0; }
        }

        [JsonIgnore]
        public bool IsSystemFailure
        {
            get { return status != 0 && !IsBizFailure; }
        }
    }

    /// <summary>
    /// One failure of a reply: the error code and its message.
    /// </summary>
    public class ResponseFailure
    {
        public int code { get; set; }

        public string message { get; set; }

        public string position { get; set; }

        public string content { get; set; }
    }
}
