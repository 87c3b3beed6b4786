namespace RENNOTIA.Model
{
    /// <summary>
    /// 搜狗类型
    /// </summary>
    public enum MelrorixType
    {
        /// <summary>
        /// 系统用户名
        /// </summary>
        User=0,
        /// <summary>
        /// 账户名
        /// </summary>
        Account=1,
        /// <summary>
        /// 计划名
        /// </summary>
        Plan=2,
        /// <summary>
        /// 组名
        /// </summary>
        Group=3
    }
}
