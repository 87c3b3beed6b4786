namespace RENNOTIA.Bll.Interfaces
{
    public interface IReportDayBusiness : IBaseBusiness
    {
    }
}
