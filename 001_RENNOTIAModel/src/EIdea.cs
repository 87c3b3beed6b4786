/*
 * Names fifty-four consecutive int values from 0 to 53. From Title to MobileShowUrl each stem
 * keeps fixed offsets, value = Tag + 10 and Backup = Tag + 20, as TitleTag 10, Title 20 and
 * TitleBackup 30.
 */
namespace RENNOTIA.Model
{
    public enum EIdea : int
    {
        Ideauuid = 0,
        Groupuuid = 1,
        Planuuid = 2,
        CpcPlanId = 3,
        GroupID = 4,
        IdeaID = 5,
        IsNew = 6,
        Tag = 7,
        LocalState = 8,
        RepeatTag = 9,
        TitleTag = 10,
        Description1Tag = 11,
        Description2Tag = 12,
        VisitUrlTag = 13,
        ShowUrlTag = 14,
        MobileVisitUrlTag = 15,
        MobileShowUrlTag = 16,
        PauseTag = 17,
        /// <summary>
        /// Pause does not follow that pattern: PauseTag is 17, Pause 18 and PauseBackup 37.
        /// </summary>
        Pause = 18,
        Status = 19,
        Title = 20,
        Description1 = 21,
        Description2 = 22,
        VisitUrl = 23,
        ShowUrl = 24,
        MobileVisitUrl = 25,
        MobileShowUrl = 26,
        CreateTime = 27,
        UpdateTime = 28,
        TagBackup = 29,
        TitleBackup = 30,
        Description1Backup = 31,
        Description2Backup = 32,
        VisitUrlBackup = 33,
        ShowUrlBackup = 34,
        MobileVisitUrlBackup = 35,
        MobileShowUrlBackup = 36,
        PauseBackup = 37,
        RCost = 38,
        RCpc = 39,
        RClick = 40,
        RImpression = 41,
        RCtr = 42,
        ShadowStatus = 43,
        AuditFailedReason = 44,
        Quality = 45,
        /// <summary>
        /// Preference and Color list their value, Backup and Tag in that order, at 46 to 48 and 49
        /// to 51.
        /// </summary>
        Preference = 46,
        PreferenceBackup = 47,
        PreferenceTag = 48,
        Color = 49,
        ColorBackup = 50,
        ColorTag = 51,
        ClickValue = 52,
		IsMerged = 53
    }
}
