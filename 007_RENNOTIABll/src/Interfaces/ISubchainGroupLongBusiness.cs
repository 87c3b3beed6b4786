namespace RENNOTIA.Bll.Interfaces
{
    public interface ISubchainGroupLongBusiness : IMaterialStyleBusiness
    {
    }
}
