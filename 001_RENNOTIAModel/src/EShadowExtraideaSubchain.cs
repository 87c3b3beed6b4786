/*
 * Six int values from 0 to 5, with Url at 4 and Rank at 5.
 */
namespace RENNOTIA.Model
{
    public enum EShadowExtraideaSubchain : int
    {
        Extraideauuid = 0,
        SubchainId = 1,
        Subchainuuid = 2,
        Name = 3,
        Url = 4,
        Rank = 5
    }
}
