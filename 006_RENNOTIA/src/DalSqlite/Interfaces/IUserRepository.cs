namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// User repository: the generic members of IBaseRepository only.
    /// </summary>
    public interface IUserRepository : IBaseRepository
    {
    }
}
