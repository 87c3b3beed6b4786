namespace RENNOTIA.Bll.Interfaces
{
    public interface IAccountStarLevelLimitBusiness : IBaseBusiness
    {
    }
}
