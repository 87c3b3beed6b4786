namespace RENNOTIA.Model
{
    /// <summary>
    /// 广告活动表字段枚举
    /// </summary>
    public enum EExtraidea
    {
        /// <summary>
        /// 客户端唯一标识
        /// </summary>
        Extraideauuid,
        /// <summary>
        /// 创意ID
        /// </summary>
        ExtraideaId,
        /// <summary>
        /// 推广计划uuid
        /// </summary>
        Planuuid,
        /// <summary>
        /// 推广计划ID
        /// </summary>
        CpcPlanId,
        /// <summary>
        /// 组uuid
        /// </summary>
        Groupuuid,
        /// <summary>
        /// 推广组ID
        /// </summary>
        GroupId,
        /// <summary>
        /// 是否是当前新批量创建的数据
        /// </summary>
        IsNew,
        /// <summary>
        /// 标识
        /// </summary>
        Tag,
        /// <summary>
        /// 本地状态
        /// </summary>
        LocalState,
        /// <summary>
        /// 客户端暂停推广
        /// </summary>
        Pause,
        /// <summary>
        /// 推广标识
        /// </summary>
        PauseTag,
        /// <summary>
        /// 备份标识
        /// </summary>
        PauseBackup,
        /// <summary>
        /// 子链状态
        /// </summary>
        SubchainStatus,
        /// <summary>
        /// 图片状态
        /// </summary>
        PicStatus,
        /// <summary>
        /// 创建时间
        /// </summary>
        CreateTime,
        /// <summary>
        /// 更新时间
        /// </summary>
        UpdateTime,
        /// <summary>
        /// 1电脑创意；2移动设备创意；3移动单独出价PC创意
        /// </summary>
        DeviceType,
        /// <summary>
        /// 有效值
        /// </summary>
        Validity,
        /// <summary>
        /// 影子图片状态
        /// </summary>
        ShadowPicStatus,
        /// <summary>
        /// 影子子链状态
        /// </summary>
        ShadowSubchainStatus,
        /// <summary>
        /// 子链审查失败原因
        /// </summary>
        SubchainAuditFailedReason,
        /// <summary>
        /// 图片审查失败原因
        /// </summary>
        PicAuditFailedReason,
        /// <summary>
        /// 子链列表选中的节点
        /// </summary>
        SubchainList,
        /// <summary>
        /// 图片列表选中的节点
        /// </summary>
        PicList,
    }

    /// <summary>
    /// Field names for idea pictures; Extraideauuid links each picture to its EExtraidea row.
    /// </summary>
    public enum EExtraideaPic
    {
        /// <summary>
        /// 客户端唯一标识
        /// </summary>
        Extraideauuid,
        /// <summary>
        /// 图片id
        /// </summary>
        PicId,
        /// <summary>
        /// 图片uuid
        /// </summary>
        Picuuid,
        /// <summary>
        /// 图片
        /// </summary>
        Pic,
        /// <summary>
        /// 图片备份
        /// </summary>
        PicBackup,
        /// <summary>
        /// 图片标识
        /// </summary>
        PicTag,
        /// <summary>
        /// 图片链接
        /// </summary>
        PicUrl,
        /// <summary>
        /// 图片链接备份
        /// </summary>
        PicUrlBackup,
        /// <summary>
        /// 图片链接标识
        /// </summary>
        PicUrlTag,
        /// <summary>
        /// 图片CDN链接
        /// </summary>
        PicCdnUrl
    }
}
