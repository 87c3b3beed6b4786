using System;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.API.Melrorix.Request.Account;
using RENNOTIA.Model;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 账户服务; the call goes through AccountAPI.
    /// </summary>
    public class ServiceAccount : ServiceBase
    {
        private readonly AccountAPI accountAPI = new AccountAPI(API, Log);

        /// <summary>
        /// 获取账户信息，填入 account（登录时校验用户名和密码）
        /// </summary>
        public MyResHeader GetAccountInfo(MyAuthHeader aMyAuthHeader, ref MAccount account)
        {
            try
            {
                var response = accountAPI.GetAccountInfo(new GetAccountInfoRequest() { header = aMyAuthHeader.ConvertRequestHeader() });
                if (response.data != null && response.data.accountInfoType != null)
                {
                    AccountInfoType info = response.data.accountInfoType;
                    account.AccountID = info.accountid;
                    account.Balance = info.balance;
                    account.TotalCost = info.totalCost;
                    account.TotalPay = info.totalPay;
                    if (info.budget.HasValue)
                    {
                        account.Budget = info.budget.Value;
                    }
                    account.Type = info.type;
                    account.Regions = info.regions;
                    account.ExcludeIps = info.excludeIps;
                    account.domains = info.domains;
                    account.StarLevel = info.accountLevel;
                }
                return GetMyResHeader(response);
            }
            catch (Exception e)
            {
                return MyResHeader.ReturnError(e);
            }
        }
    }
}
