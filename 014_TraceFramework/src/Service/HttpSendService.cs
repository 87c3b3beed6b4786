/*
 * Posts serialized trace records to a trace URL as form data and downloads a visual configuration
 * as UTF-8 text from a config URL. Init must supply both URLs first; a null or empty URL turns the
 * matching call into a no-op.
 */
using System;
using System.Net;
using System.Collections.Specialized;
using System.Text;
using TraceFramework.Utils;

namespace TraceFramework.Service
{
    class HttpSendService:ISendService
    {
        string traceUrl;
        string configUrl;
        public HttpSendService()
        {
        }
        public void Init(string traceUrl,string configUrl)
        {
            this.traceUrl = traceUrl;
            this.configUrl = configUrl;
        }
        public void Send(LogInfo.TraceInfo traceInfo)
        {
            // Null traces and an unset trace URL are dropped silently rather than sent.
            if (traceInfo == null||string.IsNullOrEmpty(traceUrl))
            {
                return;
            }
            string traceInfoSerialized = SimpleUtils.Serialize(traceInfo);
            using (WebClient client = new WebClient())
            {
                NameValueCollection postData = new NameValueCollection();
                // The whole serialized trace travels in the single form field named traceInfo.
                postData["traceInfo"] = traceInfoSerialized;

                client.UploadValues(traceUrl, "POST", postData);
            }

        }

        




        public string GetVisualConfig()
        {
            string result=string.Empty;
            // With no config URL, the empty string is returned without any request.
            if (String.IsNullOrEmpty(configUrl)) return result;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                result = client.DownloadString(configUrl);
            }
            return result;
        }
    }
}
