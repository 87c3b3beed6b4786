/*
 * Declares user-level operations on the base contract, keyed by account id or user uuid: database
 * deletion, user lookups, a small-account check and a user update.
 */
using System.Collections.Generic;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.Bll.Interfaces
{
    public interface IUserBusiness : IBaseBusiness
    {
        void DeleteDataBase(long accountId);
        User GetModelByUseruuid(string useruuid);
        bool GetSmallAccountByIds(List<string> accountIds);
        void GetSmallAcount(long accountId);
        User GetUserByAccountId(long accountId);
        int Update(User user);
    }
}
