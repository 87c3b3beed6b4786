/*
 * Message-pull request with device, account, a constructor-preset app key and a lastMessageId.
 */
namespace RENNOTIA.API.Melrorix
{
    public class NotifyReply
    {
        public NotifyReply()
        {
            appKey = "YOUR_APP_KEY";
        }

        public string deviceId { get; set; }

        public string account { get; set; }

        public string appKey { get; set; }

        public int lastMessageId { get; set; }
    }
}
