///***
// *@time:2018-01-24
// * 描述：推送实体类
// *
// */
using System;


namespace RENNOTIA.API.Melrorix
{
    public class NotifyBind
    {
        /// <summary>
        /// 设备唯一ID
        /// </summary>
        public string deviceId { get; set; }

        /// <summary>
        /// 设备类型
        /// </summary>
        public int deviceType { get; set; }

        /// <summary>
        /// 账户名
        /// </summary>
        public string account { get; set; }

        /// <summary>
        /// appKey  默认填充
        /// </summary>
        public string appKey { get; set; }

        /// <summary>
        /// 默认填充
        /// </summary>
        public string appVersion { get; set; }

        public NotifyBind()
        {
            this.deviceType = 3;
            this.appKey = "YOUR_APP_KEY";
            this.appVersion = "7.0";
        }
    }
    public class NotifyReply
    {
        /// <summary>
        /// 设备唯一标识
        /// </summary>
        public string deviceId { get; set; }
        /// <summary>
        /// 账户名
        /// </summary>
        public string account { get; set; }
        /// <summary>
        /// appKey
        /// </summary>
        public string appKey { get; set; }
        /// <summary>
        /// 拉取最近的消息ID
        /// </summary>
        public int lastMessageId { get; set; }
        public NotifyReply()
        {
            this.appKey = "YOUR_APP_KEY";
        }
    }
    public class NotifyResult<T>
    {
        /// <summary>
        /// 信息
        /// </summary>
        public string errorMsg { get; set; }
        /// <summary>
        /// 错误代码
        /// </summary>
        public int errorCode { get; set; }
        /// <summary>
        /// 泛型数据
        /// </summary>
        public T data { get; set; }
        /// <summary>
        /// 处理状态
        /// </summary>
        public bool success { get; set; }
    }

    public class NotifyMessage
    {
        /// <summary>
        /// 推送内容
        /// </summary>
        public string msgContent { get; set; }
        /// <summary>
        /// 推送主题
        /// </summary>
        public string msgTitle { get; set; }
        /// <summary>
        /// 消息Id
        /// </summary>
        public int msgId { get; set; }
        /// <summary>
        /// 推送时间
        /// </summary>
        public DateTime createTime { get; set; }

    }
}
