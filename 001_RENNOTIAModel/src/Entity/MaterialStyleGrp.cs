using System;
using Melrorix.Framework.Database;
using RENNOTIA.Common;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 推广样式受众关联实体
    /// </summary>
    public class MaterialStyleGrp : BaseEntity, IEntity
    {
        /// <summary>
        /// 关联UUID
        /// </summary>
        [Column("UUID", ColumnKey.Unique, true)]
        public string UUID { set; get; }
        /// <summary>
        /// 关联ID
        /// </summary>
        public long Id { set; get; }
        /// <summary>
        /// 关联级别:UUID/物料ID/单元ID/计划ID/用户ID
        /// </summary>
        public MelrorixEnum.MaterialStyleGrpLevel Level { set; get; }
        /// <summary>
        /// 对象ID
        /// </summary>
        public long TargetId { set; get; }
        /// <summary>
        /// 对象UUID
        /// </summary>
        public string TargetUUID { set; get; }
        /// <summary>
        /// 物料UUID
        /// </summary>
        public string MaterialUUID { set; get; }
        /// <summary>
        /// 设备类型
        /// </summary>
        public MelrorixEnum.DeviceType DeviceType { get; set; }
        /// <summary>
        /// 物料类型
        /// </summary>
        public MelrorixEnum.MaterialType MaterialType { get; set; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public MelrorixEnum.OnlineType Tag { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
