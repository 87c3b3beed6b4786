/*
 * Repository for account star-level limits. It declares no members of its own, so all its
 * behaviour comes from BaseRepository.
 */
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;
using RENNOTIA.Model;

namespace RENNOTIA.DalSqlite.Implements
{
    public class AccountStarLevelLimitRepository : BaseRepository, IAccountStarLevelLimitRepository
    {
        public AccountStarLevelLimitRepository(ILogService log)
            : base(log)
        {
        }
    }
}
