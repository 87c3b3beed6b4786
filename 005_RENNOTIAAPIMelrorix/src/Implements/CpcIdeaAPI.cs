/*
 * Wraps the idea (CpcIdea) calls. Six core methods post a prebuilt request through the injected
 * api service and return its typed Response, and the MyAuthHeader overloads build the request
 * header and body before calling them. Deletion comes in two forms that share DeleteCpcIdea:
 * DeleteIdea sends the ids alone, while DeleteIdeaShadow also sets temp to 1. Reads by id pass a
 * getTemp value through in the same way. Both delete forms log a start line and a finish line
 * around the call.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcIdea;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CpcIdeaAPI : ICpcIdeaAPI
    {
        /// <summary>
        /// Set only in the constructor and used by all six core methods.
        /// </summary>
        private IAPIService api;

        private ILogService log;


        public CpcIdeaAPI(

            IAPIService api,

            ILogService log

            )
        {
            this.api = api;

            this.log = log;

        }

        #region 核心API封装

        public Response<GetCpcIdeaIdByCpcGrpIdResponse> GetCpcIdeaIdByCpcGrpId(GetCpcIdeaIdByCpcGrpIdRequest request)
        {
            return api.Post<GetCpcIdeaIdByCpcGrpIdResponse>(request);
        }

        public Response<GetCpcIdeaByCpcGrpIdResponse> GetCpcIdeaByCpcGrpId(GetCpcIdeaByCpcGrpIdRequest request)
        {
            return api.Post<GetCpcIdeaByCpcGrpIdResponse>(request);
        }

        public Response<GetCpcIdeaByCpcIdeaIdResponse> GetCpcIdeaByCpcIdeaId(GetCpcIdeaByCpcIdeaIdRequest request)
        {
            return api.Post<GetCpcIdeaByCpcIdeaIdResponse>(request);
        }

        public Response<AddCpcIdeaResponse> AddCpcIdea(AddCpcIdeaRequest request)
        {
            return api.Post<AddCpcIdeaResponse>(request);
        }

        public Response<UpdateCpcIdeaResponse> UpdateCpcIdea(UpdateCpcIdeaRequest request)
        {
            return api.Post<UpdateCpcIdeaResponse>(request);
        }

        public Response<DeleteCpcIdeaResponse> DeleteCpcIdea(DeleteCpcIdeaRequest request)
        {
            return api.Post<DeleteCpcIdeaResponse>(request);
        }

        /// <summary>
        /// 添加创意
        /// </summary>
        public Response<AddCpcIdeaResponse> AddIdea(MyAuthHeader authHeader, CpcIdeaType[] cpcIdeaTypes)
        {
            // cpcIdeaTypes is assigned to the body as passed, and the reply is returned without
            // inspection.
            return AddCpcIdea(new AddCpcIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddCpcIdeaRequestType()
                {
                    cpcIdeaTypes = cpcIdeaTypes
                }
            });
        }

        /// <summary>
        /// 更新创意
        /// </summary>
        public Response<UpdateCpcIdeaResponse> UpdateIdea(MyAuthHeader authHeader, CpcIdeaType[] cpcIdeaTypes)
        {
            return UpdateCpcIdea(new UpdateCpcIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateCpcIdeaRequestType()
                {
                    cpcIdeaTypes = cpcIdeaTypes
                }
            });
        }

        /// <summary>
        /// 删除创意
        /// </summary>
        public Response<DeleteCpcIdeaResponse> DeleteIdea(MyAuthHeader authHeader, long[] cpcIdeaIds)
        {
            // cpcIdeaIds must not be null, because its Length is read before the request is built.
            // The finish line appears only if DeleteCpcIdea returns.
            log.Info("删除附加创意：开始删除 Idea Count:" + cpcIdeaIds.Length + " IdeaIDs:" + MyTools.IntsToString(cpcIdeaIds));
            var response = DeleteCpcIdea(new DeleteCpcIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCpcIdeaRequestType()
                {
                    cpcIdeaIds = cpcIdeaIds
                }
            });
            log.Info("删除附加创意：完成删除");
            return response;
        }
        #endregion
        #region 影子创意
        public Response<DeleteCpcIdeaResponse> DeleteIdeaShadow(MyAuthHeader authHeader, long[] ideaIds)
        {
            log.Info("删除影子创意：开始删除 Idea Count:" + ideaIds.Length + " IdeaIDs:" + MyTools.IntsToString(ideaIds));
            // This builds the same request as DeleteIdea apart from temp = 1, which is the only
            // difference between the two delete bodies built here.
            var result = this.DeleteCpcIdea(new DeleteCpcIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteCpcIdeaRequestType()
                {
                    cpcIdeaIds = ideaIds,
                    temp = 1
                }
            });

            log.Info("删除影子创意：完成删除");
            return result;
        }

        /// <summary>
        /// This overloads the core GetCpcIdeaByCpcIdeaId. getTemp is copied into the body
        /// unchanged, with no check of its range.
        /// </summary>
        public Response<GetCpcIdeaByCpcIdeaIdResponse> GetCpcIdeaByCpcIdeaId(MyAuthHeader authHeader, long[] ideaIds, int getTemp)
        {
            return GetCpcIdeaByCpcIdeaId(new GetCpcIdeaByCpcIdeaIdRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new GetCpcIdeaByCpcIdeaIdRequestType()
                {
                    cpcIdeaIds = ideaIds,
                    getTemp = getTemp
                }
            });
        }
        #endregion
    }
}
