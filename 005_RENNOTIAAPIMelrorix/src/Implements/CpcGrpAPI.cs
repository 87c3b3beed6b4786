/*
 * Wraps the promotion-group (CpcGrp) calls of the remote service. Seven core methods each post a
 * prebuilt request through the injected api service and return the typed Response as it is.
 * AddGroup, UpdateGroup and DeleteGroup build that request from a MyAuthHeader plus an array and
 * hand it to the matching core method. The header is converted from the MyAuthHeader on every
 * call, so the class keeps no auth state of its own.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcGrp;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CpcGrpAPI : ICpcGrpAPI
    {
       
        /// <summary>
        /// Shared by all seven core methods, and set only in the constructor.
        /// </summary>
        private IAPIService api;

        /// <summary>
        /// Written only by DeleteGroup.
        /// </summary>
        private ILogService log;

        public CpcGrpAPI(

            IAPIService api,

            ILogService log

            )
        {
            this.api = api;

            this.log = log;

        }

        #region 核心API封装

        public Response<GetCpcGrpIdByCpcPlanIdResponse> GetCpcGrpIdByCpcPlanId(GetCpcGrpIdByCpcPlanIdRequest request)
        {
            return api.Post<GetCpcGrpIdByCpcPlanIdResponse>(request);
        }

        public Response<GetAllCpcGrpIdResponse> GetAllCpcGrpId(GetAllCpcGrpIdRequest request)
        {
            return api.Post<GetAllCpcGrpIdResponse>(request);
        }

        public Response<GetCpcGrpByCpcPlanIdResponse> GetCpcGrpByCpcPlanId(GetCpcGrpByCpcPlanIdRequest request)
        {
            return api.Post<GetCpcGrpByCpcPlanIdResponse>(request);
        }

        public Response<GetCpcGrpByCpcGrpIdResponse> GetCpcGrpByCpcGrpId(GetCpcGrpByCpcGrpIdRequest request)
        {
            return api.Post<GetCpcGrpByCpcGrpIdResponse>(request);
        }

        public Response<AddCpcGrpResonse> AddCpcGrp(AddCpcGrpRequest request)
        {
            return api.Post<AddCpcGrpResonse>(request);
        }

        public Response<UpdateCpcGrpResponse> UpdateCpcGrp(UpdateCpcGrpRequest request)
        {
            return api.Post<UpdateCpcGrpResponse>(request);
        }

        public Response<DeleteCpcGrpResponse> DeleteCpcGrp(DeleteCpcGrpRequest request)
        {
            return api.Post<DeleteCpcGrpResponse>(request);
        }

        #endregion

        #region 自定义API封装

        /// <summary>
        /// 添加推广组
        /// </summary>
        public Response<AddCpcGrpResonse> AddGroup(MyAuthHeader authHeader, CpcGrpType[] cpcGrpTypes)
        {
            // Add and Update differ only in request type, and both send the caller's array as
            // cpcGrpTypes without checks.
            return AddCpcGrp(new AddCpcGrpRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCpcGrpRequestType()
                {
                    cpcGrpTypes = cpcGrpTypes
                }
            });
        }

        /// <summary>
        /// 更新推广组
        /// </summary>
        public Response<UpdateCpcGrpResponse> UpdateGroup(MyAuthHeader authHeader, CpcGrpType[] cpcGrpTypes)
        {
            return UpdateCpcGrp(new UpdateCpcGrpRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCpcGrpRequestType()
                {
                    cpcGrpTypes = cpcGrpTypes
                }
            });
        }

        /// <summary>
        /// 删除推广组
        /// </summary>
        public Response<DeleteCpcGrpResponse> DeleteGroup(MyAuthHeader authHeader, long[] cpcGrpIds)
        {
            // cpcGrpIds must not be null, because its Length feeds the log before the request is
            // built. The finish line is logged only when DeleteCpcGrp returns.
            log.Info("删除推广组：开始删除 Group Count:" + cpcGrpIds.Length + " IdeaIDs:" + MyTools.IntsToString(cpcGrpIds));
            var response = DeleteCpcGrp(new DeleteCpcGrpRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCpcGrpRequestType()
                {
                    cpcGrpIds = cpcGrpIds
                }
            });
            log.Info("删除推广组：完成删除");
            return response;
        }
        #endregion
    }
}
