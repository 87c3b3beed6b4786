using System;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Net;

namespace RENNOTIA.API.Melrorix.Servers
{
    /// <summary> 
    /// 服务类基础类
    /// </summary> 
    public class ServiceBase
    {
        private Object aMyAuthHeader;
        /// <summary>
        /// 确认账户头部信息
        /// </summary>
        /// <param name="aMyAuthHeader"></param>
        /// <returns></returns>
        protected bool ValidationAuthHeader(ref MyAuthHeader aMyAuthHeader)
        {
            //账户服务头部信息，判断不为NULL
            if (aMyAuthHeader == null)
            {
                MyLog.APIMelrorix.Print.Error("账户服务头部信息 aMyAuthHeader is Null");
                return false;
            }
            //设置全局头部信息
            ApiGetPassword passwordHelper = new ApiGetPassword();

            if (string.IsNullOrEmpty(aMyAuthHeader.AgentPassword) && string.IsNullOrEmpty(aMyAuthHeader.UserPassword))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置当前搜索请求平台类型，默认SM
        /// </summary>
        public static MelrorixAdTypes CurrentAdType { get; set; }
        /// <summary>
        /// 获取Sogou搜索平台ID值
        /// </summary>
        /// <returns></returns>
        protected int GetAdTypeValue()
        {
            int adTypeValue = 0;
            switch (CurrentAdType)
            {
                case MelrorixAdTypes.SEM:
                    adTypeValue = 1;
                    break;
                    case MelrorixAdTypes.SMARTWEB:
                    adTypeValue = 2;
                    break;
                default:
                    adTypeValue = 0;
                    break;
            }

            return adTypeValue;
        }
        /// <summary>
        /// 发送HTTP请求数据，并返回换成结果集
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="url"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        protected ApiResponse<T> Post<T>(string url,object request)
        {
            return PostHttp<ApiResponse<T>>(url, request);
        }
        /// <summary>
        /// 发送Http请求数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="request"></param>
        /// <returns></returns>
        protected T PostHttp<T>(string url, object request)
        {
            T result = default(T);
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                webClient.Encoding = Encoding.UTF8;

                webClient.Headers["ClientVersion"] = MyConfig.ClientVersion;
                webClient.Headers[HttpRequestHeader.ContentType] = "application/json;charset=utf-8";
                string postData = MyJson.SerializeObject(request);
                string jsonResult = webClient.UploadString(url, postData);

                result = MyJson.Deserialize<T>(jsonResult);
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("Restful API调用 发生异常", ex);
                throw ex;
            }
            return result;
        }
    }
}
