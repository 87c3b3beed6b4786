using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;

namespace RENNOTIA.DalSqlite.Implements
{
    /// <summary>
    /// 报告
    /// </summary>
    public class ReportRepository : BaseRepository, IReportRepository
    {
        public ReportRepository(ILogService log)
            : base(log)
        { }
    }

    /// <summary>
    /// 分日报告
    /// </summary>
    public class ReportDayRepository : BaseRepository, IReportDayRepository
    {
        public ReportDayRepository(ILogService log)
            : base(log)
        { }
    }
}
