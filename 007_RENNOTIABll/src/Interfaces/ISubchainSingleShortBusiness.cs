namespace RENNOTIA.Bll.Interfaces
{
    public interface ISubchainSingleShortBusiness : IMaterialStyleBusiness
    {
    }
}
