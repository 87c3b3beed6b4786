using System;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Common;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.API.Melrorix.Request.Account;
using RENNOTIA.Bll;
using RENNOTIA.Common;
using RENNOTIA.Log;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.Framework;

namespace Melrorix.Windows
{
    /// <summary>
    /// Sends the edited account settings (budget, regions, excluded IPs). Only Update does work.
    /// </summary>
    class AccountUploader : IUploader
    {
        private MAccount _account;
        private AccountAPI _accountAPI;
        private MyAuthHeader _authHeader;
        private DBKey aDbkey;

        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public AccountUploader(MAccount account, bool isFirst)
        {
            _account = account;
            _authHeader = new MyAuthHeader(BUser.LoginUserDicsGet(BUser.CurrentUser));
            _accountAPI = new AccountAPI(new APIService { HostUrl = URLConsts.DAPHNE_URL }, new LogService());
            aDbkey = new DBKey { Type = DBType.Account, Key = BUser.CurrentUser.AccountID.ToString() };
        }

        public void Add() { }

        public void Delete() { }

        public void Update()
        {
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            args.CpcType = "用户账户";
            // Only edited columns are sent; an emptied IP list goes as the single value "$".
            AccountInfoType accType = new AccountInfoType
            {
                accountid = _account.AccountID,
                budget = _account.BudgetTag == ColumnState.Modified ? (double?)_account.Budget : null,
                regions = _account.RegionsTag == ColumnState.Modified ? _account.Regions : null,
                excludeIps = _account.ExcludeIpsTag == ColumnState.Modified ? _account.ExcludeIps : null
            };
            if (_account.ExcludeIpsTag == ColumnState.Modified && (accType.excludeIps == null || accType.excludeIps.Length == 0 || string.IsNullOrEmpty(accType.excludeIps[0])))
            {
                accType.excludeIps = new string[] { "$" };
            }
            try
            {
                MyLog.APIMelrorix.Print.Info("更新账户信息：开始更新");
                var response = _accountAPI.UpdateAccount(_authHeader, accType);
                MyLog.APIMelrorix.Print.Info("更新账户信息：完成更新");
                if (response.failures != null && response.failures.Count > 0)
                {
                    MyLog.APIMelrorix.Print.Error("更新账户信息:" + MyJson.SerializeObject(response.failures));
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = _account.AccountID.ToString(),
                        itemUUID = _account.AccountID.ToString(),
                        itemResult = "校验不通过",
                        itemReason = response.failures[0].message,
                        cpcType = "用户账户",
                        itemCode = response.failures[0].code
                    });
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    args.TotalCount = 1;
                    OnCompleted(this, args);
                    return;
                }
                _account.Tag = OnlineType.NotOnLine;
                _account.UpdateTime = DateTime.Now;
                _account.BudgetBackup = _account.Budget;
                _account.BudgetTag = ColumnState.unUploaded;
                _account.ExcludeIpsBackup = _account.ExcludeIps;
                _account.ExcludeIpsTag = ColumnState.unUploaded;
                _account.RegionsBackup = _account.Regions;
                _account.RegionsTag = ColumnState.unUploaded;
                foreach (MelrorixAdTypes adType in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    BAccount.Update(new DBKey { Type = aDbkey.Type, Key = aDbkey.Key, AdType = adType }, _account, null);
                }
                args.FailedCount = 0;
                args.SuccessCount = 1;
                args.TotalCount = 1;
                OnCompleted(this, args);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("更新账户信息异常", ex);
                OnRunTimeFailed(this, new RuntimeFailedEventArgs() { CpcType = "用户账户", ErrMessage = ex.Message });
            }
        }
    }
}
