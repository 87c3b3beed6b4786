using System.IO;
using System.Text;
using RENNOTIA.Common;

namespace Melrorix.Windows
{
    /// <summary>
    /// Reads and writes a small settings object as a JSON file (the notify state, the filter
    /// templates).
    /// </summary>
    public static class SettingUtils
    {
        /// <summary>
        /// The object in the file; default (null) when the file is missing.
        /// </summary>
        public static T Load<T>(string path)
        {
            if (!File.Exists(path))
            {
                return default(T);
            }
            return MyJson.Deserialize<T>(File.ReadAllText(path, Encoding.UTF8));
        }

        public static void Save(object obj, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, MyJson.SerializeObject(obj), Encoding.UTF8);
        }
    }
}
