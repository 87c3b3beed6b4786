/*
 * Eleven values from 0 to 10, as in ECrownCommonKeyPic, while EShadowExtraideaPic puts PicUrl at 4
 * and PicCdnUrl at 5 instead of 6 and 9.
 */
namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠创意图片
    /// </summary>
    public enum ESuperCrownideaPic
    {
        Extraideauuid = 0,
        PicId = 1,
        Picuuid = 2,
        Pic = 3,
        PicBackup = 4,
        PicTag = 5,
        PicUrl = 6,
        PicUrlBackup = 7,
        PicUrlTag = 8,
        PicCdnUrl = 9,
        PicType = 10
    }
}
