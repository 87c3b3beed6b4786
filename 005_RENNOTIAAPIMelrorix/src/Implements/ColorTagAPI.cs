using RENNOTIA.API.Melrorix.Interfaces;
using RENNOTIA.API.Melrorix.Request;
using RENNOTIA.API.Melrorix.Request.ColorTag;

namespace RENNOTIA.API.Melrorix.Implements
{
    /// <summary>
    /// Types are fully qualified with global:: because the enclosing namespace also contains a
    /// Melrorix segment, and an unqualified Melrorix would resolve there instead.
    /// </summary>
    public class ColorTagAPI : IColorTagAPI
    {
        private global::Melrorix.Framework.IAPIService api;

        private global::Melrorix.Framework.ILogService log;



        public ColorTagAPI(

            global::Melrorix.Framework.IAPIService api,

            global::Melrorix.Framework.ILogService log

            )
        {
            this.api = api;

            this.log = log;

        }

        #region 核心API封装

        /// <summary>
        /// Request-level call only; there is no auth-header overload in this class.
        /// </summary>
        public global::Melrorix.Framework.Response<GetUserColorTagInfoResponse> GetUserColorTagInfo(GetUserColorTagInfoRequest request)
        {
            return api.Post<GetUserColorTagInfoResponse>(request);
        }

        #endregion
    }
}
