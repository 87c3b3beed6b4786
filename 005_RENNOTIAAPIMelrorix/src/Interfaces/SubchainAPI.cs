/*
 * Adds, updates and deletes subchain links through the injected IAPIService. Each header-taking
 * overload wraps its array in the matching request together with the converted auth header. It
 * then calls the request-typed method, which posts the request and returns a Response whose data
 * is an array: subchain records for add and update, and IDs for delete.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Request;

namespace RENNOTIA.API.Melrorix.Interfaces
{
    /// <summary>
    /// 链接
    /// </summary>
    public class SubchainAPI : ISubchainAPI
    {
        private IAPIService api;
        private ILogService log;
        public SubchainAPI(IAPIService api, ILogService log)
        {
            this.api = api;
            this.log = log;
        }

        /// <summary>
        /// 添加链接
        /// </summary>
        public Response<SubchainType[]> AddSubchain(AddSubchainRequest request)
        {
            return api.Post<SubchainType[]>(request);
        }

        /// <summary>
        /// 更新链接
        /// </summary>
        public Response<SubchainType[]> UpdateSubchain(UpdateSubchainRequest request)
        {
            return api.Post<SubchainType[]>(request);
        }

        /// <summary>
        /// 删除链接
        /// </summary>
        public Response<long[]> DeleteSubchain(DeleteSubchainRequest request)
        {
            return api.Post<long[]>(request);
        }

        /// <summary>
        /// 添加链接
        /// </summary>
        public Response<SubchainType[]> AddSubchain(MyAuthHeader authHeader, SubchainType[] dtos)
        {
            return this.AddSubchain(new AddSubchainRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = dtos
            });
        }

        /// <summary>
        /// 更新链接
        /// </summary>
        public Response<SubchainType[]> UpdateSubchain(MyAuthHeader authHeader, SubchainType[] dtos)
        {
            return this.UpdateSubchain(new UpdateSubchainRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = dtos
            });
        }

        /// <summary>
        /// 删除链接
        /// </summary>
        public Response<long[]> DeleteSubchain(MyAuthHeader authHeader, long[] dtos)
        {
            // dtos must be non-null, since its Length and its IDs, joined by MyTools.IntsToString,
            // are logged before sending.
            log.Info("删除子链：开始删除 SuperCrown Count:" + dtos.Length + " SuperCrownIDs:" + RENNOTIA.Common.MyTools.IntsToString(dtos));
            Response<long[]> res = this.DeleteSubchain(new DeleteSubchainRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = dtos
            });
            // This line is logged whenever Post returns, whether or not the response reports
            // success; a thrown exception skips it.
            log.Info("删除子链：完成删除");
            return res;
        }
    }
}
