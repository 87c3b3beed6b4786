/*
 * Manages user records and per-account data. User reads and updates all go through one shared
 * user-store key. The small-account step fetches a JSON mapping for a set of account ids, caches
 * each entry through BAccount, and writes it to the account repository once per ad type. Deletion
 * clears an account's cached data, picture folder and database for every ad type.
 */
using System;
using System.Collections.Generic;
using Melrorix.Framework;
using Melrorix.Language;
using RENNOTIA.API.Melrorix;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Common;
using RENNOTIA.DalSqlite.Interfaces;

namespace RENNOTIA.Bll.Implements
{
    public class UserBusiness : BaseBusiness, IUserBusiness
    {
        private ILogService _api;
        private IUserRepository _repository;
        private IAccountRepository _accountRepository;
        public UserBusiness(ILogService log, IUserRepository repository, IAccountRepository accountRepository, IBaseRepository baseRepository)
            : base(baseRepository)
        {
            this._api = log;
            this._repository = repository;
            this._accountRepository = accountRepository;
        }

        
        /// <summary>
        /// Wraps the single id in a one-item list and discards the success flag, so the caller
        /// cannot tell whether anything was stored.
        /// </summary>
        public void GetSmallAcount(long accountId)
        {
            GetSmallAccountByIds(new List<string>(){accountId.ToString()});
        }

        /// <param name="accountIds">账户Id全集合</param>
        public bool GetSmallAccountByIds(List<string> accountIds)
        {
            // The ids are joined with commas and appended to the configured URL, so ids 12 and 34
            // become "...12,34".
            var s = HttpUtil.Get<object>(MyConfig.UrlGetSampleType + string.Join(",", accountIds));
            string strSmallAcounts = s.ToString();
            if (string.IsNullOrEmpty(strSmallAcounts)) return false;
            // The response must be an array of dictionaries; an empty or missing array makes the
            // method return false without writing anything.
            var arr = MyJson.Deserialize<Dictionary<string, Dictionary<string, bool>>[]>(strSmallAcounts);
            if (arr == null || arr.Length == 0) return false;

            DBKey dbKey = new DBKey { Type = DBType.Account };

            // Only the first element of the array is used, and any later elements are ignored.
            Dictionary<string, Dictionary<string, bool>> data = arr[0];
            foreach (var item in data)
            {
                BAccount.AddSmallAccount(item.Key, item.Value);
                string smallAccounts = MyJson.SerializeObject(item.Value);
                // The same key object is reused, and its Key is overwritten with each account id
                // on every iteration.
                dbKey.Key = item.Key;
                // Every enum value, None included, receives the same serialized mapping.
                foreach (var value in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    var adTypeKey = new DBKey { Type = dbKey.Type, Key = dbKey.Key, AdType = (MelrorixAdTypes)value };
                    _accountRepository.UpdateSmallAccount(adTypeKey, smallAccounts);
                }

            }
            return true;
        }

        public User GetModelByUseruuid(string useruuid)
        {
            return _repository.GetSingle<User>(aDBKey, m => m.Useruuid == useruuid);
        }

        public User GetUserByAccountId(long accountId)
        {
            return _repository.GetSingle<User>(aDBKey, m => m.AccountID == accountId);
        }

        public int Update(User user)
        {
            return _repository.Update(aDBKey, user);
        }

        /// <summary>
        /// All user lookups and updates share this single key, so they go to one store (of no ad type, for both platforms).
        /// </summary>
        private static DBKey aDBKey = new DBKey { Type = DBType.User, Key = "User", AdType = MelrorixAdTypes.None };


        public void DeleteDataBase(long accountId)
        {
            // An id of zero is skipped, so nothing is deleted.
            if (accountId != 0)
            {
                //删除数据
                foreach (var value in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    // Builds one key per ad type, so each ad type's data, pictures and database
                    // are removed separately.
                    var adTypeKey = new DBKey { Type = DBType.Account, Key = accountId.ToString(), AdType = (MelrorixAdTypes)value };
                    BAccount.Delete(adTypeKey);
                    //删除图片文件夹
                    MyPicUtils.DeleteFolder(BAccount.GetLocalPath(adTypeKey, string.Empty));
                    DalSqlite.Common.ManagerConnection.DeleteDataBase(adTypeKey);
                }
            }
        }
    }
}
