namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠关键词
    /// </summary>
    public enum ESuperCrownkeyword
    {
        /// <summary>
        /// 关键词ID
        /// </summary>
        Keyworduuid = 0,
        /// <summary>
        /// 关键词出价
        /// </summary>
        Cpc = 1,
        /// <summary>
        /// API关键词ID
        /// </summary>
        KeywordId = 2,
        /// <summary>
        /// 推广计划ID
        /// </summary>
        Planuuid = 3,
        /// <summary>
        /// API推广计划ID
        /// </summary>
        CpcPlanId = 4,
        /// <summary>
        /// 推广组ID
        /// </summary>
        Groupuuid = 5,
        /// <summary>
        /// API推广组ID
        /// </summary>
        GroupId = 6,
        /// <summary>
        /// 全新建
        /// </summary>
        IsNew = 7,
        /// <summary>
        /// 显示
        /// </summary>
        IsShow = 8,
        /// <summary>
        /// 账户中审核状态
        /// </summary>
        Status = 9,
        /// <summary>
        /// 不显示原因
        /// </summary>
        NotShowReason = 10,
        /// <summary>
        /// 审核失败原因
        /// </summary>
        AuditFailedReason = 11,
        /// <summary>
        /// 重复标签
        /// </summary>
        RepeatTag = 12,
        /// <summary>
        /// 标签
        /// </summary>
        Tag = 13,
        /// <summary>
        /// 数据状态
        /// </summary>
        LocalState = 14,
        /// <summary>
        /// 0 pc 1 移动皇冠 创意
        /// </summary>
        DeviceType = 15,
        /// <summary>
        /// 出价(移动出价)
        /// </summary>
        Price = 16,
        /// <summary>
        /// 出价标签
        /// </summary>
        PriceTag = 17,
        /// <summary>
        /// 出价备份
        /// </summary>
        PriceBackup = 18,
        /// <summary>
        /// 暂停
        /// </summary>
        Pause = 19,
        /// <summary>
        /// 标签
        /// </summary>
        PauseTag = 20,
        /// <summary>
        /// 备份
        /// </summary>
        PauseBackup = 21,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime = 22,
        /// <summary>
        /// 修改时间
        /// </summary>
        UpdateTime = 23,
        /// <summary>
        /// 标签备份
        /// </summary>
        TagBackup = 24,
        /// <summary>
        /// 质量得分
        /// </summary>
        CpcQuality=25
    }
}
