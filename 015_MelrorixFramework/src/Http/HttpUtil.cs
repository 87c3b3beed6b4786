using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Melrorix.Framework
{
    /// <summary>
    /// Plain HTTP calls whose replies are JSON (UTF-8).
    /// </summary>
    public static class HttpUtil
    {
        /// <summary>
        /// GETs the url and reads the reply as T; for T object or string the reply text itself
        /// is returned.
        /// </summary>
        public static T Get<T>(string url)
        {
            using (var client = NewClient(null))
                return Read<T>(client.DownloadString(url));
        }

        /// <summary>
        /// POSTs data as JSON, with the given extra headers (may be null), and reads the reply as T.
        /// </summary>
        public static T Post<T>(string url, object data, IDictionary<string, string> headers)
        {
            using (var client = NewClient(headers))
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json;charset=utf-8";
                return Read<T>(client.UploadString(url, JsonConvert.SerializeObject(data)));
            }
        }

        /// <summary>
        /// POSTs the file as multipart/form-data under the field name and reads the reply as T.
        /// </summary>
        public static T UploadFile<T>(string url, string filePath, string fieldName, string contentType)
        {
            string boundary = "----" + System.Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            var head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName
                + "\"; filename=\"" + Path.GetFileName(filePath) + "\"\r\nContent-Type: " + contentType + "\r\n\r\n");
            body.Write(head, 0, head.Length);
            var file = File.ReadAllBytes(filePath);
            body.Write(file, 0, file.Length);
            var tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            body.Write(tail, 0, tail.Length);
            using (var client = NewClient(null))
            {
                client.Headers[HttpRequestHeader.ContentType] = "multipart/form-data; boundary=" + boundary;
                return Read<T>(Encoding.UTF8.GetString(client.UploadData(url, "POST", body.ToArray())));
            }
        }

        public static void DownloadFile(string url, string filePath)
        {
            using (var client = NewClient(null))
                client.DownloadFile(url, filePath);
        }

        private static WebClient NewClient(IDictionary<string, string> headers)
        {
            var client = new WebClient { Encoding = Encoding.UTF8 };
            if (headers != null)
                foreach (var header in headers)
                    client.Headers[header.Key] = header.Value;
            return client;
        }

        private static T Read<T>(string text)
        {
            if (typeof(T) == typeof(object) || typeof(T) == typeof(string))
                return (T)(object)text;
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
