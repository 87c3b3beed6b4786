namespace RENNOTIA.Model.Entity.MaterialStyleContent
{
    public interface IContentComponent
    {
    }
}
