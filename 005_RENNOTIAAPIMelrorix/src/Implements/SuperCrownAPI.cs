/*
 * Calls the super crown idea service through IAPIService. Five methods post a caller-built request
 * unchanged. The convenience methods build the request from a MyAuthHeader plus an array of ideas
 * or ids and route it through those five, so every call reaches api.Post the same way. Deletions
 * are logged before and after the call with the count and the ids. DeleteShadowIdea differs from
 * DeleteIdea only by setting getTemp to 1 in the request body, and the group-id lookup passes the
 * caller's getTemp through.
 */
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request.SuperCrown;
using RENNOTIA.Common;
using Melrorix.Framework;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class SuperCrownAPI : ISuperCrownAPI
    {
        IAPIService api;
        ILogService log;

        public SuperCrownAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        //根据推广计划id，推广组id，物料创意id获取超级皇冠创意
        /// <summary>
        /// 根据推广计划id，推广组id，物料创意id获取超级皇冠创意
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetSuperCrownByCpcGrpIdResponse> GetSuperCrownByCpcGrpId(GetSuperCrownByCpcGrpIdRequest request)
        {
            return api.Post<GetSuperCrownByCpcGrpIdResponse>(request);
        }

        //根据超级皇冠创意Id获取超级皇冠创意
        /// <summary>
        /// 根据超级皇冠创意Id获取超级皇冠创意
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<GetSuperCrownByScIdResponse> GetSuperCrownByScId(GetSuperCrownByScIdRequest request)
        {
            return api.Post<GetSuperCrownByScIdResponse>(request);
        }

        //添加超级皇冠创意
        /// <summary>
        /// 添加超级皇冠创意
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<AddSuperCrownResponse> AddSuperCrown(AddSuperCrownRequest request)
        {
            return api.Post<AddSuperCrownResponse>(request);
        }

        //更新超级皇冠创意
        /// <summary>
        /// 更新超级皇冠创意
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<UpdateSuperCrownResponse> UpdateSuperCrown(UpdateSuperCrownRequest request)
        {
            return api.Post<UpdateSuperCrownResponse>(request);
        }

        //删除超级皇冠创意
        /// <summary>
        /// 删除超级皇冠创意
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Response<DeleteSuperCrownResponse> DeleteSuperCrown(DeleteSuperCrownRequest request)
        {
            return api.Post<DeleteSuperCrownResponse>(request);
        }

        public Response<AddSuperCrownResponse> AddIdea(MyAuthHeader authHeader, CpcSuperCrownType[] superCrownTypes)
        {
            // The whole array goes in one request; nothing here splits it into smaller batches.
            return AddSuperCrown(new AddSuperCrownRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddSuperCrownRequestType
                {
                    cpcSuperCrownTypes = superCrownTypes
                }
            });
        }

        public Response<UpdateSuperCrownResponse> UpdateIdea(MyAuthHeader authHeader, CpcSuperCrownType[] superCrownTypes)
        {
            return UpdateSuperCrown(new UpdateSuperCrownRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateSuperCrownRequestType
                {
                    cpcSuperCrownTypes = superCrownTypes
                }
            });
        }

        public Response<DeleteSuperCrownResponse> DeleteIdea(MyAuthHeader authHeader, long[] superCrownIds)
        {
            // superCrownIds.Length is read for the log, so a null array fails here before any
            // request is sent.
            log.Info("删除超级皇冠创意：开始删除 SuperCrown Count:" + superCrownIds.Length + " SuperCrownIDs:" + MyTools.IntsToString(superCrownIds));

            var res = DeleteSuperCrown(new DeleteSuperCrownRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteSuperCrownRequestType
                {
                    superCrownIds = superCrownIds
                }
            });

            // Logged as soon as DeleteSuperCrown returns; the response is handed back as it is for
            // the caller to inspect.
            log.Info("删除超级皇冠创意：完成删除");

            return res;
        }

        public Response<DeleteSuperCrownResponse> DeleteShadowIdea(MyAuthHeader authHeader, long[] ideaIds)
        {
            // Same logging as DeleteIdea but with the shadow label, so the two delete paths can be
            // told apart in the log.
            log.Info("删除影子超级皇冠创意：开始删除 SuperCrown Count:" + ideaIds.Length + " SuperCrownIDs:" + MyTools.IntsToString(ideaIds));

            // The body is DeleteIdea's plus getTemp = 1, and that flag is the only difference
            // between the two requests.
            var res = DeleteSuperCrown(new DeleteSuperCrownRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteSuperCrownRequestType
                {
                    superCrownIds = ideaIds,
                    getTemp = 1
                }
            });

            log.Info("删除影子超级皇冠创意：完成删除");

            return res;
        }

        public Response<GetSuperCrownByCpcGrpIdResponse> GetCpcSupercrownideaByCpcSupercrownideaId(MyAuthHeader authHeader, long[] cpcGrpIds,int getTemp)
        {
            // The ids sent are cpcGrpIds, placed in the group-id request, and getTemp is forwarded
            // as given.
            return GetSuperCrownByCpcGrpId(new GetSuperCrownByCpcGrpIdRequest
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetSuperCrownByCpcGrpIdRequestType
                {
                    cpcGrpIds = cpcGrpIds,
                    getTemp = getTemp
                }
            });
        }
    }
}
