/*
 * Sends account requests through the injected IAPIService and returns each typed Response
 * unchanged. Most methods hand a prepared request straight to api.Post. The change-query overloads
 * post once and also copy the reply's endTime and changed-id arrays into out parameters.
 * UpdateAccount builds its request from a MyAuthHeader and an account model and routes it through
 * UpdateAccountInfo. GetAccountId instead builds its own request with a fixed header, logs the
 * returned account id and returns it as an int. No state is kept between calls beyond the two
 * injected services.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.Account;
using Melrorix.Framework;
using System;

namespace RENNOTIA.API.Melrorix.Implements
{
    /// <summary>
    /// 账户API
    /// </summary>
    public class AccountAPI:IAccountAPI
    {
        /// <summary>
        /// Sends every request; it comes only from the constructor, and no method checks it for
        /// null.
        /// </summary>
        IAPIService api;
        /// <summary>
        /// Log sink; in this class only GetAccountId writes to it.
        /// </summary>
        ILogService log;

        public int GetAccountId()
        {
            GetAccountInfoRequest request = new GetAccountInfoRequest();
            // Every header value here is fixed in code, and the body is left as the request
            // creates it.
            request.header.adType = 1;
            request.header.agentusername = "agent@account.example";
            request.header.agentpassword = "YOUR_AGENT_PASSWORD";
            request.header.username = "user@account.example";
            request.header.password = "";
            request.header.token = "YOUR_API_TOKEN";

            var res = api.Post<GetAccountInfoResponse>(request);
            // The id is logged before the cast below, so the log shows the value exactly as the
            // service returned it.
            log.Info(string.Format("accountid = {0}", res.data.accountInfoType.accountid));

            return (int)res.data.accountInfoType.accountid;
        }

        public AccountAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        //获取账户服务
        /// <summary>
        /// 根据token和userName获取账户信息
        /// </summary>
        /// <param name="request">账户服务请求参数</param>
        /// <returns>账户服务返回参数</returns>
        public Response<GetAccountInfoResponse> GetAccountInfo(GetAccountInfoRequest request)
        {
            // Pure pass-through: the caller fills both header and body before calling.
            return api.Post<GetAccountInfoResponse>(request);
        }

        //更新账户服务
        /// <summary>
        /// 根据AccountId更新账户信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<UpdateAccountInfoResponse> UpdateAccountInfo(UpdateAccountInfoRequest request)
        {
            return api.Post<UpdateAccountInfoResponse>(request);
        }
        //账户变更推广计划
        /// <summary>
        /// 根据全账户变更查询，获取变更推广计划id列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetChangedCpcPlanIdResponse> GetChangedCpcPlanId(GetChangedCpcPlanIdRequest request)
        {
            return api.Post<GetChangedCpcPlanIdResponse>(request);
        }

        /// <summary>
        /// 根据全账户变更查询，获取变更推广计划id列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<GetChangedCpcPlanIdResponse> GetChangedCpcPlanId(GetChangedCpcPlanIdRequest request, out DateTime endTime, out ChangedCpcPlanIdType[] changedCpcPlanIds)
        {
            // A single post serves both outputs. The out values and the returned response come
            // from the same reply, and res.data is read directly, so the reply has to carry data
            // for the out values to be set.
            var res = api.Post<GetChangedCpcPlanIdResponse>(request);
            endTime = res.data.endTime;
            changedCpcPlanIds = res.data.changedCpcPlanIds;

            return res;
        }

        //账户变更推广组
        /// <summary>
        /// 根据全账户变更查询，获取变更推广组id列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetChangedCpcGrpIdResponse> GetChangedCpcGrpId(GetChangedCpcGrpIdRequest request)
        {
            return api.Post<GetChangedCpcGrpIdResponse>(request);
        }

        /// <summary>
        /// 根据全账户变更查询，获取变更推广组id列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<GetChangedCpcGrpIdResponse> GetChangedCpcGrpId(GetChangedCpcGrpIdRequest request, out DateTime endTime, out ChangedCpcGrpIdType[] changedCpcGrpIds)
        {
            // Same pattern as the plan overload: one post, then endTime and the group ids are
            // copied from res.data.
            var res = api.Post<GetChangedCpcGrpIdResponse>(request);
            endTime = res.data.endTime;
            changedCpcGrpIds = res.data.changedCpcGrpIds;

            return res;
        }

        //账户变更物料
        /// <summary>
        /// 根据全账户变更查询，获取变更物料id列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetChangedCpcMaterialIdResponse> GetChangedCpcMaterialId(GetChangedCpcMaterialIdRequest request)
        {
            return api.Post<GetChangedCpcMaterialIdResponse>(request);
        }

        /// <summary>
        /// 根据全账户变更查询，获取变更物料id列表
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<GetChangedCpcMaterialIdResponse> GetChangedCpcMaterialId(GetChangedCpcMaterialIdRequest request, out DateTime endTime, out ChangedCpcIdType[] changedCpcIds, out ChangedCpcIdeaIdType[] changedCpcIdeaIds)
        {
            // Material changes arrive in two arrays, cpc ids and idea ids, and each is copied to
            // its own out parameter.
            var res = api.Post<GetChangedCpcMaterialIdResponse>(request);
            endTime = res.data.endTime;
            changedCpcIds = res.data.changedCpcIds;
            changedCpcIdeaIds = res.data.changedCpcIdeaIds;

            return res;
        }

        //账户变更全部对象
        /// <summary>
        /// 根据全账户变更查询，获取变更全部对象id
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetChangedIdResponse> GetChangedId(GetChangedIdRequest request)
        {
            return api.Post<GetChangedIdResponse>(request);
        }

        /// <summary>
        /// 根据全账户变更查询，获取变更全部对象id
        /// </summary>
        /// <param name="request"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public Response<GetChangedIdResponse> GetChangedId(GetChangedIdRequest request, out DateTime endTime, out ChangedCpcPlanIdType[] changedCpcPlanIds, out ChangedCpcGrpIdType[] changedCpcGrpIds, out ChangedCpcIdType[] changedCpcIds, out ChangedCpcIdeaIdType[] changedCpcIdeaIds)
        {
            // Covers the three narrower queries in one call: the plan, group, cpc and idea id
            // arrays and endTime all come from this single reply.
            var res = api.Post<GetChangedIdResponse>(request);
            endTime = res.data.endTime;
            changedCpcPlanIds = res.data.changedCpcPlanIds;
            changedCpcGrpIds = res.data.changedCpcGrpIds;
            changedCpcIds = res.data.changedCpcIds;
            changedCpcIdeaIds = res.data.changedCpcIdeaIds;

            return res;
        }

        /// <summary>
        /// 更新账户
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <param name="aModelUser"></param>
        /// <returns></returns>
        public Response<UpdateAccountInfoResponse> UpdateAccount(MyAuthHeader aMyAuthHeader, AccountInfoType aModelUser)
        {
            // Goes through UpdateAccountInfo rather than calling api directly, so both update
            // paths post the same way; the header is converted from MyAuthHeader on every call.
            return UpdateAccountInfo(new UpdateAccountInfoRequest
            {
                header = aMyAuthHeader.ConvertRequestHeader(),
                body = new UpdateAccountInfoRequestType
                {
                    accountInfoType = aModelUser
                }
            });
        }
    }
}
