/*
 * Carries the app key for a request; the constructor presets appKey.
 */
namespace RENNOTIA.API.Melrorix.Biz
{
    public class AppKeyQuery
    {
        public AppKeyQuery()
        {
            appKey = "YOUR_APP_KEY";
        }
        public string appKey { get; set; }
    }
}
