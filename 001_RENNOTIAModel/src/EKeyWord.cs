/*
 * Names fifty-eight consecutive int values from 0 to 57. For Price, VisitUrl, MobileVisitUrl,
 * MatchType and Pause, value = Tag + 7 and Backup = Tag + 28, as PriceTag 10, Price 17 and
 * PriceBackup 38.
 */
namespace RENNOTIA.Model
{
    public enum EKeyWord : int
    {
        KeyWorduuid = 0,
        Planuuid = 1,
        Groupuuid = 2,
        CpcPlanId = 3,
        GroupID = 4,
        CpcId = 5,
        IsNew = 6,
        LocalState = 7,
        Tag = 8,
        RepeatTag = 9,
        PriceTag = 10,
        VisitUrlTag = 11,
        MobileVisitUrlTag = 12,
        MatchTypeTag = 13,
        PauseTag = 14,
        IsGroupPriceTag = 15,
        Cpc = 16,
        Price = 17,
        VisitUrl = 18,
        MobileVisitUrl = 19,
        MatchType = 20,
        Pause = 21,
        Status = 22,
        /// <summary>
        /// Status at 22 shifts this one: IsGroupPriceTag 15 leads to 23, not 22, while
        /// IsGroupPriceBackup stays at 15 + 28 = 43.
        /// </summary>
        IsGroupPrice = 23,
        IsShow = 24,
        IsNotInsert = 25,
        CpcQuality = 26,
        CpcMobileQuality = 27,
        CreateTime = 28,
        UpdateTime = 29,
        RCost = 30,
        RCpc = 31,
        RClick = 32,
        RImpression = 33,
        RCtr = 34,
        RAvgRank = 35,
        RTs = 36,
        TagBackup = 37,
        PriceBackup = 38,
        VisitUrlBackup = 39,
        MobileVisitUrlBackup = 40,
        MatchTypeBackup = 41,
        PauseBackup = 42,
        IsGroupPriceBackup = 43,
        NotShowReason = 44,
        NotInsertReason = 45,
        AuditFailedReason = 46,
        /// <summary>
        /// From here each stem lists its value, Backup and Tag in a row: Color at 47 to 49,
        /// AppInvokeUrl at 51 to 53 and AppPackage at 54 to 56.
        /// </summary>
        Color = 47,
        ColorBackup = 48,
        ColorTag = 49,
        ClickValue = 50,
        AppInvokeUrl = 51,
        AppInvokeUrlBackup = 52,
        AppInvokeUrlTag = 53,
        AppPackage = 54,
        AppPackageBackup = 55,
        AppPackageTag = 56,
		IsMerged = 57
    }
}
