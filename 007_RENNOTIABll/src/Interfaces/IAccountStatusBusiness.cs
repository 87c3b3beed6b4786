namespace RENNOTIA.Bll.Interfaces
{
    public interface IAccountStatusBusiness : IBaseBusiness
    {
    }
}
