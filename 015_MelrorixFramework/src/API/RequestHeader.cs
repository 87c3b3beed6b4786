using System;

namespace Melrorix.Framework
{
    /// <summary>
    /// The authentication header of a JSON API request.
    /// </summary>
    [Serializable]
    public class RequestHeader
    {
        public string username { get; set; }

        public string password { get; set; }

        public string token { get; set; }

        public string agentusername { get; set; }

        public string agentpassword { get; set; }

        public int adType { get; set; }
    }
}
