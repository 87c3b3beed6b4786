/*
 * Notification bind request whose constructor presets deviceType 3, a fixed app key and app
 * version 7.0, leaving deviceId and account to the caller.
 */
namespace RENNOTIA.API.Melrorix
{
    public class NotifyBind
    {
        public NotifyBind()
        {
            deviceType = 3;
            appKey = "YOUR_APP_KEY";
            appVersion = "7.0";
        }

        public string deviceId { get; set; }

        public int deviceType { get; set; }

        public string account { get; set; }

        public string appKey { get; set; }

        public string appVersion { get; set; }
    }
}
