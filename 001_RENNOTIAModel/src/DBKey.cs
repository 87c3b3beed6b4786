using System;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 数据库键
    /// </summary>
    public class DBKey
    {
        /// <summary>
        /// 数据库key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 数据库类型
        /// </summary>
        public DBType Type { get; set; }

        /// <summary>
        /// 广告类型。A key that sets none takes CurrentAdType when it is first read, so it names the database of
        /// the platform its caller works on.
        /// </summary>
        public MelrorixAdTypes AdType { get { return (adType = adType ?? CurrentAdType).Value; } set { adType = value; } }
        private MelrorixAdTypes? adType;

        /// <summary>
        /// 当前广告类型（ManagerConnection.CurrentAdType 设置）
        /// </summary>
        public static MelrorixAdTypes CurrentAdType { get; set; }

        /// <summary>
        /// 表后缀
        /// </summary>
        public String Suffix { get; set; }

        /// <summary>
        /// 输出格式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // With no Key the name is only the type, for example "Melrorix".
            if (string.IsNullOrEmpty(this.Key))
                return this.Type.ToString();

            string key = this.Key;

            // Of the ad types only the 输入与搜索生态推广 platform's (InPut) is appended, and only for Melrorix
            // (account) databases: the 网页搜索推广 platform (Web) and the ad types that name neither share the
            // plain file. A suffix names a file of its own for any type. For example, Key "123" with suffix
            // "bak" gives "<Type>_123_bak". The name is written as InPut: the platform's value has other names too,
            // and ToString gives any one of them.
            if (Type == DBType.Melrorix && AdType == MelrorixAdTypes.InPut)
                key = key + "_" + nameof(MelrorixAdTypes.InPut);

            if (!string.IsNullOrEmpty(this.Suffix))
                key = key + "_" + this.Suffix;

            return this.Type.ToString() + "_" + key;
        }

        /// <summary>
        /// 获取数据库的完整路径
        /// </summary>
        public string GetDataBasePath()
        {
            // The file lives under the local application data folder with a ".dll" extension,
            // named after ToString().
            return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), string.Format("RalveDor\\DB\\{0}.dll", this.ToString()));
        }

        /// <summary>
        /// 数据库文件名称
        /// </summary>
        /// <returns></returns>
        public string GetDataBaseFilename()
        {
            return string.Format("{0}.dll", this.ToString());
        }

        /// <summary>
        /// 获取哈希吗
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash and equality both rest on the ToString() text, so two keys with the same name
            // count as the same database.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// 判断相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            DBKey other = obj as DBKey;
            if (other == null)
                return false;
            // Equality compares the ToString() names of the two keys.
            return string.Equals(this.ToString(), other.ToString());
        }
    }
}
