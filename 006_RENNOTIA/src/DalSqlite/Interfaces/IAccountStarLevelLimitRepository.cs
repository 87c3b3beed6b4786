namespace RENNOTIA.DalSqlite.Interfaces
{
    /// <summary>
    /// AccountStarLevelLimit repository: the generic members of IBaseRepository only.
    /// </summary>
    public interface IAccountStarLevelLimitRepository : IBaseRepository
    {
    }
}
