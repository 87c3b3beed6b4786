/*
 * Wraps the extra-idea calls. Core methods post a ready request through the injected api service
 * and return its typed Response. AddIdea, UpdateIdea and DeleteIdea wrap a MyAuthHeader and an
 * array into the matching request and call the core method. Add and Update read their reply back
 * as a CpcExIdeaType array rather than as a dedicated response type. Only the delete path logs,
 * with a start line before the call and a finish line after it.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.CpcExtraIdea;
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class CpcExtraIdeaAPI : ICpcExtraIdeaAPI
    {
        /// <summary>
        /// Set only in the constructor and shared by every core method.
        /// </summary>
        private IAPIService api;

        private ILogService log;



        public CpcExtraIdeaAPI(

            IAPIService api,

            ILogService log

            )
        {
            this.api = api;

            this.log = log;


        }

        #region 核心API封装

        public Response<GetExtraIdeaByCpcGrpIdResponse> GetExtraIdeaByCpcGrpId(GetExtraIdeaByCpcGrpIdRequest request)
        {
            return api.Post<GetExtraIdeaByCpcGrpIdResponse>(request);
        }

        public Response<GetExtraIdeaByExIdeaIdResponse> GetExtraIdeaByExIdeaId(GetExtraIdeaByExIdeaIdRequest request)
        {
            return api.Post<GetExtraIdeaByExIdeaIdResponse>(request);
        }

        /// <summary>
        /// Unlike the get and delete operations here, the reply data is typed directly as the array
        /// of extra ideas.
        /// </summary>
        public Response<CpcExIdeaType[]> AddExtraIdea(AddExtraIdeaRequest request)
        {
            return api.Post<CpcExIdeaType[]>(request);
        }

        public Response<CpcExIdeaType[]> UpdateExtraIdea(UpdateExtraIdeaRequest request)
        {
            return api.Post<CpcExIdeaType[]>(request);
        }

        public Response<DeleteExtraIdeaResponse> DeleteExtraIdea(DeleteExtraIdeaRequest request)
        {
            return api.Post<DeleteExtraIdeaResponse>(request);
        }

        #endregion

        #region 自定义API封装

        /// <summary>
        /// 添加附加创意
        /// </summary>
        public Response<CpcExIdeaType[]> AddIdea(MyAuthHeader authHeader, CpcExIdeaType[] cpcExIdeaType)
        {
            // The caller's array is assigned as the body's extraIdeas, without checks, and the
            // header is converted fresh for this call.
            return AddExtraIdea(new AddExtraIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new AddExtraIdeaRequestType()
                {
                    extraIdeas = cpcExIdeaType
                }
            });
        }

        /// <summary>
        /// 更新附加创意
        /// </summary>
        public Response<CpcExIdeaType[]> UpdateIdea(MyAuthHeader authHeader, CpcExIdeaType[] cpcExIdeaType)
        {
            return UpdateExtraIdea(new UpdateExtraIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new UpdateExtraIdeaRequestType()
                {
                    extraIdeas = cpcExIdeaType
                }
            });
        }

        /// <summary>
        /// 删除附加创意
        /// </summary>
        public Response<DeleteExtraIdeaResponse> DeleteIdea(MyAuthHeader authHeader, long[] ideaIds)
        {
            // ideaIds must not be null, because its Length is read for the log before the request
            // exists. A call that throws skips the finish line.
            log.Info("删除附加创意：开始删除 Idea Count:" + ideaIds.Length + " IdeaIDs:" + MyTools.IntsToString(ideaIds));
            var response = DeleteExtraIdea(new DeleteExtraIdeaRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new DeleteExtraIdeaRequestType()
                {
                    exIdeaIds = ideaIds
                }
            });
            log.Info("删除附加创意：完成删除");
            return response;
        }
        #endregion
    }
}
