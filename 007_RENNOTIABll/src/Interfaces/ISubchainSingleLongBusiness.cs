namespace RENNOTIA.Bll.Interfaces
{
    public interface ISubchainSingleLongBusiness : IMaterialStyleBusiness
    {
    }
}
