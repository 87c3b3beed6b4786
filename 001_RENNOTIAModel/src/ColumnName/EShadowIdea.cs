namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// Column positions of a shadow ad row. Title is at 11 here but at 20 in EIdea, so indexes from
    /// the two enums cannot be swapped.
    /// </summary>
    public enum EShadowIdea : int
    {
        /// <summary>
        /// 创意ID
        /// </summary>
        Ideauuid = 0,
        /// <summary>
        /// 推广组ID
        /// </summary>
        Groupuuid = 1,
        /// <summary>
        /// 推广计划ID
        /// </summary>
        Planuuid = 2,
        /// <summary>
        /// 推广计划ID
        /// </summary>
        CpcPlanId = 3,
        /// <summary>
        /// 推广组ID
        /// </summary>
        GroupID = 4,
        /// <summary>
        /// 创意ID
        /// </summary>
        IdeaID = 5,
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
        /// 暂停
        /// </summary>
        Pause = 9,
        /// <summary>
        /// 创意状态
        /// </summary>
        Status = 10,
        /// <summary>
        /// 标题
        /// </summary>
        Title = 11,
        /// <summary>
        /// 描述1
        /// </summary>
        Description1 = 12,
        /// <summary>
        /// 描述2
        /// </summary>
        Description2 = 13,
        /// <summary>
        /// 访问URL
        /// </summary>
        VisitUrl = 14,
        /// <summary>
        /// 展现URL
        /// </summary>
        ShowUrl = 15,
        /// <summary>
        /// 移动访问URL
        /// </summary>
        MobileVisitUrl = 16,
        /// <summary>
        /// 移动展现URL
        /// </summary>
        MobileShowUrl = 17,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime = 18,
        /// <summary>
        /// 修改时间
        /// </summary>
        UpdateTime = 19,
        /// <summary>
        /// 花费
        /// </summary>
        RCost = 20,
        /// <summary>
        /// 平均点击价格
        /// </summary>
        RCpc = 21,
        /// <summary>
        /// 点击量
        /// </summary>
        RClick = 22,
        /// <summary>
        /// 展现
        /// </summary>
        RImpression = 23,
        /// <summary>
        /// 点击率
        /// </summary>
        RCtr = 24,
        /// <summary>
        /// 优选
        /// </summary>
        Preference = 25
    }
}
