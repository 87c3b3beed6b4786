namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 皇冠算子-设备类型实体
    /// </summary>
    public interface IDeviceMaterialEntity:IMaterialEntity,IEntity
    {
        /// <summary>
        /// 设备类型
        /// </summary>
        MelrorixEnum.DeviceType DeviceType { get; set; }
    }
}
