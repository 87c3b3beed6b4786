namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 推广计划和推广组的物料
    /// </summary>
    public interface IPlanGroupMaterialEntity : IMaterialEntity, IEntity
    {
        /// <summary>
        /// 推广计划UUID
        /// </summary>
        string Planuuid { get; set; }
        
        /// <summary>
        /// 推广计划ID
        /// </summary>
        long CpcPlanId { get; set; }
        
        /// <summary>
        /// 推广组UUID
        /// </summary>
        string Groupuuid { get; set; }
        
        /// <summary>
        /// 推广组ID
        /// </summary>
        long GroupId { get; set; }
    }
}
