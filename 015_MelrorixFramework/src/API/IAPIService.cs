namespace Melrorix.Framework
{
    /// <summary>
    /// Client of the JSON API host.
    /// </summary>
    public interface IAPIService
    {
        string HostUrl { get; set; }

        /// <summary>
        /// Posts the request as JSON to HostUrl + the path of its APIMetadata and reads the reply.
        /// A network or HTTP error is thrown as WebException.
        /// </summary>
        Response<T> Post<T>(RequestBase request);
    }
}
