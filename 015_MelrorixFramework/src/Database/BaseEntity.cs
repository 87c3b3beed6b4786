namespace RENNOTIA.Model.Entity
{
    /// <summary>
    /// Base class of the stored entities. It stands in the entities' own namespace because four of
    /// them (AccountStarLevelLimit, AccountStatus, Report, ReportDay) use it without importing the
    /// framework.
    /// </summary>
    public class BaseEntity
    {
    }
}
