/*
 * Three values starting at 1, so the default 0 names no member.
 */
namespace RENNOTIA.Model
{
    public enum MobileCrownCommonKeyPageType
    {
        Page1=1,
        Page2=2,
        Page3=3
    }
}
