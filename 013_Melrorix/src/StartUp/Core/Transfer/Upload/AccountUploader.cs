/*
 * Sends one account's settings to the remote account API, then saves the account locally and
 * reports the result through events. Update turns the account into a request object, drops a lone
 * blank exclude-IP entry and calls UpdateAccount with the auth header built by BaseUploader. It
 * then either reports the first API failure or records the local changes. API and network failures
 * are reported through OnCompleted, and any other exception through OnRunTimeFailed.
 */
using System;
using Caliburn.Micro;
using RENNOTIA.API.Melrorix;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.Account;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.StartUp.Core.Transfer.Upload
{
    class AccountUploader : BaseUploader, IUploader
    {
        /// <summary>
        /// The caller's account entity, which Update reads for the request and then changes in
        /// place before saving it.
        /// </summary>
        private Account _account;

        private IAccountAPI _accountAPI;
        public event EventHandler<UploadCompleteEventArgs> OnCompleted;
        public event EventHandler<RuntimeFailedEventArgs> OnRunTimeFailed;

        public AccountUploader(MAccountState accountState, Account account, bool isFirst) : base(accountState)
        {
            _account = account;
            // Resolved from the IoC container when the uploader is built, so an IAccountAPI
            // registration must exist by then.
            _accountAPI = IoC.Get<IAccountAPI>();
        }
        public void Add()
        {
            
        }

        public void Update()
        {
            var accType = Melrorix.Core.ApiModelConvert.ModelAccountToCpcAccountType(_account);//转化账户类型为请求的子账户类型
            UploadCompleteEventArgs args = new UploadCompleteEventArgs();
            try
            {
                // Runs before the call so that a single blank exclude-IP entry is sent as null,
                // not as a one-element array.
                SetExcludeIps(accType);
                Log.Info("更新账户信息：开始更新");
                //调用接口
                var response = _accountAPI.UpdateAccount(AuthHeader, accType);
                Log.Info("更新账户信息：完成更新");
                //接口错误状况处理
                if (response.failures != null && response.failures.Count > 0)
                {
                    Log.Error("更新账户信息:" + RENNOTIA.Common.MyJson.SerializeObject(response.failures));
                    args.Failedlist.Add(new MUploadFailedResult()
                    {
                        itemName = accType.accountid.ToString(),
                        itemUUID = accType.accountid.ToString(),
                        itemResult = "校验不通过",
                        itemReason = response.failures[0].message,
                        cpcType = "用户账户",
                        itemCode = response.failures[0].code
                    });
                    args.CpcType = "用户账户";
                    args.FailedCount = 1;
                    args.SuccessCount = 0;
                    OnCompleted.Invoke(this, args);//将失败的返回
                    return;
                }
                //更新数据库操作
                _account.Tag = OnlineType.NotOnLine;
                _account.UpdateTime = DateTime.Now;
                if (_account.BudgetBackup != _account.Budget)
                {
                    _account.BudgetBackup = _account.Budget;
                    _account.BudgetTag = ColumnState.unUploaded;
                }
                if (_account.ExcludeIpsBackup != _account.ExcludeIps)
                {
                    _account.ExcludeIpsBackup = _account.ExcludeIps;
                    _account.ExcludeIpsTag = ColumnState.unUploaded;
                }
                if (_account.RegionsBackupArray != _account.RegionsArray)
                {
                    _account.RegionsBackupArray = _account.RegionsArray;
                    _account.RegionsTag = ColumnState.unUploaded;
                }

                // The same entity is written once per MelrorixAdTypes value, reusing the base
                // DbKey's Type and Key with each ad type in turn.
                foreach (MelrorixAdTypes adType in Enum.GetValues(typeof(MelrorixAdTypes)))
                {
                    var dbKey = new DBKey
                    {
                        Type = DbKey.Type,
                        Key = DbKey.Key,
                        AdType = adType
                    };
                    IoC.Get<RENNOTIA.Bll.Interfaces.IAccountBusiness>().Update(dbKey, _account);
                }

                args.CpcType = "用户账户";
                args.FailedCount = 0;
                args.SuccessCount = 1;
                
                OnCompleted.Invoke(this, args);
            }
            catch (System.Net.WebException ex)
            {
                Log.Error("更新用户账户失败:" + ex.ToString());
                args.Failedlist.Add(new MUploadFailedResult()
                {
                    itemName = "用户账户",
                    itemUUID = "",
                    itemResult = "校验不通过",
                    itemReason = "网络异常",
                    cpcType = "用户账户",
                    itemCode = -1
                });
                args.CpcType = "用户账户";
                args.FailedCount = 1;
                args.SuccessCount = 0;
                args.TotalCount = args.FailedCount + args.SuccessCount;
                OnCompleted.Invoke(this, args);
            }
            catch (Exception ex)
            {
                Log.Error("更新账户信息异常", ex);
                OnRunTimeFailed.Invoke(this, new RuntimeFailedEventArgs()
                {
                    CpcType = "用户账户",
                    ErrMessage = ex.Message.ToString()
                });
            }
        }
          
        private static void SetExcludeIps(AccountInfoType accType)
        {
            if (accType != null)
            {
                if (accType.excludeIps != null)
                {
                    if (accType.excludeIps.Length == 1)
                    {
                        if (string.IsNullOrEmpty(accType.excludeIps[0]) || accType.excludeIps[0].Equals("[\"\"]"))
                        {
                            accType.excludeIps = null;
                        }
                    }
                }
            }
        }

        public void Delete()
        {
        }
    }
}
