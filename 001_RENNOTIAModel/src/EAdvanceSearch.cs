namespace RENNOTIA.Model
{
    /// <summary>
    /// 高级搜索表
    /// </summary>
    public enum EAdvanceSearch
    {
        /// <summary>
        /// 高级搜索uuid
        /// </summary>
        AdvanceSearchuuid,
        /// <summary>
        /// 是否是系统模块
        /// </summary>
        IsSystem,
        /// <summary>
        /// 模块类型
        /// </summary>
        SearchType,
        /// <summary>
        /// 模块名称
        /// </summary>
        TemplateName,
        /// <summary>
        /// 保存的json数据
        /// </summary>
        JsonWhere,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime,
    }
}
