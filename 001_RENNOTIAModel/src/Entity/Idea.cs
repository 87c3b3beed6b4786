using System;
using System.Xml.Serialization;
using Melrorix.Framework.Database;
using Melrorix.Framework;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// ideas
    /// </summary>
    public class Idea : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity
    {
        #region IEntity 成员

        /// <summary>
        /// ideaUUID
        /// </summary>
        [Column("Ideauuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }
        
        /// <summary>
        /// ideaID
        /// </summary>
        [Column("IdeaID", ColumnKey.None, false, true)]
        public long Id { get; set; }
        /// <summary>
        /// 推广组UUID
        /// </summary>
        public string Groupuuid { get; set; }
        /// <summary>
        /// 推广计划UUID
        /// </summary>
        public string Planuuid { get; set; }
        /// <summary>
        /// 推广计划ID
        /// </summary>
        public long CpcPlanId { get; set; }
        /// <summary>
        /// 推广组Id
        /// </summary>
        [Column("GroupID", ColumnKey.None, false, true)]
        public long GroupId { get; set; }
        /// <summary>
        /// 本地状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        /// <summary>
        /// Title
        /// </summary>
        [Column("Title", ColumnKey.None, false, true)]
        public string Name { get; set; }
        /// <summary>
        /// 新建创意
        /// </summary>
        public short IsNew { get; set; }
        /// <summary>
        /// 上线下线
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public int ShadowLocalStatus { get; set; }
        /// <summary>
        /// 重复投放标记
        /// </summary>
        public int RepeatTag { get; set; }
        /// <summary>
        /// 创意颜色标记
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// 创意颜色标记列标记
        /// </summary>
        public MelrorixEnum.ColumnState ColorTag { get; set; }
        /// <summary>
        /// 创意颜色标记备份
        /// </summary>
        public int ColorBackup { get; set; }
        /// <summary>
        /// 点金值
        /// </summary>
        public int ClickValue { get; set; }
        /// <summary>
        /// 创意标题列标记
        /// </summary>
        public MelrorixEnum.ColumnState TitleTag { get; set; }
        /// <summary>
        /// 描述1列标记
        /// </summary>
        public MelrorixEnum.ColumnState Description1Tag { get; set; }
        /// <summary>
        /// 描述2列标记
        /// </summary>
        public MelrorixEnum.ColumnState Description2Tag { get; set; }
        /// <summary>
        /// 网址列标记
        /// </summary>
        public MelrorixEnum.ColumnState VisitUrlTag { get; set; }
        /// <summary>
        /// 显示网址列标记
        /// </summary>
        public MelrorixEnum.ColumnState ShowUrlTag { get; set; }
        /// <summary>
        /// 移动网址列标记
        /// </summary>
        public MelrorixEnum.ColumnState MobileVisitUrlTag { get; set; }
        /// <summary>
        /// 移动显示网址列标记
        /// </summary>
        public MelrorixEnum.ColumnState MobileShowUrlTag { get; set; }
        /// <summary>
        /// 暂停状态列标记
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// 暂停
        /// </summary>
        public bool Pause { get; set; }
        /// <summary>
        /// 创意状态
        /// </summary>
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 描述1
        /// </summary>
        public string Description1 { get; set; }
        /// <summary>
        /// 描述2
        /// </summary>
        public string Description2 { get; set; }
        /// <summary>
        /// 网址1
        /// </summary>
        public string VisitUrl { get; set; }
        /// <summary>
        /// 显示网址
        /// </summary>
        public string ShowUrl { get; set; }
        /// <summary>
        /// 移动网址
        /// </summary>
        public string MobileVisitUrl { get; set; }
        /// <summary>
        /// 移动显示网址
        /// </summary>
        public string MobileShowUrl { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// 上线下线标记备份
        /// </summary>
        public MelrorixEnum.OnlineType TagBackup { get; set; }
        /// <summary>
        /// 标题备份
        /// </summary>
        public string TitleBackup { get; set; }
        /// <summary>
        /// 描述1备份
        /// </summary>
        public string Description1Backup { get; set; }
        /// <summary>
        /// 描述2备份
        /// </summary>
        public string Description2Backup { get; set; }
        /// <summary>
        /// 网址备份
        /// </summary>
        public string VisitUrlBackup { get; set; }
        /// <summary>
        /// 显示网址备份
        /// </summary>
        public string ShowUrlBackup { get; set; }
        /// <summary>
        /// 移动网址备份
        /// </summary>
        public string MobileVisitUrlBackup { get; set; }
        /// <summary>
        /// 移动显示网址备份
        /// </summary>
        public string MobileShowUrlBackup { get; set; }
        /// <summary>
        /// 暂停标记备份
        /// </summary>
        public bool PauseBackup { get; set; }
        /// <summary>
        /// 花费
        /// </summary>
        public double RCost { get; set; }
        /// <summary>
        /// 平均点击价格
        /// </summary>
        public double RCpc { get; set; }
        /// <summary>
        /// 点击
        /// </summary>
        public long RClick { get; set; }
        /// <summary>
        /// 展现
        /// </summary>
        public long RImpression { get; set; }
        /// <summary>
        /// 点击率
        /// </summary>
        public double RCtr { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public MelrorixEnum.StatusAll ShadowStatus { get; set; }
        /// <summary>
        /// 审核失败原因
        /// </summary>
        public string AuditFailedReason { get; set; }
        /// <summary>
        /// 审核失败原因
        /// </summary>
        [Column(null, ColumnKey.None, false, true, IsColumn = false)]
        public string ShadowFailedReason { get; set; }
        /// <summary>
        /// 质量度
        /// </summary>
        public long Quality { get; set; }
        /// <summary>
        /// 创意样式
        /// </summary>
        public MelrorixEnum.IdeaPreferenceType Preference { get; set; }
        /// <summary>
        /// 备份创意样式
        /// </summary>
        public MelrorixEnum.IdeaPreferenceType PreferenceBackup { get; set; }
        /// <summary>
        /// 创意样式列标记
        /// </summary>
        public MelrorixEnum.ColumnState PreferenceTag { get; set; }
        /// <summary>
        /// 标记Idea是否合并存储如自动编辑'Key/URL插词 0拆分 1合并
        /// </summary>
        public bool IsMerged { get; set; }
        #endregion
    }
}
