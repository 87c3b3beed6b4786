using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Melrorix.Update
{

    public class DataContractJsonUtils
    {
        /// <summary>
        /// 对象序列化为json
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="aObject"></param>
        /// <returns></returns>
        public static string Serialize<T>(T aObject) where T : new()
        {
            T instance = new T();
            MemoryStream mStream = new MemoryStream();
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
            // T must be a type DataContractJsonSerializer can handle, otherwise WriteObject
            // throws. The exception is not caught here.
            serializer.WriteObject(mStream, aObject);
            byte[] dataBytes = mStream.ToArray();
            mStream.Close();
            return Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length);
        }

        /// <summary>
        /// json序列化为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string json) where T : new()
        {
            T instance = new T();
            MemoryStream mStream = new MemoryStream(Encoding.UTF8.GetBytes(json));
            T data = (T)new DataContractJsonSerializer(typeof(T)).ReadObject(mStream);
            mStream.Close();
            return data;
        }
    }
}
