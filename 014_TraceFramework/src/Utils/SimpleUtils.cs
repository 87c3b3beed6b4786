using Newtonsoft.Json;

namespace TraceFramework.Utils
{
    public static class SimpleUtils
    {
        public static string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
        }
    }
}
