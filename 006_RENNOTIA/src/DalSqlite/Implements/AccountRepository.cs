/*
 * Reads and updates Account records. GetList hands its filter, order and column expressions
 * straight to the base repository's generic query. UpdateSmallAccount opens a context from the
 * database key, runs a parameterized update, passes any error to the base handler, and closes the
 * context.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.DalSqlite.Data;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using Melrorix.Framework;

namespace RENNOTIA.DalSqlite.Implements
{
    public class AccountRepository : BaseRepository, IAccountRepository
    {
        public AccountRepository(ILogService log)
            : base(log)
        {
        }

        public IEnumerable<Account> GetList(DBKey dbKey, System.Linq.Expressions.Expression<Func<Account, bool?>> predicate = null, System.Linq.Expressions.Expression<Func<Account, object>> orderField = null, System.Linq.Expressions.Expression<Func<Account, object>> partialColumns = null)
        {
            return base.GetList<Account>(dbKey, predicate, orderField, partialColumns);
        }

        public void UpdateSmallAccount(DBKey dbKey, string strSmallAccount)
        {
            var dbcontext = DBKeyHelper.GetDbContext(dbKey);
            try
            {
                var strSql = "Update Account Set SmallAccount=@SmallAccount Where AccountId=@AccountId ";
                // A null value is stored as an empty string. The row is chosen by dbKey.Key, so
                // the key must hold the AccountId.
                dbcontext.Execute(strSql, new { SmallAccount = strSmallAccount ?? string.Empty, AccountId = dbKey.Key });
            }
            catch (Exception e)
            {
                base.OnException(e);
                // Rethrowing lets the caller still see the failure after the base handler has run.
                throw;
            }
            finally
            {
                dbcontext.Close();
            }
        }
    }
}
