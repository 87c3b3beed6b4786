/*
 * Sends account and device data to the notification endpoints over HTTP via the inherited
 * PostHttp, using URLs from MyConfig and no auth header. Binding, unbinding and history share the
 * NotifyBind body, while fetching new messages uses NotifyReply to carry the last message id.
 * Every call returns a NotifyResult wrapping either an untyped object or NotifyMessage data.
 */
using RENNOTIA.Common;

namespace RENNOTIA.API.Melrorix.Servers
{
    public class ServiceNotify : ServiceBase
    {
        /// <summary>
        /// 账户与设备绑定
        /// </summary>
        /// <param name="account"></param>
        /// <param name="deviceId"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public NotifyResult<object> Bind(string account, string deviceId, string version)
        {
            string reqUrl = MyConfig.NotifyBind;
            NotifyBind bind = new NotifyBind();
            bind.account = account;
            bind.deviceId = deviceId;
            bind.appVersion = version;

            return PostHttp<NotifyResult<object>>(reqUrl, bind);
        }

        /// <summary>
        /// 取消账户设备的绑定
        /// </summary>
        /// <param name="account"></param>
        /// <param name="deviceId"></param>
        /// <returns></returns>
        public NotifyResult<object> UnBind(string account, string deviceId)
        {
            // Reuses NotifyBind but leaves appVersion unset, so it goes out at the type's default.
            string reqUrl = MyConfig.NotifyUnBind;
            NotifyBind bind = new NotifyBind();
            bind.account = account;
            bind.deviceId = deviceId;

            return PostHttp<NotifyResult<object>>(reqUrl, bind);
        }

        /// <summary>
        /// 获取最新消息
        /// </summary>
        /// <param name="account">账户名</param>
        /// <param name="deviceId">设备ID</param>
        /// <param name="lastMsgId">最后消息Id</param>
        /// <returns></returns>
        public NotifyResult<NotifyMessage> GetLastestMessage(string account, string deviceId, int lastMsgId)
        {
            string reqUrl = MyConfig.NotifyLastestMessage;
            // lastMsgId is copied into lastMessageId; this is the only call here that carries a
            // message id.
            NotifyReply reply = new NotifyReply();
            reply.account = account;
            reply.deviceId = deviceId;
            reply.lastMessageId = lastMsgId;

            return PostHttp<NotifyResult<NotifyMessage>>(reqUrl, reply);
        }

        /// <summary>
        /// 获取历史消息
        /// </summary>
        /// <param name="account">账户名</param>
        /// <param name="deviceId">设备ID</param>
        /// <returns></returns>
        public NotifyResult<NotifyMessage> GetHistoryMessage(string account, string deviceId)
        {
            string reqUrl = MyConfig.NotifyHistoryMessage;
            // Same body as UnBind: account and device only, with appVersion left unset.
            NotifyBind bind = new NotifyBind();
            bind.account = account;
            bind.deviceId = deviceId;
            return PostHttp<NotifyResult<NotifyMessage>>(reqUrl, bind);
        }
    }
}
