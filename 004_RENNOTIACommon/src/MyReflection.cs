/*
 * Reads a named public property by reflection; an unknown name throws.
 */
using System;

namespace RENNOTIA.Common
{
    public class MyReflection
    {
        public static object getPropValue(object obj, string prop)
        {
            Type type = obj.GetType();
            return type.GetProperty(prop).GetValue(obj, null);
        }
    }
}
