/*
 * Eleven consecutive values from 0 to 10, with the same names and numbers as ESuperCrownideaPic.
 */
namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠通用词图片
    /// </summary>
    public enum ECrownCommonKeyPic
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
