/*
 * Reads and sets page-guide state on the remote service. QueryPageGuide and ConfirmPageGuide post
 * a prebuilt request through the injected api service. The Get-prefixed wrappers build that
 * request from a MyAuthHeader plus either a position or an array of types, then call them.
 */
using Melrorix.Framework;
using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;


namespace RENNOTIA.API.Melrorix.Implements
{
    public class PageGuideAPI : IPageGuideAPI
    {
        private IAPIService api;

        private ILogService log;



        public PageGuideAPI(

            IAPIService api,

            ILogService log

            )
        {
            this.api = api;

            this.log = log;

        }

        public Response<QueryPageGuideType[]> QueryPageGuide(QueryPageGuideRequest request)
        {
            // The query reply's data is the array of guide entries itself, not a wrapper type.
            return api.Post<QueryPageGuideType[]>(request);
        }

        public Response<ConfirmPageGuideResponse> ConfirmPageGuide(ConfirmPageGuideRequest request)
        {
            return api.Post<ConfirmPageGuideResponse>(request);
        }


        //===============================================================
        //下面是封装API的方法
        //===============================================================

        #region 查询页面引导状态
        /// <summary>
        /// 查询页面引导状态
        /// </summary>
        public Response<QueryPageGuideType[]> GetQueryPageGuide(MyAuthHeader authHeader, string position)
        {
            // position is passed into the body unchecked, and the header is converted fresh on
            // every call.
            return this.QueryPageGuide(new QueryPageGuideRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new QueryPageGuideRequestType()
                {
                    position = position
                }
            });
        }
        #endregion

        #region 设置页面引导状态
        /// <summary>
        /// 设置页面引导状态
        /// </summary>
        public Response<ConfirmPageGuideResponse> GetConfirmPageGuide(MyAuthHeader authHeader, string[] types)
        {
            // types goes into the body as given, and the reply is returned without inspection.
            return this.ConfirmPageGuide(new ConfirmPageGuideRequest()
            {
                header = authHeader.ConvertRequestHeader(),
                body = new ConfirmPageGuideRequestType()
                {
                    types = types
                }
            });
        }
        #endregion

    }


}
