/*
 * Wraps Json.NET: Deserialize yields default(T), which is null for reference types, on any parse
 * error, and the SerializeObject extension returns null for a null object.
 */
using System;

using Newtonsoft.Json;

namespace RENNOTIA.Common
{
    public static class MyJson
    {
        public static T Deserialize<T>(string value)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(value);
            }
            catch (Exception)
            {
                return default(T);
            }
        }


        public static String SerializeObject(this Object obj)
        {
            if (obj == null)
                return null;
            else
                return JsonConvert.SerializeObject(obj);
        }
    }
}
