using System.Net;

namespace Melrorix.Framework
{
    public static class WebHelper
    {
        /// <summary>
        /// The response of a plain GET of the url; the caller reads and closes it.
        /// </summary>
        public static WebResponse GetResponse(string url)
        {
            return WebRequest.Create(url).GetResponse();
        }
    }
}
