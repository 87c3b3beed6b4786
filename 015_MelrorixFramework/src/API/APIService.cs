using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Melrorix.Framework
{
    public class APIService : IAPIService
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public string HostUrl { get; set; }

        public Response<T> Post<T>(RequestBase request)
        {
            var metadata = (APIMetadataAttribute)Attribute.GetCustomAttribute(request.GetType(), typeof(APIMetadataAttribute));
            if (metadata == null)
                throw new InvalidOperationException(request.GetType().Name + " has no APIMetadata path.");
            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json;charset=utf-8";
                var reply = client.UploadString(HostUrl + metadata.Path, JsonConvert.SerializeObject(request, settings));
                return JsonConvert.DeserializeObject<Response<T>>(reply, settings);
            }
        }
    }
}
