using Melrorix.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Request.Admin;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    public interface IAdminAPI
    {
        Response<GetAccountsByAgentResponse> GetUserInfo(MyAuthHeader aMyAuthHeader, ref List<User> aModelUser);
    }
}
