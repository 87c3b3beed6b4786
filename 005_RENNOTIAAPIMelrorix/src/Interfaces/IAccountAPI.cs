using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.Account;
using Melrorix.Framework;
using System;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface IAccountAPI
    {
        Response<GetAccountInfoResponse> GetAccountInfo(GetAccountInfoRequest request);

        Response<UpdateAccountInfoResponse> UpdateAccount(MyAuthHeader aMyAuthHeader, AccountInfoType aModelUser);
    }
}
