namespace RENNOTIA.Model
{
    /// <summary>
    /// 查询条件标志
    /// </summary>
    public enum SearchSign
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,
        /// <summary>
        /// 等于
        /// </summary>
        Equal = 1,
        /// <summary>
        /// 包含
        /// </summary>
        Contain = 2,
        /// <summary>
        /// 类似
        /// </summary>
        Like = 3,
        /// <summary>
        /// 不类似
        /// </summary>
        NotLike = 4,
        /// <summary>
        /// 大于
        /// </summary>
        Greater = 5,
        /// <summary>
        /// 小于
        /// </summary>
        Lesser = 6,
        /// <summary>
        /// 大于等于
        /// </summary>
        GreaterEqual = 7,
        /// <summary>
        /// 小于等于
        /// </summary>
        LesserEqual = 8,
        /// <summary>
        /// 范围
        /// </summary>
        BetweenAnd = 9,
        /// <summary>
        /// 不等于
        /// </summary>
        UnEqual = 10,
        /// <summary>
        /// 不包含
        /// </summary>
        NotContain = 11,
        /// <summary>
        /// 开头为
        /// </summary>
        StartWith = 12,
        /// <summary>
        /// 结尾为
        /// </summary>
        EndWith = 13
    }
}
