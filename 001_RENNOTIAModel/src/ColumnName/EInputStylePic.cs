/*
 * Six consecutive values from 0 to 5, with Picuuid first and Styleuuid second.
 */
namespace RENNOTIA.Model.ColumnName
{
    public enum EInputStylePic
    {
        Picuuid = 0,
        Styleuuid = 1,
        Pic = 2,
        PicTag = 3,
        PicBackup = 4,
        PicCdnUrl = 5
    }
}
