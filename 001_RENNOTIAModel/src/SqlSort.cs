using RENNOTIA.BizConstants;

namespace RENNOTIA.Model
{
    /// <summary>
    /// 排序包
    /// </summary>
    public class SqlSort
    {
        /// <summary>
        /// 字段名称
        /// </summary>
        public string ColumnName { get; set; }

        /// <summary>
        /// 排序方法
        /// </summary>
        public Order Order { get; set; }

        /// <summary>
        /// 获取输出名称
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // For example, "Name" with its order value gives "Name " followed by the enum name.
            return this.ColumnName + " " + this.Order.ToString();
        }

        /// <summary>
        /// 获取哈希
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hash and equality both come from this text, so two sorts on the same column and
            // order are equal.
            return ToString().GetHashCode();
        }

        /// <summary>
        /// 判断相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The type must match exactly, so a subclass instance is never equal.
            if (typeof(SqlSort) != obj.GetType())
                return false;

            // Equality compares the ToString() texts, on which the hash rests too.
            if (ToString() == obj.ToString())
                return true;

            return false;
        }
    }
}
