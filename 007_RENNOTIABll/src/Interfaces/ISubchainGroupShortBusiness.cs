namespace RENNOTIA.Bll.Interfaces
{
    public interface ISubchainGroupShortBusiness : IMaterialStyleBusiness
    {
    }
}
