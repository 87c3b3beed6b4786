namespace Melrorix.Windows.MyClass
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OperateType
    {
        /// <summary>
        /// Cut and Copy must be told apart so that a later paste knows whether to remove the
        /// source.
        /// </summary>
        Cut, //剪切
        Copy //复制
    }
}
