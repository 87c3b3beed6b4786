/*
 * Obtains redirect-verification links for a user or an agent account from the redirect SOAP
 * service. GetRedirectService makes a new proxy per call and attaches an AuthHeader converted from
 * MyAuthHeader. Each public method calls one remote method and hands the link back through an out
 * string. It then translates the proxy's response header into a MyResHeader with GetMyResHeader.
 */
using System.Collections.Generic;
using RENNOTIA.Log;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary>
    /// 跳转验证服务
    /// </summary>
    public class ServiceRedirect : ServiceBase
    {
        /// <summary>
        /// Returns null when ValidationAuthHeader rejects the by-ref header, and that null is set
        /// on the proxy as is. Otherwise credentials and token are copied from the validated
        /// header, and adType comes from GetAdTypeValue. The type is written fully qualified
        /// because this file does not import the RedirectService namespace.
        /// </summary>
        private RedirectService.AuthHeader ConvertAuthHeader(MyAuthHeader aMyAuthHeader)
        {
            if (!this.ValidationAuthHeader(ref aMyAuthHeader))
            {
                return null;
            }

            int aType = this.GetAdTypeValue();

            RedirectService.AuthHeader header = new RedirectService.AuthHeader();
            header.agentusername = aMyAuthHeader.AgentName;
            header.agentpassword = aMyAuthHeader.AgentPassword;
            header.username = aMyAuthHeader.UserName;
            header.password = aMyAuthHeader.UserPassword;
            header.token = aMyAuthHeader.token;
            header.adType = aType;
            return header;
        }

        private RedirectService.RedirectService GetRedirectService(MyAuthHeader aMyAuthHeader)
        {
            RedirectService.RedirectService report = new RedirectService.RedirectService();
            report.AuthHeaderValue = ConvertAuthHeader(aMyAuthHeader);
            return report;
        }

        /// <summary>
        /// Reads the header the last remote call left on the proxy, so it has to run after that
        /// call. A null header gives null, and a null failures array returns early with IsFail
        /// untouched. Otherwise IsFail is true exactly when the copied list has at least one entry,
        /// so one failure gives true.
        /// </summary>
        private MyResHeader GetMyResHeader(RedirectService.RedirectService aService)
        {
            if (aService.ResHeaderValue == null)
            {
                MyLog.APIMelrorix.Print.Error("获取跳转信息结束 aResHeader is Null");
                return null;
            }

            MyResHeader myResHeader = new MyResHeader();
            myResHeader.desc = aService.ResHeaderValue.desc;
            myResHeader.oprs = aService.ResHeaderValue.oprs;
            myResHeader.oprtime = aService.ResHeaderValue.oprtime;
            myResHeader.quota = aService.ResHeaderValue.quota;
            myResHeader.rquota = aService.ResHeaderValue.rquota;
            myResHeader.status = aService.ResHeaderValue.status;

            if (aService.ResHeaderValue.failures == null)
            {
                MyLog.APIMelrorix.Print.Debug(string.Format("API 请求返回成功 {0}", myResHeader.status.ToString()));
                return myResHeader;
            }

            myResHeader.failures = new List<MyFailure>();
            MyFailure myFailure;
            foreach (RedirectService.Failure failure in aService.ResHeaderValue.failures)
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
        /// 用户跳转链接信息
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="redirectType">跳转验证方式 1：bdmc方式 2：xml文件</param>
        /// <param name="redirectPath">跳转验证方式为1时，该参数为跳转验证问价域名，若为2，该参数为xml文件存放域名</param>
        /// <param name="redirectKey">跳转鉴权密钥，由大客户账户管理提供</param>
        /// <param name="redirectUrl">输出参数，链接</param>
        /// <returns></returns>
        public MyResHeader GetUserRedirectInfo(MyAuthHeader authHeader, int redirectType, string redirectPath, string redirectKey, out string redirectUrl)
        {
            RedirectService.RedirectService redirect = GetRedirectService(authHeader);
            // An empty OptType is passed, with none of its fields set, and the literal true after
            // redirectType is the same on every call.
            RedirectService.OptType opt = new RedirectService.OptType();
            redirectUrl = redirect.getUserRedirectInfo(redirectType, true, redirectPath, redirectKey, opt);
            return GetMyResHeader(redirect);
        }

        /// <summary>
        /// 代理商跳转链接信息
        /// </summary>
        /// <param name="authHeader"></param>
        /// <param name="redirectType">跳转验证方式 1：bdmc方式 2：xml文件</param>
        /// <param name="redirectUrl">输出参数，链接</param>
        /// <returns></returns>
        public MyResHeader GetAgentRedirectInfo(MyAuthHeader authHeader, int redirectType, out string redirectUrl)
        {
            RedirectService.RedirectService redirect = GetRedirectService(authHeader);
            RedirectService.OptType opt = new RedirectService.OptType();
            // The agent variant sends no path or key, only the redirect type, the same literal and
            // an empty OptType.
            redirectUrl = redirect.getAgentRedirectInfo(redirectType, true, opt);
            return GetMyResHeader(redirect);
        }
    }
}
