/*
 * Four values from 1 to 4; the default 0 names no member.
 */
namespace RENNOTIA.Model
{
    public enum PCCrownCommonKeyRowType
    {
        Row1=1,
        Row2=2,
        Row3=3,
        Row4=4
    }
}
