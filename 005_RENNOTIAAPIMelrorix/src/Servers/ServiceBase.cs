using System;
using System.Text;
using System.Web.Services;
using System.Web.Services.Protocols;
using RENNOTIA.Model;
using RENNOTIA.Common;
using RENNOTIA.Log;
using System.Net;
using System.Collections.Generic;
using Melrorix.Framework;
using Newtonsoft.Json;
using RENNOTIA.API.Melrorix.Common;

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
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    webClient.Encoding = Encoding.UTF8;

                    webClient.Headers["ClientVersion"] = MyConfig.ClientVersion;
                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json;charset=utf-8";
                    string postData = MyJson.SerializeObject(request);
                    string jsonResult = webClient.UploadString(url, postData);

                    result = MyJson.Deserialize<T>(jsonResult);
                }
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("Restful API调用 发生异常", ex);
                throw ex;
            }
            return result;
        }

        private static IAPIService api;

        /// <summary>
        /// JSON API client that the wrappers hand their calls to, on the P4P host
        /// (URLConsts.DAPHNE_URL, which the address file beside the exe overrides).
        /// </summary>
        protected static IAPIService API
        {
            get
            {
                if (api == null)
                {
                    IAPIService service = new APIService();
                    service.HostUrl = URLConsts.DAPHNE_URL;
                    api = service;
                }
                return api;
            }
        }

        protected static readonly ILogService Log = new LogService();

        /// <summary>
        /// Header the screens read from a JSON API reply: a system or business failure sets
        /// IsFail, and the failures keep their codes and the positions that name the failed items.
        /// </summary>
        protected MyResHeader GetMyResHeader<T>(Response<T> response)
        {
            MyResHeader myResHeader = new MyResHeader();
            myResHeader.status = response.status;
            myResHeader.desc = response.desc;
            myResHeader.failures = new List<MyFailure>();
            if (response.failures != null)
            {
                foreach (var failure in response.failures)
                {
                    myResHeader.failures.Add(new MyFailure() { code = Convert.ToInt32(failure.code), message = failure.message, position = failure.position, content = failure.content });
                }
            }
            myResHeader.IsFail = response.IsSystemFailure || response.IsBizFailure;
            return myResHeader;
        }

        private static readonly JsonSerializerSettings copySettings = new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore };

        /// <summary>
        /// Copies a SOAP data type to its JSON twin of the same member names, or back: a value whose
        /// xxxSpecified is false is left out, and a value that is present sets xxxSpecified.
        /// </summary>
        protected static T ConvertType<T>(object value)
        {
            if (value == null)
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value, copySettings), copySettings);
        }

        /// <summary>
        /// 发送HTTP请求数据（通知、反馈接口），结果带数据
        /// </summary>
        protected NotifyResult<T> PostAPI<T>(string url, object request)
        {
            return PostHttp<NotifyResult<T>>(url, request);
        }

        /// <summary>
        /// 发送HTTP请求数据（通知、反馈接口）
        /// </summary>
        protected NotifyResult PostAPI(string url, object request)
        {
            return PostHttp<NotifyResult>(url, request);
        }

        /// <summary>
        /// 上传文件（multipart/form-data，字段名 file），并返回换成结果集
        /// </summary>
        protected T UploadFile<T>(string filePath, string url)
        {
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                webClient.Headers["ClientVersion"] = MyConfig.ClientVersion;
                byte[] response = webClient.UploadFile(url, "POST", filePath);
                return MyJson.Deserialize<T>(Encoding.UTF8.GetString(response));
            }
            catch (Exception ex)
            {
                MyLog.APIMelrorix.Print.Error("上传文件 发生异常", ex);
                throw;
            }
        }
    }
}
