/*
 * Carries an app's id, URL and package name as plain settable properties.
 */
namespace RENNOTIA.API.Melrorix
{
    public class AInputStyleApp
    {
        public long cpcId { get; set; }

        public string appUrl { get; set; }

        public string appPackageName { get; set; }
    }
}
