/*
 * Adds account lookup by long id, insert, a name-based local-path lookup and a small-account
 * update to IBaseBusiness, each scoped by a DBKey.
 */
using RENNOTIA.Model.Entity;
using RENNOTIA.Model;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IAccountBusiness : IBaseBusiness
    {
        Account GetAccountByAccountId(DBKey key, long accountId);

        string GetLocalPath(DBKey adbkey, string name);

        void Insert(DBKey key, Account model);

        void UpdateSmallAccount(DBKey dbKey, string strSmallAccount);
    }
}
