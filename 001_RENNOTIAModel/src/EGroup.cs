/*
 * Names forty-one consecutive int values from 0 to 40. The Tag, plain and Backup entries of one
 * stem sit at unrelated positions, as GroupNameTag 8, GroupName 14 and GroupNameBackup 31 against
 * MaxPriceTag 9, MaxPrice 15 and MaxPriceBackup 35, so no fixed offset leads from one to another.
 */
namespace RENNOTIA.Model
{
    public enum EGroup : int
    {
        Groupuuid = 0,
        Planuuid = 1,
        CpcPlanId = 2,
        GroupID = 3,
        IsNew = 4,
        LocalState = 5,
        Tag = 6,
        RepeatTag = 7,
        GroupNameTag = 8,
        MaxPriceTag = 9,
        PauseTag = 10,
        DeepLinkTag = 11,
        NegativeWordsTag = 12,
        ExactNegativeWordsTag = 13,
        GroupName = 14,
        MaxPrice = 15,
        NegativeWords = 16,
        ExactNegativeWords = 17,
        Status = 18,
        Pause = 19,
        DeepLink = 20,
        CreateTime = 21,
        UpdateTime = 22,
        RCost = 23,
        RCpc = 24,
        RAvgRank = 25,
        RKeyCount = 26,
        RTs = 27,
        RClick = 28,
        RImpression = 29,
        RCtr = 30,
        GroupNameBackup = 31,
        TagBackup = 32,
        NegativeWordsBackup = 33,
        ExactNegativeWordsBackup = 34,
        MaxPriceBackup = 35,
        PauseBackup = 36,
        DeepLinkBackup = 37,
        LocalStateCount = 38,
        TagCount = 39,
		IsMerged = 40
    }
}
