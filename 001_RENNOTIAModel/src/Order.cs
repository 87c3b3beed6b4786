namespace RENNOTIA.Model
{
    /// <summary>
    /// 排序规则
    /// </summary>
    public enum Order
    {
        /// <summary>
        /// 升序
        /// </summary>
        Asc=0,
        /// <summary>
        /// 降序
        /// </summary>
        Desc=1
    }
}
