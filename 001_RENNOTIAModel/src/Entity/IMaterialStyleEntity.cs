using System.Collections.Generic;

namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 算子样式实体
    /// </summary>
    public interface IMaterialStyleEntity : IMaterialEntity, IEntity, IDeviceMaterialEntity, IIsShadowEntity
    {
        /// <summary>
        /// 算子类型
        /// </summary>
        MelrorixEnum.MaterialType MaterialType { get; set; }

        /// <summary>
        /// 物料信息备份
        /// </summary>
        string MaterialStyleGrpBackup { get; set; }

        /// <summary>
        /// 物料信息状态
        /// </summary>
        MelrorixEnum.ColumnState MaterialStyleGrpTag { get; set; }

        /// <summary>
        /// 物料信息集合
        /// </summary>
        IEnumerable<MaterialStyleGrp> MaterialStyleGrpList { get; set; }

        /// <summary>
        /// 样式内容
        /// </summary>
        string Content { get; set; }

        /// <summary>
        /// 解析样式内容
        /// </summary>
        void TransFromContent();

        /// <summary>
        /// 合并样式
        /// </summary>
        void TransToContent();
    }
}
