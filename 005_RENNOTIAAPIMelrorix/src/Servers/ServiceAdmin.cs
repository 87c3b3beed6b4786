using System;
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.Implements;
using RENNOTIA.Model;
using RENNOTIA.Model.Entity;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 后台账户管理服务; the call goes through AdminAPI.
    /// </summary>
    public class ServiceAdmin : ServiceBase
    {
        private readonly AdminAPI adminAPI = new AdminAPI(API, Log);

        /// <summary>
        /// 获取代理商（或管理员）名下的全部账户
        /// </summary>
        public MyResHeader GetUserInfo(MyAuthHeader aMyAuthHeader, ref List<MUser> users)
        {
            try
            {
                List<User> accounts = null;
                var response = adminAPI.GetUserInfo(aMyAuthHeader, ref accounts);
                users = new List<MUser>();
                foreach (User account in accounts)
                {
                    users.Add(new MUser()
                    {
                        AgentName = account.AgentName,
                        Name = account.Name,
                        Password = account.Password,
                        RememberPassword = account.RememberPassword,
                        Company = account.Company,
                        CreateTime = account.CreateTime,
                        LoginTime = account.LoginTime,
                        Role = account.Role
                    });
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
