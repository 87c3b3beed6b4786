/*
 * Ten consecutive int values from 0 to 9, with the same names and numbers as the other ten-member
 * subchain enums.
 */
namespace RENNOTIA.Model
{
    public enum EExtraideaSubchain : int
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
