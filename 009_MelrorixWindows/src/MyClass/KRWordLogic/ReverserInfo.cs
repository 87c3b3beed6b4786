namespace Melrorix.Windows.MyClass.KRWordLogic
{
    /// <summary>
    /// 撤消备份的对象结构
    /// </summary>
    public struct ReverserInfo
    {
        /// <summary>
        /// Fields are public and the type is a struct, so copies are independent; changing a copy
        /// leaves the original untouched.
        /// </summary>
        public string name;
        public Target target;

        public Direction direction;

        public enum Target
        {
            /// <summary>
            /// 记录用户动作
            /// </summary>
            CUSTOMER,

            /// <summary>
            /// 记录表格
            /// </summary>
            FORM,

            /// <summary>
            /// 记录表格中的某个字段
            /// </summary>
            FIELD,

            /// <summary>
            /// 记录文件
            /// </summary>
            SERVER
        };

        /// <summary>
        /// Only ascending and descending are defined.
        /// </summary>
        public enum Direction
        {
            ASC,
            DESC
        };
    }
}
