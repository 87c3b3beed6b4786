namespace RENNOTIA.Model
{
    /// <summary>
    /// Numbers are set explicitly, so reordering members keeps their values.
    /// </summary>
    public enum AdTypes
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 搜索框之上
        /// </summary>
        WebSearch = 1,
        /// <summary>
        /// 搜索框内
        /// </summary>
        InPutSearch = 2
    }
}
