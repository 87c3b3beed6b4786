/*
 * Six int values from 0 to 5, with PicUrl at 4 and PicCdnUrl at 5.
 */
namespace RENNOTIA.Model
{
    public enum EShadowExtraideaPic : int
    {
        Extraideauuid = 0,
        PicId = 1,
        Picuuid = 2,
        Pic = 3,
        PicUrl = 4,
        PicCdnUrl = 5,
    }
}
