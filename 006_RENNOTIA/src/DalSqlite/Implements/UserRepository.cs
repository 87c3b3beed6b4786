/*
 * Exposes IUserRepository on top of BaseRepository and adds nothing beyond a constructor that
 * hands the log service to the base.
 */
using Dapper;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using Melrorix.Framework;
using System.Linq.Expressions;

namespace RENNOTIA.DalSqlite.Implements
{
    public class UserRepository : BaseRepository, IUserRepository
    {
        #region ctor

        public UserRepository(ILogService log)
            : base(log)
        {
        }

        #endregion
    }
}
