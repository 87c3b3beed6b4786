/*
 * Ten consecutive values from 0 to 9, with Name, Url and Rank at 3, 6 and 9, as in
 * EExtraideaSubchain.
 */
namespace RENNOTIA.Model.ColumnName
{
    /// <summary>
    /// 皇冠列表子链
    /// </summary>
    public enum ECrownListSubchain
    {
        Extraideauuid = 0,
        SubchainId = 1,
        Subchainuuid = 2,
        Name = 3,
        NameBackup = 4,
        NameTag = 5,
        Url = 6,
        UrlBackup = 7,
        UrlTag = 8,
        Rank = 9
    }
}
