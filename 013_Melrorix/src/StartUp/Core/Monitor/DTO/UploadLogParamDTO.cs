/*
 * Request data for a log upload: an auth token and an optional colon-separated date range. Dates
 * splits the range into its start and end texts and is kept out of the JSON by JsonIgnore.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Melrorix.StartUp.Core.Monitor.DTO
{
    /// <summary>
    /// 上传日志参数模型
    /// </summary>
    [Serializable]
    public class UploadLogParamDTO
    {
        /// <summary>
        /// 身份验证的Token
        /// </summary>
        public string Token { get; set; }

        /// <summary>
        /// 请求日志的日期（格式如：2014-01-01:2014-11-01 ，表示包含开始和结束的时间区间）（如果为null，应该收集所有日志）
        /// </summary>
        public string LogDates { get; set; }
        /// <summary>
        /// 日志时间
        /// </summary>
        [JsonIgnore]
        public string[] Dates
        {
            get
            {
                // Null or empty gives null, which UploadLogExcecuter treats as "take every file".
                // Example: "2015-03-01:2015-03-05" gives two parts. The caller reads only the
                // first two parts.
                return string.IsNullOrEmpty(LogDates) ? null : LogDates.Split(':').ToArray();
            }
        }
    }
}
