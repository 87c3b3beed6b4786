/*
 * Checks the current user's account before upload and records the result both in the shared
 * CheckArg and in one UploadCheckModel row added to the UI collection. An account whose Tag is
 * OnlineType.None adds no row and no counts. Otherwise a LocalState of ErrorCode.None counts as
 * passed, and any other state counts as failed, with its uuid and a failure record kept for later
 * checkers.
 */
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Bll.Interfaces;
using RENNOTIA.Common;
using RENNOTIA.Model;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Core.Models;

namespace Melrorix.StartUp.Core.Transfer.Upload.Checker
{
    public class AccountChecker
    {
       
        private DBKey _dbKey;
        private CheckArg _checkArg;
        public AccountChecker(DBKey dbKey, CheckArg checkArg)
        {
            _dbKey = dbKey;
            _checkArg = checkArg;
            
        }

        public  void Check(BindableCollection<UploadCheckModel> UploadInfos, int FinishedCount)
        {
            var Info = new UploadCheckModel();
            var account = IoC.Get<IAccountBusiness>().GetAccountByAccountId(_dbKey, BUser.CurrentUser.AccountID);
            if (account.Tag != OnlineType.None)
            {
                Info.CpcType = Materials.AccountChName;

                if (account.LocalState == ErrorCode.None)
                {
                    _checkArg.total_Success++;
                    Info.PassedCount++;
                }
                else
                {
                    // PlanChecker reads this list: a single entry here makes every plan fail with
                    // an account error.
                    _checkArg._failedAccountUUIDs.Add(account.UUID);
                    // total_Failed is incremented on this path, as in PlanChecker.
                    _checkArg.total_Failed++;
                    Info.FailedCount ++;
                    _checkArg._checkFailedModels.Add(new RENNOTIA.Model.MCheckFailedModel()
                    {
                        type = Info.CpcType,
                        name = account.AccountName,
                        Failcode = (int)account.LocalState
                    });
                }

                UploadInfos.Add(Info);
            }
            FinishedCount++;
        }

       

    }
}
