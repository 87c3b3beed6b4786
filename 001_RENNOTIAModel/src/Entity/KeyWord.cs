using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melrorix.Framework.Database;
using Melrorix.Framework;


namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// KeyWord实体
    /// </summary>
    public class KeyWord : BaseEntity, IEntity, IMaterialEntity, IPlanGroupMaterialEntity
    {
        #region IEntity 成员

        /// <summary>
        /// Cpc UUID
        /// </summary>
        [Column("KeyWorduuid", ColumnKey.Primary, false, true)]
        public string UUID { get; set; }
        

                /// <summary>
        /// Cpc ID
        /// </summary>
        [Column("CpcId", ColumnKey.None, false, true)]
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
        /// 推广组ID
        /// </summary>
        [Column("GroupID",ColumnKey.None,false,true)]
        public long GroupId { get; set; }
        /// <summary>
        /// cpcKeyword
        /// </summary>
        [Column("Cpc", ColumnKey.None, false, true)]
        public string Name { get; set; }
        /// <summary>
        /// 新建关键词
        /// </summary>
        public short IsNew { get; set; }
        /// <summary>
        /// 本地状态
        /// </summary>
        public MelrorixEnum.ErrorCode LocalState { get; set; }
        /// <summary>
        /// 上线下线暂停
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 重复投放标记
        /// </summary>
        public int RepeatTag { get; set; }
        /// <summary>
        /// Price列状态
        /// </summary>
        public MelrorixEnum.ColumnState PriceTag { get; set; }
        /// <summary>
        /// VisitURl列状态
        /// </summary>
        public MelrorixEnum.ColumnState VisitUrlTag { get; set; }
        /// <summary>
        /// MobileVisitURL列状态
        /// </summary>
        public MelrorixEnum.ColumnState MobileVisitUrlTag { get; set; }
        /// <summary>
        /// 匹配类型 列状态
        /// </summary>
        public MelrorixEnum.ColumnState MatchTypeTag { get; set; }
        /// <summary>
        /// 暂停状态 列状态
        /// </summary>
        public MelrorixEnum.ColumnState PauseTag { get; set; }
        /// <summary>
        /// 使用组价格 列状态
        /// </summary>
        public MelrorixEnum.ColumnState IsGroupPriceTag { get; set; }
        /// <summary>
        /// price
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// PC访问URL
        /// </summary>
        public string VisitUrl { get; set; }
        /// <summary>
        /// 移动访问URL
        /// </summary>
        public string MobileVisitUrl { get; set; }
        /// <summary>
        /// 匹配类型
        /// </summary>
        public MelrorixEnum.MatchType MatchType { get; set; }
        /// <summary>
        /// 暂停状态
        /// </summary>
        public bool Pause { get; set; }
        /// <summary>
        /// 关键词状态
        /// </summary>		
        public MelrorixEnum.StatusAll Status { get; set; }
        /// <summary>
        /// 是否使用组价格
        /// </summary>
        public bool IsGroupPrice { get; set; }
        /// <summary>
        /// isShow
        /// </summary>
        public long IsShow { get; set; }
        /// <summary>
        /// IsNotInsert
        /// </summary>
        public long IsNotInsert { get; set; }
        /// <summary>
        /// CpcQuality
        /// </summary>
        public long CpcQuality { get; set; }
        /// <summary>
        /// CpcMobileQuality
        /// </summary>
        public long CpcMobileQuality { get; set; }
        /// <summary>
        /// CreateTime
        /// </summary>
        public DateTime CreateTime { get; set; }
        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime UpdateTime { get; set; }
        /// <summary>
        /// Not_ShowReason
        /// </summary>
        public string NotShowReason { get; set; }
        /// <summary>
        /// Not_InsertReason
        /// </summary>
        public string NotInsertReason { get; set; }
        /// <summary>
        /// 颜色列状态
        /// </summary>
        public MelrorixEnum.ColumnState ColorTag { get; set; }
        /// <summary>
        /// 颜色(钻石显示!)
        /// </summary>
        public int Color { get; set; }
        /// <summary>
        /// 备份颜色(钻石显示!)
        /// </summary>
        public int ColorBackup { get; set; }
        /// <summary>
        /// 点击价值
        /// </summary>
        public int ClickValue { get; set; }
        /// <summary>
        /// 审核失败原因
        /// </summary>
        public string AuditFailedReason { get; set; }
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
        /// 上线下线暂停  备份
        /// </summary>
        public MelrorixEnum.OnlineType TagBackup { get; set; }
        /// <summary>
        /// 价格   备份
        /// </summary>
        public double PriceBackup { get; set; }
        /// <summary>
        /// PC访问URL 备份
        /// </summary>
        public string VisitUrlBackup { get; set; }
        /// <summary>
        /// 移动访问URL 备份
        /// </summary>
        public string MobileVisitUrlBackup { get; set; }
        /// <summary>
        /// 匹配类型 备份
        /// </summary>
        public MelrorixEnum.MatchType MatchTypeBackup { get; set; }
        /// <summary>
        /// 暂停状态 备份
        /// </summary>
        public bool PauseBackup { get; set; }
        /// <summary>
        /// 使用组价格 备份
        /// </summary>
        public bool IsGroupPriceBackup { get; set; }
        /// <summary>
        /// APP推广地址
        /// </summary>
        public string AppInvokeUrl { get; set; }
        /// <summary>
        /// APP推广地址备份
        /// </summary>
        public string AppInvokeUrlBackup { get; set; }
        /// <summary>
        /// APP推广地址列状态
        /// </summary>
        public MelrorixEnum.ColumnState AppInvokeUrlTag { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string AppPackage { get; set; }
        /// <summary>
        /// 下载地址Backup
        /// </summary>
        public string AppPackageBackup { get; set; }
        /// <summary>
        /// 下载地址列状态
        /// </summary>
        public MelrorixEnum.ColumnState AppPackageTag { get; set; }
        /// <summary>
        /// 标识KeyWord是否合并存储如自动编辑'Key/URL插词 0拆分 1合并
        /// </summary>
        public bool IsMerged { get; set; }
        #endregion
    }

    /// <summary>
    /// KeyWord比较
    /// </summary>
    public class KeyWordComparer : IEqualityComparer<KeyWord>
    {
        #region IEqualityComparer<KeyWord> 成员

        /// <summary>
        /// Two keywords are equal when they share a UUID, even if every other field differs, so
        /// Distinct or a HashSet keeps only the first of each UUID.
        /// </summary>
        public bool Equals(KeyWord x, KeyWord y)
        {
            // The same reference, including two nulls, counts as equal before any field is read.
            if (object.ReferenceEquals(x, y))
            {
                return true;
            }

            // A null never equals a non-null keyword.
            if (x == null || y == null)
            {
                return false;
            }

            // String equality on UUID is ordinal and case-sensitive, and two null UUIDs compare
            // equal.
            return x.UUID == y.UUID;
        }

        /// <summary>
        /// The hash must agree with Equals, so it is built from UUID alone.
        /// </summary>
        public int GetHashCode(KeyWord obj)
        {
            // A null keyword hashes to 0, which lets null entries share one bucket.
            if (obj == null)
            {
                return 0;
            }

            // A null UUID hashes to 0, since Equals treats two null UUIDs as equal.
            return obj.UUID == null ? 0 : obj.UUID.GetHashCode();
        }

        #endregion
    }
}
