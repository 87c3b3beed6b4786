/*
 * Queries the accounts that an agent, department or admin login can see, and turns them into User
 * records. The two request-typed methods post through IAPIService, and their out overloads copy
 * the paging fields from the reply. GetUserInfo pages through the list by role: agents and
 * departments use the agent query, and admins post the admin request directly. Pages are requested
 * until the collected count reaches the server's total or a page comes back empty.
 */
using Melrorix.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using RENNOTIA.API.Melrorix.Request.Admin;
using RENNOTIA.Log;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.Entity;
using RENNOTIA.Model.MelrorixEnum;

namespace RENNOTIA.API.Melrorix.Implements
{
    /// <summary>
    /// 账户体系
    /// </summary>
    public class AdminAPI : IAdminAPI
    {

        /// <summary>
        /// 代理商查询账户
        /// </summary>
        /// <returns></returns>
        public Response<GetAccountsByAgentResponse> GetAccountsByAgent(GetAccountsByAgentRequest request)
        {
            return api.Post<GetAccountsByAgentResponse>(request);
        }

        /// <summary>
        /// The reply must carry data, because totalCount, pageSize and pageNo are copied from
        /// res.data.
        /// </summary>
        public Response<GetAccountsByAgentResponse> GetAccountsByAgent(GetAccountsByAgentRequest request, out int totalCount, out int pageSize, out int pageNo)
        {
            Response<GetAccountsByAgentResponse> res= api.Post<GetAccountsByAgentResponse>(request);

            totalCount = res.data.totalCount;
            pageSize = res.data.pageSize;
            pageNo = res.data.pageNo;

            return res;
        }

        /// <summary>
        /// admin 查询账户
        /// </summary>
        /// <returns></returns>
        public Response<GetAccountsByAdminResponse> GetAccountsByAdmin(GetAccountsByAdminRequest request)
        {
            return api.Post<GetAccountsByAdminResponse>(request);
        }

        /// <summary>
        /// This has the same data precondition as the agent overload; the three paging values come
        /// from res.data.
        /// </summary>
        public Response<GetAccountsByAdminResponse> GetAccountsByAdmin(GetAccountsByAdminRequest request, out int totalCount, out int pageSize, out int pageNo)
        {
            Response<GetAccountsByAdminResponse> res = api.Post<GetAccountsByAdminResponse>(request);

            totalCount = res.data.totalCount;
            pageSize = res.data.pageSize;
            pageNo = res.data.pageNo;

            return res;
        }

        private IAPIService api;
        private ILogService log;

        public AdminAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        //  获取客户列表
        public Response<GetAccountsByAgentResponse> GetUserInfo(MyAuthHeader aMyAuthHeader, ref List<User> aModelUser)
        {
            // totalCount starts above zero so the first page is always requested; each reply then
            // overwrites all three values. Example: a total of 450 with page size 200 gives pages
            // 0, 1 and 2 holding 200, 200 and 50 users, and the loop stops at 450.
            int totalCount = 201, PageNo = 0, PageSize = 200;
            // Whatever list the caller passed in is replaced, never appended to.
            aModelUser = new List<User>();
            Response<GetAccountsByAgentResponse> ret = new Response<GetAccountsByAgentResponse>();
            while (aModelUser.Count < totalCount)
            {
                AccountType[] pageAccounts = null;
                // For any other role nothing is requested, pageAccounts stays null and the loop ends,
                // returning an empty Response.
                switch (aMyAuthHeader.MyRole)
                {
                    case MyRole.Agent:
                    case MyRole.Department:
                        ret = this.GetAccountsByAgent(new GetAccountsByAgentRequest()
                        {
                            header = aMyAuthHeader.ConvertRequestHeader(),
                            body = new PageType()
                            {
                                pageSize = PageSize,
                                pageNo = PageNo
                            }
                        });
                        // A failed reply carries no data: the loop ends with the failure in ret.
                        if (ret.data == null) break;
                        pageAccounts = ret.data.accountTypeVos;
                        totalCount = ret.data.totalCount;
                        PageNo = ret.data.pageNo;
                        PageSize = ret.data.pageSize;
                        break;
                    case MyRole.Admin:
                        // The admin request is posted directly and read as the agent response
                        // type, so both branches fill the same ret variable.
                        ret = api.Post<GetAccountsByAgentResponse>(new GetAccountsByAdminRequest()
                        {
                            header = aMyAuthHeader.ConvertRequestHeader(),
                            body = new PageType()
                            {
                                pageSize = PageSize,
                                pageNo = PageNo
                            }
                        });
                        // A failed reply carries no data: the loop ends with the failure in ret.
                        if (ret.data == null) break;
                        pageAccounts = ret.data.accountTypeVos;
                        totalCount = ret.data.totalCount;
                        PageNo = ret.data.pageNo;
                        PageSize = ret.data.pageSize;
                        break;
                }
                // An empty page also ends the loop, so it stops even if the server's total is more
                // than the accounts it actually returns.
                if (pageAccounts == null || pageAccounts.Length == 0)
                {
                    break;
                }
                foreach (AccountType account in pageAccounts)
                {
                    // Login details come from the header, not the account. Both times are set to
                    // now and the login count to zero.
                    User commonUser = new User();
                    commonUser.AgentName = aMyAuthHeader.AgentName;
                    commonUser.Password = aMyAuthHeader.Password;
                    commonUser.RememberPassword = aMyAuthHeader.RememberPassword;
                    commonUser.Company = account.company;
                    commonUser.Name = account.username;
                    commonUser.CreateTime = DateTime.Now;
                    commonUser.LoginTime = DateTime.Now;
                    commonUser.LoginNumber = 0;
                    commonUser.PlatformType = (int)PlatformType.鼠标推广类;
                    commonUser.Use = UseType.Using;
                    commonUser.Role = aMyAuthHeader.MyRole;

                    aModelUser.Add(commonUser);
                }
                // The next page number is one past the page the server reported, not past the one
                // that was requested.
                PageNo++;
            }

            // Only the last page's response is returned; the collected accounts are in aModelUser.
            return ret;
        }
    }

}
