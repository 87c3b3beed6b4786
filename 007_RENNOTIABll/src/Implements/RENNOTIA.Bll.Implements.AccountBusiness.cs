/*
 * Looks up, saves and locates account records through an account repository addressed by a DBKey.
 * A lookup tries the given key first, then a copy of it for each MelrorixAdTypes value. An insert
 * becomes an update when the AccountID already exists, and only a truly new account triggers the
 * user business small-account call. Local paths join the key's Key and a file name.
 */
using RENNOTIA.Common;
using Melrorix.Framework;
using RENNOTIA.DalSqlite.Interfaces;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Bll.ModelService;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using log4net;
using System;
using System.Linq;
namespace RENNOTIA.Bll.Implements
{
    /// <summary>
    /// 账户
    /// </summary>
    public class AccountBusiness : BaseBusiness, IAccountBusiness
    {
        private ILogService _api;
        private IAccountRepository _repository = null;
        public IUserBusiness _userBusiness;
        #region constructor
        public AccountBusiness(ILogService log, IAccountRepository repository,IUserBusiness userBusiness)
            : base(repository)
        {
            this._api = log;
            this._repository = repository;
            this._userBusiness = userBusiness;
        }
        #endregion

        public Account GetAccountByAccountId(DBKey key, Int64 accountId)
        {
            // The first query uses the key exactly as passed, whatever its AdType.
            var res = _repository.GetList<Account>(key, m => m.AccountID == accountId);
            if (res != null && res.Count() > 0)
            {
                return res.First();
            }
            else
            {
                // Fallback: each pass builds a fresh DBKey with the same Type and Key but the next
                // enum value as AdType. The first match in enum order is returned, and null comes
                // back if no ad type holds the account.
                foreach (var type in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    var adDBKey =new DBKey();
                    adDBKey.Type=key.Type;
                    adDBKey.Key=key.Key;
                    adDBKey.AdType=(MelrorixAdTypes)type;
                    res = _repository.GetList<Account>(adDBKey, m => m.AccountID == accountId);
                    if (res != null && res.Count() > 0)
                    {
                        return res.First();
                    }
                }
            }
            return null;
        }
        public void Insert(DBKey key, Account model)
        {
            // When a row with this AccountID exists, the model takes over that row's UUID before
            // Update, so no second row with the same AccountID is inserted.
            var res = _repository.GetList<Account>(key, m => m.AccountID == model.AccountID);
            if (res != null && res.Any())
            {
                model.UUID = res.First().UUID;
                _repository.Update(key, model);
            }
            else
            {
                _repository.Insert<Account>(key, model);
                // Runs only after a new insert, never on the update path.
                _userBusiness.GetSmallAcount(model.AccountID);
            }
        }
        public void UpdateSmallAccount(DBKey dbKey, string strSmallAccount)
        {
            _repository.UpdateSmallAccount(dbKey, strSmallAccount);
        }
        public string GetLocalPath(DBKey adbkey, string name)
        {
            // A null key or an empty Key yields an empty string. With Key "abc" and name "x.png",
            // "abc\x.png" is passed to MyPicUtils.GetLocalPath.
            if (adbkey != null && !string.IsNullOrEmpty(adbkey.Key))
            {
                return MyPicUtils.GetLocalPath(string.Format(@"{0}\{1}", adbkey.Key, name));
            }
            return string.Empty;
        }
    }
}
