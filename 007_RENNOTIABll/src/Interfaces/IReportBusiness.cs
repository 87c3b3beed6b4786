namespace RENNOTIA.Bll.Interfaces
{
    public interface IReportBusiness : IBaseBusiness
    {
    }
}
