/*
 * Extends IBaseRepository with one update that takes a single string value.
 */
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Interfaces
{
    public interface IAccountRepository : IBaseRepository
    {
        void UpdateSmallAccount(DBKey dbKey, string strSmallAccount);
    }
}
