/*
 * Calls the keyword-research SOAP service through its generated KRService proxy. Each public call
 * builds a fresh proxy via GetKRService, which turns the caller's MyAuthHeader into the proxy's
 * AuthHeader. It then invokes one remote method and converts the proxy's response header into a
 * MyResHeader with GetMyResHeader. Results reach the caller through ref arrays, while the returned
 * header carries status, quota and any failures.
 */
using System.Collections.Generic;
using RENNOTIA.API.Melrorix.KRService;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 关键词工具服务
    /// </summary>
    public class ServiceKR : ServiceBase
    {
        /// <summary>
        /// Returns null when ValidationAuthHeader rejects the header, and GetKRService assigns that
        /// null to the proxy without checking. The header is passed by ref, so the fields copied
        /// below come from whatever header the validation leaves in place. adType comes from
        /// GetAdTypeValue rather than from the caller.
        /// </summary>
        private AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            if (!this.ValidationAuthHeader(ref aMyAuthHeader))
            {
                return null;
            }

            int aType = this.GetAdTypeValue();

            AuthHeader header = new AuthHeader();
            header.agentusername = aMyAuthHeader.AgentName;
            header.agentpassword = aMyAuthHeader.AgentPassword;
            header.username = aMyAuthHeader.UserName;
            header.password = aMyAuthHeader.UserPassword;
            header.token = aMyAuthHeader.token;
            header.adType = aType;
            return header;
        }

        /// <summary>
        /// Must run after a remote call, since it reads the response header that call left on the
        /// proxy. Returns null when there is no response header. When failures is null it returns
        /// early with IsFail left unset. Otherwise each failure is copied and logged at Debug, and
        /// IsFail is true only if at least one was copied, so an empty failures array gives IsFail
        /// false.
        /// </summary>
        public MyResHeader GetMyResHeader(KRService.KRService krService)
        {
            if (krService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取账户信息结束 aResHeader is Null");
                return null;
            }

            MyResHeader myResHeader = new MyResHeader();
            myResHeader.desc = krService.ResHeaderValue.desc;
            myResHeader.oprs = krService.ResHeaderValue.oprs;
            myResHeader.oprtime = krService.ResHeaderValue.oprtime;
            myResHeader.quota = krService.ResHeaderValue.quota;
            myResHeader.rquota = krService.ResHeaderValue.rquota;
            myResHeader.status = krService.ResHeaderValue.status;

            if (krService.ResHeaderValue.failures == null)
            {
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", myResHeader.status.ToString()));
                return myResHeader;
            }

            myResHeader.failures = new List<MyFailure>();
            MyFailure myFailure;
            foreach (KRService.Failure failure in krService.ResHeaderValue.failures)
            {
                myFailure = new MyFailure();
                myFailure.code = failure.code;
                myFailure.content = failure.content;
                myFailure.message = failure.message;
                myFailure.position = failure.position;
                myResHeader.failures.Add(myFailure);
                MyLog.APIMelrorix.Print.Debug(string.Format("请求返回的错误信息 {0}", myFailure.ToString()));
            }
            myResHeader.IsFail = (myResHeader.failures.Count > 0);
            return myResHeader;
        }

        /// <summary>
        /// 获取关键词工具服务
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <returns></returns>
        private KRService.KRService GetKRService(MyAuthHeader aMyAuthHeader)
        {
            KRService.KRService krService = new KRService.KRService();
            krService.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return krService;
        }

        /// <summary>
        /// 用户账户关键词工具
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="filter"></param>
        /// <param name="krResult"></param>
        /// <returns></returns>
        public MyResHeader GetKRCustomByAccount(MyAuthHeader authHeader, KRService.FilterType filter, ref KRResultType[] krResult)
        {
            // Setting the Specified flag makes the XML serializer emit filter.deviceType; this
            // also changes the caller's filter object. The other arguments to getKRCustom are
            // fixed literals.
            filter.deviceTypeSpecified = true;
            KRService.KRService krService = GetKRService(authHeader);
            krResult = krService.getKRCustom(0, false, 3, false, filter);
            return GetMyResHeader(krService);
        }

        /// <summary>
        /// 根据种子词获取关键词
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="seedKeywords"></param>
        /// <param name="filter"></param>
        /// <param name="seedKRResult"></param>
        /// <returns></returns>
        public MyResHeader GetKRBySeedWord(MyAuthHeader authHeader, string[] seedKeywords, KRService.FilterType filter, ref SeedWordKRResultType[] seedKRResult)
        {
            filter.deviceTypeSpecified = true;
            KRService.KRService krService = GetKRService(authHeader);
            // Same shape as the account query: the results are stored first, and only then is the
            // response header read.
            seedKRResult = krService.getKRBySeedWords(seedKeywords, filter);
            return GetMyResHeader(krService);
        }
    }
}
