namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// 基础实体
    /// </summary>
    public interface IEntity
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        string UUID { get; set; }
    }
}
