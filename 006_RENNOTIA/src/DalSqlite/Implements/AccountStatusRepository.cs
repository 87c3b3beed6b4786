/*
 * Repository for account statuses. It declares no members of its own, so all its behaviour comes
 * from BaseRepository.
 */
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Implements
{
    public class AccountStatusRepository : BaseRepository, IAccountStatusRepository
    {
        public AccountStatusRepository(ILogService log)
            : base(log)
        {
        }
    }
}
