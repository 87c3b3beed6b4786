namespace RENNOTIA.Model
{
    /// <summary>
    /// 子账户表字段枚举
    /// </summary>
    public enum EAgent
    {
        /// <summary>
        /// 客户端唯一标识
        /// </summary>
        AgentUuid,
        /// <summary>
        /// 子账户
        /// </summary>
        AgentName,
        /// <summary>
        /// 登陆次数
        /// </summary>
        LoginNumber,
        /// <summary>
        /// 登陆时间
        /// </summary>
        LoginTime,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime,
    }
}
