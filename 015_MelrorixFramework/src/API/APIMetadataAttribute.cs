using System;

namespace Melrorix.Framework
{
    /// <summary>
    /// The endpoint path of a request class, e.g. "/api/v2/account/getAccountInfo"; IAPIService
    /// posts the request to HostUrl + Path, so renaming the class does not change the endpoint.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class APIMetadataAttribute : Attribute
    {
        public APIMetadataAttribute(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }
    }
}
