namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// 报告（ReportBusiness 的数据源）
    /// </summary>
    public interface IReportRepository : IBaseRepository
    {
    }

    /// <summary>
    /// 分日报告（ReportDayBusiness 的数据源）
    /// </summary>
    public interface IReportDayRepository : IBaseRepository
    {
    }
}
