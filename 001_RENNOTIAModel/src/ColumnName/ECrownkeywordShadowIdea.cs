namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠关键词影子创意
    /// </summary>
    public enum ECrownkeywordShadowIdea
    {
        /// <summary>
        /// 影子创意ID
        /// </summary>
        Extraideauuid = 0,
        /// <summary>
        /// 推广组ID
        /// </summary>
        Groupuuid = 1,
        /// <summary>
        /// 推广计划ID
        /// </summary>
        Planuuid = 2,
        /// <summary>
        /// API推广计划ID
        /// </summary>
        CpcPlanId = 3,
        /// <summary>
        /// API推广组ID
        /// </summary>
        GroupID = 4,
        /// <summary>
        /// API影子创意ID
        /// </summary>
        ExtraideaId = 5,
        /// <summary>
        /// 全新建
        /// </summary>
        IsNew = 6,
        /// <summary>
        /// 标签
        /// </summary>
        Tag = 7,
        /// <summary>
        /// 数据状态
        /// </summary>
        LocalState = 8,
        /// <summary>
        /// 暂停(账户方)
        /// </summary>
        Pause = 9,
        /// <summary>
        /// 账户上的创意审核状态
        /// </summary>
        Status = 10,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime = 11,
        /// <summary>
        /// 修改时间
        /// </summary>
        UpdateTime = 12,
    }
}
