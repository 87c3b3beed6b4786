using System.Linq;
using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 分组包
    /// </summary>
    public class SqlGroup
    {
        /// <summary>
        /// 分组名称
        /// </summary>
        public string[] ColumnName { get; set; }

        /// <summary>
        /// 输出格式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null or empty column array gives an empty string, so it equals a grouping on no
            // columns.
            if (this.ColumnName == null || this.ColumnName.Length == 0)
                return string.Empty;
            // For example, {"a","b"} gives "a,b". Column order matters for both equality and the
            // hash.
            return string.Join(",", this.ColumnName);
        }

        /// <summary>
        /// 获取哈希
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (typeof(SqlGroup) != obj.GetType())
                return false;

            // Equality compares the ToString() texts, on which the hash rests too.
            if (ToString() == obj.ToString())
                return true;

            return false;
        }
    }
}
