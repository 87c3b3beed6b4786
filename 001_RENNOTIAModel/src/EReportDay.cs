/*
 * Names thirty consecutive int values from 0 to 29: the ids first, then the R-prefixed figures at
 * 10 to 17, then the name and text entries at 18 to 29. Its RCost is 10, unlike EGroup's 23 and
 * EIdea's 38.
 */
namespace RENNOTIA.Model
{
    public enum EReportDay : int
    {
        ReportDayuuid = 0,
        Accountuuid = 1,
        RType = 2,
        RDateTime = 3,
        RDevice = 4,
        AccountID = 5,
        PlanID = 6,
        GroupID = 7,
        KeywordID = 8,
        IdeaID = 9,
        RCost = 10,
        RCpc = 11,
        RClick = 12,
        RImpression = 13,
        RAvgRank = 14,
        RKeyCount = 15,
        RTs = 16,
        RCtr = 17,
        AccountName = 18,
        PlanName = 19,
        GroupName = 20,
        KeywordName = 21,
        SearchKey = 22,
        IdeaTitle = 23,
        IdeaDes1 = 24,
        IdeaDes2 = 25,
        IdeaVisitUrl = 26,
        IdeaShowUrl = 27,
        IdeaVisitUrl4Mobile = 28,
        IdeaShowUrl4Mobile = 29,
    }
}
