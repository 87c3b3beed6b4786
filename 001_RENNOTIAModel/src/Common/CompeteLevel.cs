namespace RENNOTIA.Model.Common
{
    /// <summary>
    /// 竞争程度
    /// </summary>
    enum CompeteLevel
    {
        /// <summary>
        /// 小
        /// </summary>
        low = 1,
        /// <summary>
        /// 中
        /// </summary>
        mid = 2,
        /// <summary>
        /// 大
        /// </summary>
        high = 3
    }
   
}
