/*
 * Wraps Newtonsoft.Json with one shared settings object, so every string written here uses
 * camelCase property names and leaves out null-valued members. Deserialize reads with the same
 * settings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Common
{
    /// <summary>
    /// JSON工具类
    /// </summary>
    public class JsonUtils
    {
        /// <summary>
        /// All three methods share this object. Properties whose value is null produce no key at
        /// all in the output, rather than a key with a null value.
        /// </summary>
        static JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            NullValueHandling = NullValueHandling.Ignore
        };

        /// <summary>
        /// 将对象序列化为JSON字符串
        /// </summary>
        public static string Serialize(object data)
        {
            return JsonConvert.SerializeObject(data,settings);
        }

        /// <summary>
        /// 将对象序列化为JSON字符串
        /// </summary>
        public static string SerializeFormat(object data)
        {
            // Gives the same content as Serialize, laid out over indented lines.
            return JsonConvert.SerializeObject(data, Formatting.Indented,settings);
        }

        /// <summary>
        /// 将JSON字符串序列化为对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="content">JSON字符串</param>
        /// <returns>序列化后的对象</returns>
        public static T Deserialize<T>(string content)
        {
            return JsonConvert.DeserializeObject<T>(content, settings);
        }
    }
}
