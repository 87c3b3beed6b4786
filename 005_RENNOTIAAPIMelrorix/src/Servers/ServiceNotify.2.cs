/*
 * Wraps the notification endpoints. Each method builds a NotifyBind or NotifyReply from account
 * and device identifiers, posts it with a MyConfig endpoint through the inherited PostAPI helper
 * and returns the result unchanged.
 */
using RENNOTIA.API.Melrorix.Biz;

namespace RENNOTIA.API.Melrorix.Servers
{
    public class ServiceNotify : ServiceBase
    {
        public NotifyResult<object> Bind(string account, string deviceId, string version)
        {
            var result = PostAPI<object>(MyConfig.NotifyBind,new NotifyBind{ account = account, deviceId = deviceId, appVersion = version});

            return result;
        }

        public NotifyResult<object> UnBind(string account, string deviceId)
        {
            // appVersion is left unset here, so only account and deviceId are sent to identify the
            // binding to remove.
            var result = PostAPI<object>(MyConfig.NotifyUnBind, new NotifyBind { account = account, deviceId = deviceId });

            return result;
        }

        public NotifyResult<NotifyMessage> GetLastestMessage(string account, string deviceId, int lastMsgId)
        {
            // lastMsgId is carried as lastMessageId; GetHistoryMessage sends no such marker.
            var result = PostAPI<NotifyMessage>(MyConfig.NotifyLastestMessage, new NotifyReply { account = account, deviceId = deviceId, lastMessageId = lastMsgId });

            return result;
        }

        public NotifyResult<NotifyMessage> GetHistoryMessage(string account, string deviceId)
        {
            var result = PostAPI<NotifyMessage>(MyConfig.NotifyHistoryMessage, new NotifyBind { account = account, deviceId = deviceId});

            return result;
        }
    }
}
