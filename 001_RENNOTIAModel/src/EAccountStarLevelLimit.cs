namespace RENNOTIA.Model
{
    /// <summary>
    /// Members have implicit values 0 to 3, so their order sets their numbers.
    /// </summary>
    public enum EAccountStarLevelLimit
    {
        /// <summary>
        /// 样式
        /// </summary>
        AdStyle,
        /// <summary>
        /// 描述
        /// </summary>
        AdDescription,
        /// <summary>
        /// 星级
        /// </summary>
        StarLevel,
        /// <summary>
        /// 数量限制
        /// </summary>
        CountLimit
    }
}
