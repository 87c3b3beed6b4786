using System;

namespace Melrorix.Framework
{
    /// <summary>
    /// Base of the JSON API requests: the header is sent beside the body that each request class
    /// declares.
    /// </summary>
    [Serializable]
    public class RequestBase
    {
        public RequestBase()
        {
            header = new RequestHeader();
        }

        public RequestHeader header { get; set; }
    }
}
