namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// AccountStatus repository: the generic members of IBaseRepository only.
    /// </summary>
    public interface IAccountStatusRepository : IBaseRepository
    {
    }
}
