/*
 * Wraps the KR endpoints as thin posts through IAPIService, each returning its Response unchanged.
 * Only the second GetKRFileStatus overload does more: it also copies the flag data.isGenerated
 * into an out parameter so the caller need not open the response.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request.KR;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.Model.MelrorixEnum;
using RENNOTIA.Common;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Implements
{
    public class KRAPI : IKRAPI
    {
        private IAPIService api;
        private ILogService log;

        public KRAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }


        /// <summary>
        /// Each of these posts the given request as is, so the caller must fill in its header and
        /// body.
        /// </summary>
        public Response<GetKRBySeedWordsResponse> GetKRBySeedWords(GetKRBySeedWordsRequest request)
        {
            return this.api.Post<GetKRBySeedWordsResponse>(request);
        }
        public Response<GetKRFileIdResponse> GetKRFileId(GetKRFileIdRequest request)
        {
            return this.api.Post<GetKRFileIdResponse>(request);
        }
        public Response<GetKRFileStatusResponse> GetKRFileStatus(GetKRFileStatusRequest request)
        {
            return this.api.Post<GetKRFileStatusResponse>(request);
        }
        /// <summary>
        /// The out value is read from response.data.isGenerated, so the response must carry data.
        /// When data is null, that read throws before anything is returned and isGenerated is never
        /// usable.
        /// </summary>
        public Response<GetKRFileStatusResponse> GetKRFileStatus(GetKRFileStatusRequest request, out int isGenerated)
        {
            var response = this.api.Post<GetKRFileStatusResponse>(request);
            isGenerated = response.data.isGenerated;
            return response;
        }
        public Response<GetKRFilePathResponse> GetKRFilePath(GetKRFilePathRequest request)
        {
            return this.api.Post<GetKRFilePathResponse>(request);
        }
        public Response<GetKRCustomResponse> GetKRCustom(GetKRCustomRequest request)
        {
            return this.api.Post<GetKRCustomResponse>(request);
        }
    }
}
