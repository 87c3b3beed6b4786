namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// A material that can stand as a shadow (a modified copy waiting for audit) of an online one.
    /// </summary>
    public interface IIsShadowEntity : IMaterialEntity
    {
        bool IsShadow { get; set; }
    }
}
